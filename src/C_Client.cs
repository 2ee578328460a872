/*
 * Drives the main game screen. On start it loads language and save data, copies the scene-bound
 * public references into static fields, and shows the first-launch or new-version manual. It then
 * refreshes the HP and gold readouts and the boss image. `change_Both` is the damage path: it
 * applies per-boss damage rules and a hired-unit bonus, lowers HP, handles a win with its per-boss
 * rewards, converts damage into gold, and shows floating numbers and a per-soldier damage tally.
 * The static helpers build popups, pooled floating texts and a tutorial chain whose steps are
 * linked through shared static overlay references.
 */
using UnityEngine;
using UnityEngine.UI;
using System;//Math  
using DG.Tweening;//DOTween
public class C_Client : MonoBehaviour {

    //东西的Public有什么用 绑定是在场景上
    public Canvas canvas_main_public;
    //游戏窗口
    private static Canvas canvas_main;


    /// <summary>
    /// Art-text variants are shown when `diXiaoHao` is 0, and the plain `Text` variants below are
    /// used otherwise.
    /// </summary>
    public Text Arttxt_HP_public;

    public Text Arttxt_Gold_public;

    /// <summary>
    /// Static copies are filled by `firstSet`, so static methods can reach scene objects without an
    /// instance. Any static display method called before `firstSet` runs finds these null.
    /// </summary>
    private static Text Arttxt_HP;
    private static Text Arttxt_Gold;
    public Text pf_Arttxt_DamAtBoss_public;
    private static Text pf_Arttxt_DamAtBoss;

    //顶部UI 1/2 文字
    public Text txt_HP_public;
    public Text txt_Gold_public;
    private static Text txt_HP;
    private static Text txt_Gold;

    //图片伤害数字的东西
    public Text perfab_txt_damage_public;
    /// <summary>
    /// One prefab feeds the shared pool for both soldier damage numbers and skill texts, so each
    /// spawn must set its own colour and scale.
    /// </summary>
    private static Text perfab_txt_damage;

    //在BOSS上飘字的字
    public Text perfab_txt_damageAtBoss_public;
    private static Text perfab_txt_damageAtBoss;

    //BOSS的按钮
    public Button btn_theBoss_public;
    private static Button btn_theBoss;

    //爆炸photophoto
    public Image img_boom_perfab;
    public Image img_ReStartGame_perfab;        //UI图片 重启游戏
    public Image Image_liXian_perfab_public;        //UI图片
    private static Image Image_liXian_perfab;

    public Image Image_ShuoMing_perfab;     //UI图片
    public Image Image_MingXie_perfab;     //UI图片
    public Image Image_BuyXYC_perfab_public;        //Ui图片
    private static Image Image_BuyXYC_perfab;
    public Image Image_XYC_commonNews_perfab_public;    //Ui图片
    private static Image Image_XYC_commonNews_perfab;


    public Image img_TopBTNWaiKuang_public;
    private static Image img_TopBTNWaiKuang;
    public Button[] btn_topPanBtn_public;
    /// <summary>
    /// Sized for exactly five top-panel buttons. `firstSet` copies five entries, so the inspector
    /// array needs at least five.
    /// </summary>
    private static Button[] btn_topPanBtn = new Button[5];
    public Image Image_noImgLongNews_perfab_public;     //UI图片
    private static Image Image_noImgLongNews_perfab;
    public Image Image_noImgLittleNews_perfab_public;   //UI图片
    private static Image Image_noImgLittleNews_perfab;
    public Image Image_haveImgLittleNews_perfab_public; //UI图片
    private static Image Image_haveImgLittleNews_perfab;
    //这个颜色是 小幸运草公告的颜色
    private static Color color_XYC = new Color(255.0f/255.0f, 107.0f/255.0f, 107.0f/255.0f, 255.0f/255.0f);

    //教程和说明的按钮
	public Image img_shouZhi_public;
	private static Image img_shouZhi;
	public Image img_pingBiSoldier_public;
	private static Image img_pingBiSoldier;
	public Image img_pingBiTopBtn_public;
	private static Image img_pingBiTopBtn;
	public Image img_pingBiTopBtn_half_public;
	private static Image img_pingBiTopBtn_half;

	public Image img_JiaoChengOne_public;
	private static Image img_JiaoChengOne;
	public Image img_JiaoChengTwo_public;
	private static Image img_JiaoChengTwo;
	public Image img_JiaoChengThree_public;
	private static Image img_JiaoChengThree;
	public Image img_JiaoChengFour_public;
	private static Image img_JiaoChengFour;

    //报错标记
    public bool StartError = false;

    /// <summary>
    /// Each step depends on the ones before it: `C_Date.InitInstance` must run before
    /// `C_Date.Instance` is used, and `firstSet` must run before any static UI helper, including
    /// the `show_littleNews` call in the catch block.
    /// </summary>
    void Start () {
        Debug.Log(Application.persistentDataPath);

        // An exception anywhere in start-up falls through to the catch block, which exports the
        // raw save and flags the start error instead of leaving the scene half-initialised.
        try
        {
            //一切从这里开始
            Application.targetFrameRate = 60;
            //加载语言
            LanguageSettingBehaviour.LoadLanguage();
            //初始化存档
            C_Date.InitInstance();
            //首次设置UI的东西
            firstSet();
            //判断是否首次启动
            if (!SavePrefsManager.HasKey("HaveSave") )
            {
                //首次启动
                C_Date.Instance.firstSet(); //初始化数据

                //展示说明书
                showShuoMing();
                //标记为已看过说明
                SavePrefsManager.SetBool("ShouMing_" + Application.version, true);
                //更新时间
                GameObject.FindObjectOfType<C_pan_XingYunCao>().UpdateTimeStampToDailyGift(false);
            }
            else
            {
                //非首次启动
                //判断是否看过版本更新说明。没看过就弹出版本更新说明
                if (!SavePrefsManager.HasKey("ShouMing_" + Application.version))
                {
                    //标记为已看过说明
                    SavePrefsManager.SetBool("ShouMing_" + Application.version, true);
                    //展示说明书
                    click_showShuoMing();
                }
                //更新时间
                GameObject.FindObjectOfType<C_pan_XingYunCao>().UpdateTimeStampToDailyGift(true);
            }
            // Runs on both first and later launches, after the first-launch branch has seeded data
            // with `firstSet`.
            C_Date.Instance.alwayMustFirstSet();    //初始化数据
            // Soldier and number display is deferred through timers inside `goShow`, so it runs
            // after the rest of `Start` has finished.
            goShow();   //显示一些界面数字加载

            // Must follow data initialisation, because the sprite index comes from `WhichBOSS`.
            show_BOSS();
        }
        catch(Exception ex)
        {
            // The save file is read back as JSON and Base64-encoded, then placed on the clipboard
            // so the player can hand it over. The final log writes the same data passed back
            // through `DataScrambler` after decoding.
            Debug.LogError("Start error" + ex.ToString());
            string saveData = SavePrefsManager.JsonToBase64(FileBasedPrefs.GetSaveFileAsJson());
            UniClipboard.SetText(saveData);     //复制给手机电脑
            show_littleNews("存档读取错误，请联系管理员！");
            Debug.Log(FileBasedPrefs.DataScrambler(SavePrefsManager.Base64ToJson(saveData)));
            C_Date.Instance.isStartError = true;
        }
    }

