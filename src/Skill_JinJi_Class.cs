/*
 * A repeating gold timer. Each tick waits who.AttCD, adds gold equal to the soldier's ATK, then
 * schedules the next tick by calling itself with the same flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_JinJi_Class : BaseSkillClass//金鸡
{
    public Skill_JinJi_Class()
    {

        //技能的名字
        SkillName = "金鸡";
        //技能描述
        SkillDescription = "每隔(攻击力间隔)秒，产生等于(攻击力值)的金币。";
        //技能的解锁等级
        UnlockLV = 0;
    }

    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        // AttCD is read when each wait is scheduled, so a changed interval takes effect from the
        // following tick.
        Timer.Wait(who.AttCD, () => {
            // With ifNewSkill false, the chain reschedules on every tick with no check.
            if (!ifNewSkill)
            {
				long howMuch = who.ATK;
				C_Client.add_Gold(howMuch);
				C_Client.show_SkillTxt(where,
				LanguageUtils.GetTranslation("金鸡:金币+") + howMuch);
                SkillEffect(who, where, false);
            }
            //如果他第4个技能变了，就改技能！
            else
            {
                // With ifNewSkill true, the chain continues only while slot 3 of who.Skills still
                // carries this name. Once the slot changes, no further wait is scheduled and the
                // loop ends.
                if (who.Skills[3].SkillName == "金鸡")
                {
                    long howMuch = who.ATK;
                    C_Client.add_Gold(howMuch);
                    C_Client.show_SkillTxt(where,
                    LanguageUtils.GetTranslation("金鸡:金币+") + howMuch);
                    SkillEffect(who, where, true);
                }
            }
        });
        
        
    }
}
