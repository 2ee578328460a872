/*
 * Only adds a tag to C_Date.Instance.commonSkills. Nothing in this class reads the tag or applies
 * a bonus.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_LongWei_Class : BaseSkillClass//龙威
{
  public Skill_LongWei_Class()
    {
        //技能的名字
        SkillName = "龙威";
        //技能描述
        SkillDescription = "所有对非龙BOSS的伤害结果增加20%。";
        //技能的解锁等级
        UnlockLV = 0;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        C_Date.Instance.commonSkills.Add("龙威");
    }

}