    /// <summary>
    /// Mirrors every inspector field that static methods use into its static twin. Fields used only
    /// by instance methods, such as the manual and credits prefabs, are not copied.
    /// </summary>
    void firstSet()     //首次设置UI的东西
    {
        canvas_main = canvas_main_public;
        Arttxt_HP = Arttxt_HP_public;
        Arttxt_Gold = Arttxt_Gold_public;
        pf_Arttxt_DamAtBoss = pf_Arttxt_DamAtBoss_public;

        txt_HP = txt_HP_public;
        txt_Gold = txt_Gold_public;

        perfab_txt_damage = perfab_txt_damage_public;
        perfab_txt_damageAtBoss = perfab_txt_damageAtBoss_public;
        btn_theBoss = btn_theBoss_public;

        Image_liXian_perfab = Image_liXian_perfab_public;
        Image_BuyXYC_perfab = Image_BuyXYC_perfab_public;
        Image_XYC_commonNews_perfab = Image_XYC_commonNews_perfab_public;

        img_TopBTNWaiKuang = img_TopBTNWaiKuang_public;
        // The loop reads exactly indices 0 to 4 of the public array and throws if it holds fewer
        // than five buttons.
        for (int i = 0; i < 5; i++)
        {
            btn_topPanBtn[i] = btn_topPanBtn_public[i];    
        }

        Image_noImgLittleNews_perfab = Image_noImgLittleNews_perfab_public;
        Image_haveImgLittleNews_perfab = Image_haveImgLittleNews_perfab_public;

		img_shouZhi = img_shouZhi_public;
		img_pingBiSoldier = img_pingBiSoldier_public;
		img_pingBiTopBtn = img_pingBiTopBtn_public;
		img_pingBiTopBtn_half = img_pingBiTopBtn_half_public;
		img_JiaoChengOne = img_JiaoChengOne_public;
		img_JiaoChengTwo = img_JiaoChengTwo_public;
		img_JiaoChengThree = img_JiaoChengThree_public;
		img_JiaoChengFour = img_JiaoChengFour_public;
    }




    /// <summary>
    /// Two timed refreshes. After 0.001 s the first soldier is placed and the readouts are drawn;
    /// after 3 s loading is marked finished, the readouts are redrawn and the multiplier button is
    /// set up.
    /// </summary>
    public void goShow()
    {
        //显示一些界面数据
        Timer.Wait(0.001f, () =>    //以防显示异常错误
            {
                // `Soldiers` must hold at least one entry, or this indexing throws inside the
                // timer callback.
                C_pan_Soldier.addSoldier(C_Date.Instance.Soldiers[0]);
                show_Both();
            });
        Timer.Wait(3, () =>
            {

                // `show_SkillTxt` checks this flag, so skill texts stay hidden for the first 3
                // seconds after start.
                C_SaveLoad.isLoadEnd = true;
                show_Both();
                setShow_ifShow__btn_BeiShuShengJi();
            });
    }

    //显示Boss _ 限制第17及以后的怪为最后的怪物。  可以改王来设置多种局外Boss
    public static void show_BOSS()
    {
        // Boss indices 0 to 16 each have their own sprite.
        if ((int)C_Date.Instance.WhichBOSS <= 16)
        {
            btn_theBoss.GetComponent<Image>().overrideSprite = BOSSSprite.BOSSSprites[(int)C_Date.Instance.WhichBOSS];
        }
        else
        {
            // Every index above 16 reuses sprite 13. For example, `WhichBOSS` 20 shows the same
            // image as boss 13.
            btn_theBoss.GetComponent<Image>().overrideSprite = BOSSSprite.BOSSSprites[13];
        }
    }


    /// <summary>
    /// Only the value 0 is special: 0 shows both art-text readouts, and any other value, negative
    /// included, shows the plain `Text` readouts. Gold and HP always switch together.
    /// </summary>
    public static void change_showGoldTxtOrShowImg(int x)   //x=0显示图片；x!=0 Text显示
    {
        if ( x == 0)
        {
            Arttxt_Gold.gameObject.SetActive(true);
            txt_Gold.gameObject.SetActive(false);
            
            Arttxt_HP.gameObject.SetActive(true);
            txt_HP.gameObject.SetActive(false);
        }
        else
        {
            Arttxt_Gold.gameObject.SetActive(false);
            txt_Gold.gameObject.SetActive(true);

            Arttxt_HP.gameObject.SetActive(false);
            txt_HP.gameObject.SetActive(true);
        }
    }

