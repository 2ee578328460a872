/*
 * Makes two independent rolls per call, so both effects can fire together: a scaled 20% bonus
 * damage and a scaled 15% permanent attack gain, both built from AddATK_LV squared.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_LiangGenXiangJiao_Class : BaseSkillClass
{
    public Skill_LiangGenXiangJiao_Class()
    {
        //技能的名字
        SkillName = "两根香蕉";
        //技能描述
        SkillDescription = "猴子战士攻击时，有20%概率投掷一根香蕉，造成额外(攻击力等级*攻击力等级*10)点伤害；同时有15%概率自己吃下一根香蕉，增加自身(攻击力等级*攻击力等级)点攻击力。";
        //技能的解锁等级
        UnlockLV = 15;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (Random.Range(1, 101) <= (20) * C_Date.Instance.GaiLv_CanShu)
        {
            // AddATK_LV 4 with Skill_CanShu 1 gives 4 × 4 × 10 = 160 damage.
            long howMuch = (long)(who.AddATK_LV * who.AddATK_LV * 10 * (float)C_Date.Instance.Skill_CanShu);
            C_Client.change_Both(howMuch, where);
            C_Client.show_SkillTxt(where,
            LanguageUtils.GetTranslation("香蕉1:") + "<color=#ff0000>" + howMuch + "</color>");
        }
        if (Random.Range(1, 101) <= (15) * C_Date.Instance.GaiLv_CanShu)
        {
            // The same level gives +16 attack, and this part ignores Skill_CanShu.
            long howMuch = who.AddATK_LV * who.AddATK_LV;
            C_pan_Soldier.public_addATK(where ,howMuch);
            C_Client.show_SkillTxt(where,
            LanguageUtils.GetTranslation("香蕉2:攻击力+") + howMuch);
        }



    }
}
