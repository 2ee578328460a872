// The scenes the code loads by name, built from the project's classes (no scene files): each manager
// on its own object under a canvas, inspector references left null get blank placeholders, and the
// click components that the scene's prefabs carry are attached to them.
using System;
using System.Collections.Generic;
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

    static GameObject Canvas()
    {
        var g = new GameObject("Canvas", typeof(Canvas));
        return g;
    }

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
        t.gameObject.GetComponent<Button>();
        if (t.gameObject.GetComponent<Button>() == null) t.gameObject.AddComponent<Button>();
        return t.gameObject;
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
        Add<LoginConfig>(canvas, c => c.isAutoLoginWithDevice = true);
        Add<UIConfig>(canvas);
        Add<Mob_Share>(canvas);
        Add<LanguageButtonBehaviour>(canvas);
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
        Add<C_pan_ZiYuan>(canvas, c =>
        {
            c.txt_ZiYuans_public = new Text[6];
            c.txt_Buildings_LV_public = new Text[6];
            c.txt_Buildings_price_gold_public = new Text[6];
            c.txt_Buildings_price_ziYuan_public = new Text[6];
        });
        Add<C_pan_XingYunCao>(canvas);
        C_ShengQi shengQi = Add<C_ShengQi>(canvas);
        Add<C_ShengQi_Skill>(canvas);
        Add<C_JinHua>(canvas);
        C_Win_New win = Add<C_Win_New>(canvas);
        win.gameObject.tag = "GB_Win";
        C_Book book = Add<C_Book>(canvas);
        Placeholders.Fill(book.pf_aTiao_DamPaiHang.gameObject.AddComponent<DamageElementBehaviour>());
        Add<TheTopSliderControl>(canvas, c => c.btn_topBtn_public = client.btn_topPanBtn_public);
        Add<ResetTheGame>(canvas);
        Add<ShareBehaviour>(canvas);
        Add<example>(canvas);

        // the prefabs' and popups' own click components
        guYong.btn_aGuYong_perfab_public.gameObject.AddComponent<GuYongClick>();
        soldier.img_aSoldier_perfab_public.gameObject.AddComponent<Button>();
        soldier.img_aSoldier_perfab_public.gameObject.AddComponent<ButtonClick>();
        shengQi.img_aShengQi_perfab_public.gameObject.AddComponent<Button>();
        shengQi.img_aShengQi_perfab_public.gameObject.AddComponent<ButtonClick_ShengQi>();
        Child(client.Image_liXian_perfab_public, "btn_ok").AddComponent<ButtonClick_liXian>();
        Child(client.Image_ShuoMing_perfab, "btn_ok").AddComponent<ButtonClick_ShuoMing>();
        Child(client.Image_MingXie_perfab, "btn_ok").AddComponent<ButtonClick_CloseParent>();
        Child(client.Image_BuyXYC_perfab_public, "btn_ok").AddComponent<ButtonClick_BuyInfoOK>();
        Child(client.img_ReStartGame_perfab, "btn_ok").AddComponent<ButtonClick_ReStart>();
        Child(client.Image_JinHuaShuoMing_perfab, "btn_ok").AddComponent<ButtonClick_JinHuaShuoMing>();
        Child(client.img_JiaoChengOne_public, "btn_next").AddComponent<ButtonClick_jiaoCheng_one>();
        Child(client.img_JiaoChengThree_public, "btn_next").AddComponent<ButtonClick_jiaoCheng_three>();
        GameObject oldOk = Child(win.img_News_OldBOSS_public, "btn_ok");
        oldOk.GetComponent<Button>().onClick.AddPersistentListener(win, "click_oldBOSSOK");
        oldOk.AddComponent<Auto_ClickOldBoss>();
        win.btn_NewBossOk.onClick.AddPersistentListener(win, "click_newBOSSOK");
        win.btn_NewBossOk.gameObject.AddComponent<Auto_ClickNewBoss>();
        win.btn_continueNewBoss.onClick.AddPersistentListener(win, "click_continueNewBoss");
        win.btn_continueNewBoss.gameObject.AddComponent<Auto_ClickContinueNewBoss>();
        Activate();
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