    //只换血
    public static void change_Both(long x)
    {
        // Passing -1 as the soldier index makes the overload skip the per-soldier floating number
        // and the damage ranking.
        change_Both(x, -1);
    }
    //换血和队伍输出
    public static void change_Both(long x,int where)
    {
        // After a win, every later hit is ignored until `isWin` is cleared elsewhere. This
        // prevents repeat rewards and further gold gain from damage.
        if (!C_Date.Instance.isWin)
        {
            // Values above 9e18 or below zero are replaced by 9e18. A negative input is therefore
            // treated as the cap rather than as healing.
            if (x > 9000000000000000000 || x < 0)
            {
                x = 9000000000000000000;
            }
            // Per-boss damage rules are applied before the bonus. Bosses 0–3, 5–7 and any index
            // above 16 leave `x` unchanged.
            switch ((int)C_Date.Instance.WhichBOSS)
            {
              // `Random.Range` on ints excludes its maximum. The value 0..100 is at most 7 in 8 of
              // 101 cases (about 7.9%), and then the hit does nothing. Otherwise, 2 in 501 hits
              // grant resource w (0..5) in the amount 20−2w: for example, w=0 gives 20 and w=5
              // gives 10.
              case 4 : if (UnityEngine.Random.Range(0, 101) <= 7) { x = 0; } else if ((UnityEngine.Random.Range(0, 501) <= 1 )) { Int32 whichZiYuan = UnityEngine.Random.Range(0, 6); C_pan_ZiYuan.changeZiYuan(whichZiYuan, (20 - whichZiYuan * 2)); } break;
              // A flat reduction with a floor of 1, so no hit is ever fully blocked. For example,
              // 50,000 becomes −43,000, which is then clamped to 1.
              case 8 : x -= 93000; if (x <= 0) { x = 1; } break;
              case 9: if (UnityEngine.Random.Range(0, 101) <= 7) { x = 0; }break;
              case 10: x = (long)(x * 0.9); break;
              // The damage is cut to 60%, and separately 2 in 401 hits add 13 of resource 3.
              case 11: x = (long)(x * 0.6); if (UnityEngine.Random.Range(0, 401) <= 1) { C_pan_ZiYuan.changeZiYuan(3, 13); }break;
              case 12: x = (long)(x * 0.3); break;
              case 13: x = (long)(x * 0.1); break;
              // For example, 1e17 becomes 9.8e15, which is then capped at 9e14.
              case 14: x = (long)(x * 0.098); if (x >900000000000000) { x = 900000000000000; } break;
              case 15: x = (long)(x * 0.097); break;
              // A second cut applies below the threshold. For example, 1,000,000 × 0.096 = 96,000,
              // which is below 7e13, so it becomes 9,600. Only hits that are still at least 7e13
              // after scaling keep the 9.6%.
              case 16: x = (long)(x * 0.096); if (x < 70000000000000 ) { x = (long)(x * 0.1); } break;
            }
            //@ 三柱神圣杖，额外增加伤害
            if(C_Date.Instance.guYongs[36].isBeGuYong)
            {
                // The bonus is tiered by boss: ×1.2 for bosses 0–9, ×1.3 for bosses 10–13, and
                // nothing above 13. It is applied after the boss rule, so on boss 10 a hit of
                // 1,000 becomes 900 and then 1,170.
                if((int)C_Date.Instance.WhichBOSS <= 9)
                {
                    x = (long)(x * 1.2);
                }
                else if((int)C_Date.Instance.WhichBOSS >9 && (int)C_Date.Instance.WhichBOSS <= 13)
                {
                    x = (long)(x * 1.3);
                }

                // Re-clamped because the multiplication can push a large value past the cap.
                if (x > 9000000000000000000 || x < 0)
                {
                    x = 9000000000000000000;
                }
            }

            // A zero hit skips HP, gold, floating numbers and the ranking entirely.
            if (x > 0)
            {
                C_Date.Instance.HP -= x;
                // The hit that brings HP to 0 or below runs the win branch once. HP is pinned to
                // 0, and `isWin` blocks re-entry on later calls.
                if (C_Date.Instance.HP <= 0)    //通关了
                {
                    C_Date.Instance.HP = 0;
                    C_Date.Instance.isGameEnd = 1;
                    C_Date.Instance.isWin = true;
                    C_JinHua.addJinHuaMingE(1);

                    // The reward depends on the boss index. Bosses 2 and 3 raise attack only for
                    // soldiers whose `Name` matches one of four listed names, while bosses 7 to 9
                    // affect every soldier. Indices above 16 get no reward.
                    switch ((int)C_Date.Instance.WhichBOSS)
                    {
                        case 0:add_Gold(30_0000);break;
                        case 1:add_Gold(99_0000);break;
                        case 2: { for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++) { if (C_Date.Instance.Soldiers[i].Name == "小人冰魂使" || C_Date.Instance.Soldiers[i].Name == "小人风战士" || C_Date.Instance.Soldiers[i].Name == "小人火剑士" || C_Date.Instance.Soldiers[i].Name == "小人魔导士") { C_Server.change_ATK(i, 0.1); } }break; }
                        case 3: { for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++) { if (C_Date.Instance.Soldiers[i].Name == "小人冰魂使" || C_Date.Instance.Soldiers[i].Name == "小人风战士" || C_Date.Instance.Soldiers[i].Name == "小人火剑士" || C_Date.Instance.Soldiers[i].Name == "小人魔导士") { C_Server.change_ATK(i, 0.15); } }break; }
                        // Three chests in a row. Each one raises `num_TianCiBaoXiang`, so the
                        // second and third chests give more than the first.
                        case 4: { for (int i = 0; i < 3; i++) { show_TianCiBaoXiang(); } break; }
                        case 5: { C_pan_ZiYuan.changeZiYuan(0, 30_0000); break; }
                        case 6: { C_pan_ZiYuan.changeZiYuan(4, 3_0000); C_ShengQi.getAShengQi(); break; }
                        case 7: { for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++) { C_Server.change_ATK(i, 0.05); } break; }
                        case 8: { for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++) { C_Server.change_AttCD(i, 0.07); } break; }
                        case 9: { for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++) { C_Server.change_ATK(i, 0.07); C_Server.change_AttCD(i, 0.07); } break; }
                        case 10: { for (int i = 0; i < 2; i++) { C_ShengQi.getAShengQi(); } break; }
                        case 11: { for (int i = 0; i < 2; i++) { C_ShengQi.getAShengQi(); } break; }
                        case 12: { for (int i = 0; i < 3; i++) { C_ShengQi.getAShengQi(); } break; }
                        case 13: { for (int i = 0; i < 4; i++) { C_ShengQi.getAShengQi(); } C_ShengQi.getAZhiDingShengQi(16); break; }
                        case 14: { for (int i = 0; i < 7; i++) { C_ShengQi.getAShengQi(); } break; }
                        // Besides the random items, this grants items 12 and 2 three times each.
                        // Item 7 is granted when the random value 0..19 is 0, a 1-in-20 chance.
                        case 15: { for (int i = 0; i < 4; i++) { C_ShengQi.getAShengQi(); } for (int i = 0; i < 3; i++) { C_ShengQi.getAZhiDingShengQi(12); C_ShengQi.getAZhiDingShengQi(2); }if (UnityEngine.Random.Range(0,20) == 0 ){C_ShengQi.getAZhiDingShengQi(7);} break;}
                        case 16: { for (int i = 0; i < 7; i++) { C_ShengQi.getAShengQi(); } break; }
                        default: break;
                    }

                    // The save happens inside the win branch, before the gold from this hit is
                    // added below.
                    C_SaveLoad.toSaveGame(true);
                    // The win panel is found by tag. A missing object or component is skipped
                    // quietly, with no error.
                    GameObject win = GameObject.FindGameObjectWithTag("GB_Win");
                    if (win)
                    {
                        C_Win_New cwWin = win.GetComponent<C_Win_New>();
                        if (cwWin)
                        {
                            cwWin.showTheWin();
                        }
                    }
                }

                // Gold gained equals damage times `Gold_CanShu`, truncated. A sum above 9e18 or
                // below zero sets gold to the 9e18 cap. For example, 1,000 damage at 0.5 adds 500.
                if (C_Date.Instance.Gold + (long)(x * C_Date.Instance.Gold_CanShu) <= 9000000000000000000 && C_Date.Instance.Gold + (long)(x * C_Date.Instance.Gold_CanShu) >= 0)
                {
                    C_Date.Instance.Gold += (long)(x * C_Date.Instance.Gold_CanShu);
                }
                else
                {
                    C_Date.Instance.Gold = 9000000000000000000;
                }

                // Readout style follows `diXiaoHao` (0 means art text). `showDamInBOSS` equal to 1
                // suppresses the floating number on the boss.
                if (C_Date.Instance.diXiaoHao == 0)
                {
                    if (C_Date.Instance.showDamInBOSS != 1) { show_Attack_atBoss_Arttxt(x); }
                    showTextHP_ArtText();
                    showTextGold_ArtText();
                }
                else
                {
                    if (C_Date.Instance.showDamInBOSS != 1) { show_Attack_atBoss_txt(x); }
                    showTextHP();
                    showTextGold();
                }
                // The soldier number needs both the option flag and a valid index, so calls
                // through the one-argument overload never show it.
                if (C_Date.Instance.showDamInSoldier == 1 && where >= 0 && where < C_Date.Instance.Soldiers.Count)
                {
                    show_Attack(where, x);
                }
                // Runs even after a winning hit, so the final blow is also counted.
                addDam_ToPaihangBang(x, where);
            }
        }
    }
    
    /// <summary>
    /// Keeps each soldier's total damage as two longs: `One` holds the value modulo 1e9 and `Two`
    /// holds the count of 1e9 units. This lets totals grow past one long. Indices outside
    /// `Soldiers` are ignored.
    /// </summary>
    private static void addDam_ToPaihangBang(long x,int where)
    {
        if (where >= 0 && where < C_Date.Instance.Soldiers.Count)
        {
            // For example, x = 2,500,000,001 gives a low part of 500,000,001 and a high part of 2.
            long _one = x % 1000000000;
            long _two = x / 1000000000;

             C_Date.Instance.DamPaiHang_One[where] += _one;
             C_Date.Instance.DamPaiHang_Two[where] += _two;
            // Both low parts are below 1e9, so their sum is below 2e9 and the carry is at most 1.
            // For example, 600,000,000 + 500,000,001 leaves 100,000,001 and adds 1 to `Two`.
            if (C_Date.Instance.DamPaiHang_One[where] >= 1000000000)
            {
                int jinWei = (int)(C_Date.Instance.DamPaiHang_One[where] / 1000000000);
                C_Date.Instance.DamPaiHang_One[where] -= (jinWei*1000000000);
                C_Date.Instance.DamPaiHang_Two[where] += jinWei;
            }
        }

    }

    //显示顶部UI  增加 1/2
    public static void show_Both()
    {
        // Redraws both readouts in the style chosen by `diXiaoHao`, without changing any value.
        if (C_Date.Instance.diXiaoHao == 0)
        {
            showTextHP_ArtText();
            showTextGold_ArtText();
        }
        else
        {
            showTextHP();
            showTextGold();
        }
    }
    //显示生命值 顶部UI  增加 1/2
    public static void show_HP()
    {
        if (C_Date.Instance.diXiaoHao == 0)
        {
            showTextHP_ArtText();
        }
        else
        {
            showTextHP();
        }
    }

    public static void show_Gold()  //增加 1/2
    {
        if (C_Date.Instance.diXiaoHao == 0)
        {
            showTextGold_ArtText();
        }
        else
        {
            showTextGold();
        }
    }

    /// <summary>
    /// No bound is checked here, and callers pass negative amounts to add gold. This path therefore
    /// skips the 9e18 cap that `add_Gold` applies.
    /// </summary>
    public static void cost_Gold(long x)
    {
        {
            C_Date.Instance.Gold -= x;
        }
        if (C_Date.Instance.diXiaoHao == 0)
        {
            showTextGold_ArtText();
        }
        else
        {

            showTextGold();
        }
    }
    /// <summary>
    /// Overflow past 9e18 and a negative result both set gold to the 9e18 cap.
    /// </summary>
    public static void add_Gold(long x)
    {
        if (C_Date.Instance.Gold + x > 9000000000000000000 || C_Date.Instance.Gold + x < 0)
        {
            C_Date.Instance.Gold = 9000000000000000000;
        }
        else
        {
            C_Date.Instance.Gold += x;
        }
        if (C_Date.Instance.diXiaoHao == 0)
        {
            showTextGold_ArtText();
        }
        else
        {
            showTextGold();
        }
    }

    private static void showTextHP()    // 顶部UI  增加 1/2
    {
        // Digits are grouped with commas. The `0,0` pattern shows at least two digits, so an HP of
        // 5 shows as "05".
        txt_HP.text = String.Format("{0:0,0}", C_Date.Instance.HP);
    }
    private static void showTextHP_ArtText()    // 顶部UI  增加 1/2
    {
        // The art text shows the raw digits with no grouping.
        Arttxt_HP.text = C_Date.Instance.HP.ToString();
    }

    private static void showTextGold()  //增加 1/2
    {
        long gold = C_Date.Instance.Gold;
        // A negative gold value leaves the previous text on screen.
        if (gold >= 0)
        {
            txt_Gold.text = String.Format("{0:0,0}", gold);
        }
    }
    private static void showTextGold_ArtText()  //增加 1/2
    {
        long gold = C_Date.Instance.Gold;
        if(gold >= 0)
        {
            Arttxt_Gold.text = gold.ToString();
        }
    }

    //图片伤害数字
    public static void show_Attack(int where,long how)
    {
        // The number is pooled and parented to the soldier's image. `where` must be a valid index
        // into `Soldier_imgs`.
        Text a_txt = SimplePool.Spawn(perfab_txt_damage.gameObject).GetComponent<Text>();
        a_txt.text = how.ToString();
        a_txt.transform.SetParent(C_Date.Instance.Soldier_imgs[where].transform);
        // The colour is reset on every spawn, because `show_SkillTxt` draws blue text from this
        // same pool.
        a_txt.GetComponent<Text>().color = Color.black;

        RectTransform a_data = a_txt.GetComponent<RectTransform>();
        // Scale is reset because a pooled object may come back with the 1.2 scale set by
        // `show_SkillTxt`.
        a_data.localScale = new Vector2(1.0f, 1.0f);

        // The number starts at (190, −20) and rises 70 units to (190, 50) over 1.5 s, then returns
        // to the pool when the tween completes.
        a_data.anchoredPosition = new Vector2(190,-20);
        a_data.DOLocalMove(new Vector3(190, 50), 1.5f).OnComplete(() =>
        {
            SimplePool.Despawn(a_txt.gameObject);
        });
    }

    //BOSS伤害数字(使用)
    private static void show_Attack_atBoss_txt(long how)
    {
        // A pooled text is placed on the boss button at a random offset and floats 70 units up
        // over 1.5 s before it is despawned.
        Text a_txt = SimplePool.Spawn(perfab_txt_damageAtBoss.gameObject).GetComponent<Text>();
        a_txt.text = "-" + how.ToString();
        a_txt.transform.SetParent(btn_theBoss.gameObject.transform);

        RectTransform a_data = a_txt.GetComponent<RectTransform>();
        a_data.localScale = new Vector2(1.2f, 1.2f);
        // The int `Random.Range` excludes its maximum, so X covers −200..200 and Y covers
        // −140..70.
        int randomX = UnityEngine.Random.Range(-200,201);
        int randomY = UnityEngine.Random.Range(-140, +71);
        a_data.anchoredPosition = new Vector2(randomX, randomY);
        a_data.DOLocalMove(new Vector3(randomX, randomY+70), 1.5f).OnComplete(() =>
        {
            SimplePool.Despawn(a_txt.gameObject);
        });
    }
    private static void show_Attack_atBoss_Arttxt(long how)
    {
        // This is the art-text counterpart of `show_Attack_atBoss_txt`. It uses its own prefab and
        // a smaller scale of 0.8.
        Text a_txt = SimplePool.Spawn(pf_Arttxt_DamAtBoss.gameObject).GetComponent<Text>();
        a_txt.text = "-" + how.ToString();
        a_txt.transform.SetParent(btn_theBoss.gameObject.transform);

        RectTransform a_data = a_txt.GetComponent<RectTransform>();
        a_data.localScale = new Vector2(0.8f, 0.8f);
        int randomX = UnityEngine.Random.Range(-200, 201);
        int randomY = UnityEngine.Random.Range(-140, +71);
        a_data.anchoredPosition = new Vector2(randomX, randomY);
        a_data.DOLocalMove(new Vector3(randomX, randomY + 70), 1.5f).OnComplete(() =>
        {
            SimplePool.Despawn(a_txt.gameObject);
        });
    }

    //攻击按钮
    public void click_UAttack()
    {
        // The button handler only forwards the click to the server class.
        C_Server.Attack_u();
    }


    //技能文字！
    public static void show_SkillTxt(int where,string whatString)
    {
        // Shown only when the skill-text option is 0 and the 3-second load delay from `goShow` has
        // passed.
        if (C_Date.Instance.showSkill == 0 && C_SaveLoad.isLoadEnd)
        {

            Text a_txt = SimplePool.Spawn(perfab_txt_damage.gameObject).GetComponent<Text>();
            a_txt.text = whatString;
            a_txt.transform.SetParent(C_Date.Instance.Soldier_imgs[where].transform);
            // Blue marks skill text. It shares a pool with the black damage numbers, so every
            // spawn sets its own colour.
            a_txt.GetComponent<Text>().color = Color.blue;

            RectTransform a_data = a_txt.GetComponent<RectTransform>();
            a_data.localScale = new Vector2(1.2f, 1.2f);
            // X lands in 90..170 and Y in −44..−24. The text then rises 40 units over 1.5 s.
            int randomX = UnityEngine.Random.Range(-50, 31 );
            int randomY = UnityEngine.Random.Range(-4, 17);
            a_data.anchoredPosition = new Vector2((140 + randomX), (-40 + randomY)); //(190,-20);
            a_data.DOLocalMove(new Vector3((140 + randomX), (-40 + randomY + 40)),1.5f).OnComplete(() => //(190,50) = 20 + 30
            {
                SimplePool.Despawn(a_txt.gameObject);
            });
        }
    }

    //离线弹窗
    public static void show_liXian(long how, long[] howZiYuan)
    {
        // Unlike the reward popups below it, this popup grants nothing by itself. The amounts are
        // held in static fields until `click_liXianOk`.
        Image a_news = Instantiate(Image_liXian_perfab);
        a_news.transform.SetParent(canvas_main.transform);
        RectTransform a_listItem = a_news.GetComponent<RectTransform>();
        a_listItem.localScale = new Vector2(1.0f, 1.0f);
        a_listItem.anchoredPosition = new Vector2(0, 0);

        // Calling this again before OK overwrites the pending amounts, so only the latest popup's
        // values are granted.
        liXianGet_gold = how;
        // `howZiYuan` must hold at least six entries. The labels `txt_getNum_0` to `txt_getNum_5`
        // are filled in the same order.
        for(int i = 0; i < 6; i++)
        {
            liXianGet_ziYuan[i] = howZiYuan[i];

            a_news.transform.Find("txt_getNum_" + i).GetComponent<Text>().text = liXianGet_ziYuan[i].ToString();
        }
        a_news.transform.Find("txt_getGoldNum").GetComponent<Text>().text = liXianGet_gold.ToString();


        // The tip text is looked up as a translation key under the "Jak/" prefix.
        string forTranlate = "Jak/" + theJak();
        print(forTranlate);
        a_news.transform.Find("Text_jak").GetComponent<Text>().text = LanguageUtils.GetTranslation(forTranlate);

    }

    //theJak
    private static string theJak()
    {
        // This default is returned only if no case matches. `Range(0,8)` yields 0 to 7, which
        // every case covers.
        string whatString = "嗯...";
        switch (UnityEngine.Random.Range(0,8))
        {
            case 0: whatString = (   "后期的BOSS会掉落圣器！"     );break;
            case 1: whatString = (   "鹿战士好像有话要跟你说！"   );break;
            case 2: whatString = (   "手机热？可以到设置里设置低耗模式！" );break;
            case 3: whatString = (   "每打掉一个boss，会获得一些意外的惊喜！");break;
            case 4: whatString = ("建筑每50级，该建筑产量+15%(冰霜、烈焰为+1%)");break;
            case 5: whatString = ("幸运草佣兵购买过一次后，以后免费！");break;
            case 6: whatString = ("可以在雇佣界面进化已雇佣的士兵！");break;
            case 7: whatString = ("进化获得的新技能在通关后依然保留。"); break;
            default: break;
        }
        return whatString;
    }
    //按钮 确认 离线收获
    public static void click_liXianOk(GameObject xGB)
    {
        //扣钱
        cost_Gold(-1 * liXianGet_gold);
        // Pending amounts are cleared after being applied, so a second OK adds nothing. The gold
        // was added just before through `cost_Gold` with a negated amount, which skips the cap.
        liXianGet_gold = 0;
        for(int i = 0; i < 6; i++)
        {
            C_pan_ZiYuan.changeZiYuan(i, liXianGet_ziYuan[i]);
            liXianGet_ziYuan[i] = 0;
        }
        //没了 会保留窗口直到点击ok
        Destroy(xGB);
    }

    /// <summary>
    /// The pending offline rewards are shared between `show_liXian` and `click_liXianOk`.
    /// </summary>
    private static long liXianGet_gold = 0;
    private static long[] liXianGet_ziYuan = new long[6];

    //说明书
    private static bool isBookClick = false;
    /// <summary>
    /// Opens the manual without the blocking overlays. It sets the flag that stops
    /// `click_shuoMingOk` from starting the tutorial.
    /// </summary>
    public void click_showShuoMing()
    {
        // Nothing shown resets this static flag. After the manual has been opened by button once,
        // later OK clicks never start the tutorial.
        isBookClick = true;
        showShuoMing_two();
    }
    /// <summary>
    /// First-launch manual. It also places two blocking overlays, one over the top buttons and one
    /// over the soldier area, and keeps them for the tutorial steps to remove.
    /// </summary>
    void showShuoMing()
    {
        Image a_items = Instantiate(Image_ShuoMing_perfab);
        a_items.transform.SetParent(canvas_main.transform);
        RectTransform a_listItem = a_items.GetComponent<RectTransform>();
        a_listItem.localScale = new Vector2(1.0f, 1.0f);
        a_listItem.anchoredPosition = new Vector2(0, 0);

        //屏蔽部分
        Image pingBiOne = Instantiate(img_pingBiTopBtn);
        // The overlay over the top buttons sits at y −508 and stays until tutorial step two
        // removes it.
        pingBiOne.transform.SetParent(canvas_main.transform);
        RectTransform pingBiOne_listItem = pingBiOne.GetComponent<RectTransform>();
        pingBiOne_listItem.localScale = new Vector2(1.0f, 1.0f);
        pingBiOne_listItem.anchoredPosition = new Vector2(0, -508);

        Image pingBiSoldier = Instantiate(img_pingBiSoldier);
        pingBiSoldier.transform.SetParent(canvas_main.transform);
        RectTransform pingBiSoldier_listItem = pingBiSoldier.GetComponent<RectTransform>();
        pingBiSoldier_listItem.localScale = new Vector2(1.0f, 1.0f);
        pingBiSoldier_listItem.anchoredPosition = new Vector2(0, 17);


        // These statics link the manual to the tutorial. `click_shuoMingOk` and
        // `show_jiaoCheng_two` destroy the overlays through them.
        image_pingBiOne = pingBiOne;
        image_pingBiSoldier = pingBiSoldier;
    }
    /// <summary>
    /// Closes the manual. Only when the manual came from `showShuoMing` does it remove the soldier
    /// overlay and start tutorial step one.
    /// </summary>
    public static void click_shuoMingOk(GameObject xGB)
    {
        //没了 会保留窗口直到点击ok
        Destroy(xGB);
        if (!isBookClick)
        {
            Destroy(image_pingBiSoldier);
            show_jiaoCheng_one();
        }
    }

    /// <summary>
    /// The manual panel alone, with no overlays, used when the manual is opened by button.
    /// </summary>
    void showShuoMing_two()
    {
        Image a_items = Instantiate(Image_ShuoMing_perfab);
        a_items.transform.SetParent(canvas_main.transform);
        RectTransform a_listItem = a_items.GetComponent<RectTransform>();
        a_listItem.localScale = new Vector2(1.0f, 1.0f);
        a_listItem.anchoredPosition = new Vector2(0, 0);
    }

    //教程
    private static void show_jiaoCheng_one()
	{
		// Step one stays until its own click handler runs. That handler shows step two before it
		// destroys this panel.
		Image a_items = Instantiate(img_JiaoChengOne);
		a_items.transform.SetParent(canvas_main.transform);
		RectTransform a_listItem = a_items.GetComponent<RectTransform>();
		a_listItem.localScale = new Vector2(1.0f, 1.0f);
		a_listItem.anchoredPosition = new Vector2(0, 17);

	}
	public static void click_jiaoCheng_one(GameObject xGB)
	{
		show_jiaoCheng_two();
		Destroy(xGB);
	}
	/// <summary>
	/// Step two is pooled. After 5 s it removes the top-button overlay left by `showShuoMing`,
	/// returns itself to the pool and opens step three.
	/// </summary>
	private static void show_jiaoCheng_two()
	{
		Image a_shuoMing = SimplePool.Spawn(img_JiaoChengTwo.gameObject).GetComponent<Image>();
		a_shuoMing.transform.SetParent(canvas_main.transform);
		RectTransform a_shuoMingRect = a_shuoMing.GetComponent<RectTransform>();
		a_shuoMingRect.localScale = new Vector2(1.0f, 1.0f);
		a_shuoMingRect.anchoredPosition = new Vector2(258, -334);

		// The child named `img_shouZhi` slides to (−30, 10) over 3 s, finishing before the
		// 5-second timer ends.
		RectTransform img_shouZhi_xj = a_shuoMing.transform.Find("img_shouZhi").gameObject.GetComponent<RectTransform>();
		img_shouZhi_xj.DOLocalMove(new Vector3(-30, 10), 3.0f);

		Timer.Wait(5, () =>    
		{
			Destroy(image_pingBiOne.gameObject);
			SimplePool.Despawn(a_shuoMing.gameObject);
			show_jiaoCheng_three();
		});


	}

	/// <summary>
	/// Two half-width overlays at x −185 and x 180 (y −508) block the side buttons and leave the
	/// middle open, with the step-three panel on top.
	/// </summary>
	private static void show_jiaoCheng_three()
	{
		Image xin_A_items = Instantiate(img_pingBiTopBtn_half);
		xin_A_items.transform.SetParent(canvas_main.transform);
		RectTransform xin_A_listItem = xin_A_items.GetComponent<RectTransform>();
		xin_A_listItem.localScale = new Vector2(1.0f, 1.0f);
		xin_A_listItem.anchoredPosition = new Vector2(-185, -508);
		// Kept so `click_jiaoCheng_three` can destroy both half overlays.
		image_pingBitwo = xin_A_items;

		Image pingBiThree = Instantiate(img_pingBiTopBtn_half);
		pingBiThree.transform.SetParent(canvas_main.transform);
		RectTransform pingBiThree_listItem = pingBiThree.GetComponent<RectTransform>();
		pingBiThree_listItem.localScale = new Vector2(1.0f, 1.0f);
		pingBiThree_listItem.anchoredPosition = new Vector2(180, -508);
		image_pingBithree = pingBiThree;

		Image f_items = Instantiate(img_JiaoChengThree);
		f_items.transform.SetParent(canvas_main.transform);
		RectTransform f_listItem = f_items.GetComponent<RectTransform>();
		f_listItem.localScale = new Vector2(1.0f, 1.0f);
		f_listItem.anchoredPosition = new Vector2(0, -508);
	}

	/// <summary>
	/// Removes the half overlays and this panel, then shows the final step 5 s later.
	/// </summary>
	public static void click_jiaoCheng_three(GameObject xGB)
	{
		Destroy(image_pingBitwo);
		Destroy(image_pingBithree);
		Destroy(xGB);
		Timer.Wait(5, () =>
		{
			show_jiaoCheng_four();
		});
	}

	/// <summary>
	/// The last step returns to the pool after 8 s, with no click needed.
	/// </summary>
	private static void show_jiaoCheng_four()
	{
		Image a_shuoMing = SimplePool.Spawn(img_JiaoChengFour.gameObject).GetComponent<Image>();
		a_shuoMing.transform.SetParent(canvas_main.transform);
		RectTransform a_shuoMingRect = a_shuoMing.GetComponent<RectTransform>();
		a_shuoMingRect.localScale = new Vector2(1.0f, 1.0f);
		a_shuoMingRect.anchoredPosition = new Vector2(0, 0);

		Timer.Wait(8, () =>
		{
			SimplePool.Despawn(a_shuoMing.gameObject);
		});

	}



	
        //鸣谢查看
        public void click_showMingXie()
    {
        // The credits panel is created at the canvas centre and is not tracked afterwards.
        showMingXie();
    }

    void showMingXie()
    {
        Image a_items = Instantiate(Image_MingXie_perfab);
        a_items.transform.SetParent(canvas_main.transform);
        RectTransform a_listItem = a_items.GetComponent<RectTransform>();
        a_listItem.localScale = new Vector2(1.0f, 1.0f);
        a_listItem.anchoredPosition = new Vector2(0, 0);
    }

    /// <summary>
    /// Moves the highlight frame onto top button `x`, which must be 0 to 4. Re-parenting and
    /// resetting position and scale centre the frame on the new button.
    /// </summary>
    public static void moveImg_TopBTNWaiKuang(int x)
    {
        img_TopBTNWaiKuang.transform.SetParent(btn_topPanBtn[x].transform);
        img_TopBTNWaiKuang.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
        img_TopBTNWaiKuang.GetComponent<RectTransform>().localScale = new Vector2(1.0f, 1.0f);
    }

    //天赐宝箱
    public static void show_TianCiBaoXiang()
    {
        // The offline-reward popup prefab is reused with new colours and texts. Unlike that popup,
        // the rewards here are applied immediately.
        Image a_items = Instantiate(Image_liXian_perfab);

        a_items.GetComponent<Image>().color = color_XYC; //色彩


        a_items.transform.SetParent(canvas_main.transform);
        RectTransform a_listItem = a_items.GetComponent<RectTransform>();
        a_listItem.localScale = new Vector2(1.0f, 1.0f);
        a_listItem.anchoredPosition = new Vector2(0, 0);

        a_items.transform.Find("Text_title").GetComponent<Text>().text = LanguageUtils.GetTranslation("获得了大量物资！");
        a_items.transform.Find("Text_jak").GetComponent<Text>().text = LanguageUtils.GetTranslation("天赐的宝箱,象征着丰收");

        a_items.transform.Find("Text_title").GetComponent<Text>().color = Color.white;
        a_items.transform.Find("Text_jak").GetComponent<Text>().color = Color.white;

        //设置
        long[] addZiyuan = new long[7];
        // Each amount grows with the count of chests opened and the matching building level. For
        // example, with a count of 2 and `Buildings[0]` at 10, this is 1000 + 120 + 1400 = 2520.
        addZiyuan[0] = 1000 + (int)C_Date.Instance.num_TianCiBaoXiang * 60 + (int)C_Date.Instance.Buildings[0] * 140;
        addZiyuan[1] = 1000 + (int)C_Date.Instance.num_TianCiBaoXiang * 60 + (int)C_Date.Instance.Buildings[1] * 140;
        addZiyuan[2] = 700 + (int)C_Date.Instance.num_TianCiBaoXiang * 50 + (int)C_Date.Instance.Buildings[2] * 130;
        addZiyuan[3] = 700 + (int)C_Date.Instance.num_TianCiBaoXiang * 50 + (int)C_Date.Instance.Buildings[3] * 130;
        addZiyuan[4] = 600 + (int)C_Date.Instance.num_TianCiBaoXiang * 30 + (int)C_Date.Instance.Buildings[4] * 120;
        addZiyuan[5] = 600 + (int)C_Date.Instance.num_TianCiBaoXiang * 30 + (int)C_Date.Instance.Buildings[5] * 120;
        // Gold depends only on the chest count. For example, the count 2 gives 300.
        addZiyuan[6] = 100 + (int)C_Date.Instance.num_TianCiBaoXiang * 100;
        // The counter is raised after the amounts are computed, so the next chest uses the higher
        // count.
        C_Date.Instance.num_TianCiBaoXiang += 1;
        //文本
        for (int i = 0; i < 6; i++)
        {
            // The numbers are wrapped in rich-text colour tags to show them in yellow.
            a_items.transform.Find("txt_getNum_" + i).GetComponent<Text>().text = "<color=#ffff00>" + addZiyuan[i].ToString() + "</color>";
            
        }
        a_items.transform.Find("txt_getGoldNum").GetComponent<Text>().text = "<color=#ffff00>" + addZiyuan[6].ToString() + "</color>";

        //扣钱给东西
        cost_Gold(-1 * addZiyuan[6]);
        // Gold is added just before through `cost_Gold` with a negated amount. The six resources
        // are then added here.
        for (int i = 0; i < 6; i++)
        {
            C_pan_ZiYuan.changeZiYuan(i, addZiyuan[i]);
        }

        // The popup destroys itself after 20 s even if the player never presses OK.
        Destroy(a_items.gameObject, 20);
    }

    //天赐宝箱确认
    public static void click_TianCiBaoXiangOk(GameObject xGB)
    {
        Destroy(xGB);
    }

    //显示 摄取之爪抓到了多少
    public static void show_sheQuZhiZhuaGet(int[] how)
    {
        // Reuses the offline prefab at y 60 with the gold row hidden. The six amounts in `how` are
        // applied at once, and `how` needs at least six entries.
        Image a_items = Instantiate(Image_liXian_perfab);

        a_items.GetComponent<Image>().color = color_XYC; //色彩


        a_items.transform.SetParent(canvas_main.transform);
        RectTransform a_listItem = a_items.GetComponent<RectTransform>();
        a_listItem.localScale = new Vector2(1.0f, 1.0f);
        a_listItem.anchoredPosition = new Vector2(0, 60);

        a_items.transform.Find("Text_title").GetComponent<Text>().text = LanguageUtils.GetTranslation("摄取之爪抓到了很多资源！");
        a_items.transform.Find("Text_jak").GetComponent<Text>().text = "";

        a_items.transform.Find("Text_title").GetComponent<Text>().color = Color.white;
        a_items.transform.Find("Text_jak").GetComponent<Text>().color = Color.white;

        //文本
        for (int i = 0; i < 6; i++)
        {
            a_items.transform.Find("txt_getNum_" + i).GetComponent<Text>().text = "<color=#ffff00>" + how[i].ToString() + "</color>";
        }
        a_items.transform.Find("txt_getGoldNum").gameObject.SetActive(false);
        a_items.transform.Find("img_gold").gameObject.SetActive(false);

        //给东西
        for (int i = 0; i < 6; i++)
        {
            // The resources are granted here, when the popup is shown, not when it is closed.
            C_pan_ZiYuan.changeZiYuan(i, how[i]);
        }

    }

    //购买幸运草
    public static void show_buyXYC(int how)
    {
        // Only displays the amount. The translated title takes a line break and the coloured
        // number as its two arguments.
        Image xA_items = Instantiate(Image_BuyXYC_perfab);
        xA_items.transform.SetParent(canvas_main.transform);
        RectTransform xAx_listItem = xA_items.GetComponent<RectTransform>();
        xAx_listItem.localScale = new Vector2(1.0f, 1.0f);
        xAx_listItem.anchoredPosition = new Vector2(0, 0);

        xA_items.transform.Find("txt_title").GetComponent<Text>().text = LanguageUtils.GetTranslation("{0}您购买获得了 {1} 幸运草！",
             "\n", "<color=#ffff00>" + how.ToString() + "</color>");
        xA_items.transform.Find("txt_num").GetComponent<Text>().text = "<color=#ffff00>" + how.ToString() + "</color>";
    }

    //关闭父级
    public static void click_closeParentGB(GameObject xGB)
    {
        Destroy(xGB);
    }

    /// <summary>
    /// `who` selects the portrait through `SoldierSprite`, and `sayWhat` is a translation key
    /// formatted with `args`.
    /// </summary>
    public static void show_XYC_commonNews(string sayWhat, string who, params object[] args)
    {
        Image items = Instantiate(Image_XYC_commonNews_perfab);
        items.transform.SetParent(canvas_main.transform);

        items.transform.Find("Image_who").GetComponent<Image>().overrideSprite = SoldierSprite.whatSoldierSpriteUWant(who);

        RectTransform listItem = items.GetComponent<RectTransform>();
        listItem.localScale = new Vector2(1.0f, 1.0f);
        listItem.anchoredPosition = new Vector2(0, 0);
        items.transform.Find("txt_title").GetComponent<Text>().text = LanguageUtils.GetTranslation(sayWhat, args);

        items.GetComponent<Image>().color = color_XYC;
    }

    /// <summary>
    /// The same prefab as `show_XYC_commonNews`, but the text is shown untranslated and the icon is
    /// drawn at half scale.
    /// </summary>
    public static void show_ImageAndBtnOK_commonNews(string sayWhat, Sprite whatSprite)
    {
        Image items = Instantiate(Image_XYC_commonNews_perfab);
        items.transform.SetParent(canvas_main.transform);

        items.transform.Find("Image_who").GetComponent<Image>().overrideSprite = whatSprite;
        items.transform.Find("Image_who").GetComponent<RectTransform>().transform.localScale = new Vector2(0.5f, 0.5f);

        RectTransform listItem = items.GetComponent<RectTransform>();
        listItem.localScale = new Vector2(1.0f, 1.0f);
        listItem.anchoredPosition = new Vector2(0, 0);
        items.transform.Find("txt_title").GetComponent<Text>().text = sayWhat;

        items.GetComponent<Image>().color = color_XYC;
    }

    //一般小消息
    public static void show_littleNews(string whatNews, params object[] args)
    {
        // A fresh instance each call. `SetAsLastSibling` draws it above other canvas children.
        Image items = Instantiate(Image_noImgLittleNews_perfab);
        items.transform.SetParent(canvas_main.transform);
        items.transform.SetAsLastSibling();
        items.transform.Find("txt_title").GetComponent<Text>().text = LanguageUtils.GetTranslation(whatNews, args);

        //放大动画
        RectTransform listItem = items.GetComponent<RectTransform>();
        // The popup grows from 0.8 to full size over 1 s.
        listItem.localScale = new Vector2(0.8f, 0.8f);
        listItem.anchoredPosition = new Vector2(0, 265);
        listItem.DOScale(new Vector3(1f, 1f, 1f), 1.0f);

        // The lifetime is counted from the untranslated key length. For example, a 20-character
        // key lasts 1.5 + 2.0 = 3.5 s.
        float How_long = 1.5f + whatNews.Length * 0.1f;
        Destroy(items.gameObject, How_long);
    }
    //专门的一般小消息
    public static void show_littleNews_XYC(string whatNews, params object[] args)
    {
        // The pooled variant of `show_littleNews`. It is placed lower, at y 115, and kept 1 s
        // longer.
        Image a_news = SimplePool.Spawn(Image_noImgLittleNews_perfab.gameObject).GetComponent<Image>();
        a_news.transform.SetParent(canvas_main.transform);
        a_news.transform.SetAsLastSibling();
        a_news.transform.Find("txt_title").GetComponent<Text>().text = LanguageUtils.GetTranslation(whatNews, args);
        // Text and background colours are set on every spawn, because pooled objects keep whatever
        // was set before.
        a_news.transform.Find("txt_title").GetComponent<Text>().color = Color.white;

        //放大动画
        RectTransform listItem = a_news.GetComponent<RectTransform>();
        listItem.localScale = new Vector2(0.8f, 0.8f);
        listItem.anchoredPosition = new Vector2(0, 115);
        listItem.DOScale(new Vector3(1f, 1f, 1f), 1.0f);

        // For example, a 10-character key gives 2.5 + 1.0 = 3.5 s before the DOTween sequence
        // despawns it.
        float How_long = 2.5f + whatNews.Length * 0.1f;
        DOTween.Sequence().AppendInterval(How_long).AppendCallback(() =>
        {
            SimplePool.Despawn(a_news.gameObject);
        });

        a_news.GetComponent<Image>().color = color_XYC;
    }
    //专门的一般小消息 有图
    public static void show_haveImglittleNews(string sayWhat, Sprite whatSprite)
    {
        // A pooled popup with an icon, kept for 1.5 s plus 0.1 s per character of the raw text.
        Image a_news = SimplePool.Spawn(Image_haveImgLittleNews_perfab.gameObject).GetComponent<Image>();
        a_news.transform.SetParent(canvas_main.transform);
        a_news.transform.Find("Image_who").GetComponent<Image>().overrideSprite = whatSprite;

        RectTransform listItem = a_news.GetComponent<RectTransform>();
        listItem.localScale = new Vector2(1.0f, 1.0f);
        listItem.anchoredPosition = new Vector2(0, 0);
        a_news.transform.Find("txt_title").GetComponent<Text>().text = sayWhat;

        float How_long = 1.5f + sayWhat.Length * 0.1f;
        DOTween.Sequence().AppendInterval(How_long).AppendCallback(() =>
        {
            SimplePool.Despawn(a_news.gameObject);
        });
    }

    //重新开始游戏
    public void click_ReStartGame()
    {
        // Only opens the restart confirmation popup at y 82. The restart itself is not handled
        // here.
        Image a_items = Instantiate(img_ReStartGame_perfab);
        a_items.transform.SetParent(canvas_main.transform);
        RectTransform a_listItem = a_items.GetComponent<RectTransform>();
        a_listItem.localScale = new Vector2(1.0f, 1.0f);
        a_listItem.anchoredPosition = new Vector2(0, 82);
    }

    public Image Image_JinHuaShuoMing_perfab;
    public void click_JinHuaShuoMing()
    {
        // The instance popup is created on the static canvas, so `Start` must have run first.
        Image a_items = Instantiate(Image_JinHuaShuoMing_perfab);
        a_items.transform.SetParent(canvas_main.transform);
        RectTransform a_listItem = a_items.GetComponent<RectTransform>();
        a_listItem.localScale = new Vector2(1.0f, 1.0f);
        a_listItem.anchoredPosition = new Vector2(0, 0);
    }
    public static void click_JinHuaShuoMingOk(GameObject xGB)
    {
        Destroy(xGB);
    }

    public Button btn_BeiShuShengJi;
    public Text text_BeiShuShengJi;
    /// <summary>
    /// The multiplier button appears only once `TongGuanCiShu_new` is at least 3. `goShow` calls
    /// this after its 3-second delay.
    /// </summary>
    public void setShow_ifShow__btn_BeiShuShengJi()
    {
        if ((int)C_Date.Instance.TongGuanCiShu_new >= 3)
        {
            btn_BeiShuShengJi.gameObject.SetActive(true);
            show_ShengJiBeiShu();
        }
        else
        {
            btn_BeiShuShengJi.gameObject.SetActive(false);
        }
    }

    public void show_ShengJiBeiShu()
    {
        // Shows the current multiplier, for example "x 10".
        text_BeiShuShengJi.text = "x " + C_Date.Instance.Soldier_ShengJiBeiShu;
    }

    public void click_btn_BeiShuShengJi()
    {
        // Cycles the multiplier 1 → 10 → 100 → 1. Any other stored value resets to 1.
        switch (C_Date.Instance.Soldier_ShengJiBeiShu)
        {
            case 1: { C_Date.Instance.Soldier_ShengJiBeiShu = 10; break; }
            case 10 : { C_Date.Instance.Soldier_ShengJiBeiShu = 100; break; }
            case 100 : { C_Date.Instance.Soldier_ShengJiBeiShu = 1; break; }
            default: { C_Date.Instance.Soldier_ShengJiBeiShu = 1; break; }
        }
        show_ShengJiBeiShu();
    }

    /// <summary>
    /// Overlay instances shared between the manual and the tutorial steps. They are set by the show
    /// methods and destroyed by the later steps.
    /// </summary>
    private static Image image_pingBiOne;
    private static Image image_pingBiSoldier;
    private static Image image_pingBitwo;
    private static Image image_pingBithree;
}
