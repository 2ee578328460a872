/*
 * Drives the victory sequence shown after a boss falls. Start copies the inspector references into
 * static fields. showTheWin then shows the defeated boss for C_Date.Instance.WhichBOSS, waits, and
 * swaps in a reward panel. click_oldBOSSOK either announces the next boss (index WhichBOSS + 1,
 * with its HP) or, after boss 13 or 16, shows the ending with a time-based score and a leaderboard
 * upload. click_newBOSSOK commits the advance by incrementing WhichBOSS, then either resumes play
 * with a save or rebuilds the game through ReStartGame. Within this class WhichBOSS changes only
 * on that confirm, so every panel before it reads the old index.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Nakama;
using CodeStage.AntiCheat.ObscuredTypes;

using UnityEngine.SceneManagement;

public class C_Win_New : MonoBehaviour
{
    //胜利面板背景
    public Image img_background_win_public;
    //老BOSS
    //炸裂前老BOSS
    public Image img_theBOSS_public;
    //老BASS情报栏
    public Image img_News_OldBOSS_public;
    //新BOSS情报栏
    public Image img_News_NewBOSS_public;
    //炸裂后老BOSS
    public Image img_theNewBOSS_public;

    //获取玩家犯罪名字面板
    public Image Image_PlayerName_Panel;
    #region name Private Image Static
    /// <summary>
    /// These static copies of the inspector images are assigned only in firstSet. The display
    /// methods use them, so those methods depend on Start having run first.
    /// </summary>
    private static Image img_background_win;//胜利面板背景
    private static Image img_theBOSS;//炸裂前老BOSS
    private static Image img_News_OldBOSS;//老BASS情报栏
    private static Image img_News_NewBOSS;//新BOSS情报栏
    private static Image img_theNewBOSS;//炸裂后老BOSS
    #endregion

    public Text txt_OldBOSS_Title_public;
    public Text txt_OldBOSS_Info_public;
    private static Text txt_OldBOSS_Title;//老BASS情报栏的标题
    private static Text txt_OldBOSS_Info;//老BASS情报栏的内容

    public Text txt_NewBOSS_Title_public;
    public Text txt_NewBOSS_Info_public;
    private static Text txt_NewBOSS_Title;//新BOSS情报栏的标题
    private static Text txt_NewBOSS_Info;//新BOSS情报栏的内容

    public Text txt_GameDeFen_public;

    private static Text txt_GameDeFen;//游戏得分

    public Button btn_PHB_public;
    
    private static Button btn_PHB;//去排行榜按钮

    public Button btn_continueNewBoss;//继续挑战星陨龙;
    public Button btn_NewBossOk;//出现新boss时的确定按钮
    void Start()
    {
        firstSet();
    }
    /// <summary>
    /// Copies each public reference into its static twin. btn_continueNewBoss, btn_NewBossOk and
    /// Image_PlayerName_Panel have no twin and are used through their public fields.
    /// </summary>
    void firstSet()
    {

        img_background_win = img_background_win_public;
        img_theBOSS = img_theBOSS_public;
        img_News_OldBOSS = img_News_OldBOSS_public;
        img_News_NewBOSS = img_News_NewBOSS_public;
        img_theNewBOSS = img_theNewBOSS_public;

        txt_OldBOSS_Title = txt_OldBOSS_Title_public;
        txt_OldBOSS_Info = txt_OldBOSS_Info_public;

        txt_NewBOSS_Title = txt_NewBOSS_Title_public;
        txt_NewBOSS_Info = txt_NewBOSS_Info_public;

        txt_GameDeFen = txt_GameDeFen_public;
        btn_PHB = btn_PHB_public;


    }
    /// <summary>
    /// Opens the win background, then starts the old-boss step. The rest of the sequence continues
    /// through click_oldBOSSOK and click_newBOSSOK.
    /// </summary>
    public void showTheWin()
    {

      
            img_background_win.gameObject.SetActive(true);
            showTheOldBOSS();
        
        
    }
    void showTheOldBOSS()
    {
        // The sprite index is the boss just beaten, because WhichBOSS has not been advanced yet.
        // The title and reward text below are chosen by the same index.
        img_theBOSS.GetComponent<Image>().overrideSprite = BOSSSprite.BOSSSprites[C_Date.Instance.WhichBOSS];
        switch (C_Date.Instance.WhichBOSS)
        {
            case 0:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS地狱恶犬！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("地狱恶犬爆出一堆金币，获得300000金币！");
                break;
            case 1:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS地狱三头犬！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("地狱三头犬爆出一大堆金币，获得990000金币！");
                break;
            case 2:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS邪恶小龙师！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("打倒了邪恶小龙师，所有已雇佣的小人士兵攻击力+10%！");
                break;
            case 3:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS邪恶小龙尊！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("打倒了邪恶小龙尊，所有已雇佣的小人士兵攻击力+15%！");
                break;
            case 4:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS地狱狮鹰！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("地狱狮鹰一声呜呼，肚子散落出来自虚空的礼物，三个天赐宝箱！");
                break;
            case 5:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS地食龙！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("打倒了地食龙，噢！爆出一大堆食物！（+300000面包）");
                break;
            case 6:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS黑暗守卫！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("黑暗守卫被打倒，散出的黑暗魔能充盈了整个天空（+30000魔能）。同时，爆出一件圣器！");
                break;
            case 7:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS地狱公牛！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("地狱公牛爆炸前将它的愤怒力量射了出来，所有佣兵攻击力+5%！");
                break;
            case 8:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS腐岩巨人！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("腐岩巨人身体深处喷出滑之神油，淋在了士兵们身上，士兵们感觉动作更顺畅了（所有佣兵攻击间隔-7%）");
                break;
            case 9:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS狰之刻印！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("狰之刻印一命呜呼，临死前将它的力量倾泻在了士兵身上！所有佣兵攻击力+7%，攻击速度+7%。");
                break;
            case 10:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS地陨龙！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("地陨龙身上爆出两件圣器！");
                break;
            case 11:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS红刹龙！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("红刹龙身上爆出两件圣器！");
                break;
            case 12:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS冥界龙！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("冥王龙身上爆出三件圣器！");
                break;
            case 13:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS圣空龙！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("圣空龙飞走了。散落下五件圣器。其中一件特别耀眼，竟是圣龙项链！");
                break;
            case 14:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS星陨龙！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("星陨龙走掉了。它身上掉落下七件圣器！");
                break;
            //炼狱红刹龙
            case 15:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS炼狱红刹龙！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("炼狱红刹龙身体迸发炼狱火焰，周围一片火海。火海中显现许多烈焰圣器。");
                break;
            case 16:
                txt_OldBOSS_Title.text = LanguageUtils.GetTranslation("成功打倒BOSS地圣龙！");
                txt_OldBOSS_Info.text = LanguageUtils.GetTranslation("地圣龙不甘心地走掉了。它身上掉落下七件圣器！");
                break;

        }
        // Resets the confirm flag for this panel. After Timer.Wait's delay of 1, the boss image is
        // hidden and the reward panel appears, so until then the portrait is shown alone.
        if_click_oldBOSSOK = false;
        Timer.Wait(1, () =>
        {
            img_theBOSS.gameObject.SetActive(false);
            img_News_OldBOSS.gameObject.SetActive(true);

        });
    }
    /// <summary>
    /// Routes after the reward panel. For example, WhichBOSS 5 announces boss 6, WhichBOSS 13 or 16
    /// ends the run through showTheEnd, and 14 or 15 go on to announce 15 or 16.
    /// </summary>
    public void click_oldBOSSOK()
    {
        if_click_oldBOSSOK = true;
        img_News_OldBOSS.gameObject.SetActive(false);
        //老BOSS 地狱恶犬为0
        if (C_Date.Instance.WhichBOSS < 13)
        {
            showTheNewBOSS();
        }
        else if ((C_Date.Instance.WhichBOSS == 13) || (C_Date.Instance.WhichBOSS == 16))
        {
            showTheEnd();
        }
        else
        {
            showTheNewBOSS();
        }
    }
    /// <summary>
    /// Used from the ending screen to announce the boss after the current one instead of
    /// restarting. At WhichBOSS 13 this shows boss 14, whose case marks the run as continued.
    /// </summary>
    public void click_continueNewBoss()
    {
        showTheNewBOSS();
    }
    void showThePlayerName()
    {
        Image_PlayerName_Panel.gameObject.SetActive(true);
        Image_PlayerName_Panel.transform.SetAsLastSibling();
    }
    public void showTheEnd()
    {
        // Shows the portrait for the current index and sets HP to a large fixed value for the
        // ended state.
        img_theNewBOSS.overrideSprite = BOSSSprite.BOSSSprites[C_Date.Instance.WhichBOSS];
        C_Date.Instance.HP = 9000000000900000000;
        txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("剧终");
        txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("你们打倒了所有的BOSS，为世界带来了和平。");
        // The score is inversely proportional to GameTime cast to int. With GameTime 3600:
        // 3.1536E9 / 3600 = 876000, times 100 = 87600000. The double literal makes the division
        // run in double, and the result is truncated to long.
        GameDeFen = (long)(3.1536E9 / (int)C_Date.Instance.GameTime * 100);

        // The "\n" argument is passed for {1}, which appears twice between the time and the score.
        txt_GameDeFen.text = LanguageUtils.GetTranslation("游戏时长   {0}{1}{1}游戏得分   {2}", C_Date.Instance.GameTime.ToString(),"\n", GameDeFen.ToString());
        
        txt_GameDeFen.gameObject.SetActive(true);
        btn_PHB.gameObject.SetActive(true);
        img_News_NewBOSS.gameObject.SetActive(true);
       
        C_Client.show_BOSS();
        // Uploads and saves only while haveShangChuanPaiHang is 0. getPHB recomputes the same
        // score before writing it.
        if (C_Date.Instance.haveShangChuanPaiHang == 0)
        {
            //如果还没上传排行榜，那么上传
            getPHB();
            C_SaveLoad.toSaveGame(true);
        }
        
        // Relabels the confirm button because confirming here can restart. From 13, WhichBOSS
        // becomes 14 and restarts unless the continue path set isContinueNewBoss. From 16, it
        // becomes 17 and always restarts.
        btn_NewBossOk.transform.Find("Text").GetComponent<Text>().text = LanguageUtils.GetTranslation("重启世界");
        
        // Offers one extra boss on these screens. Boss 14 is offered after boss 13 only when
        // TongGuanCiShu_new is at least 1, and click_newBOSSOK raises that count on each restart.
        // Boss 15 is offered after 14 and boss 16 after 15. The label names the boss that
        // showTheNewBOSS will then announce.
        if (C_Date.Instance.WhichBOSS == 13 && C_Date.Instance.TongGuanCiShu_new >= 1){
            btn_continueNewBoss.transform.Find("Text").GetComponent<Text>().text = LanguageUtils.GetTranslation("星陨龙");
            btn_continueNewBoss.gameObject.SetActive(true);
        }
        else if((C_Date.Instance.WhichBOSS == 14))
        {
            btn_continueNewBoss.transform.Find("Text").GetComponent<Text>().text = LanguageUtils.GetTranslation("炼狱红刹龙");
            btn_continueNewBoss.gameObject.SetActive(true);
        }
        else if((C_Date.Instance.WhichBOSS == 15))
        {
            btn_continueNewBoss.transform.Find("Text").GetComponent<Text>().text = "地圣龙";
            btn_continueNewBoss.gameObject.SetActive(true);
        }
        if_click_newBOSSOK = false;
    }
    /// <summary>
    /// Only boss 14's announcement sets this true. click_newBOSSOK reads it at WhichBOSS 14 to
    /// choose between fighting on and restarting. Bosses 15 and 16 set it back to false.
    /// </summary>
    bool isContinueNewBoss;//仅在剧终的情况下如果继续新boss，请保持为true
    void showTheNewBOSS()
    {
        // k is the next boss. The sprite, HP and texts all describe k while WhichBOSS still holds
        // the beaten one, and the advance is left to click_newBOSSOK. For example, WhichBOSS 2
        // gives k 3 with HP 90000000000.
        int k = C_Date.Instance.WhichBOSS + 1;
        img_theNewBOSS.overrideSprite = BOSSSprite.BOSSSprites[k];
        switch (k)
        {
            case 0:
                C_Date.Instance.HP = 1000000;
          
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS地狱恶犬来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("地狱恶犬,看起来有点凶狠。");

                break;
            case 1:
                C_Date.Instance.HP = 30000000;
               
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS地狱三头犬来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("地狱三头犬，地狱中的恶霸。原本是一只异常凶狠的地狱恶犬，在它咬死另外两只地狱恶犬，并把它们的头安在自己身上时，它就变成了——地狱三头犬。");
                break;
            case 2:
                C_Date.Instance.HP = 5000000000;
               
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS邪恶小龙师来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("在它的统治下，小人国充满了黑暗，是时候打倒它了！{0}{0}小人的愤怒：小人佣兵打这个BOSS时，伤害增加30%。", "\n");

                break;
            case 3:
                C_Date.Instance.HP = 90000000000;
                
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS邪恶小龙尊来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("噢不，还有一个！邪恶小龙尊是小人国幕后的真正统治者，打倒它！{0}{0}小人的愤怒：小人佣兵打这个BOSS时，伤害增加30%。", "\n");


                break;
            case 4:
                C_Date.Instance.HP = 2000000000000;
               
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS地狱狮鹰来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("来自地狱的地狱狮鹰！{0}{0}躲闪：一定的概率使受到的伤害无效化。{0}肚中礼物：如果受到伤害，则有一定概率掉落一些资源。", "\n");
                
                break;
            case 5:
                C_Date.Instance.HP = 400000000000000;
                
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS地食龙来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("皮糙肉厚的地食龙来了！{0}{0}肉身：钢铁系佣兵打它时，有概率掉落面包。", "\n");
                
                break;
            case 6:
                C_Date.Instance.HP = 5000000000000000;
                
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS黑暗守卫来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("黑暗之地的黑暗守卫来了！{0}{0}黑暗帷幕：除了魔能系佣兵，其他佣兵对它造成的攻击伤害只有90%。", "\n");
                
                break;
            case 7:
                C_Date.Instance.HP = 100000000000000000;
               
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS地狱公牛来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("永远愤怒的地狱公牛，异常狂暴。{0}{0}", "\n");
                
                break;
            case 8:
                C_Date.Instance.HP = 900000000000000000;
                
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS腐岩巨人来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("作为太古之初的一块岩石，它已变得腐败，该消灭它了。{0}{0}岩肤：格挡93000伤害。", "\n");
                

                break;
            case 9:
                C_Date.Instance.HP = 3000000000000000000;
                
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS狰之刻印来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("没人知道它具体是什么生物。{0}{0}异常敏捷：一定的概率闪避伤害。", "\n");
                
                break;
            case 10:
                C_Date.Instance.HP = 6000000000000000000;
                
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS地陨龙来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("龙！开始现身了！{0}{0}龙肤10%：仅受到90%的伤害。", "\n");
                
                
                break;
            case 11:
                C_Date.Instance.HP = 7000000000000000000;
         
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS红刹龙来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("地狱炎龙红刹龙！{0}{0}龙肤40%：仅受到60%的伤害{0}火焰免疫：烈焰系佣兵的攻击伤害降低50%{0}炎之肉身：受到伤害时，有概率掉落一些烈焰", "\n");
                break;
            case 12:
                C_Date.Instance.HP = 8000000000000000000;
              
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS冥王龙来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("邪恶主宰冥王龙！{0}{0}龙肤70%：仅受到30%的伤害", "\n");
                break;
            case 13:
                C_Date.Instance.HP = 9000000000000000000;
               
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS圣空龙来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("至高无上的圣空龙！{0}{0}龙肤90%：仅受到10%的伤害", "\n");
                break;
            case 14:
                C_Date.Instance.HP = 9000000000000000000;
              
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新生BOSS星陨龙来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("地陨龙进化成为星陨龙，更为强大。{0}{0}龙肤92%：仅受到8%的伤害{0}陨星皮肤：每次最多承受最大生命值0.01%的伤害", "\n");
                // This case continues past the ending. It hides the ending's score, leaderboard
                // and continue controls and gives the confirm button its normal label back. The
                // flag makes the next confirm resume play instead of restarting.
                btn_NewBossOk.transform.Find("Text").GetComponent<Text>().text = LanguageUtils.GetTranslation("确定");
                txt_GameDeFen.gameObject.SetActive(false);
                btn_PHB.gameObject.SetActive(false);
                btn_continueNewBoss.gameObject.SetActive(false);
                isContinueNewBoss = true;

                break;
            case 15:
                C_Date.Instance.HP = 9000000000000000000;
              
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS炼狱红刹龙来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("炼狱主宰——炼狱红刹龙。{0}{0}龙肤93%：仅受到7%的伤害{0}炼狱炎躯：烈焰系佣兵的攻击伤害降低90%，冰霜系佣兵的攻击伤害增加50%，其他系佣兵的攻击伤害降低50%", "\n");

                // Hides the ending controls that showTheEnd turned on, and clears the flag that
                // boss 14 may have set.
                txt_GameDeFen.gameObject.SetActive(false);
                btn_PHB.gameObject.SetActive(false);
                btn_continueNewBoss.gameObject.SetActive(false);
                isContinueNewBoss = false;

                break;
            case 16:
                C_Date.Instance.HP = 9000000000000000000;
                
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("！新BOSS地圣龙来袭！");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("地圣龙来了。有人说它是圣空龙的同胞，也有人说不是。它比现在力量受到抑制的圣空龙还要强大，它来了。{0}{0}龙肤94%：仅受到6%的伤害{0}蔑视：低于70000000000000的伤害，将被降低90%", "\n");
                txt_GameDeFen.gameObject.SetActive(false);
                btn_PHB.gameObject.SetActive(false);
                btn_continueNewBoss.gameObject.SetActive(false);
                isContinueNewBoss = false;
                break;
          
            default:
                C_Date.Instance.HP = 9000000000000000900;
               
                txt_NewBOSS_Title.text = LanguageUtils.GetTranslation("!");
                txt_NewBOSS_Info.text = LanguageUtils.GetTranslation("!");
                break;

        }
        // The announcement stays up until click_newBOSSOK runs. Its flag is reset so that a new
        // press is needed.
        img_News_NewBOSS.gameObject.SetActive(true);
        if_click_newBOSSOK = false;
    }
    /// <summary>
    /// These record whether the confirm of the reward panel, and of the announcement or ending
    /// panel, has been pressed since that panel was last shown.
    /// </summary>
    bool if_click_oldBOSSOK;
    bool if_click_newBOSSOK;
    
    public void click_newBOSSOK()
    {
        //如果补发出现新boss击败的面板时点击
        if_click_newBOSSOK = true;
        // Advancing only now, after the announcement is confirmed, makes the stored boss index
        // match the HP that showTheNewBOSS already set. The two flags below reopen fighting.
        C_Date.Instance.WhichBOSS += 1;
        //允许用户战斗
        C_Date.Instance.isGameEnd = 0;
        C_Date.Instance.isWin = false;
        // There are two restart points: WhichBOSS 14 reached from the boss-13 ending without
        // continuing, and 17 reached from the boss-16 ending. Each restart raises
        // TongGuanCiShu_new, which later unlocks the boss-14 continue button.
        if(C_Date.Instance.WhichBOSS == 14)
        {
            if(!isContinueNewBoss)
            {
                C_Date.Instance.TongGuanCiShu_new += 1;

                btn_NewBossOk.transform.Find("Text").GetComponent<Text>().text = LanguageUtils.GetTranslation("确定");
                // The button is hidden while ReStartGame saves and loads Scene_Main, then shown
                // again with its normal label.
                btn_NewBossOk.gameObject.SetActive(false);
                ReStartGame();
                btn_NewBossOk.gameObject.SetActive(true);
            }
            else
            {
                // On the normal path the game saves, refreshes the shown HP and boss, then closes
                // both panels so play resumes against the new boss.
                C_SaveLoad.toSaveGame(true);
                C_Client.show_HP();
                C_Client.show_BOSS();

                img_News_NewBOSS.gameObject.SetActive(false);

                img_background_win.gameObject.SetActive(false);

            } 
        }
        else if(C_Date.Instance.WhichBOSS >= 17)
        {
            //通关16之后第17关进行重启
            C_Date.Instance.TongGuanCiShu_new += 1;
            btn_NewBossOk.transform.Find("Text").GetComponent<Text>().text = LanguageUtils.GetTranslation("确定");
            btn_NewBossOk.gameObject.SetActive(false);
            ReStartGame();
            btn_NewBossOk.gameObject.SetActive(true);
        }
        else
        {
            C_SaveLoad.toSaveGame(true);
            C_Client.show_HP();
            C_Client.show_BOSS();

            img_News_NewBOSS.gameObject.SetActive(false);

            img_background_win.gameObject.SetActive(false);

        }
        
    }
   
    /// <summary>
    /// Carries the relics over a reset. Their count and each BianHao and LV are written under
    /// indexed keys, such as ShengQiBianHao0 and ShengQiLV0, before C_Date.Instance.firstSet runs.
    /// The data is then saved and Scene_Main is reloaded.
    /// </summary>
    void ReStartGame()
    {

        // Autosave is turned off before the rebuild. The only save in this method is the explicit
        // toSaveGame after firstSet.
        C_Date.Instance.ifCanAutoSave = false;
        
        int howMuchShengQi = C_Date.Instance.ShengQis.Count;
        SavePrefsManager.SetInt("howMuchShengQi", howMuchShengQi);
        for (int i = 0; i < howMuchShengQi; i++)
        {
            SavePrefsManager.SetInt("ShengQiBianHao" + i, C_Date.Instance.ShengQis[i].BianHao);
            SavePrefsManager.SetInt("ShengQiLV" + i, C_Date.Instance.ShengQis[i].LV);
          
        }
        C_Date.Instance.firstSet();
        C_SaveLoad.toSaveGame(true);
        // Resets C_pan_GuYong.theSelect to -1 before the reload, because static fields keep their
        // values across a scene load.
        C_pan_GuYong.theSelect = -1;
        SceneManager.LoadScene("Scene_Main");
        
    }
    
    public static bool isReStartGame = false;


    /// <summary>
    /// These hold the score and ranking values filled by showTheEnd and getPHB. armyDPS and
    /// ZuiQiangSoldier accumulate inside getPHB and start at zero on a new instance.
    /// </summary>
    long GameDeFen;
    long newWorldGameDeFen;
    long ZuiQiangSoldier;
    long armyDPS;
    /// <summary>
    /// Writes up to four leaderboard records: the time score, the strongest soldier's DPS, the
    /// army's total DPS, and, when isNewWorld is 1, a new-world score that uses a larger numerator.
    /// </summary>
    void getPHB()
    {
        Debug.Log("getPHB==========");
        // Uses the same formula as showTheEnd, so the uploaded score matches the one on screen.
        GameDeFen = (long)(3.1536E9 / (int)C_Date.Instance.GameTime * 100);

        Singleton<NakamaManager>.Instance.WriteLeaderboardRecordAsync("com.miraLin.daboss.PHBScore", GameDeFen);
        //计算排名===========================================
        for (int i = 0; i < C_Date.Instance.Soldiers.Count; i++)
        {
            // A soldier's DPS is ATK divided by AttCD, truncated to long. For example, ATK 1000
            // with AttCD 2 gives 500.
            long soldierDPS = (long)(C_Date.Instance.Soldiers[i].ATK / C_Date.Instance.Soldiers[i].AttCD);

            // An out-of-range conversion to long can come out negative, so negatives and values
            // above 9e18 are both capped at 9e18.
            if (soldierDPS > 9000000000000000000 || soldierDPS < 0)
            {
                //防止出现奇奇怪怪的负数
                soldierDPS = 9000000000000000000;
            }
            armyDPS += soldierDPS;
            // Adding two large values can overflow long and wrap to a negative number, since C#
            // arithmetic is unchecked by default. A negative sum, or one above 9.2e18, is capped
            // at 9.2e18, just under long.MaxValue.
            if (armyDPS > 9200000000000000000 || armyDPS < 0)
            {
                //防止出现奇奇怪怪的负数

                armyDPS = 9200000000000000000;

            }
            // Tracks the highest single-soldier DPS after capping.
            if (ZuiQiangSoldier < soldierDPS)
            {
                ZuiQiangSoldier = soldierDPS;
            }
        }

        //记录最强士兵  PHB-soldier
        //记录部队DPS  PHB-army
        Singleton<NakamaManager>.Instance.WriteLeaderboardRecordAsync("com.miraLin.daboss.PHBsoldier", ZuiQiangSoldier);

        Singleton<NakamaManager>.Instance.WriteLeaderboardRecordAsync("com.miraLin.daboss.PHBarmy", armyDPS);
        //上传新世界的排行榜 新世界的
        if(C_Date.Instance.isNewWorld == 1)
        {
            // The new-world score uses 4.1536E9 instead of 3.1536E9. With GameTime 3600 it gives
            // 115377777, against 87600000 for the normal score.
            newWorldGameDeFen = (long)(4.1536E9 / (int)C_Date.Instance.GameTime * 100);
            Singleton<NakamaManager>.Instance.WriteLeaderboardRecordAsync("com.miraLin.daboss.PHBNewWorldScore", newWorldGameDeFen);
        }
        
    }
}
