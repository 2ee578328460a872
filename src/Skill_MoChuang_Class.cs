/*
 * A repeating resource timer on a 10 wait. Each tick picks one of six resource indices at random,
 * adds an amount set by that index's pair and by costAttCD_LV, reschedules itself, and may add the
 * same again 0.1 later on a spell-again roll. The chosen index feeds both
 * C_pan_ZiYuan.changeZiYuan and returnTheZiYuanName, which supplies the label in the text. With
 * ifNewSkill true, the chain ends once slot 3 of who.Skills no longer holds this skill's name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Rendering;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class Skill_MoChuang_Class : BaseSkillClass//魔创
{
    public Skill_MoChuang_Class()
    {
        //技能的名字
        SkillName = "魔创";
        //技能描述
        SkillDescription = "每10秒随机制造一些资源。(每升3攻击速度等级，增加制造量)";
        //技能的解锁等级
        UnlockLV = 30;
    }

    public static void SkillEffect(BaseSoldierClass who, int where, bool ifNewSkill)
    {
        Timer.Wait(10, () => {
            if (!ifNewSkill)
            {
                int howMuch = 0;
                // Int Range excludes 6, so indices 0–5 are equally likely. That matches the six
                // cases below and the six labels.
                int whatKind = Random.Range(0, 6);
                // Indices pair up: 0 and 1 pay ×120, 2 and 3 pay ×90, and 4 and 5 pay ×60, each on
                // a base of 2 + costAttCD_LV / 3.
                switch (whatKind)
                {
                    case 0:
                    case 1:
                        {
                            // Integer division raises the base every three levels. For example,
                            // costAttCD_LV 7 gives 2 + 2 = 4, so 480 here, and 360 or 240 for the
                            // other pairs.
                            howMuch = (2 + who.costAttCD_LV / 3) * 120;
                        }
                        break;
                    case 2:
                    case 3:
                        {
                            howMuch = (2 + who.costAttCD_LV / 3) * 90;
                        }
                        break;
                    case 4:
                    case 5:
                        {
                            howMuch = (2 + who.costAttCD_LV / 3) * 60;
                        }
                        break;

                }
                C_pan_ZiYuan.changeZiYuan(whatKind, howMuch);
                // Rescheduled before the text and the spell-again roll, so neither can stop the
                // chain.
                SkillEffect(who, where, false);
                C_Client.show_SkillTxt(where,
                LanguageUtils.GetTranslation("魔创:") + returnTheZiYuanName(whatKind) + "+" + howMuch);
                // GaiLv_SpellAgain 1.13 passes on rolls 0–12, which is 13 in 100. At 1 or less it
                // never passes.
                if (100 + Random.Range(0, 100) < (100) * (float)C_Date.Instance.GaiLv_SpellAgain)
                {
                    Timer.Wait(0.1, () =>
                    {
                        C_Client.show_SkillTxt(where,
                        "再次施法！");
                        // The lambda captures whatKind and howMuch, so the repeat adds the same
                        // resource and amount.
                        C_pan_ZiYuan.changeZiYuan(whatKind, howMuch);
                        C_Client.show_SkillTxt(where,
                        LanguageUtils.GetTranslation("魔创:") + returnTheZiYuanName(whatKind) + "+" + howMuch);
                    });
                }
            }
            //如果他第4个技能变了，就改技能！
            else
            {
                // Ends the chain once slot 3 holds a different skill.
                if (who.Skills[3].SkillName == "魔创")
                {
                    // Repeats the unconditional branch's computation, so a change to one branch
                    // needs the same change in the other.
                    int howMuch = 0;
                    int whatKind = Random.Range(0, 6);
                    switch (whatKind)
                    {
                        case 0:
                        case 1:
                            {
                                howMuch = (2 + who.costAttCD_LV / 3) * 120;
                            }
                            break;
                        case 2:
                        case 3:
                            {
                                howMuch = (2 + who.costAttCD_LV / 3) * 90;
                            }
                            break;
                        case 4:
                        case 5:
                            {
                                howMuch = (2 + who.costAttCD_LV / 3) * 60;
                            }
                            break;

                    }
                    C_pan_ZiYuan.changeZiYuan(whatKind, howMuch);
                    SkillEffect(who, where, true);
                    C_Client.show_SkillTxt(where,
                    LanguageUtils.GetTranslation("魔创:") + returnTheZiYuanName(whatKind) + "+" + howMuch);
                    if (100 + Random.Range(0, 100) < (100) * (float)C_Date.Instance.GaiLv_SpellAgain)
                    {
                        Timer.Wait(0.1, () =>
                        {
                            C_Client.show_SkillTxt(where,
                            "再次施法！");
                            C_pan_ZiYuan.changeZiYuan(whatKind, howMuch);
                            C_Client.show_SkillTxt(where,
                            LanguageUtils.GetTranslation("魔创:") + returnTheZiYuanName(whatKind) + "+" + howMuch);
                        });
                    }
                }
            }
        });
        
        
    }

    /// <summary>
    /// Maps indices 0–5 to display labels in the same order as the pairs above. Any other index
    /// returns the initial empty string.
    /// </summary>
    static string returnTheZiYuanName(int x)
    {
        string returnString = "";
        switch (x)
        {
            case 0:
                returnString = "面包";
                break;
            case 1:
                returnString = "钢铁";
                break;
            case 2:
                returnString = "冰霜";
                break;
            case 3:
                returnString = "烈焰";
                break;
            case 4:
                returnString = "魔能";
                break;
            case 5:
                returnString = "神圣";
                break;
        }
        return returnString;
    }
}
