/*
 * Adds 0.0075 to the first seven entries of C_Date.Instance.ATK_CanShu and shows a fixed text.
 * Each call stacks another 0.0075, so three calls add 0.0225.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_LiLiangJvJian_Class : BaseSkillClass   //力量巨剑  让所有佣兵攻击伤害增加0.75%
{
  public Skill_LiLiangJvJian_Class()
    {
        //技能的名字
        SkillName = "力量巨剑";
        //技能描述
        SkillDescription = "所有佣兵的攻击伤害增加弗尔大帝攻击力等级*0.5%。";
        //技能的解锁等级
        UnlockLV = 0;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // ATK_CanShu needs at least seven entries.
        for (int i = 0; i < 7; i++)
        {
            C_Date.Instance.ATK_CanShu[i] += (0.0075);
        }
        C_Client.show_SkillTxt(where,
        "力量巨剑:所有佣兵的攻击伤害增加0.75%！"); 

    }
}
