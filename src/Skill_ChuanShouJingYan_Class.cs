/*
 * Every 60 seconds adds 1% of this soldier's attack to every soldier not named 初级士兵, then re-arms
 * its own timer; nothing in this method stops the loop.
 */
using UnityEngine;
public class Skill_ChuanShouJingYan_Class : BaseSkillClass
{
    public Skill_ChuanShouJingYan_Class()
    {
        SkillName = "传授经验";
        SkillDescription = "初级士兵已变成战场老司机！不时地向别人传授经验！每过60秒，使全体其他士兵攻击力+(初级士兵攻击力*1%)。";
        UnlockLV = 150;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        Timer.Wait(60, () =>
        {
            // Truncated to a whole number: attack 12,345 gives 123, and attack below 100 gives 0.
            long how = (long)(who.ATK * 0.01);
            for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
            {
                if (C_Date.Instance.Soldiers[i].Name != "初级士兵")
                {
                    C_pan_Soldier.public_addATK(i, how);
                }
            }
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("传授经验:全军攻击力+") + how);

            // Re-armed before the extra cast, so the next 60-second wait starts now.
            SkillEffect(who, where);

            // 施法次数 +1
            if ((100 + Random.Range(0, 100)) < 100 * C_Date.Instance.GaiLv_SpellAgain)
            {
                // An extra cast reuses the same how, computed before the delay, and needs
                // GaiLv_SpellAgain above 1 to ever pass.
                Timer.Wait(0.1, () =>
                {
                    C_Client.show_SkillTxt(where, "再次施法！");
                    for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                    {
                        if (C_Date.Instance.Soldiers[i].Name != "初级士兵")
                        {
                            C_pan_Soldier.public_addATK(i, how);
                        }
                    }
                    C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("传授经验:全军攻击力+") + how);
                });
            }
        });
    }
}
