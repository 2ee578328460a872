/*
 * On a 15% roll, scaled by the shared GaiLv_CanShu, deals three times ATK (also scaled by
 * Skill_CanShu) through C_Client.change_Both.
 */
using DG.Tweening;
using UnityEngine;

/// <summary> 一刀流 </summary>
public class Skill_YiDaoLiu_Class : BaseSkillClass
{
    public Skill_YiDaoLiu_Class()
    {
        this.SkillName = "一刀流";
        this.SkillDescription = "攻击时有15%概率造成额外3倍伤害。一刀必杀！";
        this.UnlockLV = 30;
    }
    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // With GaiLv_CanShu at 1.2 the threshold is 18, so 18 of the 100 possible rolls succeed.
        if (UnityEngine.Random.Range(1, 101) <= (1 * 15) * C_Date.Instance.GaiLv_CanShu)
        {
            C_Client.change_Both((long)(who.ATK * 3 * C_Date.Instance.Skill_CanShu), where);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("一刀流!"));
        }
    }
}
