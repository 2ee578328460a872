/*
 * Two-stage skill. SkillEffect registers the shared tag when the soldier's LV equals 5.
 * SkillEffect_commonSkill trims the given soldier's AttCD by 0.001 down to a floor of 0.02, and
 * either branch refreshes the soldier panel and shows a text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_JiSuLengQue_Class : BaseSkillClass//极速冷却
{
    public Skill_JiSuLengQue_Class()
    {
        //技能的名字
        SkillName = "极速冷却";
        //技能描述
        SkillDescription = "每当一个士兵升级攻击速度时，使该士兵的攻击间隔额外-0.001秒。";
        //技能的解锁等级
        UnlockLV = 5;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Only a call made while LV is exactly 5 adds the tag; a call at any other level does
        // nothing.
        if (who.LV == 5)
        {
            C_Date.Instance.commonSkills.Add("极速冷却");
        }
    }
    public static void SkillEffect_commonSkill(BaseSoldierClass who, int where)
    {
        // When one more step would not stay above 0.02, the else branch pins AttCD at 0.02.
        // Through this method AttCD never goes below that floor.
        if (who.AttCD - 0.001 > 0.02)
        {
            who.AttCD -= theFourLittleNum(0.001);
            who.AttCD = theFourLittleNum(who.AttCD);
            C_pan_Soldier.showSoldierDate(where);
            C_Client.show_SkillTxt(where,
            LanguageUtils.GetTranslation("极速冷却:攻击间隔-0.001")); 
        }
        else
        {
            who.AttCD = 0.02;
            C_pan_Soldier.showSoldierDate(where);
            C_Client.show_SkillTxt(where,
            LanguageUtils.GetTranslation("攻击速度已达到极限！"));
        }
    }

    /// <summary>
    /// Truncates toward zero at four decimals rather than rounding: 0.12349 × 10000 becomes 1234,
    /// which gives 0.1234.
    /// </summary>
    private static double theFourLittleNum(double anum)
    {
        return (int)(anum * 10000) * 0.0001;
    }

}
