/*
 * On a 20% roll scaled by GaiLv_CanShu, deals (AddATK_LV × 10 + 20) × Skill_CanShu damage. At
 * level 150 or above, when slot 1 holds a skill named 完美射击, the damage is also multiplied by both
 * upgrade levels and then clamped.
 */
using DG.Tweening;
using UnityEngine;

/// <summary> 准心一击 </summary>
public class Skill_ZhunXinYiJi_Class : BaseSkillClass
{
    public Skill_ZhunXinYiJi_Class()
    {
        this.SkillName = "准心一击";
        this.SkillDescription = "攻击时，有20%概率造成额外(20+攻击力等级*10)点伤害。";
        this.UnlockLV = 10;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        if (UnityEngine.Random.Range(1, 101) <= (1 * 20) * C_Date.Instance.GaiLv_CanShu)
        {
            // For example, AddATK_LV 5 with Skill_CanShu 1 gives 70.
            long howMuch = (int)((who.AddATK_LV * 10 + 20) * C_Date.Instance.Skill_CanShu);
            // The null test must come before the name check, because unfilled slots hold null.
            if (who.LV >= 150 && who.Skills[1] != null)
            {
                if (who.Skills[1].SkillName == "完美射击")
                {
                    // For example, 70 × AddATK_LV 5 × costAttCD_LV 4 = 1400. Long multiplication
                    // wraps on overflow in an unchecked context, so negative results are pinned as
                    // well.
                    howMuch = howMuch * who.AddATK_LV * who.costAttCD_LV;
                    if (howMuch > 9000000000000000000 || howMuch < 0)
                    {
                        howMuch = 9000000000000000000;
                    }
                }
            }
            C_Client.change_Both(howMuch, where);
            C_Client.show_SkillTxt(where, LanguageUtils.GetTranslation("准心一击:") + "<color=#ff0000>" + howMuch.ToString() + "</color>");
        }
    }
}
