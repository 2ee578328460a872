/*
 * Manages the collection of ShengQi items: it builds one list entry per owned item, shows the
 * selected item's level, effect text and cost, and spends XingYunCao to level it up. Owned items
 * live in C_Date.Instance.ShengQis and are taken from the catalogue C_Date.Instance.ShengQis_All.
 * Each owned item also gets an instantiated entry in ShengQi_imgs and a level label in
 * txt_ShengQiLVs, appended in the same order as ShengQis. Bonuses are added to values on
 * C_Date.Instance: effect_ShengQi adds one on acquisition, keyed by catalogue index, and
 * UpLvEffect_ShengQi adds one per level, keyed by name. Most members are static and read static
 * copies of the inspector references, so Start must have run before any static method touches the
 * UI.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class C_ShengQi : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Copies the inspector-assigned references into static fields so the static methods, which
        // other classes call without an instance, can reach the UI; a static call made before this
        // Start runs finds these fields unset.
        img_aShengQi_perfab = img_aShengQi_perfab_public;
        imgBackground_ShengQi = imgBackground_ShengQi_public;
        Content_ShengQi = Content_ShengQi_public;
        txt_ShengQi_Name = txt_ShengQi_Name_public;
        txt_ShengQi_LV = txt_ShengQi_LV_public;
        txt_ShengQi_Info = txt_ShengQi_Info_public;
        txt_ShengQi_costXYC = txt_ShengQi_costXYC_public;
        btn_LvUp = btn_LvUp_public;
    }



    
    #region shengqi
    public Image imgBackground_ShengQi_public;
    public Image img_aShengQi_perfab_public;
    private static Image imgBackground_ShengQi;
    private static Image img_aShengQi_perfab;

    /// <summary>
    /// Only hidden here, when the panel opens.
    /// </summary>
    public Image img_buyOKnews_ShengQi;

    public GameObject Content_ShengQi_public;
    private static GameObject Content_ShengQi;

    public Text txt_ShengQi_Name_public;
    public Text txt_ShengQi_LV_public;
    public Text txt_ShengQi_Info_public;
    public Text txt_ShengQi_costXYC_public;
    /// <summary>
    /// Shows the current XingYunCao balance, refreshed by showXYC when the panel opens and after
    /// each level-up.
    /// </summary>
    public Text txt_ShengQi_XYCnum;

    private static Text txt_ShengQi_Name;
    private static Text txt_ShengQi_LV;
    private static Text txt_ShengQi_Info;
    private static Text txt_ShengQi_costXYC;

    public static List<Text> txt_ShengQiNames = new List<Text>();
    /// <summary>
    /// One level label per owned item, appended by addShengQi in step with ShengQis, so index k
    /// labels ShengQis[k]; UpLvEffect_ShengQi relies on that alignment.
    /// </summary>
    public static List<Text> txt_ShengQiLVs = new List<Text>();

    public Button btn_LvUp_public;
    private static Button btn_LvUp;
    /// <summary>
    /// Index into ShengQis of the last clicked entry; -1 means nothing is selected and makes
    /// click_LvUp do nothing.
    /// </summary>
    private static int theSelectNum = -1;

    public void click_show_Img_shengQi()
    {
        // Opening hides the purchase notice, clears the detail texts and hides the level-up
        // button, and refreshes the balance before the background is shown.
        this.img_buyOKnews_ShengQi.gameObject.SetActive(false);
        showShengQiInfo_null();
        showXYC();
        imgBackground_ShengQi.gameObject.SetActive(true);
    }

    public void click_close_ImgShengQi()
    {
        showShengQiInfo_null();
        imgBackground_ShengQi.gameObject.SetActive(false);
    }

    //添加 圣器 到 界面
    public static void addShengQi(BaseShengQiClass whatShengQi)
    {
        // Clones the entry prefab and fills children found by name, so the prefab must contain
        // objects named Image, Text_Name and Text_Lv.
        Image temp = Instantiate(img_aShengQi_perfab);
        temp.transform.Find("Image").GetComponent<Image>().overrideSprite = ShengQiSprite.whatShengQiSpriteUWant(whatShengQi.Name);
        // The displayed name is the translated key; getTheShengQiNum later matches clicked entries
        // by comparing this exact text.
        temp.transform.Find("Text_Name").GetComponent<Text>().text = LanguageUtils.GetTranslation("Weapon/" + whatShengQi.Name);

        Text txt_tempLV = temp.transform.Find("Text_Lv").GetComponent<Text>();
        txt_tempLV.text = LanguageUtils.GetTranslation("等级：") + whatShengQi.LV.ToString();
        txt_ShengQiLVs.Add(txt_tempLV);

        temp.transform.SetParent(Content_ShengQi.transform);
        temp.GetComponent<RectTransform>().localScale = new Vector2(1, 1);
        // Sizes the content for three entries per row: a 200 base plus 190 per extra row, using
        // integer division. Each caller adds the item to ShengQis first, so with 4 owned items the
        // height is 200 + (4-1)/3*190 = 390, and with 3 items it stays 200.
        Content_ShengQi.GetComponent<RectTransform>().sizeDelta = new Vector2(504, 200 + (C_Date.Instance.ShengQis.Count - 1) / 3 * 190);
        C_Date.Instance.ShengQi_imgs.Add(temp);
    }

    public static void click_aShengQi(GameObject xGB)
    {
        theSelectNum = getTheShengQiNum(xGB);
        showShengQiInfo(theSelectNum);
    }

    /// <summary>
    /// Maps a clicked entry to its index in ShengQis by comparing its displayed name with each
    /// owned item's translated name. The first match wins; if none matches, it logs an error and
    /// falls back to index 0.
    /// </summary>
    private static int getTheShengQiNum(GameObject xGB)
    {
        string name = xGB.transform.Find("Text_Name").GetComponent<Text>().text;
        int whoNum = -1;
        for (int i = 0; i < C_Date.Instance.ShengQis.Count; i++)
        {
            if (name.Equals(LanguageUtils.GetTranslation("Weapon/" + C_Date.Instance.ShengQis[i].Name)))
            {
                whoNum = i;
                break;
            }
        }
        if (whoNum == -1)
        {
            Debug.LogError("!!!");
            whoNum = 0;
        }
        return whoNum;
    }

    //显示 圣器 信息
    private static void showShengQiInfo(int x)
    {
        // Fills the detail texts for ShengQis[x], so x must be a valid index into the owned list.
        txt_ShengQi_Name.text = LanguageUtils.GetTranslation("Weapon/" + C_Date.Instance.ShengQis[x].Name);
        txt_ShengQi_LV.text = LanguageUtils.GetTranslation("等级") + "  " + C_Date.Instance.ShengQis[x].LV.ToString();
        // The effect line is chosen by the untranslated Name and shows a level-scaled value. The
        // first four cases show 6 + LV*4, so level 2 reads 14%; the next three show 3 + LV*2, so
        // level 2 reads 7%. Names not listed get an empty effect line.
        switch (C_Date.Instance.ShengQis[x].Name)
        {
            case "光之圣剑":
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>神圣系佣兵攻击伤害+{0}", (6 + C_Date.Instance.ShengQis[x].LV * 4) + "%</color>");
                break;
            case "魔之圣剑":
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>魔能系佣兵攻击伤害+{0}", (6 + C_Date.Instance.ShengQis[x].LV * 4) + "%</color>");
                break;
            case "火焰圣剑":
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>烈焰系佣兵攻击伤害+{0}", (6 + C_Date.Instance.ShengQis[x].LV * 4) + "%</color>");
                break;
            case "冰霜圣剑":
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>冰霜系佣兵攻击伤害+{0}", (6 + C_Date.Instance.ShengQis[x].LV * 4) + "%</color>");
                break;
            case "丰收之叶":
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>资源产量+{0}", (3 + C_Date.Instance.ShengQis[x].LV * 2) + "%</color>");
                break;
            case "大魔法帽":
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>技能伤害+{0}", (3 + C_Date.Instance.ShengQis[x].LV * 2) + "%</color>");
                break;
            case "黄金之心":
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>金币获得量+{0}", (3 + C_Date.Instance.ShengQis[x].LV * 2) + "%</color>");
                break;
            case "红龙之心":
                // The shown value is a percentage: level 1 gives 0.4 + 0.2 = 0.6, the same figure
                // as the fraction 0.004 + LV*0.002 used by the attack check in C_ShengQi_Skill.
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>佣兵攻击时，有0.015%概率使自身攻击力+{0}%(离线也能触发，但概率有所降低){1}",(0.4 + C_Date.Instance.ShengQis[x].LV * 0.2),"</color>");
                break;
            case "摄取之爪":
                // 20 + LV*10 is the same amount ShengQiSkill_SheQuZhiZhua grants; level 3 shows
                // 50.
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>佣兵攻击时有10%概率获得自身属性的{0}资源。(离线也有效果){1}",(20+C_Date.Instance.ShengQis[x].LV*10), "</color>");
                break;
            case "钢炼拳套":
                // The same multiplier ShengQiSkill_GangLianQuanTao applies to the summed attack;
                // level 2 shows 0.4 + 0.3 = 0.7.
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>钢铁系佣兵攻击时，有10%概率打出小钢铁神拳，造成所有钢铁系佣兵攻击力总和*{0}点伤害{1}", ((0.4 + C_Date.Instance.ShengQis[x].LV * 0.15)).ToString(), "</color>");
                break;
            case "光之匕首":
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>神圣系佣兵攻击伤害+{0}", (4 + C_Date.Instance.ShengQis[x].LV * 3) + "%</color>");
                break;
            case "魔之匕首":
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>魔能系佣兵攻击伤害+{0}", (4 + C_Date.Instance.ShengQis[x].LV * 3) + "%</color>");
                break;
            case "焰之匕首":
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>烈焰系佣兵攻击伤害+{0}", (4 + C_Date.Instance.ShengQis[x].LV * 3) + "%</color>");
                break;
            case "冰之匕首":
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>冰霜系佣兵攻击伤害+{0}", (4 + C_Date.Instance.ShengQis[x].LV * 3) + "%</color>");
                break;
            case "力量巨剑":
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>所有佣兵攻击伤害+{0}", (3 + C_Date.Instance.ShengQis[x].LV * 2) + "%</color>");
                break;
            case "黄金权杖":
                // 35 + LV*15 percent equals the fraction 0.35 + LV*0.15 used by
                // ShengQiSkill_HuangJinQuanZhang; level 1 shows 50.
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>佣兵攻击时,有5%概率获得等同于自身{0}%攻击力值的金币。(离线也有效果){1}",35+C_Date.Instance.ShengQis[x].LV*15,"</color>");
                break;
            case "圣龙项链":
                // All four bonuses are LV*10 and are passed separately, with the closing color tag
                // as the fifth argument.
                txt_ShengQi_Info.text = LanguageUtils.GetTranslation("<color=#9400D3>佣兵攻击伤害+{0}%，技能伤害+{1}%，资源产量+{2}%，金币获得量+{3}%。{4}", C_Date.Instance.ShengQis[x].LV * 10, C_Date.Instance.ShengQis[x].LV * 10, C_Date.Instance.ShengQis[x].LV * 10, C_Date.Instance.ShengQis[x].LV * 10, "</color>");
                break;
            default:
                txt_ShengQi_Info.text = "";
                break;
        }
        // The translated description always follows on a new line, including after the empty
        // default effect line.
        txt_ShengQi_Info.text += "\n" + LanguageUtils.GetTranslation("WeaponDesc/"+C_Date.Instance.ShengQis[x].Description);
        // Shows CostXYC, the same value click_LvUp checks and deducts.
        txt_ShengQi_costXYC.text = C_Date.Instance.ShengQis[x].CostXYC.ToString();
        // The level-up button appears only once an item is shown; showShengQiInfo_null hides it
        // again.
        btn_LvUp.gameObject.SetActive(true);
    }

    private void showShengQiInfo_null()
    {
        txt_ShengQi_Name.text = ""; txt_ShengQi_LV.text = ""; txt_ShengQi_Info.text = "";
        btn_LvUp.gameObject.SetActive(false);
    }

    /// <summary>
    /// Applies the one-time bonus for a newly acquired item, keyed by its index in ShengQis_All
    /// rather than by its name. ATK_CanShu is indexed 0 to 6 here, and the three other values are
    /// floats raised by fixed fractions.
    /// </summary>
    public static void effect_ShengQi(int whichBianHao)
    {
        switch (whichBianHao)
        {
            case 0:
                C_Date.Instance.ATK_CanShu[5] += 0.1;
                break;
            case 1:
                C_Date.Instance.ATK_CanShu[4] += 0.1;
                break;
            case 2:
                C_Date.Instance.ATK_CanShu[3] += 0.1;
                break;
            case 3:
                C_Date.Instance.ATK_CanShu[2] += 0.1;
                break;
            case 4:
                C_Date.Instance.ZiYuan_CanShu += 0.05f;
                break;
            case 5:
                C_Date.Instance.Skill_CanShu += 0.05f;
                break;
            case 6:
                C_Date.Instance.Gold_CanShu += 0.05f;
                break;
            // Indices 7, 8, 9 and 15 change no value here; their effects run at attack time in
            // C_ShengQi_Skill, which dispatches on the same numbers through BianHao.
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
            case 10:
                C_Date.Instance.ATK_CanShu[5] += 0.07;
                break;
            case 11:
                C_Date.Instance.ATK_CanShu[4] += 0.07;
                break;
            case 12:
                C_Date.Instance.ATK_CanShu[3] += 0.07;
                break;
            case 13:
                C_Date.Instance.ATK_CanShu[2] += 0.07;
                break;
            case 14:
                // The loop touches indices 0 to 6, so ATK_CanShu needs at least seven entries.
                for (int i = 0; i < 7; i++)
                {
                    C_Date.Instance.ATK_CanShu[i] += 0.05;
                }
                break;
            case 15:
                break;
            case 16:
                for (int i = 0; i < 7; i++)
                {
                    C_Date.Instance.ATK_CanShu[i] += 0.1;
                }
                C_Date.Instance.ZiYuan_CanShu += 0.1f;
                C_Date.Instance.Skill_CanShu += 0.1f;
                C_Date.Instance.Gold_CanShu += 0.1f;
                break;
            default:
                // An index outside 0 to 16 only logs and changes nothing.
                Debug.Log("shengqi error");
                break;
        }
    }

    /// <summary>
    /// Adds one level's increment, keyed by Name, then raises LV by one, but only while LV is below
    /// 999998; at the cap nothing changes. Each step matches the slope of the displayed formula,
    /// such as 0.04 per level for the first four names against 6 + LV*4 percent.
    /// </summary>
    public static void UpLvEffect_ShengQi(int x)
    {
        if (C_Date.Instance.ShengQis[x].LV < 999998)
        {
            switch (C_Date.Instance.ShengQis[x].Name)
            {
                case "光之圣剑":
                    C_Date.Instance.ATK_CanShu[5] += 0.04;
                    break;
                case "魔之圣剑":
                    C_Date.Instance.ATK_CanShu[4] += 0.04;
                    break;
                case "火焰圣剑":
                    C_Date.Instance.ATK_CanShu[3] += 0.04;
                    break;
                case "冰霜圣剑":
                    C_Date.Instance.ATK_CanShu[2] += 0.04;
                    break;
                case "丰收之叶":
                    C_Date.Instance.ZiYuan_CanShu += 0.02f;
                    break;
                case "大魔法帽":
                    C_Date.Instance.Skill_CanShu += 0.02f;
                    break;
                case "黄金之心":
                    C_Date.Instance.Gold_CanShu += 0.02f;
                    break;
                case "光之匕首":
                    C_Date.Instance.ATK_CanShu[5] += 0.03;
                    break;
                case "魔之匕首":
                    C_Date.Instance.ATK_CanShu[4] += 0.03;
                    break;
                case "焰之匕首":
                    C_Date.Instance.ATK_CanShu[3] += 0.03;
                    break;
                case "冰之匕首":
                    C_Date.Instance.ATK_CanShu[2] += 0.03;
                    break;
                case "力量巨剑":
                    for (int i = 0; i < 7; i++)
                    {
                        C_Date.Instance.ATK_CanShu[i] += 0.02;
                    }
                    break;
                case "圣龙项链":
                    for (int i = 0; i < 7; i++)
                    {
                        C_Date.Instance.ATK_CanShu[i] += 0.1;
                    }
                    C_Date.Instance.ZiYuan_CanShu += 0.1f;
                    C_Date.Instance.Skill_CanShu += 0.1f;
                    C_Date.Instance.Gold_CanShu += 0.1f;
                    break;
                // These four only gain a level here; C_ShengQi_Skill reads that level to scale
                // their chances and amounts.
                case "红龙之心":
                    break;
                case "摄取之爪":
                    break;
                case "钢炼拳套":
                    break;
                case "黄金权杖":
                    break;
                default:
                    Debug.Log("shengqi UpLv error");
                    break;
            }
            // The level rises after the switch in every case, including the default.
            C_Date.Instance.ShengQis[x].LV += 1;
            // Unity's bool conversion skips a destroyed label, but x must still be a valid index
            // into txt_ShengQiLVs, which holds when every owned item went through addShengQi.
            if (txt_ShengQiLVs[x])
            {
                txt_ShengQiLVs[x].text = LanguageUtils.GetTranslation("等级：") + C_Date.Instance.ShengQis[x].LV.ToString();
            }
        }
    }

    /// <summary>
    /// Checks the selection, then the balance, then the level cap, so a failed check spends
    /// nothing. The cost is deducted before the level rises, and the detail and balance texts are
    /// refreshed afterwards to show the new level.
    /// </summary>
    public void click_LvUp()
    {
        if (theSelectNum != -1)
        {
            if (C_Date.Instance.XingYunCao >= C_Date.Instance.ShengQis[theSelectNum].CostXYC)
            {
                if (C_Date.Instance.ShengQis[theSelectNum].LV < 999998)
                {
                    // A negated cost passed to changeXingYunCao lowers the balance.
                    C_pan_XingYunCao.changeXingYunCao((-1) * C_Date.Instance.ShengQis[theSelectNum].CostXYC);
                    UpLvEffect_ShengQi(theSelectNum);
                    showShengQiInfo(theSelectNum);
                    C_Client.show_littleNews("{0} 升了1级！", "<color=#9400D3>" + LanguageUtils.GetTranslation("Weapon/" + C_Date.Instance.ShengQis[theSelectNum].Name) + "</color>");
                    showXYC();
                }
                else
                {
                    C_Client.show_littleNews("该圣器等级已达上限！");
                }
            }
            else
            {
                C_Client.show_littleNews("幸运草不足");

            }
        }
    }

    private void showXYC()
    {
        txt_ShengQi_XYCnum.text = C_Date.Instance.XingYunCao.ToString();
    }

    /// <summary>
    /// Adds catalogue entry which without any notice; if it is already owned, nothing happens. It
    /// goes into ShengQis before addShengQi runs, so the content height counts it.
    /// </summary>
    public static void toAddAShengQi(int which)
    {
        BaseShengQiClass temp = C_Date.Instance.ShengQis_All[which];
        if (!C_Date.Instance.ShengQis.Contains(temp))
        {
            C_Date.Instance.ShengQis.Add(temp);
            C_ShengQi.addShengQi(temp);
            C_ShengQi.effect_ShengQi(which);
        }
    }

    /// <summary>
    /// 随机抽取一个圣器
    /// </summary>
    public static void getAShengQi()
    {
        // Builds one weight per catalogue entry, in catalogue order, so the index returned by
        // QuanZhongClass.theOne_QuanZhong is a catalogue index.
        List<int> temp = new List<int>();
        for (int i = 0; i < C_Date.Instance.ShengQis_All.Count; i++)
        {
            temp.Add(C_Date.Instance.ShengQis_All[i].QuanZhong);
        }
        int whichX = QuanZhongClass.theOne_QuanZhong(temp);
        BaseShengQiClass tempBase = C_Date.Instance.ShengQis_All[whichX];

        //add
        if (!C_Date.Instance.ShengQis.Contains(tempBase))
        {
            // A new item is added, given its entry and its one-time bonus, and announced with the
            // sprite at the same index, so ShengQiSprites must follow catalogue order.
            C_Date.Instance.ShengQis.Add(tempBase);
            C_ShengQi.addShengQi(tempBase);
            C_ShengQi.effect_ShengQi(whichX);
            C_Client.
                show_ImageAndBtnOK_commonNews(LanguageUtils.GetTranslation("获得了 {0} ！", "<color=#ffff00>" + LanguageUtils.GetTranslation("Weapon/" + tempBase.Name) + "</color>"), ShengQiSprite.ShengQiSprites[whichX]);
        }
        else
        {
            // A repeat draw finds the owned copy whose BianHao equals the drawn catalogue index
            // and levels it up; this relies on each entry's BianHao matching its position in
            // ShengQis_All.
            for (int k = 0; k < C_Date.Instance.ShengQis.Count; k++)
            {
                if (C_Date.Instance.ShengQis[k].BianHao == whichX)
                {
                    C_ShengQi.UpLvEffect_ShengQi(k);
                    break;
                }
            }
            C_Client.
                show_ImageAndBtnOK_commonNews(LanguageUtils.GetTranslation("{0} 升了1级！", "<color=#ffff00>" + LanguageUtils.GetTranslation("Weapon/" + tempBase.Name) + "</color>"), ShengQiSprite.ShengQiSprites[whichX]);
        }
    }

    /// <summary>
    /// 获得一个指定序号的神器
    /// </summary>
    public static void getAZhiDingShengQi(int x)
    {
        // Same flow as getAShengQi with a chosen catalogue index; only the upper bound is checked,
        // so x must not be negative.
        if (x < C_Date.Instance.ShengQis_All.Count)
        {
            BaseShengQiClass tempBase = C_Date.Instance.ShengQis_All[x];
            //add
            if (!C_Date.Instance.ShengQis.Contains(tempBase))
            {
                C_Date.Instance.ShengQis.Add(tempBase);
                C_ShengQi.addShengQi(tempBase);
                C_ShengQi.effect_ShengQi(x);
                C_Client.
                    show_ImageAndBtnOK_commonNews(LanguageUtils.GetTranslation("获得了 {0} ！", "<color=#ffff00>" + LanguageUtils.GetTranslation("Weapon/" + tempBase.Name) + "</color>"), ShengQiSprite.ShengQiSprites[x]);
            }
            else
            {
                for (int k = 0; k < C_Date.Instance.ShengQis.Count; k++)
                {
                    if (C_Date.Instance.ShengQis[k].BianHao == x)
                    {
                        C_ShengQi.UpLvEffect_ShengQi(k);
                        break;
                    }
                }
                C_Client.
                    show_ImageAndBtnOK_commonNews(LanguageUtils.GetTranslation("{0} 升了1级！", "<color=#ffff00>" + LanguageUtils.GetTranslation("Weapon/" + tempBase.Name) + "</color>"), ShengQiSprite.ShengQiSprites[x]);
            }
        }
    }
    #endregion
}
