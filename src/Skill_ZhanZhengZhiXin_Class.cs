/*
 * Sets the shared C_Date.Instance.GaiLv_CanShu to 1.2, which the other skills' rolls multiply into
 * their thresholds. It assigns the value rather than multiplying it, so repeated calls do not
 * stack, and nothing here resets it.
 */
using DG.Tweening;
using UnityEngine;

/// <summary> 战争之心 </summary>
public class Skill_ZhanZhengZhiXin_Class : BaseSkillClass
{
    public Skill_ZhanZhengZhiXin_Class()
    {
        this.SkillName = "战争之心";
        this.SkillDescription = "所有士兵的技能的触发概率*120%！士兵们在弗尔大帝的带领下，有如神助。";
        this.UnlockLV = 10;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        C_Date.Instance.GaiLv_CanShu = 1.2f;
        C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("战争之心:所有士兵的技能的触发概率*120%！"));
    }
}
