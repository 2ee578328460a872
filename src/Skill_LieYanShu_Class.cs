/*
 * A repeating damage timer on a 30 wait. Each tick deals three times resource slot 3 of
 * C_Date.Instance.ZiYuans, scaled by Skill_CanShu and level, reschedules itself, then may deal the
 * same hit again 0.1 later on a spell-again roll. With ifNewSkill true, the chain continues only
 * while slot 3 of who.Skills still holds this skill's name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_LieYanShu_Class : BaseSkillClass 
{
  public Skill_LieYanShu_Class()
    {
        //技能的名字
        SkillName = "烈焰术";
        //技能描述
        SkillDescription = "每30秒施放一次灼热的烈焰术，造成(烈焰量*3)点伤害。";
        //技能的解锁等级
        UnlockLV = 20;
    }

    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        Timer.Wait(30, () => {
            if (!ifNewSkill)
            {
                // ZiYuans[3] of 1,000 with Skill_CanShu 1.5 gives 4,500. At LV 70 the multiplier
                // on the next line doubles that to 9,000.
                long howMuch = (long)((long)C_Date.Instance.ZiYuans[3] * (3) * (float)C_Date.Instance.Skill_CanShu);
				howMuch *= 1 + who.LV / 70;
				C_Client.change_Both(howMuch, where);
                // Rescheduling comes before the text and the spell-again roll, so the chain
                // continues regardless of either.
                SkillEffect(who, where, false);
                C_Client.show_SkillTxt(where,
                LanguageUtils.GetTranslation("烈焰术:") + "<color=#ff0000>" + howMuch + "</color>");
                // Passes only when GaiLv_SpellAgain exceeds 1; a value of 1.13 gives 13 chances in
                // 100.
                if (100 + Random.Range(0, 100) < (100) * (float)C_Date.Instance.GaiLv_SpellAgain)
                {
                    Timer.Wait(0.1, () =>
                    {
                        C_Client.show_SkillTxt(where,
                        "再次施法！");
                        // Repeats the captured howMuch; ZiYuans[3] is not read again.
                        C_Client.change_Both(howMuch, where);
                        C_Client.show_SkillTxt(where,
                        LanguageUtils.GetTranslation("烈焰术:") + "<color=#ff0000>" + howMuch + "</color>");
                    });
                }
            }
            //如果他第4个技能变了，就改技能！
            else
            {
                // Once slot 3 holds another skill, no wait is scheduled and the chain ends.
                if (who.Skills[3].SkillName == "烈焰术")
                {
                    long howMuch = (long)((long)C_Date.Instance.ZiYuans[3] * (3) * (float)C_Date.Instance.Skill_CanShu);
					howMuch *= 1 + who.LV / 70;
					C_Client.change_Both(howMuch, where);
                    SkillEffect(who, where, true);
                    C_Client.show_SkillTxt(where,
                    LanguageUtils.GetTranslation("烈焰术:") + "<color=#ff0000>" + howMuch + "</color>");
                    if (100 + Random.Range(0, 100) < (100) * (float)C_Date.Instance.GaiLv_SpellAgain)
                    {
                        Timer.Wait(0.1, () =>
                        {
                            C_Client.show_SkillTxt(where,
                            "再次施法！");
                            C_Client.change_Both(howMuch, where);
                            C_Client.show_SkillTxt(where,
                            LanguageUtils.GetTranslation("烈焰术:") + "<color=#ff0000>" + howMuch + "</color>");
                        });
                    }
                }
            }
        });
        
        
    }
}
