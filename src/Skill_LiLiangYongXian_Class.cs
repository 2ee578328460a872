/*
 * Grants a flat 20,000,000 attack through C_pan_Soldier.public_addATK, but only on a call made
 * while LV equals 150. Calls at other levels do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_LiLiangYongXian_Class : BaseSkillClass
{
  public Skill_LiLiangYongXian_Class()
    {
        //技能的名字
        SkillName = "力量涌现";
        //技能描述
        SkillDescription = "攻击力额外增加20000000。";
        //技能的解锁等级
        UnlockLV = 150;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (who.LV == 150)
        {
            // The shown text hardcodes the same figure, so changing one means changing both.
            long howMuch =20000000;
            C_pan_Soldier.public_addATK(where, howMuch);
            C_Client.show_SkillTxt(where,
            LanguageUtils.GetTranslation("力量涌现:攻击力+20000000"));
        }
    }

}
