/*
 * Every Timer.Wait(30) cycle, raises the soldier's attack by a level-based amount and reschedules
 * itself with no stop check. A spell-again roll can repeat the raise 0.1 later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_JingYan_Class : BaseSkillClass
{
    public Skill_JingYan_Class()
    {
        //技能的名字
        SkillName = "经验";
        //技能描述
        SkillDescription = "随着时间流逝，战场新兵会慢慢变成战场老司机。";
        //技能的解锁等级
        UnlockLV = 5;
    }

    public static void SkillEffect(BaseSoldierClass who, int where)
    {
        Timer.Wait(30, () =>
        {
        // Integer math: LV 10 with AddATK_LV 6 gives 1 + 60 / 30 = 3. The leading 1 keeps each
        // tick at least +1 when the product is under 30.
        int howMuch = 1 + who.LV * who.AddATK_LV / 30;
        C_pan_Soldier.public_addATK(where, howMuch);
        SkillEffect(who, where);
        C_Client.show_SkillTxt(where,
        LanguageUtils.GetTranslation("经验:攻击力+") + howMuch);
        // The random part is 0–99, so only a GaiLv_SpellAgain above 1 gives any chance. At 1.13
        // the right side is 113 and rolls 0–12 pass, which is 13 in 100.
        if (100 + Random.Range(0, 100) < (100) * (float)C_Date.Instance.GaiLv_SpellAgain)
        {
            Timer.Wait(0.1, () =>
            {
                C_Client.show_SkillTxt(where,
                "再次施法！");
                // Repeats the same howMuch captured from the first cast.
                C_pan_Soldier.public_addATK(where, howMuch);
                C_Client.show_SkillTxt(where,
                LanguageUtils.GetTranslation("经验:攻击力+") + howMuch);
            });
        }
        });
        
    }
}
