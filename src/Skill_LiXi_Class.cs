/*
 * A repeating interest timer. Every Timer.Wait(30) it adds a share of the current gold, capped by
 * the soldier's ATK, reschedules itself, and may repeat the payout 0.1 later on a spell-again
 * roll. ifNewSkill chooses between an unconditional chain and one that stops once slot 3 of
 * who.Skills no longer holds this skill's name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_LiXi_Class : BaseSkillClass
{
    public Skill_LiXi_Class()
    {
        //技能的名字
        SkillName = "利息";
        //技能描述
        SkillDescription = "每隔10秒，获得5%当前金币量的金币。（每20级+2%）";
        //技能的解锁等级
        UnlockLV = 0;
    }

    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        Timer.Wait(30, () => {
            if (!ifNewSkill)
            {
                // Integer LV / 50 steps the rate: LV 0–49 gives 0.03 and LV 50–99 gives 0.04. With
                // 1,000,000 gold at LV 50, the raw payout is 40,000.
                double rate = 0.03 + 0.01 * (who.LV / 50);
				long howMuch = (long)((long)C_Date.Instance.Gold * rate);
				// The cap is ATK × 500. The < 0 test catches a product that wrapped negative, and
				// both extremes fall back to the fixed ceiling.
				long max = who.ATK * 500;
				if (max > 9000000000000000000 || max < 0)
				{
					max = 9000000000000000000;
				}
				if (howMuch > max)
				{
					howMuch = max;
				}
				C_Client.add_Gold(howMuch);
				C_Client.show_SkillTxt(where,
				"利息:金币+" + howMuch);
                // The next tick is scheduled before the spell-again roll, so a repeat never holds
                // up the chain.
                SkillEffect(who, where, false);
                if (100 + Random.Range(0, 100) < (100) * (float)C_Date.Instance.GaiLv_SpellAgain)
                {
                    Timer.Wait(0.1, () =>
                    {
                        C_Client.show_SkillTxt(where,
                        "再次施法！");
                        // Pays the same captured howMuch again instead of recomputing it from the
                        // new gold total.
                        C_Client.add_Gold(howMuch);
                        C_Client.show_SkillTxt(where,
                        "利息:金币+" + howMuch);
                    });
                }
            }
            //如果他第4个技能变了，就改技能！
            else
            {
                // The chain continues only while slot 3 still holds this skill. Otherwise no new
                // wait is scheduled and it ends.
                if (who.Skills[3].SkillName == "利息")
                {
					double rate = 0.03 + 0.01 * (who.LV / 50);
					long howMuch = (long)((long)C_Date.Instance.Gold * rate);
					long max = who.ATK * 500;
					if (max > 9000000000000000000 || max < 0)
					{
						max = 9000000000000000000;
					}
					if (howMuch > max)
					{
						howMuch = max;
					}
					C_Client.add_Gold(howMuch);
					C_Client.show_SkillTxt(where,
					"利息:金币+" + howMuch);
                    SkillEffect(who, where, true);
                    if (100 + Random.Range(0, 100) < (100) * (float)C_Date.Instance.GaiLv_SpellAgain)
                    {
                        Timer.Wait(0.1, () =>
                        {
                            C_Client.show_SkillTxt(where,
                            "再次施法！");
                            C_Client.add_Gold(howMuch);
                            C_Client.show_SkillTxt(where,
                            "利息:金币+" + howMuch);
                        });
                    }
                }
            }
        });
        
        
    }
}
