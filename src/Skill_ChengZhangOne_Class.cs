/*
 * Raises click damage by 1 + (LV/15)*(LV/15)*2 per call, keeping it below int.MaxValue.
 */
using UnityEngine;
public class Skill_ChengZhangOne_Class : BaseSkillClass
{
    public Skill_ChengZhangOne_Class()
    {
        SkillName = "成长I";
        SkillDescription = "攻击力等级每升1级，点击伤害增加。（等级每15级，增加量增加）";
        UnlockLV = 0;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Level 45 gives 1 + 3*3*2 = 19; the long cast lets the sum pass int.MaxValue without
        // wrapping before the test.
        if ((long)C_Date.Instance.ATK_u + (1 + who.LV / 15 * (who.LV / 15) * 2) < int.MaxValue)
        { // 点击伤害处设置上限
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("成长I:点击伤害+") + (1 + who.LV / 15 * (who.LV / 15) * 2));
            C_Date.Instance.ATK_u += 1 + who.LV / 15 * (who.LV / 15) * 2;
        }
        else
        {
            C_Date.Instance.ATK_u = int.MaxValue - 1;
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("点击伤害不能再高了!"));
        }
    }
}
