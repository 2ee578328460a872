/*
 * Registers a shared skill tag and rolls for a follow-up attack. SkillEffect only adds the tag to
 * C_Date.Instance.commonSkills. SkillEffect_commonSkill does the rolling, and this class never
 * calls it itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_GuoQuChongXian_Class : BaseSkillClass//有概率再次攻击
{
    public Skill_GuoQuChongXian_Class()
    {
       //技能的名字
        SkillName = "过去重现";
        //技能描述
        SkillDescription = "过去的动作重现吧！所有士兵攻击后，都有4%概率再攻击一次。";
        //技能的解锁等级
        UnlockLV = 0;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        C_Date.Instance.commonSkills.Add("过去重现");
    }
    public static void SkillEffect_commonSkill(BaseSoldierClass who, int where)
    {
        // Random.Range with int bounds returns 1–100. With GaiLv_CanShu at 1, rolls 1–4 pass,
        // which is 4 in 100; the factor scales that chance linearly.
        if (Random.Range(1, 101) <= (4) * C_Date.Instance.GaiLv_CanShu)
        {
            C_Server.oneAttack(where);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("过去重现，再次攻击")); 
        }
    }

}
