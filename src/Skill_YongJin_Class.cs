/*
 * Each call deducts LV × 20 from resource index 0 through C_pan_ZiYuan.changeZiYuan and shows the
 * amount, so level 5 costs 100. No roll is made and the current amount is not checked here.
 */
using DG.Tweening;
using UnityEngine;

/// <summary> 佣金 </summary>
public class Skill_YongJin_Class : BaseSkillClass
{
    public Skill_YongJin_Class()
    {
        this.SkillName = "佣金";
        this.SkillDescription = "赤恶鬼每攻击一次，消耗(等级*20)个面包。";
        this.UnlockLV = 0;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        int howMuch = who.LV * 20;
        C_pan_ZiYuan.changeZiYuan(0, -1 * howMuch);
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("佣金:面包-") + howMuch.ToString());
    }
}
