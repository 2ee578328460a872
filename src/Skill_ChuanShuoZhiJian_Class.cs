/*
 * On attack, with a rare roll, deals level-scaled sword damage; at level 75 or more with an
 * empowered third skill it also adds the whole army's attack.
 */
using UnityEngine;
public class Skill_ChuanShuoZhiJian_Class : BaseSkillClass
{
    public Skill_ChuanShuoZhiJian_Class()
    {
        SkillName = "传说之剑";
        SkillDescription = "攻击时1%概率挥出传说之剑，造成(9999999999*等级)点伤害。";
        UnlockLV = 50;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Rolls 0 to 10 of 0 to 999 pass at factor 1.
        if (Random.Range(0, 1000) <= 10 * C_Date.Instance.GaiLv_CanShu)
        {
            long how = (long)(who.LV * 9999999999 * C_Date.Instance.Skill_CanShu);
            if (who.LV >= 75)
            { // 是传说之剑强化形态
                if (who.Skills[2] != null && who.Skills[2].SkillName == "元传说之剑")
                {
                    // 每10级，传说之剑的等级相当于增加1个等级的全军的总攻击力。
                    int plus = who.LV / 10;
                    if (plus < 1) { plus = 1; }
                    // Level 80 gives plus 8, adding each soldier's attack times 8; overflow or a
                    // wrapped negative sum is clamped to 9e18 after each addition.
                    for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                    {
                        how += (C_Date.Instance.Soldiers[i].ATK * plus);
                        if (how > 9000000000000000000 || how < 0) { how = 9000000000000000000; }
                    }
                }
            }
            C_Client.change_Both(how, where);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("传说之剑！") + "<color=#ff0000>" + how + "</color>");
        }
    }
}
