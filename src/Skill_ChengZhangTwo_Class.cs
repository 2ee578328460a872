/*
 * From level 30 on, each attack has a small chance to raise click damage, by one more for every
 * ten attack-interval levels, capped just under int.MaxValue.
 */
using UnityEngine;
public class Skill_ChengZhangTwo_Class : BaseSkillClass
{
    public Skill_ChengZhangTwo_Class()
    {
        SkillName = "成长II";
        SkillDescription = "每次攻击时，有0.5%概率使点击伤害+1（每10级攻击间隔等级，使加成量+1）。";
        UnlockLV = 30;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (who.LV >= 30)
        {
            // Roll 1 to 1000 against 5 times GaiLv_CanShu: 0.5% at factor 1.
            if (Random.Range(1, 1001) <= 5 * C_Date.Instance.GaiLv_CanShu)
            {
                // costAttCD_LV 25 gives 25/10 + 1 = 3.
                int howMuch = (who.costAttCD_LV / 10) + 1;
                if ((long)C_Date.Instance.ATK_u + howMuch < int.MaxValue)
                { // 点击伤害处设置上限
                    C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("成长II:点击伤害+") + howMuch);
                    C_Date.Instance.ATK_u += howMuch;
                }
                else
                {
                    C_Date.Instance.ATK_u = int.MaxValue - 1;
                    C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("点击伤害不能再高了!"));
                }
            }
        }
    }
}
