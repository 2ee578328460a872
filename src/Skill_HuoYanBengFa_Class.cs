/*
 * On a successful roll, adds a level-scaled amount to resource slot 3 through
 * C_pan_ZiYuan.changeZiYuan and shows the amount as floating text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_HuoYanBengFa_Class : BaseSkillClass//烈焰
{
  public Skill_HuoYanBengFa_Class()
    {
        //技能的名字
        SkillName = "火焰迸发";
        //技能描述
        SkillDescription = "攻击时有25%概率产生X点烈焰。";
        //技能的解锁等级
        UnlockLV = 35;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // The percent chance is 25 × GaiLv_CanShu, against a 1–100 roll.
        if (Random.Range(1, 101) <= (25) * C_Date.Instance.GaiLv_CanShu)
        {
            // Integer math: AddATK_LV 12 gives 12 + 144 / 12 = 24. The squared term is truncated
            // before it is added.
            int howMuch = who.AddATK_LV + who.AddATK_LV * who.AddATK_LV / 12;
            C_pan_ZiYuan.changeZiYuan(3, howMuch);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("火焰迸发:烈焰+") + howMuch);
        }



    }
}
