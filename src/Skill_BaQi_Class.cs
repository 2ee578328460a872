/*
 * Every 60 seconds fires an eight-hit chain of single attacks 0.1 seconds apart, then re-arms its
 * own timer, so one call keeps the loop running.
 */
using UnityEngine;
public class Skill_BaQi_Class : BaseSkillClass
{
    public Skill_BaQi_Class()
    {
        SkillName = "八岐";
        SkillDescription = "每60秒，发动一次8连攻击。";
        UnlockLV = 0;
    }
    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        Timer.Wait(60, () =>
        {
            if (!ifNewSkill)
            {
                // 专属技能
                BaQi(who, where, 8);
                SkillEffect(who, where, false);

                // 施法次数 是否增加
                if ((100 + Random.Range(0, 100)) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                {
                    // The roll before this passes only when GaiLv_SpellAgain exceeds 1: at 1.5 the
                    // bound is 150, so rolls 0 to 49 win, a 50% chance; at 1.0 it never passes.
                    Timer.Wait(0.1, () =>
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        BaQi(who, where, 8);
                    });
                }
            }
            else
            {
                // 第四个技能
                if (who.Skills[3].SkillName == "八岐")
                {
                    // The slot check runs on every tick, so replacing the fourth skill ends this
                    // loop because nothing re-arms it.
                    BaQi(who, where, 8);
                    SkillEffect(who, where, true);

                    // 施法次数 是否增加
                    if ((100 + Random.Range(0, 100)) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                    {
                        Timer.Wait(0.1, () =>
                        {
                            C_Client.show_SkillTxt(where, "再次施法！");
                            BaQi(who, where, 8);
                        });
                    }
                }
            }
        });
    }

    /// <summary>
    /// Counts down recursively: with how 8 it attacks and shows 8, then schedules itself with 7,
    /// down to 1, so exactly how attacks land.
    /// </summary>
    private static void BaQi(BaseSoldierClass who, int where, int how)
    { // how表示剩余攻击次数
        C_Server.oneAttack(where);
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("八岐攻击") + " " + how);

        how -= 1;
        if (how > 0)
        {
            // 间隔一小段时间攻击 避免全部攻击伤害一整个只跳一个数
            Timer.Wait(0.1f, () =>
            {
                BaQi(who, where, how);
            });
        }
    }
}
