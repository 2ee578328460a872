/*
 * Runs one in-game menu screen: random tips, a display-settings panel, worship (faction blessing)
 * selection and reset, a restart that keeps relics, a live damage ranking and a store link.
 * Settings and worship state live on the shared C_Date.Instance, and this screen only copies
 * values between it and its UI. Worship bonuses are added to C_Date by Effect_ChongBai and must be
 * removed by UnEffect_ChongBai before which_ChongBai changes, because both branch on its current
 * value. Three worships also start self-rearming timers that keep running while which_ChongBai
 * still matches and no reset came between.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class C_Book : MonoBehaviour
{
    /// <summary>
    /// Settings panel; its four toggles mirror 1/0 flags on C_Date.Instance, loaded by showSetting
    /// on open and written back by clickClose_Setting.
    /// </summary>
    public Image Image_Setting;
    public Toggle Toggle_diXiaoHao;
    public Toggle Toggle_showDamInSoldier;
    public Toggle Toggle_showDamInBOSS;
    public Toggle Toggle_showSkill;

    public Image Image_ChongBai;
    public Text txt_ChongBai_Title;
    /// <summary>
    /// One button per worship, indexed 0 to 6 to match C_Date.Instance.which_ChongBai; the selected
    /// one is tinted yellow.
    /// </summary>
    public Button[] Button_CBs = new Button[7];

    string json_XYC_ChongZhiDuoShao;
    string json_XYC_GouMaiJiLu;

    //伤害排行
    public Image image_DamPaiHang;
    public Image pf_aTiao_DamPaiHang;
    public GameObject Content_DamPaiHang_public;
    /// <summary>
    /// True while the ranking panel is open; the one-second refresh callback checks it so a closed
    /// panel is not rebuilt.
    /// </summary>
    bool isShowing_DamPaiHang = false;




    //知识按钮
    public void click_ZhiShi()
    {
        // Random.Range with ints excludes the upper bound, so Ran is 0 to 5 and the default branch
        // is never reached.
        int Ran = Random.Range(0, 6);
        string _s = "";
        switch (Ran)
        {
            case 0:
                // Tips 0 and 3 carry {0} slots, and "\n" is passed as the second argument of
                // GetTranslation along with the text.
                _s = "士兵升级到一定等级时，{0}50级：攻击力翻倍{0}75级：攻击间隔减20%{0}100级：攻击力再翻倍，攻击间隔再减20%";
                break;
            case 1:
                _s = "把士兵的技能解锁了，才能发挥士兵最大的作用！";
                break;
            case 2:
                _s = "攻击速度的极限是0.02秒。";
                break;
            case 3:
                _s = "建筑等级每50级，该建筑产量+10%{0}（冰霜、烈焰为+1%）";
                break;
            case 4:
                _s = "幸运草佣兵购买一次后，以后免费！";
                break;
            case 5:
                _s = "每打掉一个BOSS，都将获得1个进化名额！可以在雇佣界面进化佣兵。";
                break;
            default:
                _s = "额~";
                break;
        }
        _s = LanguageUtils.GetTranslation(_s, "\n");
        C_Client.show_haveImglittleNews(_s, SoldierSprite.whatSoldierSpriteUWant("鹿战士"));
    }

    //点击设置游戏
    public void click_Setting()
    {
        // Toggles are loaded from saved data before the panel becomes visible, so it never shows
        // stale states.
        showSetting();
        Image_Setting.gameObject.SetActive(true);
    }

    public void clickClose_Setting()
    {
        // All four flags are written back only on close; changes made while the panel is open take
        // effect here.
        change_diXiaoHao();
        change_showDamInSoldier();
        change_showDamInBOSS();
        change_showSkill();
        Image_Setting.gameObject.SetActive(false);
    }

    void change_diXiaoHao()
    {
        if (Toggle_diXiaoHao.isOn)
        {
            C_Date.Instance.diXiaoHao = 1;
            // Besides storing the flag, the gold display mode is switched right away with the same
            // 1/0 value.
            C_Client.change_showGoldTxtOrShowImg(1);
        }
        else
        {
            C_Date.Instance.diXiaoHao = 0;
            C_Client.change_showGoldTxtOrShowImg(0);
        }
    }

    void change_showDamInSoldier()
    {
        if (Toggle_showDamInSoldier.isOn)
        {
            C_Date.Instance.showDamInSoldier = 1;
        }
        else
        {
            C_Date.Instance.showDamInSoldier = 0;
        }
    }

    void change_showDamInBOSS()
    {
        if (Toggle_showDamInBOSS.isOn)
        {
            C_Date.Instance.showDamInBOSS = 1;
        }
        else
        {
            C_Date.Instance.showDamInBOSS = 0;
        }
    }

    void change_showSkill()
    {
        if (Toggle_showSkill.isOn)
        {
            C_Date.Instance.showSkill = 1;
        }
        else
        {
            C_Date.Instance.showSkill = 0;
        }
    }

    void showSetting()
    {
        if (C_Date.Instance.diXiaoHao == 1)
        {
            Toggle_diXiaoHao.isOn = true;
        }
        else
        {
            Toggle_diXiaoHao.isOn = false;
        }

        if (C_Date.Instance.showDamInSoldier == 1)
        {
            Toggle_showDamInSoldier.isOn = true;
        }
        else
        {
            Toggle_showDamInSoldier.isOn = false;
        }

        if (C_Date.Instance.showDamInBOSS == 1)
        {
            Toggle_showDamInBOSS.isOn = true;
        }
        else
        {
            Toggle_showDamInBOSS.isOn = false;
        }

        if (C_Date.Instance.showSkill == 1)
        {
            Toggle_showSkill.isOn = true;
        }
        else
        {
            Toggle_showSkill.isOn = false;
        }
    }




    //点击崇拜按钮
    public void click_ChongBai()
    {
        // Worship stays locked until the soldier at guYongs index 20 has been hired.
        if (C_Date.Instance.guYongs[20].isBeGuYong == false)
        {
            C_Client.show_littleNews("你需要先拥有天使战士，才能解锁崇拜。");
            return;
        }

        // Clearing the pending choice makes a bare confirm just close the panel unless a button is
        // picked first.
        CBx = -1;
        showTheChongBai();
        Image_ChongBai.gameObject.SetActive(true);
    }

    //根据数据来显示
    void showTheChongBai()
    {
        for (int i = 0; i < 7; i++)//先都显示没选中的颜色
        {
            // Every button is reset to the pale tint first, so at most one ends up yellow.
            Button_CBs[i].GetComponent<Image>().color = color_ChongBaiNoSelect;
        }
        // The range check keeps -1 (no worship) or any out-of-range value from indexing
        // Button_CBs.
        if (C_Date.Instance.which_ChongBai >= 0 && C_Date.Instance.which_ChongBai <= 6)//数据中正常的话就会显示选中的颜色
        {
            Button_CBs[C_Date.Instance.which_ChongBai].GetComponent<Image>().color = Color.yellow;
        }

        //下面一个个读
        string _s = LanguageUtils.GetTranslation("选择你的崇拜");
        switch (C_Date.Instance.which_ChongBai)
        {
            case 0:
                _s = LanguageUtils.GetTranslation("当前崇拜：食道之神");
                break;
            case 1:
                _s = LanguageUtils.GetTranslation("当前崇拜：钢铁巨像");
                break;
            case 2:
                _s = LanguageUtils.GetTranslation("当前崇拜：永恒冰凌");
                break;
            case 3:
                _s = LanguageUtils.GetTranslation("当前崇拜：灼日星心");
                break;
            case 4:
                _s = LanguageUtils.GetTranslation("当前崇拜：魔师天征");
                break;
            case 5:
                _s = LanguageUtils.GetTranslation("当前崇拜：神圣欧拉");
                break;
            case 6:
                _s = LanguageUtils.GetTranslation("当前崇拜：无神之人");
                break;
        }
        txt_ChongBai_Title.text = _s;
    }

    private static Color color_ChongBaiNoSelect = new Color(246f / 255f, 1f, 233f / 255f, 1f);

    /// <summary>
    /// Pending pick from the buttons; it lives only on this screen and is never saved, and stays -1
    /// until a valid button is clicked.
    /// </summary>
    int CBx = -1;//客户端的数据，登入登出面板要初始化
    //点击崇拜其中一个
    public void click_ChongBai_selectOne(int x)
    {
        // Picks are accepted only while no worship is active; once one is set, the player must
        // reset before choosing again.
        if (((int)C_Date.Instance.which_ChongBai) == -1)
        {
            CBx = x;
            for (int i = 0; i < 7; i++)
            {
                Button_CBs[i].GetComponent<Image>().color = color_ChongBaiNoSelect;
            }
            Button_CBs[x].GetComponent<Image>().color = Color.yellow;
        }
    }
    //点击确认
    public void click_ChongBai_ok()
    {
        // A pick of -1 skips everything and the panel just closes.
        if (CBx >= 0 && CBx <= 6)
        {
            // which_ChongBai is set before Effect_ChongBai because that method reads it to choose
            // which bonus to apply.
            C_Date.Instance.which_ChongBai = CBx;
            showTheChongBai();
            Effect_ChongBai();

            switch (CBx)
            {
                case 0:
                    C_Client.show_littleNews("当前崇拜：食道之神。所有面包系佣兵攻击伤害+3%，面包生产间隔-1。所有资源产量+15%");
                    break;
                case 1:
                    C_Client.show_littleNews("当前崇拜：钢铁巨像。所有钢铁系佣兵攻击伤害+3%，钢铁生产间隔-1。每隔40秒，发动一次钢铁神拳");
                    break;
                case 2:
                    C_Client.show_littleNews("当前崇拜：永恒冰凌。所有寒冰系佣兵攻击伤害+3%，寒冰生产间隔-1。每隔100秒，冰霜之屋的等级+1");
                    break;
                case 3:
                    C_Client.show_littleNews("当前崇拜：灼日星心。所有烈焰系佣兵攻击伤害+3%，烈焰生产间隔-1。烈焰系士兵攻击时附加额外火焰伤害");
                    break;
                case 4:
                    C_Client.show_littleNews("当前崇拜：魔师天征。所有魔能系佣兵攻击伤害+3%，魔能生产间隔-1。所有技能伤害+15%");
                    break;
                case 5:
                    C_Client.show_littleNews("当前崇拜：神圣欧拉。所有神圣系佣兵攻击伤害+3%，神圣生产间隔-1。每隔30秒，增加所有佣兵攻击力");
                    break;
                case 6:
                    C_Client.show_littleNews("当前崇拜：无神之人。所有佣兵攻击伤害+6%");
                    break;
            }
        }
        Image_ChongBai.gameObject.SetActive(false);
    }


    /// <summary>
    /// Adds the active worship's bonuses to C_Date. The changes are additive, so it must run once
    /// per worship choice and per data load; a second call stacks them. For example, worship 0 adds
    /// 0.15 to ZiYuan_CanShu, lowers ProduceCD[0] by 1 and adds 0.03 to ATK_CanShu[0]. It also
    /// starts the timer loops for worships 1, 2 and 5.
    /// </summary>
    public static void Effect_ChongBai()//选择了崇拜之后，全局初始化时，和，点击崇拜中的确定后，需要赋予其效果
    {
        switch (C_Date.Instance.which_ChongBai)
        {
            case 0://------------------食道之神
                C_Date.Instance.ZiYuan_CanShu += 0.15f;
                C_Date.Instance.ProduceCD[0]--;
                C_Date.Instance.ATK_CanShu[0] += 0.03;

                break;
            case 1://------------------钢铁巨像
                Effect_ChongBai_GangTie();//激活

                C_Date.Instance.ProduceCD[1]--;
                C_Date.Instance.ATK_CanShu[1] += 0.03;
                break;
            case 2://------------------永恒冰凌
                Effect_ChongBai_BingShuang();//激活

                C_Date.Instance.ProduceCD[2]--;
                C_Date.Instance.ATK_CanShu[2] += 0.03;
                break;
            case 3://------------------灼日星心
                C_Date.Instance.ProduceCD[3]--;
                C_Date.Instance.ATK_CanShu[3] += 0.03;
                break;
            case 4://------------------魔师天征
                C_Date.Instance.Skill_CanShu += 0.15f;
                C_Date.Instance.ProduceCD[4]--;
                C_Date.Instance.ATK_CanShu[4] += 0.03;
                break;
            case 5://------------------神圣欧拉
                Effect_ChongBai_ShenSheng();//激活

                C_Date.Instance.ProduceCD[5]--;
                C_Date.Instance.ATK_CanShu[5] += 0.03;
                break;
            case 6://------------------无神之人
                // Worship 6 adds 0.06 to all seven ATK_CanShu entries, so that array must hold at
                // least seven values.
                for (int i = 0; i < 7; i++)
                {
                    C_Date.Instance.ATK_CanShu[i] += 0.06;
                }
                break;
        }
    }
    static int ChongBai_resetCount = 0;  //重置的次数：重置前挂着的定时循环不再续上
    /// <summary>
    /// Mirrors Effect_ChongBai step by step, so it must run while which_ChongBai still holds the
    /// worship being removed. It does not stop timers; a pending wait still runs its body once,
    /// then the chain ends because the reset count it was armed with is out of date.
    /// </summary>
    public static void UnEffect_ChongBai()//选择了崇拜之后，迟点重置的话就会要撤销这些效果
    {
        ChongBai_resetCount++;
        switch (C_Date.Instance.which_ChongBai)
        {
            case 0://------------------食道之神
                C_Date.Instance.ZiYuan_CanShu -= 0.15f;
                C_Date.Instance.ProduceCD[0]++;
                C_Date.Instance.ATK_CanShu[0] -= 0.03;
                break;
            case 1://------------------钢铁巨像
                C_Date.Instance.ProduceCD[1]++;
                C_Date.Instance.ATK_CanShu[1] -= 0.03;
                break;
            case 2://------------------永恒冰凌
                C_Date.Instance.ProduceCD[2]++;
                C_Date.Instance.ATK_CanShu[2] -= 0.03;
                break;
            case 3://------------------灼日星心
                C_Date.Instance.ProduceCD[3]++;
                C_Date.Instance.ATK_CanShu[3] -= 0.03;
                break;
            case 4://------------------魔师天征
                C_Date.Instance.Skill_CanShu -= 0.15f;
                C_Date.Instance.ProduceCD[4]++;
                C_Date.Instance.ATK_CanShu[4] -= 0.03;
                break;
            case 5://------------------神圣欧拉
                C_Date.Instance.ProduceCD[5]++;
                C_Date.Instance.ATK_CanShu[5] -= 0.03;
                break;
            case 6://------------------无神之人
                for (int i = 0; i < 7; i++)
                {
                    C_Date.Instance.ATK_CanShu[i] -= 0.06;
                }
                break;
        }
    }

    //非全局的效果--------------------------------------------------------------------------
    static void Effect_ChongBai_GangTie()
    {
        // The check runs each time the loop re-arms, so the chain continues only while worship 1
        // is still active and has not been reset since.
        int resetCount = ChongBai_resetCount;
        if (C_Date.Instance.which_ChongBai == 1)
        {
            Timer.Wait(40, delegate
            {
                // Starts at 1 and adds the ATK of every soldier with ziYuan 1; for soldiers with
                // ATK 500 and 700 the value passed on is 1201.
                long ATKall = 1;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].ziYuan == 1)
                    {
                        ATKall += C_Date.Instance.Soldiers[i].ATK;
                    }
                }
                // A negative total means the long sum wrapped past its limit, so it and any total
                // above 9e18 are clamped to 9e18.
                if (ATKall > 9000000000000000000L || ATKall < 0)
                {
                    ATKall = 9000000000000000000L;
                }

                C_Client.change_Both(ATKall);
                if (resetCount == ChongBai_resetCount) Effect_ChongBai_GangTie();
            });
        }
    }

    static void Effect_ChongBai_BingShuang()
    {
        int resetCount = ChongBai_resetCount;
        if (C_Date.Instance.which_ChongBai == 2)
        {
            Timer.Wait(100, delegate
            {
                // Every 100 seconds it calls C_pan_ZiYuan.toBuild with 2, then re-arms while
                // worship 2 stays active and has not been reset since.
                C_pan_ZiYuan.toBuild(2);
                if (resetCount == ChongBai_resetCount) Effect_ChongBai_BingShuang();
            });
        }
    }

    static void Effect_ChongBai_ShenSheng()
    {
        int resetCount = ChongBai_resetCount;
        if (C_Date.Instance.which_ChongBai == 5)
        {
            Timer.Wait(30, delegate
            {
                // The bonus is 1 plus the levels of all ziYuan 5 soldiers; levels 10 and 20 give
                // 31, which is then added to every soldier's attack.
                int ATKall = 1;
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    if (C_Date.Instance.Soldiers[i].ziYuan == 5)
                    {
                        ATKall += C_Date.Instance.Soldiers[i].LV;
                    }
                }
                for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
                {
                    C_pan_Soldier.public_addATK(i,ATKall);
                    C_Client.show_SkillTxt(i, LanguageUtils.GetTranslation("神圣欧拉祝福:+") + ATKall.ToString() + LanguageUtils.GetTranslation("攻击力"));
                }
                if (resetCount == ChongBai_resetCount) Effect_ChongBai_ShenSheng();
            });
        }
    }

    /// <summary>
    /// 重置崇拜要花100幸运草
    /// </summary>
    public void click_ChongBai_reset()
    {
        // Reset only applies when a worship in 0 to 6 is active; -1 gets a notice and costs
        // nothing.
        if (C_Date.Instance.which_ChongBai >= 0 && C_Date.Instance.which_ChongBai <= 6)
        {
            if (C_Date.Instance.XingYunCao >= 100)
            {
                // Order matters: pay, undo bonuses while which_ChongBai still names the worship,
                // then clear it and redraw the panel.
                C_pan_XingYunCao.changeXingYunCao(-100);

                UnEffect_ChongBai();

                C_Date.Instance.which_ChongBai = -1;
                showTheChongBai();
            }
            else
            {
                C_Client.show_littleNews("幸运草不足");
            }
        }
        else
        {
            C_Client.show_littleNews("当前未选择崇拜，无需重置。");
        }
    }

    public void click_toShangChuanXYCQC()
    {
        // Sets XYCsc_jieDuan back to 0 in every state except 3, which it leaves unchanged.
        if (C_Date.Instance.XYCsc_jieDuan != 3)
        {
            C_Date.Instance.XYCsc_jieDuan = 0;
        }
    }

    /// <summary>
    /// Sends XYC_ChongZhiDuoShao as UTF-8 text to a per-device path built from
    /// SystemInfo.deviceUniqueIdentifier. WWW sends a POST when data is given, and the
    /// X-HTTP-Method-Override header asks the server to treat it as a PUT. Only success is logged;
    /// errors are ignored.
    /// </summary>
    IEnumerator toShangChuanXYCQC()
    {
        string url = ("https://app-database.example/IDs/ID:" + SystemInfo.deviceUniqueIdentifier) + "/XYC_ChongZhiDuoShao.json";
        string txtString = C_Date.Instance.XYC_ChongZhiDuoShao.ToString();
        byte[] data = Encoding.UTF8.GetBytes(txtString);
        Dictionary<string, string> headers = new Dictionary<string, string>
        {
            { "X-HTTP-Method-Override", "PUT" }
        };
        WWW www = new WWW(url, data, headers);
        yield return www;
        if (www.isDone && www.error == null)
        {
            Debug.Log("XYC_ChongZhiDuoShao " + www.text);
        }
    }

    IEnumerator toShangChuanXYCBuyQC()
    {
        // The purchase record is serialized with LitJson into the field first, and that JSON is
        // what gets uploaded.
        json_XYC_GouMaiJiLu = JsonMapper.ToJson(C_Date.Instance.XYC_GouMaiJiLu);
        string url = ("https://app-database.example/IDs/ID:" + SystemInfo.deviceUniqueIdentifier) + "/XYC_GouMaiJiLu.json";
        string txtString = json_XYC_GouMaiJiLu;
        byte[] data = Encoding.UTF8.GetBytes(txtString);
        Dictionary<string, string> headers = new Dictionary<string, string>
        {
            { "X-HTTP-Method-Override", "PUT" }
        };
        WWW www = new WWW(url, data, headers);
        yield return www;
        if (www.isDone && www.error == null)
        {
            Debug.Log("XYC_GouMaiJiLu " + www.text);
        }
    }

    //当玩家重生时，需要把圣气保存起来，后续读取出来，弹出警告框，确实要重生吗
    public static void click_ReStartGameYES()
    {
        // Relic count and each relic's BianHao and LV are written to prefs before firstSet runs on
        // the same data. Two relics give keys howMuchShengQi=2, ShengQiBianHao0, ShengQiLV0,
        // ShengQiBianHao1 and ShengQiLV1.
        int howMuchShengQi = C_Date.Instance.ShengQis.Count;
        SavePrefsManager.SetInt("howMuchShengQi", howMuchShengQi);
        for (int i = 0; i < howMuchShengQi; i++)
        {
            SavePrefsManager.SetInt("ShengQiBianHao" + i, C_Date.Instance.ShengQis[i].BianHao);
            SavePrefsManager.SetInt("ShengQiLV" + i, C_Date.Instance.ShengQis[i].LV);
        }

        C_Date.Instance.firstSet();
        // The reset data is saved before the scene switch, so the restarted game loads from the
        // fresh state.
        C_SaveLoad.toSaveGame(false, false);
        SceneManager.LoadScene("Scene_null");
    }

    //android中的点赞
    public void click_DianZan()
    {
        Application.OpenURL("https://www.taptap.com/app/YOUR_APP_ID");
    }

    public void click_Show_DamPaiHang()
    {
        // Acts as a toggle: a click while the panel is open closes it.
        if (!isShowing_DamPaiHang)
        {
            isShowing_DamPaiHang = true;
            image_DamPaiHang.gameObject.SetActive(true);
            DamPaiHang_PaiXu();

            // After one second it closes and reopens the panel, which rebuilds the list and arms
            // the next wait, giving a once-per-second refresh until the flag is cleared.
            Timer.Wait(1, delegate
            {
                if (isShowing_DamPaiHang)
                {
                    click_Close_Show_DamPaiHang();
                    click_Show_DamPaiHang();
                }
            });
        }
        else
        {
            click_Close_Show_DamPaiHang();
        }
    }

    void DamPaiHang_PaiXu()
    {
        List<DamageElement> damElements = new List<DamageElement>();
        //找最大值
        double max = 0;

        // Entries are built by index from DamPaiHang_One, and the same index is used for Soldiers
        // and DamPaiHang_Two, so all three lists must line up in order and length.
        for (int i = 0; i < C_Date.Instance.DamPaiHang_One.Count; i++)
        {
            damElements.Add(new DamageElement
            {
                soliderName = C_Date.Instance.Soldiers[i].Name,
                damage = (C_Date.Instance.DamPaiHang_One[i]) / 1e9 + (C_Date.Instance.DamPaiHang_Two[i]),
                damageString = (C_Date.Instance.DamPaiHang_Two[i] > 0) ? (C_Date.Instance.DamPaiHang_Two[i] + "b " + string.Format("{0:0,0}", C_Date.Instance.DamPaiHang_One[i])) : (string.Format("{0:0,0}", C_Date.Instance.DamPaiHang_One[i]))
            });//这个排行用的数字，不是用C_pan_UIDamagePanel.cs中的txtDamageString解析的方法来排序的，这个方法要求8b都显示（名称小于1w而已），所以这个地方用了最简单的凑数法

            // The highest combined damage becomes the 100% reference for the bar lengths.
            max = System.Math.Max(max, damElements[i].damage);
        }
        // Ordering comes from DamageElement's own comparison, and ranks are then numbered from 1
        // in that order.
        damElements.Sort();
        for (int i = 0; i < damElements.Count; i++)
        {
            DamageElement de = damElements[i];
            de.index = (i + 1);
            // Bars are scaled to 0 to 1000 of the top value; with max 4 and damage 1,
            // damagePercent is 250.
            de.damagePercent = max > 0 ? (float)(de.damage / max)*1000 : 0;

            // Rows come from SimplePool, and click_Close_Show_DamPaiHang returns them to it, so
            // every refresh reuses the same objects.
            GameObject e = SimplePool.Spawn(pf_aTiao_DamPaiHang.gameObject);
            DamageElementBehaviour deb = e.GetComponent<DamageElementBehaviour>();
            deb.SetData(de);
            e.transform.SetParent(Content_DamPaiHang_public.transform);
            e.transform.SetAsLastSibling();
            // The scale is reset after reparenting so a pooled row keeps unit scale under the
            // content object.
            e.GetComponent<RectTransform>().localScale = new Vector2(1, 1);
        }
        // Content height is 20 plus 55 per entry, so four soldiers give 240 and the scroll area
        // fits every row.
        Content_DamPaiHang_public.GetComponent<RectTransform>().sizeDelta = new Vector2(484, 20 + C_Date.Instance.DamPaiHang_One.Count*55);
    }

    public void click_Close_Show_DamPaiHang()
    {
        // The flag is cleared first so a refresh callback that is already queued does nothing
        // after a close.
        isShowing_DamPaiHang = false;
        // The child count is read once before despawning, so the loop covers only the rows that
        // were present at close.
        int childCount = Content_DamPaiHang_public.transform.childCount;
        for (int i = 0; i < childCount; i++)
        {
            SimplePool.Despawn(Content_DamPaiHang_public.transform.GetChild(i).gameObject);
        }
        image_DamPaiHang.gameObject.SetActive(false);
    }

}
