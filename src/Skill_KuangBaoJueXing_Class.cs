/*
 * On a rare roll, fires eight calls to C_Server.oneAttack. The first fires at once, then one every
 * 0.1 through a recursive countdown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_KuangBaoJueXing_Class : BaseSkillClass//八连攻击
{
  public Skill_KuangBaoJueXing_Class()
    {
        //技能的名字
        SkillName = "狂暴觉醒";
        //技能描述
        SkillDescription = "攻击时，1%概率发动8连攻击。";
        //技能的解锁等级
        UnlockLV = 50;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Range(0, 1000) yields 0–999 and the test is inclusive, so with GaiLv_CanShu 1 rolls 0–10
        // pass, which is 11 in 1000.
        if (Random.Range(0, 1000) <= (10) * C_Date.Instance.GaiLv_CanShu)
        {
            C_Client.show_SkillTxt(where,
            LanguageUtils.GetTranslation("狂暴觉醒！"));
            eightAtt(who, where, 8);
        }
    }

    static void eightAtt(BaseSoldierClass who, int where, int how)
    {
        C_Server.oneAttack(where);
        // how counts the attacks still to fire. Starting at 8, the chain stops after the eighth
        // oneAttack because 0 schedules nothing.
        how -= 1;
        if (how > 0)
        {
            Timer.Wait(0.10f, () =>
            {
                eightAtt(who, where, how);
            });
        }
    }

}
