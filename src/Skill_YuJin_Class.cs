/*
 * On a 30% roll scaled by GaiLv_CanShu, deals 0.3 of resource index 3, times Skill_CanShu, through
 * C_Client.change_Both and shows it in red rich text.
 */
using DG.Tweening;
using UnityEngine;

/// <summary> 余烬 </summary>
public class Skill_YuJin_Class : BaseSkillClass
{
    public Skill_YuJin_Class()
    {
        this.SkillName = "余烬";
        this.SkillDescription = "攻击时有30%概率再造成额外(烈焰量*0.3)点火焰伤害。";
        this.UnlockLV = 35;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (UnityEngine.Random.Range(1, 101) <= (1 * 30) * C_Date.Instance.GaiLv_CanShu)
        {
            // For example, ZiYuans[3] of 1000 with Skill_CanShu 1 gives 300, and the cast drops
            // any fraction.
            long howMuch = (long)((long)C_Date.Instance.ZiYuans[3] * 0.3 * C_Date.Instance.Skill_CanShu);
            C_Client.change_Both(howMuch, where);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("余烬:") + "<color=#ff0000>" + howMuch.ToString() + "</color>");
        }
    }
}
