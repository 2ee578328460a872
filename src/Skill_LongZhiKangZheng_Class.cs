/*
 * Only adds a tag to C_Date.Instance.commonSkills, like the other tag-only skills. This class
 * computes no bonus itself.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_LongZhiKangZheng_Class : BaseSkillClass
{
    public Skill_LongZhiKangZheng_Class()
    {
        //技能的名字
        SkillName = "龙之抗争";
        //技能描述
        SkillDescription = "所有对龙BOSS的伤害结果增加30%。";
        //技能的解锁等级
        UnlockLV = 0;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        C_Date.Instance.commonSkills.Add("龙之抗争");
    }

}
