/*
 * On a roll of about 5%, scaled by GaiLv_CanShu, computes damage from resource indexes 2, 3 and 4
 * times the cube of Skill_CanShu. It then clamps the damage and passes it to C_Client.change_Both.
 */
using DG.Tweening;
using UnityEngine;

/// <summary> 终极奥义 </summary>
public class Skill_ZhongJiAoYi_Class : BaseSkillClass
{
    public Skill_ZhongJiAoYi_Class()
    {
        this.SkillName = "终极奥义";
        this.SkillDescription = "攻击时5%概率释放一次大魔爆，且这次大魔爆的技能伤害系数的效果为3倍。";
        this.UnlockLV = 70;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Range(0, 1000) yields 0 to 999, so at multiplier 1 the 51 values 0 through 50 succeed, a
        // 5.1% chance.
        if (UnityEngine.Random.Range(0, 1000) <= 50 * C_Date.Instance.GaiLv_CanShu)
        {
            // For example, indexes 2, 3 and 4 all at 10 with Skill_CanShu 2 give (10000 + 10000 +
            // 20000) × 8 = 320000.
            long howMuch = (long)(((long)C_Date.Instance.ZiYuans[2] * 1000 + (long)C_Date.Instance.ZiYuans[3] * 1000 + (long)C_Date.Instance.ZiYuans[4] * 2000)
                * C_Date.Instance.Skill_CanShu * C_Date.Instance.Skill_CanShu * C_Date.Instance.Skill_CanShu);
            // Casting a double too large for long gives an unspecified value, so both over-large
            // and negative results are pinned at 9000000000000000000.
            if (howMuch > 9000000000000000000 || howMuch < 0)
            {
                howMuch = 9000000000000000000;
            }
            C_Client.change_Both(howMuch, where);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("终极奥义:") + "<color=#ff0000>" + howMuch.ToString() + "</color>");
        }
    }
}
