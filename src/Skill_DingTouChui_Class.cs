/*
 * Every 9 seconds swings for damage equal to attack times Skill_CanShu, multiplied again by 1 +
 * LV/70, then re-arms its own timer. The exclusive form never stops once started; the fourth-slot
 * form checks slot 3 on every tick and stops re-arming once another skill sits there.
 */
using UnityEngine;
public class Skill_DingTouChui_Class : BaseSkillClass
{
    public Skill_DingTouChui_Class()
    {
        SkillName = "钉头锤";
        SkillDescription = "每9秒，大力挥动一次钉头锤，造成等于(攻击力)的伤害。";
        UnlockLV = 23;
    }
    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    { // 这个计时器不立即开始计时
        Timer.Wait(9, () =>
        {
            if (!ifNewSkill)
            {
                // 专属技能
                long how = (long)(who.ATK * C_Date.Instance.Skill_CanShu);
                how *= (1 + who.LV / 70);
                C_Client.change_Both(how, where);
                C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("钉头锤:") + "<color=#ff0000>" + how + "</color>");

                // Re-armed before the extra-cast roll, so ticks stay 9 seconds apart.
                SkillEffect(who, where, false);

                // 施法次数 +1
                if ((100 + Random.Range(0, 100)) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                {
                    // Repeats the same how after 0.1 seconds; the preceding roll passes only when
                    // GaiLv_SpellAgain exceeds 1.
                    Timer.Wait(0.1, () =>
                    {
                        C_Client.show_SkillTxt(where, "再次施法！");
                        C_Client.change_Both(how, where);
                        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("钉头锤:") + "<color=#ff0000>" + how + "</color>");
                    });
                }
            }
            else
            {
                // 第四个技能
                if (who.Skills[3].SkillName == "钉头锤")
                {
                    // Same formula as the exclusive form, recomputed from current attack and level
                    // on each tick.
                    long how1 = (long)(who.ATK * C_Date.Instance.Skill_CanShu);
                    how1 *= (1 + who.LV / 70);
                    C_Client.change_Both(how1, where);
                    C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("钉头锤:") + "<color=#ff0000>" + how1 + "</color>");

                    SkillEffect(who, where, true);

                    // 施法次数 +1
                    if ((100 + Random.Range(0, 100)) < 100 * C_Date.Instance.GaiLv_SpellAgain)
                    {
                        Timer.Wait(0.1, () =>
                        {
                            C_Client.show_SkillTxt(where, "再次施法！");
                            C_Client.change_Both(how1, where);
                            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("钉头锤:") + "<color=#ff0000>" + how1 + "</color>");
                        });
                    }
                }
            }
        });
    }
}
