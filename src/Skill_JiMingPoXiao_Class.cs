/*
 * Lowers entries of C_Date.Instance.ProduceCD. Indices 0–5 each drop by 1, and indices 4 and 5
 * drop by 1 more, so those two lose 2 per call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_JiMingPoXiao_Class : BaseSkillClass//破晓
{
    public Skill_JiMingPoXiao_Class()
    {
        //技能的名字
        SkillName = "鸡鸣破晓";
        //技能描述
        SkillDescription = "所有建筑生产间隔-1。魔能之居、圣所的生产间隔额外再-1。";
        //技能的解锁等级
        UnlockLV = 5;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // ProduceCD needs at least six entries. Repeated calls keep stacking the reduction.
        for (int i = 0; i < 6; i++)
        {
            C_Date.Instance.ProduceCD[i] -= 1;
        }
        C_Date.Instance.ProduceCD[4] -= 1;
        C_Date.Instance.ProduceCD[5] -= 1;
    }
}
