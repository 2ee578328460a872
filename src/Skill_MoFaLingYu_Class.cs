/*
 * Raises the shared C_Date.Instance.Skill_CanShu by 0.30 and shows a text. Skills such as
 * Skill_MoPao_Class, Skill_LieYanShu_Class and Skill_JiDong_Class multiply their damage by it, and
 * each call stacks another 0.30.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_MoFaLingYu_Class : BaseSkillClass//魔法领域，技能伤害+30%
{
  public Skill_MoFaLingYu_Class()
    {
        //技能的名字
        SkillName = "魔法领域";
        //技能描述
        SkillDescription = "所有士兵的技能伤害+30%。(包括有时间间隔的伤害技能、攻击时有概率触发的伤害技能)";
        //技能的解锁等级
        UnlockLV = 45;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        C_Date.Instance.Skill_CanShu += 0.30f;
        C_Client.show_SkillTxt(where,
        LanguageUtils.GetTranslation("魔法领域:所有士兵的技能伤害+30%！")); 
    }
}
