/*
 * Rolls a scaled 30% chance for bonus damage equal to a quarter of the soldier's ATK, boosted by
 * the shared Skill_CanShu factor and by level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;
public class Skill_JiDong_Class : BaseSkillClass//机动
{
    public Skill_JiDong_Class()
    {
       //技能的名字
        SkillName = "机动";
        //技能描述
        SkillDescription = "有30%概率造成额外25%伤害。";
        //技能的解锁等级
        UnlockLV = 17;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (Random.Range(1, 101) <= (30) * C_Date.Instance.GaiLv_CanShu)
        {
            // ATK 1000 with Skill_CanShu 1 gives 250; the cast to long truncates any fraction.
            long howMuch = (long)(who.ATK * (0.25) * (float)C_Date.Instance.Skill_CanShu);
			// The multiplier uses integer division: LV 0–69 keeps ×1, LV 70–139 doubles, and LV
			// 140 triples.
			howMuch *= 1 + who.LV / 70;
            C_Client.change_Both(howMuch, where);
            C_Client.show_SkillTxt(where,
            LanguageUtils.GetTranslation("机动:") + "<color=#ff0000>" + howMuch + "</color>");
        }



    }
}
