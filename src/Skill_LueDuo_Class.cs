/*
 * Each call pays gold drawn from a range built on AddATK_LV squared, then scales it by level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_LueDuo_Class : BaseSkillClass//掠夺
{
   public Skill_LueDuo_Class()
    {
        //技能的名字
        SkillName = "掠夺";
        //技能描述
        SkillDescription = "每次攻击时，随机获得(攻击力等级*攻击力等级*2~攻击力等级*攻击力等级*7)金币。";
        //技能的解锁等级
        UnlockLV = 20;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        // The +1 makes the top inclusive, so AddATK_LV 3 draws 18–63. At LV 70 the next line
        // doubles that.
        long howMuch = Random.Range(who.AddATK_LV * who.AddATK_LV * 2, who.AddATK_LV * who.AddATK_LV * 7 + 1);
		howMuch *= 1 + who.LV / 70;
		C_Client.add_Gold(howMuch);
        C_Client.show_SkillTxt(where,
        LanguageUtils.GetTranslation("掠夺:金币+") + howMuch);
    }
 }
