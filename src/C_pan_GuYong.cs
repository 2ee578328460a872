/*
 * Builds and drives the hire list: one button per C_Date.Instance.guYongs entry, a detail panel
 * for the selected soldier, hiring for gold and a resource, and red dots for soldiers the player
 * can afford. Inspector references are copied into static fields in Start so static handlers such
 * as click_GuYong can use them, and firstSet must run before goSet, which instantiates from them.
 * The selected index theSelect is shared with C_JinHua through theSelectSoldier. Hiring appends
 * the soldier to Soldiers and its parallel lists, and a two-second timer loop keeps the red dots
 * current until every checked soldier is hired.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class C_pan_GuYong : MonoBehaviour
{
    public GameObject Content_guYongMain_public;
    private static GameObject Content_guYongMain;
    public Button btn_aGuYong_perfab_public;
    private static Button btn_aGuYong_perfab;
    /// <summary>
    /// firstSet copies exactly four entries from txt_soldierInfo_public, so that array needs at
    /// least four.
    /// </summary>
    private static Text[] txt_soldierInfo = new Text[4];//0描述1攻击2攻击间隔3技能
    public Text[] txt_soldierInfo_public;
    public Image img_guYongNeed_public;
    private static Image img_guYongNeed;
    /// <summary>
    /// Index 2 holds the resource amount, which showNeed hides when the soldier has no resource
    /// cost.
    /// </summary>
    private static Text[] txt_guYongNeed = new Text[3];//0佣兵名称 1花费金币
    public Text[] txt_guYongNeed_public;
    public Image img_guYongNeed_ziYuan_public;
    private static Image img_guYongNeed_ziYuan;
    public Text txt_haveGuYong_public;
    private static Text txt_haveGuYong;
    public Button btn_JinHua_public;
    private static Button btn_JinHua;
    public Text txt_whatZiYuanNeed_public;
    private static Text txt_whatZiYuanNeed;
    public Image img_guYongWaiKuang_public;
    private static Image img_guYongWaiKuang;
    public Image img_BtnGuYong_hongDian;//顶部的红点

    /// <summary>
    /// Index into guYongs of the selected soldier, -1 for none; static so click_GuYong and the
    /// other static entry points can change it.
    /// </summary>
    public static int theSelect;
    /// <summary>
    /// Layout slot of the selection: indices from 29 up are shifted down by 3 to skip the three
    /// buttons goSet hides at 29 to 31.
    /// </summary>
    private static int theWhere;

    private bool needShowTopHongDian;//外部红点是否显示
    /// <summary>
    /// Red-dot image on each hire button, stored by addGuYongImg at the same index as guYongs;
    /// sized by C_Date.Solider_Count, so guYongs must not hold more entries.
    /// </summary>
    private Image[] imgs_hongDian_atSoldier = new Image[C_Date.Solider_Count];//人身上的红点
    /// <summary>
    /// Set by check_showHongDian; once true, the timer loop stops rescheduling itself.
    /// </summary>
    private bool allSoldierIsBeGuYong = false;
    /// <summary>
    /// Opaque white tint given to a button once its soldier is hired.
    /// </summary>
    private static Color color_beGuYong = new Color(1, 1, 1, 1);//255 255 255
    // Start is called before the first frame update
    void Start()
    {
        // Order matters: firstSet fills the statics that goSet uses to instantiate buttons.
        firstSet();
        goSet();
        goShow();
    }

    private void firstSet()
    {
        theSelect = -1;
        Content_guYongMain = Content_guYongMain_public;
        btn_aGuYong_perfab = btn_aGuYong_perfab_public;
        for (int i = 0; i < 4; i++)
        {
            txt_soldierInfo[i] = txt_soldierInfo_public[i];
        }
        img_guYongNeed = img_guYongNeed_public;
        for (int i = 0; i < 3; i++)
        {
            txt_guYongNeed[i] = txt_guYongNeed_public[i];
        }
        img_guYongNeed_ziYuan = img_guYongNeed_ziYuan_public;
        img_guYongWaiKuang = img_guYongWaiKuang_public;
        txt_haveGuYong = txt_haveGuYong_public;
        txt_whatZiYuanNeed = txt_whatZiYuanNeed_public;
        btn_JinHua = btn_JinHua_public;
    }

    // Update is called once per frame
    void Update()
    {
        // Each frame while something is selected, the detail panel is redrawn so the red or black
        // cost colours follow the current balance, and the list stays pinned to the selection's
        // row.
        if (theSelect != -1)
        {
            showNeed(C_Date.Instance.guYongs[theSelect]);
            if (theSelect >= 29)
            {
                theWhere = theSelect - 3;
            }
            else
            {
                theWhere = theSelect;
            }
            // Four buttons per row, 180 units per row: for theSelect 33, theWhere is 30, row 7, so
            // y is 217 + 1260 = 1477. click_GuYong uses the same formula, so a layout change must
            // update both.
            Content_guYongMain.GetComponent<RectTransform>().anchoredPosition = new Vector2(-310, 217 + theWhere / 4 * 180);
        }
    }

    private void goSet()
    {
        // Creates one button per guYongs entry; button i lands at guYong_btns[i] only if that list
        // starts empty.
        imgs_hongDian_atSoldier = new Image[C_Date.Solider_Count];
        for (int i = 0; i < C_Date.Instance.guYongs.Count; i++)
        {
            addGuYongImg(i);
        }
        // Hides buttons 29 to 31 and 33 to 40, so guYong_btns must hold at least 41 buttons.
        for (int i = 29; i < 32; i++)
        {
            C_Date.Instance.guYong_btns[i].gameObject.SetActive(false);
        }
        C_Date.Instance.guYong_btns[33].gameObject.SetActive(false);
        C_Date.Instance.guYong_btns[34].gameObject.SetActive(false);
        C_Date.Instance.guYong_btns[35].gameObject.SetActive(false);
        C_Date.Instance.guYong_btns[36].gameObject.SetActive(false);
        C_Date.Instance.guYong_btns[37].gameObject.SetActive(false);
        C_Date.Instance.guYong_btns[38].gameObject.SetActive(false);
        C_Date.Instance.guYong_btns[39].gameObject.SetActive(false);
        C_Date.Instance.guYong_btns[40].gameObject.SetActive(false);
    }

    public void goShow()
    {
        // The first red-dot check comes after this two-second wait plus the loop's own two
        // seconds, about four seconds after Start.
        Timer.Wait(2f, () =>
        {
            timeToTime_check_showHongDian();
        });
    }

    /// <summary>
    /// Instantiates a button for guYongs[where], sets its sprite and translated name and parents it
    /// under the list content. Scale is reset to 1 after SetParent, which keeps world transforms by
    /// default. Content height grows per row: where 40 gives 430 + 10 * 180 = 2230.
    /// </summary>
    private void addGuYongImg(int where)
    {
        Button thisGuYong = Instantiate(btn_aGuYong_perfab);
        thisGuYong.transform.Find("img_pic").GetComponent<Image>().overrideSprite = SoldierSprite.whatSoldierSpriteUWant(C_Date.Instance.guYongs[where].Name);
        thisGuYong.transform.Find("txt_name").GetComponent<Text>().text = LanguageUtils.GetTranslation("SoliderName/" + C_Date.Instance.guYongs[where].Name);
        thisGuYong.transform.SetParent(Content_guYongMain.transform);
        thisGuYong.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
        C_Date.Instance.guYong_btns.Add(thisGuYong);
        Content_guYongMain.GetComponent<RectTransform>().sizeDelta = new Vector2(620, 430 + where / 4 * 180);
        imgs_hongDian_atSoldier[where] = thisGuYong.transform.Find("img_hongDian").GetComponent<Image>();
    }

    /// <summary>
    /// The soldier is found from the button's displayed name, so that text must stay the translated
    /// name. Clicking a new soldier selects it for this panel and C_JinHua, shows its details,
    /// scrolls to it and moves the selection frame onto its button; clicking the selected one again
    /// clears both selections and hides panel and frame.
    /// </summary>
    public static void click_GuYong(GameObject xGB)//点击这个佣兵
    {
        if (getTheSoldierNum(xGB) != theSelect)
        {
            theSelect = getTheSoldierNum(xGB);
            C_JinHua.theSelectSoldier = theSelect;
            showNeed(C_Date.Instance.guYongs[theSelect]);
            if (theSelect >= 29)
            {
                theWhere = theSelect - 3;
            }
            else
            {
                theWhere = theSelect;
            }
            Content_guYongMain.GetComponent<RectTransform>().anchoredPosition = new Vector2(-310, 217 + theWhere / 4 * 180);
            img_guYongWaiKuang.transform.SetParent(C_Date.Instance.guYong_btns[theSelect].transform);
            img_guYongWaiKuang.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
            img_guYongWaiKuang.GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);
            img_guYongWaiKuang.gameObject.SetActive(true);
            // The evolution button is shown only for a hired soldier.
            if (C_Date.Instance.guYongs[theSelect].isBeGuYong == false)
            {
                txt_haveGuYong.text = LanguageUtils.GetTranslation("雇佣");
                btn_JinHua.gameObject.SetActive(false);
            }
            else
            {
                txt_haveGuYong.text = LanguageUtils.GetTranslation("已雇佣");
                btn_JinHua.gameObject.SetActive(true);
            }
        }
        else//如果点击的是当前选中佣兵，就关闭详细信息
        {
            theSelect = -1;
            C_JinHua.theSelectSoldier = -1;
            img_guYongNeed.gameObject.SetActive(false);
            img_guYongWaiKuang.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Skills[0] must be set; slots 1 to 3 are appended only when present. Costs use the "{0:0,0}"
    /// format, which groups thousands, e.g. 1234567 as 1,234,567 under a culture with comma
    /// grouping. A cost turns red when the matching balance is short.
    /// </summary>
    private static void showNeed(BaseSoldierClass who)
    {
        txt_soldierInfo[0].text = LanguageUtils.GetTranslation("SoliderDesc/" + who.Description);
        txt_soldierInfo[1].text = LanguageUtils.GetTranslation("攻击力") + "：" + (who.ATK);
        txt_soldierInfo[2].text = LanguageUtils.GetTranslation("攻击间隔") + "：" + (who.AttCD);
        txt_soldierInfo[3].text = LanguageUtils.GetTranslation("技能") + "：[" + LanguageUtils.GetTranslation("SkillName/" + who.Skills[0].SkillName) + "]";
        if (who.Skills[1] != null)
        {
            txt_soldierInfo[3].text += "[" + LanguageUtils.GetTranslation("SkillName/" + who.Skills[1].SkillName) + "]";
        }
        if (who.Skills[2] != null)
        {
            txt_soldierInfo[3].text += "[" + LanguageUtils.GetTranslation("SkillName/" + who.Skills[2].SkillName) + "]";
        }
        if (who.Skills[3] != null)
        {
            txt_soldierInfo[3].text += "[" + LanguageUtils.GetTranslation("SkillName/" + who.Skills[3].SkillName) + "]";
        }

        txt_guYongNeed[0].text = LanguageUtils.GetTranslation("SoliderName/" + who.Name) + " " + LanguageUtils.GetTranslation("雇佣花费：");
        txt_guYongNeed[1].text = string.Format("{0:0,0}", who.costGold_GuYong);
        if (C_Date.Instance.Gold < who.costGold_GuYong)
        {//如果金钱不够，颜色变红
            txt_guYongNeed[1].GetComponent<Text>().color = Color.red;
        }
        else
        {//否则黑色
            txt_guYongNeed[1].GetComponent<Text>().color = Color.black;
        }
        // A ziYuan of 6 or more means no resource cost, so the resource icon, name and amount are
        // hidden; values 0 to 5 index ZiYuanSprite.ZiYuanSprites and returnTheZiYuanName.
        if (who.ziYuan >= 6)
        {
            img_guYongNeed_ziYuan.gameObject.SetActive(false);
            txt_whatZiYuanNeed.gameObject.SetActive(false);
            txt_guYongNeed[2].gameObject.SetActive(false);
        }
        else
        {
            img_guYongNeed_ziYuan.GetComponent<Image>().overrideSprite = ZiYuanSprite.ZiYuanSprites[who.ziYuan];
            txt_whatZiYuanNeed.text = LanguageUtils.GetTranslation(returnTheZiYuanName(who.ziYuan));
            txt_guYongNeed[2].text = string.Format("{0:0,0}", who.costZiYuan_GuYong);
            img_guYongNeed_ziYuan.gameObject.SetActive(true);
            txt_whatZiYuanNeed.gameObject.SetActive(true);
            txt_guYongNeed[2].gameObject.SetActive(true);
            if (C_Date.Instance.ZiYuans[who.ziYuan] < who.costZiYuan_GuYong)
            {//如果金钱不够，颜色变红
                txt_guYongNeed[2].GetComponent<Text>().color = Color.red;
            }
            else
            {//否则黑色
                txt_guYongNeed[2].GetComponent<Text>().color = Color.black;
            }
        }

        img_guYongNeed.gameObject.SetActive(true);
    }

    /// <summary>
    /// Maps resource index 0 to 5 to its translation key; any other value returns the empty string.
    /// </summary>
    public static string returnTheZiYuanName(int x)
    {
        string result = "";
        switch (x)
        {
            case 0://面包
                result = "面包";
                break;
            case 1://钢铁
                result = "钢铁";
                break;
            case 2://冰霜
                result = "冰霜";
                break;
            case 3://烈焰
                result = "烈焰";
                break;
            case 4://魔能
                result = "魔能";
                break;
            case 5://神圣
                result = "神圣";
                break;
        }
        return result;
    }

    /// <summary>
    /// Returns the first guYongs entry whose translated name equals the button's text; with no
    /// match it logs an error and falls back to 0, so the first soldier gets selected.
    /// </summary>
    private static int getTheSoldierNum(GameObject xGB)
    {
        string name = xGB.transform.Find("txt_name").GetComponent<Text>().text;
        int result = -1;
        for (int i = 0; i < C_Date.Instance.guYongs.Count; i++)
        {
            if (name.Equals(LanguageUtils.GetTranslation("SoliderName/" + C_Date.Instance.guYongs[i].Name)))
            {
                result = i;
                break;
            }
        }
        if (result == -1)
        {
            Debug.LogError("!!!");
            result = 0;
        }
        return result;
    }

    public void click_btnGuYong()
    {
        // Only an unhired selected soldier can be hired; otherwise the click does nothing.
        if ((theSelect != -1) && (C_Date.Instance.guYongs[theSelect].isBeGuYong == false))//如果当前选中的是佣兵，且尚未被雇佣
        {
            BaseSoldierClass whoGuYong = C_Date.Instance.guYongs[theSelect];
            if ((C_Date.Instance.Gold >= whoGuYong.costGold_GuYong) && (C_Date.Instance.ZiYuans[whoGuYong.ziYuan] >= whoGuYong.costZiYuan_GuYong))
            {//如果金钱够，并且自愿也够
                // Gold is charged on each hire here; the resource only when ziYuan is below 6.
                C_Client.cost_Gold(whoGuYong.costGold_GuYong);
                if (whoGuYong.ziYuan < 6)
                {
                    C_pan_ZiYuan.changeZiYuan(whoGuYong.ziYuan, -1 * whoGuYong.costZiYuan_GuYong);
                }
                // Red dots are recomputed at once rather than waiting for the timer, and the panel
                // is closed, clearing theSelect.
                GuYongASoldier(theSelect);
                check_showHongDian();
                click_closeGuYongNeed();
            }
            else
            {
                // Lists whichever of gold and the resource is short, followed by the shared ending
                // key.
                string xxNews = "";
                if (C_Date.Instance.Gold < whoGuYong.costGold_GuYong)
                {
                    xxNews += LanguageUtils.GetTranslation("金币") + " ";
                }
                if (C_Date.Instance.ZiYuans[whoGuYong.ziYuan] < whoGuYong.costZiYuan_GuYong)
                {
                    xxNews += LanguageUtils.GetTranslation(returnTheZiYuanName(whoGuYong.ziYuan));
                }
                xxNews += LanguageUtils.GetTranslation("不足。");
                C_Client.show_littleNews(xxNews);
            }
        }
    }

    /// <summary>
    /// Hires guYongs[x] with no cost check or charge, for callers outside this panel.
    /// </summary>
    public static void toGuYong(int x)
    {
        GuYongASoldier(x);
    }

    /// <summary>
    /// The soldier is appended to Soldiers before addSoldier reads the last entry, and each damage
    /// list gets a 0 so both stay index-aligned with Soldiers. whichHaveGuYong records the guYongs
    /// index, while the skill check gets the new Soldiers index, Count - 1.
    /// </summary>
    private static void GuYongASoldier(int x)
    {
        BaseSoldierClass toAddSoldier = C_Date.Instance.guYongs[x];
        C_Date.Instance.guYong_btns[x].GetComponent<Image>().color = color_beGuYong;//佣兵按钮显示状态变成已雇佣（变白）
        C_Date.Instance.Soldiers.Add(toAddSoldier);
        C_Date.Instance.DamPaiHang_One.Add(0);
        C_Date.Instance.DamPaiHang_Two.Add(0);
        C_pan_Soldier.addSoldier(C_Date.Instance.Soldiers[C_Date.Instance.Soldiers.Count - 1]);
        toAddSoldier.isBeGuYong = true;
        C_Date.Instance.whichHaveGuYong.Add(x);
        C_SpellSkill.toCheckSkill_WhenGuYong(C_Date.Instance.Soldiers.Count - 1);
    }

    /// <summary>
    /// Unlike the deselect path in click_GuYong, leaves C_JinHua.theSelectSoldier unchanged.
    /// </summary>
    public void click_closeGuYongNeed()
    {
        theSelect = -1;
        img_guYongNeed.gameObject.SetActive(false);
        img_guYongWaiKuang.gameObject.SetActive(false);
    }

    /// <summary>
    /// Static twin of click_closeGuYongNeed for callers without an instance.
    /// </summary>
    public static void click_TopBtn_HaveToDo_guYong()
    {
        theSelect = -1;
        img_guYongNeed.gameObject.SetActive(false);
        img_guYongWaiKuang.gameObject.SetActive(false);
    }


    /// <summary>
    /// Recomputes the red dots every two seconds and reschedules itself until check_showHongDian
    /// finds every checked soldier hired; after that, dots update only when click_btnGuYong hires
    /// someone.
    /// </summary>
    private void timeToTime_check_showHongDian()
    {
        Timer.Wait(2f, () =>
        {
            check_showHongDian();
            if (allSoldierIsBeGuYong == false)
            {
                timeToTime_check_showHongDian();
            }
        });
    }

    /// <summary>
    /// Only guYongs indices 0 to 28 and 32 are checked, 30 soldiers in all. A soldier's dot shows
    /// when it is unhired and both its gold and resource costs are covered, and the top button's
    /// dot shows if any soldier's does.
    /// </summary>
    private void check_showHongDian()
    {
        needShowTopHongDian = false;
        allSoldierIsBeGuYong = true;//一开始默认全部雇佣了，后面遍历没雇佣的会false
        long theGold = C_Date.Instance.Gold;
        for (int i = 0; i < 29; i++)
        {
            BaseSoldierClass thisSoldier = C_Date.Instance.guYongs[i];
            if (thisSoldier.isBeGuYong == false)
            {//如果没雇佣
                allSoldierIsBeGuYong = false;
                if (theGold >= thisSoldier.costGold_GuYong)
                {//金钱查询
                    if (C_Date.Instance.ZiYuans[thisSoldier.ziYuan] >= thisSoldier.costZiYuan_GuYong)
                    {//自愿查询
                        needShowTopHongDian = true;
                        imgs_hongDian_atSoldier[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        imgs_hongDian_atSoldier[i].gameObject.SetActive(false);
                    }
                }
                else
                {
                    imgs_hongDian_atSoldier[i].gameObject.SetActive(false);
                }
            }
            else
            {
                imgs_hongDian_atSoldier[i].gameObject.SetActive(false);
            }
        }
        // Index 32 gets the same test as the loop above.
        BaseSoldierClass lastSoldier = C_Date.Instance.guYongs[32];
        if (lastSoldier.isBeGuYong == false)
        {//如果没雇佣
            allSoldierIsBeGuYong = false;
            if (theGold >= lastSoldier.costGold_GuYong)
            {//金钱查询
                if (C_Date.Instance.ZiYuans[lastSoldier.ziYuan] >= lastSoldier.costZiYuan_GuYong)
                {//自愿查询
                    needShowTopHongDian = true;
                    imgs_hongDian_atSoldier[32].gameObject.SetActive(true);
                }
                else
                {
                    imgs_hongDian_atSoldier[32].gameObject.SetActive(false);
                }
            }
            else
            {
                imgs_hongDian_atSoldier[32].gameObject.SetActive(false);
            }
        }
        else
        {
            imgs_hongDian_atSoldier[32].gameObject.SetActive(false);
        }
        if (needShowTopHongDian == true)
        {
            img_BtnGuYong_hongDian.gameObject.SetActive(true);
        }
        else
        {
            img_BtnGuYong_hongDian.gameObject.SetActive(false);
        }
    }
}
