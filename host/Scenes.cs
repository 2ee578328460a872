// The scenes the code loads by name, built from the project's classes (no scene files): each manager
// on its own object under a canvas, inspector references left null get blank placeholders, and the
// click components that the scene's prefabs carry are attached to them.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    static readonly List<GameObject> built = new List<GameObject>();

    public static void Register()
    {
        SceneManager.Builders["Scene_Login"] = BuildLogin;
        SceneManager.Builders["Scene_Main"] = BuildMain;
        SceneManager.Builders["Scene_null"] = BuildNull;
    }

    static GameObject Canvas() { return new GameObject("Canvas", typeof(Canvas)); }

    /// <summary>A manager on its own (inactive until the scene is built) object; null inspector fields get placeholders.</summary>
    static T Add<T>(GameObject parent, Action<T> setup = null) where T : MonoBehaviour
    {
        var g = new GameObject(typeof(T).Name);
        g.SetActive(false);
        g.transform.SetParent(parent.transform, false);
        T c = g.AddComponent<T>();
        setup?.Invoke(c);
        Placeholders.Fill(c);
        built.Add(g);
        return c;
    }

    /// <summary>Puts a click component (and the button it needs) on a prefab or popup child.</summary>
    static GameObject Child(Component parent, string name)
    {
        Transform t = parent.transform.Find(name);
        if (t == null) { var g = new GameObject(name); g.transform.SetParent(parent.transform, false); t = g.transform; }
        if (t.gameObject.GetComponents<Button>().Length == 0) t.gameObject.AddComponent<Button>();
        return t.gameObject;
    }

    /// <summary>A button child whose OnClick entry calls the target's method, as a scene sets it in the inspector.</summary>
    static GameObject Click(Component parent, string name, UnityEngine.Object target, string method, object arg = null)
    {
        GameObject g = Child(parent, name);
        g.GetComponent<Button>().onClick.AddPersistentListener(target, method, arg);
        return g;
    }

    /// <summary>Moves the owner's children whose names start with one of the prefixes (all, if none) under the given object.</summary>
    static GameObject Under(Component owner, GameObject to, params string[] prefixes)
    {
        foreach (Transform t in owner.transform)
            if (t.gameObject != to && (prefixes.Length == 0 || prefixes.Any(p => t.name.StartsWith(p)))) t.SetParent(to.transform, false);
        return to;
    }

    /// <summary>A page under top button i holding the owner's shown children; only the first page shows at start.</summary>
    static void Page(Component owner, TheTopSliderControl top, int i, params string[] prefixes)
    {
        var pan = new GameObject("pan_page");
        pan.transform.SetParent(owner.transform, false);
        Under(owner, pan, prefixes).SetActive(i == 0);
        top.pan_public[i] = pan;
    }

    /// <summary>Mob_Share with the ShareSDK component it looks up beside it, on its own root object (it outlives
    /// its scene); none is made when one is kept from an earlier scene.</summary>
    static void ShareObject()
    {
        if (UnityEngine.Object.FindObjectOfType<Mob_Share>() != null) return;
        var g = new GameObject("Mob_Share");
        g.SetActive(false);
        g.AddComponent<cn.sharesdk.unity3d.ShareSDK>();
        Placeholders.Fill(g.AddComponent<Mob_Share>());
        built.Add(g);
    }

    /// <summary>The clover shop: IAPController with the Purchaser, PayController and NewIAP it looks up on its own
    /// object; a product button per NewIAP product carrying an IAPButton (a paid purchase goes to NewIAP), the first
    /// four clicking IAPController.BuyConsumable*; AlipayUI with a button per PayController product.</summary>
    static void Shop(GameObject canvas)
    {
        IAPController iap = Add<IAPController>(canvas, c =>
        {
            c.purchaser = c.gameObject.AddComponent<CompleteProject.Purchaser>();
            c.gameObject.AddComponent<NewIAP>();
            c.payController = c.gameObject.AddComponent<PayController>();
        });
        NewIAP newIap = iap.GetComponent<NewIAP>();
        string[] ids = { NewIAP.kProductIDConsumable, NewIAP.kProductIDConsumable_two, NewIAP.kProductIDConsumable_three,
                         NewIAP.kProductIDConsumable_four, NewIAP.kProductIDConsumable_five };
        string[] buys = { "BuyConsumable", "BuyConsumable_two", "BuyConsumable_three", "BuyConsumable_four" };
        PayController pay = iap.GetComponent<PayController>();
        pay.buttons = new Button[ids.Length];
        for (int i = 0; i < ids.Length; i++)
        {
            var b = new GameObject("btn_" + ids[i].Substring(ids[i].LastIndexOf('.') + 1), typeof(Button));
            b.transform.SetParent(iap.transform, false);
            var iapButton = b.AddComponent<UnityEngine.Purchasing.IAPButton>();
            iapButton.productId = ids[i];
            iapButton.onPurchaseComplete.AddListener(newIap.PurchaserSucceed);
            if (i < buys.Length) b.GetComponent<Button>().onClick.AddPersistentListener(iap, buys[i]);
            pay.buttons[i] = b.GetComponent<Button>();
        }
        string[] subjects = { "购买100幸运草。", "购买200幸运草。(额外赠送30幸运草)", "购买500幸运草。(额外赠送100幸运草)", "购买1000幸运草。(额外赠送300幸运草)" };
        float[] money = { 6, 12, 30, 60 };
        Add<AlipayUI>(canvas, c =>
        {
            c.buttons = new List<Button>();
            c.payInfos = new List<PayInfo>();
            for (int i = 0; i < subjects.Length; i++)
            {
                var b = new GameObject("btn_alipay_" + i, typeof(Button));
                b.transform.SetParent(c.transform, false);
                new GameObject("Text", typeof(Text)).transform.SetParent(b.transform, false);
                c.buttons.Add(b.GetComponent<Button>());
                c.payInfos.Add(new PayInfo { subject = subjects[i], money = money[i], title = "幸运草" });
            }
        });
    }

    static void Activate()
    {
        foreach (GameObject g in built) g.SetActive(true);
        built.Clear();
    }

    static void BuildNull()
    {
        var canvas = Canvas();
        Add<SceneNullUse>(canvas);
        Activate();
    }

    static void BuildLogin()
    {
        var canvas = Canvas();
        Add<NakamaConfig>(canvas, c =>
        {
            c.mainServerConfig = NakamaServerSetting.Config();
            c.debugServerConfig = NakamaServerSetting.Config();
        });
        // no auto login by device: the guest button (Mob_Share.AuthorizeGuest) logs in, a later start restores the session
        Add<LoginConfig>(canvas);
        // the name prompt is a panel with an image, so the screen shows it
        Add<UIConfig>(canvas, c => c.playerNamePrefab = Placeholders.Make("playerNamePrefab", typeof(PlayerNamePanelController), true)
            .AddComponent<Image>().GetComponent<PlayerNamePanelController>());
        ShareObject();
        Activate();
    }

    static void BuildMain()
    {
        // templates the game instantiates: prefabs, though their field names don't say so
        foreach (string f in new[] { "img_pingBiTopBtn_public", "img_pingBiSoldier_public", "img_pingBiTopBtn_half_public",
                                     "img_JiaoChengOne_public", "img_JiaoChengTwo_public", "img_JiaoChengThree_public",
                                     "img_JiaoChengFour_public", "Image_JinHuaShuoMing_perfab", "textPrefab" })
            Placeholders.AssetFields.Add(f);
        var canvas = Canvas();
        Add<BOSSSprite>(canvas);
        Add<NumSprite>(canvas);
        Add<SoldierSprite>(canvas);
        Add<ZiYuanSprite>(canvas);
        Add<ShengQiSprite>(canvas);
        C_Client client = Add<C_Client>(canvas, c => c.btn_topPanBtn_public = new Button[5]);
        for (int i = 0; i < 5; i++) client.btn_topPanBtn_public[i].name = "btn_top_" + i;
        client.canvas_main_public = canvas.GetComponent<Canvas>();
        Add<C_Server>(canvas);
        Add<C_SaveLoad>(canvas);
        C_pan_Soldier soldier = Add<C_pan_Soldier>(canvas);
        C_pan_GuYong guYong = Add<C_pan_GuYong>(canvas, c =>
        {
            c.txt_soldierInfo_public = new Text[4];
            c.txt_guYongNeed_public = new Text[3];
        });
        C_pan_ZiYuan ziYuan = Add<C_pan_ZiYuan>(canvas, c =>
        {
            c.txt_ZiYuans_public = new Text[6];
            c.txt_Buildings_LV_public = new Text[6];
            c.txt_Buildings_price_gold_public = new Text[6];
            c.txt_Buildings_price_ziYuan_public = new Text[6];
        });
        Add<C_pan_XingYunCao>(canvas);
        C_ShengQi shengQi = Add<C_ShengQi>(canvas);
        Add<C_ShengQi_Skill>(canvas);
        C_JinHua jinHua = Add<C_JinHua>(canvas);
        C_Win_New win = Add<C_Win_New>(canvas);
        win.gameObject.tag = "GB_Win";
        C_Book book = Add<C_Book>(canvas);
        Placeholders.Fill(book.pf_aTiao_DamPaiHang.gameObject.AddComponent<DamageElementBehaviour>());
        TheTopSliderControl top = Add<TheTopSliderControl>(canvas, c => c.btn_topBtn_public = client.btn_topPanBtn_public);
        Add<ResetTheGame>(canvas);
        // the settings' language buttons and confirm dialog: they save and reload Scene_Main
        Add<LanguageSettingBehaviour>(canvas);
        Add<LanguageButtonBehaviour>(canvas);
        Add<LanguageDialogBehaviour>(canvas);
        Add<ShareBehaviour>(canvas);
        ShareObject();      // kept from the login scene; made here when Scene_Main is opened directly
        Shop(canvas);
        Add<example>(canvas);

        // the prefabs' and popups' own click components
        guYong.btn_aGuYong_perfab_public.gameObject.AddComponent<GuYongClick>();
        soldier.img_aSoldier_perfab_public.gameObject.AddComponent<Button>();
        soldier.img_aSoldier_perfab_public.gameObject.AddComponent<ButtonClick>();
        // per-language layout of the soldier card's texts; the tutorial's first step loads the language
        TextBeMove move = soldier.img_aSoldier_perfab_public.transform.Find("txt_attcd_num").gameObject.AddComponent<TextBeMove>();
        move.TextlocalPositionX_Chinese = 60; move.TextlocalPositionX_English = 40;
        TextBeSmall_Common small = soldier.img_aSoldier_perfab_public.transform.Find("txt_skills").gameObject.AddComponent<TextBeSmall_Common>();
        small.TextFontSize_Chinese = 24; small.TextFontSize_English = 18;
        client.img_JiaoChengOne_public.gameObject.AddComponent<JiaoCheng_BeChinese>();
        shengQi.img_aShengQi_perfab_public.gameObject.AddComponent<Button>();
        shengQi.img_aShengQi_perfab_public.gameObject.AddComponent<ButtonClick_ShengQi>();
        Child(client.Image_liXian_perfab_public, "btn_ok").AddComponent<ButtonClick_liXian>();
        Child(client.Image_ShuoMing_perfab, "btn_ok").AddComponent<ButtonClick_ShuoMing>();
        Child(client.Image_MingXie_perfab, "btn_ok").AddComponent<ButtonClick_CloseParent>();
        Child(client.Image_XYC_commonNews_perfab_public, "btn_ok").AddComponent<ButtonClick_CloseParent>();
        Child(client.Image_MingXie_perfab, "btn_copy").AddComponent<ButtonClick_Copy>();    // the credits' text to copy
        Child(client.Image_BuyXYC_perfab_public, "btn_ok").AddComponent<ButtonClick_BuyInfoOK>();
        Child(client.img_ReStartGame_perfab, "btn_ok").AddComponent<ButtonClick_ReStart>();
        Child(client.Image_JinHuaShuoMing_perfab, "btn_ok").AddComponent<ButtonClick_JinHuaShuoMing>();
        // a tutorial step is clicked as a whole: its click component closes the object it sits on
        client.img_JiaoChengOne_public.gameObject.AddComponent<Button>();
        client.img_JiaoChengOne_public.gameObject.AddComponent<ButtonClick_jiaoCheng_one>();
        client.img_JiaoChengThree_public.gameObject.AddComponent<Button>();
        client.img_JiaoChengThree_public.gameObject.AddComponent<ButtonClick_jiaoCheng_three>();
        // the fingers of the steps that C_Client doesn't move itself (step two's) bob while their step shows
        foreach (Image step in new[] { client.img_JiaoChengOne_public, client.img_JiaoChengThree_public, client.img_JiaoChengFour_public })
            step.transform.Find("img_shouZhi").gameObject.AddComponent<ShouZhiTiaoDong>();
        Click(win.img_News_OldBOSS_public, "btn_ok", win, "click_oldBOSSOK").AddComponent<Auto_ClickOldBoss>();
        win.btn_NewBossOk.onClick.AddPersistentListener(win, "click_newBOSSOK");
        win.btn_NewBossOk.gameObject.AddComponent<Auto_ClickNewBoss>();
        win.btn_continueNewBoss.onClick.AddPersistentListener(win, "click_continueNewBoss");
        win.btn_continueNewBoss.gameObject.AddComponent<Auto_ClickContinueNewBoss>();

        // what shows at start: the art-number HUD; the pages under the top buttons (0 soldiers, 1 buildings,
        // 2 hiring), the soldiers' first; the soldier and mercenary cards with their texts, hidden until tapped
        client.txt_HP_public.gameObject.SetActive(false);
        client.txt_Gold_public.gameObject.SetActive(false);
        client.btn_BeiShuShengJi.onClick.AddPersistentListener(client, "click_btn_BeiShuShengJi");
        client.text_BeiShuShengJi.transform.SetParent(client.btn_BeiShuShengJi.transform, false);
        client.btn_BeiShuShengJi.gameObject.SetActive(false);
        Under(soldier, soldier.ScrollView_soldierInfo_public, "info_", "Content_showSoldierInfo").SetActive(false);
        Page(soldier, top, 0);
        Page(ziYuan, top, 1, "txt_Buildings_");
        Under(guYong, guYong.img_guYongNeed_public.gameObject, "txt_", "img_guYongNeed_ziYuan", "btn_JinHua").SetActive(false);
        guYong.img_guYongWaiKuang_public.gameObject.SetActive(false);
        guYong.img_BtnGuYong_hongDian.transform.SetParent(client.btn_topPanBtn_public[2].transform, false);
        Page(guYong, top, 2);
        // the boss-beaten popups are hidden until a boss falls (their Auto_Click buttons count frames only while shown)
        Under(win, win.img_News_OldBOSS_public.gameObject, "txt_OldBOSS_").SetActive(false);
        Under(win, win.img_News_NewBOSS_public.gameObject, "img_theNewBOSS", "txt_NewBOSS_", "txt_GameDeFen", "btn_").SetActive(false);
        win.txt_GameDeFen_public.gameObject.SetActive(false);
        win.btn_PHB_public.gameObject.SetActive(false);
        win.btn_continueNewBoss.gameObject.SetActive(false);
        Under(win, win.img_background_win_public.gameObject, "img_theBOSS", "img_News_").SetActive(false);
        win.Image_PlayerName_Panel.gameObject.SetActive(false);
        // relics, evolution and the book's panels: hidden until opened, their texts, toggles and buttons inside
        Under(shengQi, shengQi.btn_LvUp_public.gameObject, "txt_ShengQi_costXYC").SetActive(false);
        shengQi.btn_LvUp_public.onClick.AddPersistentListener(shengQi, "click_LvUp");
        Click(shengQi.imgBackground_ShengQi_public, "btn_close", shengQi, "click_close_ImgShengQi");
        shengQi.img_buyOKnews_ShengQi.gameObject.SetActive(false);
        Under(shengQi, shengQi.imgBackground_ShengQi_public.gameObject).SetActive(false);
        guYong.btn_JinHua_public.onClick.AddPersistentListener(jinHua, "JinHua");
        Click(jinHua.image_JinHua, "btn_yes", jinHua, "JinHua_Yes");
        Click(jinHua.image_JinHua, "btn_no", jinHua, "JinHua_No");
        Under(jinHua, jinHua.image_JinHua.gameObject).SetActive(false);
        Click(book.Image_Setting, "btn_close", book, "clickClose_Setting");
        Under(book, book.Image_Setting.gameObject, "Toggle_").SetActive(false);
        for (int i = 0; i < 7; i++) book.Button_CBs[i].onClick.AddPersistentListener(book, "click_ChongBai_selectOne", i);
        Click(book.Image_ChongBai, "btn_ok", book, "click_ChongBai_ok");
        Click(book.Image_ChongBai, "btn_reset", book, "click_ChongBai_reset");
        Under(book, book.Image_ChongBai.gameObject, "txt_ChongBai_Title", "Button_CBs").SetActive(false);
        Click(book.image_DamPaiHang, "btn_close", book, "click_Close_Show_DamPaiHang");
        Under(book, book.image_DamPaiHang.gameObject, "Content_DamPaiHang").SetActive(false);
        LeaderBoard(canvas, win);
        Activate();
    }

    /// <summary>The leaderboard panel, hidden until the ending's leaderboard button (btn_PHB) opens it: a list and a
    /// tab (changeType) per board, a row prefab with rank, name and score, my rows in yellow, a close button.</summary>
    static void LeaderBoard(GameObject canvas, C_Win_New win)
    {
        var g = new GameObject("LeaderBoardController");
        g.SetActive(false);
        g.transform.SetParent(canvas.transform, false);
        var board = g.AddComponent<LeaderBoardController>();
        board.myColor = new Color(1, 0.92f, 0.016f, 1);
        var row = Placeholders.Make("textPrefab", typeof(LeaderBoardImage), true).GetComponent<LeaderBoardImage>();
        foreach (string name in new[] { "PHBScore", "PHBsoldier", "PHBarmy", "PHBNewWorldScore" })
        {
            var list = new GameObject("Content_" + name);
            list.transform.SetParent(g.transform, false);
            board.allLeaderboardList.Add(new UILeaderboardData { name = "com.miraLin.daboss." + name, textPrefab = row, rankListTransform = list.transform });
            Click(board, "btn_" + name, board, "changeType", "com.miraLin.daboss." + name);
        }
        Click(board, "btn_close", g, "SetActive", false);
        win.btn_PHB_public.onClick.AddPersistentListener(g, "SetActive", true);
    }
}

/// <summary>Points the game's Nakama settings at the stand-in server on this machine (NAKAMA_PORT, default 7350).</summary>
public static class NakamaServerSetting
{
    public static NakamaConfigData Config()
    {
        string port = Environment.GetEnvironmentVariable("NAKAMA_PORT");
        string key = Environment.GetEnvironmentVariable("NAKAMA_SERVER_KEY");
        return new NakamaConfigData
        {
            scheme = "http",
            host = "127.0.0.1",
            port = string.IsNullOrEmpty(port) ? 7350 : int.Parse(port),
            server_key = string.IsNullOrEmpty(key) ? "defaultkey" : key,
        };
    }
}
