/*
 * A repeating damage timer on a 20 wait. Each tick deals the soldier's ATK times a random
 * multiplier and Skill_CanShu, capped, then reschedules itself and may repeat the same hit 0.1
 * later on a spell-again roll. With ifNewSkill true, the chain continues only while slot 3 of
 * who.Skills holds this skill's name; with false, it never checks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_MoPao_Class : BaseSkillClass
{
    public Skill_MoPao_Class()
    {

        //技能的名字
        SkillName = "魔炮";
        //技能描述
        SkillDescription = "每20秒释放一次魔炮，造成超高量伤害。（伤害量：未知）";
        //技能的解锁等级
        UnlockLV = 5;
    }

    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        Timer.Wait(20, () => {
            if (!ifNewSkill)
            {
                // Int Range excludes 24, so the multiplier is 13–23. ATK 1,000 with Skill_CanShu 1
                // therefore deals 13,000–23,000.
                int beiShu= Random.Range(13, 24);
                long howMuch = (long)(who.ATK * (beiShu) * (float)C_Date.Instance.Skill_CanShu);
				// Caps the result at the fixed ceiling, and a negative result is also set to that
				// ceiling.
				if (howMuch > 9000000000000000000 || howMuch < 0)
				{
					howMuch = 9000000000000000000;
				}
				C_Client.change_Both(howMuch, where);
				C_Client.show_SkillTxt(where,
				"魔炮:" + "<color=#ff0000>" + howMuch + "</color>");
                // Scheduled after the damage and the text but before the spell-again roll.
                SkillEffect(who, where, false);
                if (100 + Random.Range(0, 100) < (100) * (float)C_Date.Instance.GaiLv_SpellAgain)
                {
                    Timer.Wait(0.1, () =>
                    {
                        C_Client.show_SkillTxt(where,
                        "再次施法！");
                        // Reuses the captured howMuch, including any cap applied above.
                        C_Client.change_Both(howMuch, where);
                        C_Client.show_SkillTxt(where,
                        "魔炮:" + "<color=#ff0000>" + howMuch + "</color>");
                    });
                }
            }
            //如果他第4个技能变了，就改技能！
            else
            {
                // The chain ends once slot 3 holds another skill, because no further wait is
                // scheduled.
                if (who.Skills[3].SkillName == "魔炮")
                {
                    // Repeats the unconditional branch's computation, so a change to one branch
                    // needs the same change in the other.
                    int beiShu = Random.Range(13, 24);
                    long howMuch = (long)(who.ATK * (beiShu) * (float)C_Date.Instance.Skill_CanShu);
					if (howMuch > 9000000000000000000 || howMuch < 0)
					{
						howMuch = 9000000000000000000;
					}
					C_Client.change_Both(howMuch, where);
					C_Client.show_SkillTxt(where,
					"魔炮:" + "<color=#ff0000>" + howMuch + "</color>");
                    SkillEffect(who, where, true);
                    if (100 + Random.Range(0, 100) < (100) * (float)C_Date.Instance.GaiLv_SpellAgain)
                    {
                        Timer.Wait(0.1, () =>
                        {
                            C_Client.show_SkillTxt(where,
                            "再次施法！");
                            C_Client.change_Both(howMuch, where);
                            C_Client.show_SkillTxt(where,
                            "魔炮:" + "<color=#ff0000>" + howMuch + "</color>");
                        });
                    }
                }
            }
        });
        
        
    }
}
