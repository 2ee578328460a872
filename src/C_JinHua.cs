/*
 * Lets the player give the soldier selected in the hire list a fourth skill, held in Skills[3], or
 * reroll it. JinHua reads the static theSelectSoldier, which C_pan_GuYong.click_GuYong sets,
 * copies it into theJinHua and opens a confirm panel showing the cost. JinHua_Yes then draws a
 * random skill index, turns it into a skill object through theReturnSkill, stores it and charges
 * 60 XingYunCao. The static helpers let other code grant skills without cost, map a guYongs index
 * to its Soldiers index and raise howJinHuaMingEr; all shared state lives in C_Date.Instance.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class C_JinHua : MonoBehaviour
{
    /// <summary>
    /// Index into C_Date.Instance.guYongs captured when the panel opens, so JinHua_Yes acts on that
    /// soldier even if theSelectSoldier changes meanwhile; -1 means none.
    /// </summary>
    private int theJinHua = -1;
    /// <summary>
    /// Written by C_pan_GuYong on each select or deselect, -1 meaning nothing selected; JinHua_Yes
    /// resets it to -1, so a new selection is needed before the next evolution.
    /// </summary>
    public static int theSelectSoldier = -1;

    public Image image_JinHua;
    public Image image_who;

    public Text text_ask;
    public Text text_ask2;
    public Text text_ask3;
    public Text text_howMuch_XYC;
    public Text text_howMuch_JinHuaMingE;

    void Start()
    {
        
    }

    /// <summary>
    /// Opens the confirm panel only when a soldier is selected and either a howJinHuaMingEr slot is
    /// left or Skills[3] is already filled. A filled slot means a reroll that needs no slot, so the
    /// cost text shows only 60 XingYunCao, while a first evolution shows 1 slot plus 60.
    /// </summary>
    public void JinHua()
    {
        if (theSelectSoldier != -1)
        {
            theJinHua = theSelectSoldier;
            BaseSoldierClass thisSoldier = C_Date.Instance.guYongs[theSelectSoldier];
            if (C_Date.Instance.howJinHuaMingEr >= 1 || thisSoldier.Skills[3] != null)
            {
                string thisName = thisSoldier.Name;
                image_who.GetComponent<Image>().overrideSprite = SoldierSprite.whatSoldierSpriteUWant(thisName);
                text_ask.text = LanguageUtils.GetTranslation("是否进化{0}？将随机获得一个新技能！", "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + thisName) + "</color>");
                if (thisSoldier.Skills[3] != null)
                {
                    text_ask3.text = LanguageUtils.GetTranslation("消耗：{0} 幸运草", "<color=#ffff00>60</color>");
                    text_ask2.text = LanguageUtils.GetTranslation("当前{0}拥有{1}，进化将可能替换该技能。", "<color=#ffff00>" + LanguageUtils.GetTranslation("SoliderName/" + thisName) + "</color>", "<color=#ffff00>" + LanguageUtils.GetTranslation("SkillName/" + thisSoldier.Skills[3].SkillName) + "</color>");
                    text_ask2.gameObject.SetActive(true);
                }
                else
                {
                    text_ask3.text = LanguageUtils.GetTranslation("消耗：{0} 进化名额， {1} 幸运草", "<color=#ffff00>1</color>", "<color=#ffff00>60</color>");
                    text_ask2.gameObject.SetActive(false);
                }
                // Balances are only displayed here; JinHua_Yes is where XingYunCao is actually
                // checked.
                text_howMuch_JinHuaMingE.text = C_Date.Instance.howJinHuaMingEr.ToString();
                text_howMuch_XYC.text = C_Date.Instance.XingYunCao.ToString();
                image_JinHua.gameObject.SetActive(true);
            }
            else
            {
                C_Client.show_littleNews("您的进化名额不足！可通过击败BOSS来获得名额。");
            }
        }
        else
        {
            C_Client.show_littleNews("该佣兵暂不支持进化！");
        }
    }

    /// <summary>
    /// Fails with a message unless XingYunCao is at least 60. A slot is spent only on a first
    /// evolution, while Skills[3] is still null, and that test runs before the new skill is
    /// written.
    /// </summary>
    public void JinHua_Yes()
    {
        if (C_Date.Instance.XingYunCao >= 60)
        {
            int redSkill = 0;
            // Null on a first evolution, so the name comparisons in the exclusion loops below then
            // match no skill.
            string nowSkillName = C_Date.Instance.guYongs[theJinHua].Skills[3]?.SkillName;  //重掷时不能再掷到现有的第四技能
            if (C_Date.Instance.guYongs[theJinHua].Skills[3] == null)
            {
                C_Date.Instance.howJinHuaMingEr--;
            }
            // Soldiers at index 23 and above, except 29, 36 and 39, draw from the whole table:
            // Random.Range(int, int) excludes its maximum, so Range(0, 27) yields 0 to 26.
            if (theJinHua >= 23 && theJinHua != 29 && theJinHua != 36 && theJinHua != 39)//进化技能随机
            {
                redSkill = UnityEngine.Random.Range(0, 27);
                // On a reroll, keep drawing until the skill name differs from the current fourth
                // skill.
                if (C_Date.Instance.guYongs[theJinHua].Skills[3] != null)
                {
                    if (theReturnSkill(redSkill).SkillName == C_Date.Instance.guYongs[theJinHua].Skills[3].SkillName)
                    {
                        do
                        {
                            redSkill = UnityEngine.Random.Range(0, 27);
                        } while (theReturnSkill(redSkill).SkillName == C_Date.Instance.guYongs[theJinHua].Skills[3].SkillName);
                    }
                }
                // Per-soldier exclusions: index 23 never gets skill 18, 30 and 33 never get 18 or
                // 9, and 35 never gets 9. These redraws use Range(0, 26), i.e. 0 to 25, and also
                // skip the current fourth skill.
                if (theJinHua == 23 && redSkill == 18)
                {
                    do
                    {
                        redSkill = UnityEngine.Random.Range(0, 26);
                    } while (redSkill == 18 || theReturnSkill(redSkill).SkillName == nowSkillName);
                }
                if (theJinHua == 30)
                {
                    if (redSkill == 18 || redSkill == 9)
                    {
                        do
                        {
                            redSkill = UnityEngine.Random.Range(0, 26);
                        } while (redSkill == 18 || redSkill == 9 || theReturnSkill(redSkill).SkillName == nowSkillName);
                    }
                }
                if (theJinHua == 33)
                {
                    if (redSkill == 18 || redSkill == 9)
                    {
                        do
                        {
                            redSkill = UnityEngine.Random.Range(0, 26);
                        } while (redSkill == 18 || redSkill == 9 || theReturnSkill(redSkill).SkillName == nowSkillName);
                    }
                }
                if (theJinHua == 35)
                {
                    if (redSkill == 9)
                    {
                        do
                        {
                            redSkill = UnityEngine.Random.Range(0, 26);
                        } while (redSkill == 9 || theReturnSkill(redSkill).SkillName == nowSkillName);
                    }
                }
            }
            else
            {
                // All other soldiers use a smaller pool: Range(0, 20) gives 0 to 19, and 19 is
                // mapped to 26, so the pool is 0 to 18 plus 26. Example: a draw of 19 becomes 26,
                // which theReturnSkill turns into Skill_DaShangRen_Class.
                redSkill = UnityEngine.Random.Range(0, 20);
                if (redSkill == 19)
                {
                    redSkill = 26;
                }

                if (C_Date.Instance.guYongs[theJinHua].Skills[3] != null)
                {
                    if (theReturnSkill(redSkill).SkillName == C_Date.Instance.guYongs[theJinHua].Skills[3].SkillName)
                    {
                        do
                        {
                            redSkill = UnityEngine.Random.Range(0, 20);
                            if (redSkill == 19)
                            {
                                redSkill = 26;
                            }
                        } while (theReturnSkill(redSkill).SkillName == C_Date.Instance.guYongs[theJinHua].Skills[3].SkillName);
                    }
                }
                // Soldier 17 never gets skill 17; the redraw uses Range(0, 19), i.e. 0 to 18, and
                // skips the current fourth skill.
                if (theJinHua == 17 && redSkill == 17)
                {
                    do
                    {
                        redSkill = UnityEngine.Random.Range(0, 19);
                    } while (redSkill == 17 || theReturnSkill(redSkill).SkillName == nowSkillName);
                }
            }
            // A fresh skill object replaces any old one. The display and skill-check calls take a
            // Soldiers index, so ReturnSoldier_InGuYong translates the guYongs index first.
            C_Date.Instance.guYongs[theJinHua].Skills[3] = theReturnSkill(redSkill);
            C_Client.show_littleNews("{0}学会了{1}！", "<color=#ff0000>" + LanguageUtils.GetTranslation("SoliderName/" + C_Date.Instance.guYongs[theJinHua].Name) + "</color>", "<color=#ff0000>" + LanguageUtils.GetTranslation("SkillName/" + C_Date.Instance.guYongs[theJinHua].Skills[3].SkillName) + "</color>");
            C_pan_Soldier.showSoldierDate(ReturnSoldier_InGuYong(theJinHua));
            C_SpellSkill.toCheckSkill_NewSkill(ReturnSoldier_InGuYong(theJinHua));

            // Records the chosen table index plus one per guYongs index, e.g. skill 0 is stored as
            // 1.
            C_Date.Instance.whatSoldierSkill[theJinHua] = redSkill + 1;
            // Clears both selections and hides the panel before charging, so the next evolution
            // needs a fresh JinHua call.
            theSelectSoldier = -1;
            theJinHua = -1;
            image_JinHua.gameObject.SetActive(false);
            C_pan_XingYunCao.changeXingYunCao(-60);
        }
        else
        {
            C_Client.show_littleNews("幸运草不足");
        }
    }

    /// <summary>
    /// Cancels by hiding the panel; theJinHua and the selection stay as they are and nothing is
    /// charged.
    /// </summary>
    public void JinHua_No()
    {
        image_JinHua.gameObject.SetActive(false);
    }

    /// <summary>
    /// Writes table index whichSkill into guYongs[who].Skills[3] with no cost, slot or
    /// whatSoldierSkill update, then refreshes display and skill checks through the soldier's
    /// Soldiers index.
    /// </summary>
    public static void toAddNewSkill(int who, int whichSkill)
    {
        C_Date.Instance.guYongs[who].Skills[3] = theReturnSkill(whichSkill);
        C_pan_Soldier.showSoldierDate(ReturnSoldier_InGuYong(who));
        C_SpellSkill.toCheckSkill_NewSkill(ReturnSoldier_InGuYong(who));
    }

    /// <summary>
    /// Maps a table index 0 to 26 to a new skill instance, so each call returns its own object; any
    /// other value, such as -1 or 27, returns the Skill_Wu_Class default.
    /// </summary>
    public static BaseSkillClass theReturnSkill(int which)
    {
        BaseSkillClass result = new Skill_Wu_Class();
        switch (which)
        {
            case 0:
                result = new Skill_LueDuo_Class();
                break;
            case 1:
                result = new Skill_LieYanShu_Class();
                break;
            case 2:
                result = new Skill_DingTouChui_Class();
                break;
            case 3:
                result = new Skill_JiDong_Class();
                break;
            case 4:
                result = new Skill_ChongFeng_Class();
                break;
            case 5:
                result = new Skill_YanJian_Class();
                break;
            case 6:
                result = new Skill_LianJin_Class();
                break;
            case 7:
                result = new Skill_MoChuang_Class();
                break;
            case 8:
                result = new Skill_JiSu_Class();
                break;
            case 9:
                result = new Skill_TunYue_Class();
                break;
            case 10:
                result = new Skill_YaoLi_Class();
                break;
            case 11:
                result = new Skill_YiDaoLiu_Class();
                break;
            case 12:
                result = new Skill_ShengJieZhiLi_Class();
                break;
            case 13:
                result = new Skill_FengSheng_Class();
                break;
            case 14:
                result = new Skill_ShiYan_Class();
                break;
            case 15:
                result = new Skill_PangDa_Class();
                break;
            case 16:
                result = new Skill_QuanNeng_Class();
                break;
            case 17:
                result = new Skill_BaQi_Class();
                break;
            case 18:
                result = new Skill_LianZhan_Class();
                break;
            case 19:
                result = new Skill_JinJi_Class();
                break;
            case 20:
                result = new Skill_MoFaLingYu_Class();
                break;
            case 21:
                result = new Skill_ShenShengJiaChi_Class();
                break;
            case 22:
                result = new Skill_DaMoBao_Class();
                break;
            case 23:
                result = new Skill_ChuanShuoZhiJian_Class();
                break;
            case 24:
                result = new Skill_WanMoZhiLi_Class();
                break;
            case 25:
                result = new Skill_YuanGuZhiQu_Class();
                break;
            case 26:
                result = new Skill_DaShangRen_Class();
                break;
        }
        return result;
    }

    /// <summary>
    /// Linear search for the Soldiers entry whose Name equals that of guYongs[whichGuYongNum]; the
    /// first match wins, and with no match it returns 0, the same as a match at the first entry.
    /// </summary>
    public static int ReturnSoldier_InGuYong(int whichGuYongNum)
    {
        int result = 0;
        for (int xx = 0; xx < C_Date.Instance.Soldiers.Count; xx++)
        {
            if (C_Date.Instance.Soldiers[xx].Name == C_Date.Instance.guYongs[whichGuYongNum].Name)
            {
                result = xx; break;
            }
        }
        return result;
    }

    /// <summary>
    /// Adds to howJinHuaMingEr and caps the result at 100, e.g. 95 + 10 gives 100; there is no
    /// lower bound, so a negative argument can take it below zero.
    /// </summary>
    public static void addJinHuaMingE(int how)
    {
        C_Date.Instance.howJinHuaMingEr += how;
        if (C_Date.Instance.howJinHuaMingEr > 100)
        {
            C_Date.Instance.howJinHuaMingEr = 100;
        }
    }

    /// <summary>
    /// Puts skill skillID into slot skillWhere of guYongs[38] without cost; unlike toAddNewSkill,
    /// the caller passes the Soldiers index where directly, and the skill check covers only that
    /// slot.
    /// </summary>
    public static void addNewSkill_YuanGuHuoNiao(int skillWhere, int skillID, int where)
    {
        C_Date.Instance.guYongs[38].Skills[skillWhere] = theReturnSkill(skillID);
        C_pan_Soldier.showSoldierDate(where);
        C_SpellSkill.toCheckSkill_EverySkill(where, skillWhere);
    }
}
