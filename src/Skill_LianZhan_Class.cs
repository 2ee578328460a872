/*
 * Rolls for an extra C_Server.oneAttack. The chance comes from attack level against attack-speed
 * level, clamped to 15–50 percent before GaiLv_CanShu scales it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_LianZhan_Class : BaseSkillClass//有概率连斩
{
    public Skill_LianZhan_Class()
    {
        //技能的名字
        SkillName = "连斩";
        //技能描述
        SkillDescription = "攻击时有概率再次攻击一次（这个再次攻击亦可触发再次攻击），升级攻击力等级可增加概率，升级攻击速度会降低概率（最低15%，最高50%）。";
        //技能的解锁等级
        UnlockLV = 20;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // Example: AddATK_LV 30 with costAttCD_LV 20 gives 3000 / 100 = 30. AddATK_LV 0 gives 0,
        // which the next lines lift to 15.
        int to = ((who.AddATK_LV * 100) / (who.AddATK_LV + who.costAttCD_LV + 50));
        to = to > 50 ? 50 : to;            //最大50%
        int howMuch = to > 15 ? to : 15;   //最小15%
        if (Random.Range(1, 101) <= (howMuch) * C_Date.Instance.GaiLv_CanShu)
        {
            C_Server.oneAttack(where);
            C_Client.show_SkillTxt(where,
            LanguageUtils.GetTranslation("连斩！")); 
        }
    }

}
