/*
 * Raises C_Date.Instance.GaiLv_SpellAgain by 0.13. The timed skills' spell-again test passes when
 * 100 plus a 0–99 roll is below 100 × that value, so once the value is above 1, each 0.13 adds 13
 * passing rolls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_MoFaTianMu_Class : BaseSkillClass//全技能概率再次施放
{
    public Skill_MoFaTianMu_Class()
    {
        //技能的名字
        SkillName = "魔法天幕";
        //技能描述
        SkillDescription = "所有佣兵施放技能时13%概率再次施放。(有时间间隔的技能)";
        //技能的解锁等级
        UnlockLV = 20;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        C_Date.Instance.GaiLv_SpellAgain += 0.13f;
        C_Client.show_SkillTxt(where,
        "魔法天幕解锁！");

    }
}
