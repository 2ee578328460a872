/*
 * On every call, adds 1% of the soldier's current ATK through C_pan_Soldier.public_addATK and
 * shows the amount.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_LuShenDeJiaoHui_Class : BaseSkillClass
{
    public Skill_LuShenDeJiaoHui_Class()
    {

        //技能的名字
        SkillName = "鹿神的教诲";
        //技能描述
        SkillDescription = "鹿战士升级时，额外增加1%自身攻击力。";
        //技能的解锁等级
        UnlockLV = 101;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // The result is truncated: ATK 150 gives 1, and ATK below 100 gives 0, which is still
        // passed on and shown.
        long howMuch = (long)(who.ATK * 0.01);
        C_pan_Soldier.public_addATK(where, howMuch);
        C_Client.show_SkillTxt(where,
        LanguageUtils.GetTranslation("鹿神的教诲:攻击力+") + howMuch);

    }

}
