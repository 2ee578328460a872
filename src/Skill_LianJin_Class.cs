/*
 * A repeating gold timer on an 8 wait. Each tick pays a random amount scaled by AddATK_LV and by
 * level, reschedules itself, and may pay the same amount again 0.1 later on a spell-again roll.
 * With ifNewSkill true, the chain ends once slot 3 of who.Skills stops carrying this skill's name;
 * with false, it never checks.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_LianJin_Class : BaseSkillClass
{
    public Skill_LianJin_Class()
    {
        //技能的名字
        SkillName = "炼金";
        //技能描述
        SkillDescription = "每8秒随机获得(攻击力等级*22500~攻击力等级*32500)金币。";
        //技能的解锁等级
        UnlockLV = 20;
    }

    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        Timer.Wait(8, () => {
            if (!ifNewSkill)
            {
				// Int Range excludes its max, so the +1 makes the top inclusive. For example,
				// AddATK_LV 2 draws 45,000–65,000.
				long howMuch = Random.Range(who.AddATK_LV * 22500, who.AddATK_LV * 32500 + 1);
				// The draw is then ×1 below LV 70, ×2 for LV 70–139, and ×3 from LV 140.
				howMuch *= 1 + who.LV / 70;
				C_Client.add_Gold(howMuch);
				C_Client.show_SkillTxt(where,
				LanguageUtils.GetTranslation("炼金:金币+") + howMuch);
                SkillEffect(who, where, false);
                // Uses the same spell-again test as the other timed skills: GaiLv_SpellAgain 1.13
                // passes on 13 of 100 rolls.
                if (100 + Random.Range(0, 100) < (100) * (float)C_Date.Instance.GaiLv_SpellAgain)
                {
                    Timer.Wait(0.1, () =>
                    {
                        C_Client.show_SkillTxt(where,
                        "再次施法！");
                        // The repeat pays the captured howMuch rather than drawing a new amount.
                        C_Client.add_Gold(howMuch);
                        C_Client.show_SkillTxt(where,
                        LanguageUtils.GetTranslation("炼金:金币+") + howMuch);
                    });
                }
            }
            //如果他第4个技能变了，就改技能！
            else
            {
                // This guard ends the chain once slot 3 holds a different skill, because no
                // further wait is scheduled.
                if (who.Skills[3].SkillName == "炼金")
                {
					long howMuch = Random.Range(who.AddATK_LV * 22500, who.AddATK_LV * 32500 + 1);
					howMuch *= 1 + who.LV / 70;
					C_Client.add_Gold(howMuch);
					C_Client.show_SkillTxt(where,
					LanguageUtils.GetTranslation("炼金:金币+") + howMuch);
                    SkillEffect(who, where, true);
                    if (100 + Random.Range(0, 100) < (100) * (float)C_Date.Instance.GaiLv_SpellAgain)
                    {
                        Timer.Wait(0.1, () =>
                        {
                            C_Client.show_SkillTxt(where,
                            "再次施法！");
                            C_Client.add_Gold(howMuch);
                            C_Client.show_SkillTxt(where,
                            LanguageUtils.GetTranslation("炼金:金币+") + howMuch);
                        });
                    }
                }
            }
        });
        
        
    }
}
