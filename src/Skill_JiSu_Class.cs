/*
 * Each call cuts the soldier's AttCD by 0.001, truncated to four decimals, until it reaches the
 * 0.02 floor. Either branch refreshes the panel through C_pan_Soldier.showSoldierDate and shows a
 * text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_JiSu_Class : BaseSkillClass//疾速
{
    public Skill_JiSu_Class()
    {
        //技能的名字
        SkillName = "疾速";
        //技能描述
        SkillDescription = "升级攻击速度时，额外-(0.001)秒攻击间隔。";
        //技能的解锁等级
        UnlockLV = 10;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Example: AttCD 0.5 becomes 0.499. Once the next step would not stay above 0.02, AttCD is
        // set to 0.02 instead.
        if (who.AttCD - 0.001 > 0.02)
        {
            who.AttCD -= theFourLittleNum(0.001);
            who.AttCD = theFourLittleNum(who.AttCD);
            C_pan_Soldier.showSoldierDate(where);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("疾速:攻击间隔-") + (0.001));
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
    /// Truncates rather than rounds, so 0.49995 becomes 0.4999.
    /// </summary>
    private static double theFourLittleNum(double anum)
    {
        return (int)(anum * 10000) * 0.0001;
    }

}
