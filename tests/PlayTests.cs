/*
 * Drives whole-game scenarios through the test harness. Each fact starts a Game, advances
 * simulated time with Wait, sends click or tap commands with Run, and checks either the text dump
 * from Screen or fields on the shared C_Date singleton. Most tests first set fields on D directly
 * and then call game methods, so the expected numbers can be traced by hand. The first test sets
 * the GAME_VERSION environment variable and clears it again at its end, so later launches in other
 * tests read the default version.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// Re-reads C_Date.Instance on every access instead of caching it, so it always returns
    /// whatever instance is current when it is called.
    /// </summary>
    static C_Date D { get { return C_Date.Instance; } }
    static GameObject At(string path) { return Commands.Find(path); }
    /// <summary>
    /// activeInHierarchy treats an object as hidden when any parent is inactive, unlike the
    /// activeSelf checks used elsewhere in these tests.
    /// </summary>
    static bool Shown(string path) { return At(path).activeInHierarchy; }

    [Fact]
    public void FirstLaunchWalksManualAndTutorial_LaterLaunchShowsVersionNotesOnce()
    {
        // Cleared before the first Game so that this launch counts as a first launch of the
        // default version.
        Environment.SetEnvironmentVariable("GAME_VERSION", null);
        var game = new Game();
        game.Wait(0.3);
        // The dump lists objects as "path [shown]" and texts as "name: text", and the assertions
        // match those as substrings.
        string s = game.Screen();
        Assert.Contains("Image_ShuoMing_perfab(Clone) [shown]", s);
        Assert.Contains("img_pingBiSoldier_public(Clone) [shown]", s);
        Assert.False(Shown("C_pan_GuYong/pan_page"));                  // only the soldiers' page at start

        s = game.Run("click Image_ShuoMing_perfab(Clone)/btn_ok", "screen");
        Assert.DoesNotContain("ShuoMing", s);
        Assert.DoesNotContain("img_pingBiSoldier", s);
        Assert.Contains("img_pingBiTopBtn_public(Clone) [shown]", s);
        Assert.Contains("img_JiaoChengOne_public(Clone) [shown]", s);
        // The Transform is captured once, then sampled about 1.0 s and 2.2 s after the first
        // tutorial step appears, near the top and near the bottom of its motion.
        Transform finger = At("img_JiaoChengOne_public(Clone)/img_shouZhi").transform;   // bobs 40 up and back
        game.Wait(1.0);
        Assert.InRange(finger.localPosition.y, 25f, 40f);
        game.Wait(1.2);
        Assert.InRange(finger.localPosition.y, 0f, 15f);

        s = game.Run("click img_JiaoChengOne_public(Clone)", "screen");  // opens the first soldier's panel
        Assert.Contains("info_txts_public_1: 升级攻击力 等级 1", s);
        Assert.Contains("img_JiaoChengTwo_public(Clone) [shown]", s);
        Assert.DoesNotContain("img_JiaoChengOne", s);
        game.Wait(5.2);
        s = game.Screen();
        Assert.DoesNotContain("img_pingBiTopBtn_public(Clone)", s);
        // Splitting on the marker gives one piece more than the number of matches, so this asserts
        // that exactly two half masks are shown.
        Assert.Equal(2, s.Split("img_pingBiTopBtn_half_public(Clone) [shown]").Length - 1);

        s = game.Run("click img_JiaoChengThree_public(Clone)", "screen");  // opens hiring
        Assert.Contains("txt_name: 初级士兵", s);
        Assert.DoesNotContain("pingBi", s);
        Assert.DoesNotContain("info_txts_public", s);
        game.Wait(5.2);
        Assert.Contains("img_JiaoChengFour_public(Clone) [shown]", game.Screen());
        // DataDir is passed to each later launch, so saved progress, including whether the version
        // notes were seen, carries over between launches.
        game.Quit();

        // a later launch of the same version shows nothing; a new version shows its notes once
        new Game("Scene_Main", game.DataDir).Wait(0.3);
        Assert.DoesNotContain("ShuoMing", game.Screen());
        // The relaunched Game is not kept in a variable, so EngineLoop.Quit is what ends it before
        // the next launch.
        EngineLoop.Quit();
        Environment.SetEnvironmentVariable("GAME_VERSION", "1.1");
        new Game("Scene_Main", game.DataDir).Wait(0.3);
        s = game.Screen();
        Assert.Contains("Image_ShuoMing_perfab(Clone) [shown]", s);
        // The notes come back for the new version, but the soldier mask does not, so the tutorial
        // does not start again.
        Assert.DoesNotContain("pingBi", s);
        EngineLoop.Quit();
        new Game("Scene_Main", game.DataDir).Wait(0.3);
        Assert.DoesNotContain("ShuoMing", game.Screen());
        EngineLoop.Quit();
        Environment.SetEnvironmentVariable("GAME_VERSION", null);
    }

    [Fact]
    public void AttacksFollowBossRules_GoldRankingCapsNumbersAndEvents()
    {
        var game = new Game();
        game.Wait(0.3);
        D.HP = 1000000; D.Gold = 0;
        D.WhichBOSS = 8;                                  // this boss shrugs off 93000 of each hit, at least 1 lands
        // Traced: 100000 − 93000 = 7000 lands, and 50 − 93000 is negative, so it is held at 1. HP
        // drops by 7001 and gold rises by the same 7001.
        C_Client.change_Both(100000);
        C_Client.change_Both(50);
        Assert.Equal(1000000 - 7000 - 1, (long)D.HP);
        Assert.Equal(7001, (long)D.Gold);
        D.WhichBOSS = 10; D.Gold = 0; D.Gold_CanShu = 2;  // 90% lands, gold twice the damage
        // 1000 × 0.9 = 900 lands, and Gold_CanShu 2 turns that into 1800 gold.
        C_Client.change_Both(1000);
        Assert.Equal(1800, (long)D.Gold);
        D.WhichBOSS = 6; D.Gold_CanShu = 1; D.HP = 1000000;
        D.Soldiers[0].ATK = 100;                          // 90% for soldiers not of magic (resource 4)
        // oneAttack goes through the soldier path, where an ATK of 100 lands as 90 against boss 6.
        C_Server.oneAttack(0);
        Assert.Equal(1000000 - 90, (long)D.HP);

        D.WhichBOSS = 0; D.HP = 1000000; D.Gold = 8999999999999999000;
        // 8999999999999999000 + 5000 would pass 9×10^18, so the total is held at exactly that cap.
        C_Client.change_Both(5000);
        Assert.Equal(9000000000000000000, (long)D.Gold);
        D.DamPaiHang_One[0] = 999999999; D.DamPaiHang_Two[0] = 0;
        // The ranking is split in two columns: 999999999 + 5 = 1000000004 leaves 4 in
        // DamPaiHang_One and carries 1 into DamPaiHang_Two.
        C_Client.change_Both(5, 0);                       // a soldier's hit carries into the billions column
        C_Client.change_Both(7);                          // a tap is not ranked
        Assert.Equal(4, D.DamPaiHang_One[0]);
        Assert.Equal(1, D.DamPaiHang_Two[0]);
        D.isWin = true;
        // While isWin is set this hit does not lower HP, so HP reflects only the 5000, 5 and 7
        // hits.
        C_Client.change_Both(100);
        Assert.Equal(1000000 - 5000 - 5 - 7, (long)D.HP);
        D.isWin = false;

        // damage numbers by the settings; the low-power HUD in plain text
        D.showDamInBOSS = 1; D.showDamInSoldier = 1; D.diXiaoHao = 1; D.Gold = 1000;
        // Setting 1 switches the HUD to the plain Text fields, which is why the Arttxt variant is
        // expected to be absent.
        C_Client.change_showGoldTxtOrShowImg(1);
        C_Client.change_Both(321, 0);
        string s = game.Screen();
        Assert.Contains("img_aSoldier_perfab_public(Clone)/perfab_txt_damage_public(Clone): 321", s);
        Assert.DoesNotContain(": -321", s);
        // 1,000,000 − 5,012 − 321 = 994,667, and gold is 1,000 + 321, both printed with thousands
        // separators.
        Assert.Contains("C_Client/txt_HP_public: 994,667", s);
        Assert.Contains("C_Client/txt_Gold_public: 1,321", s);
        Assert.DoesNotContain("Arttxt_HP_public", s);
        D.showDamInBOSS = 0; D.showDamInSoldier = 0;
        C_Client.change_Both(9, 0);
        s = game.Screen();
        Assert.Contains("btn_theBoss_public/perfab_txt_damageAtBoss_public(Clone): -9", s);
        Assert.DoesNotContain("perfab_txt_damage_public(Clone): 9", s);
        D.diXiaoHao = 0;
        C_Client.change_Both(4);
        // The reference is taken before the wait. Unity's == null is true for destroyed objects,
        // so a non-null result after 1.7 s means the object still exists.
        GameObject art = At("btn_theBoss_public/pf_Arttxt_DamAtBoss_public(Clone)");
        game.Wait(1.7);
        Assert.True(art != null);                         // the art-text number went back to its pool, not destroyed

        // An eventTime of 1 makes the event fire during the 1.3 s wait, after which the timer is
        // set again to somewhere in 1990–2200.
        D.eventTime = 1; D.XingYunCao = 0;                // the events timer: a breeze brings 7 to 13 clovers
        game.Wait(1.3);
        Assert.InRange((int)D.XingYunCao, 7, 13);
        Assert.InRange((int)D.eventTime, 1990, 2200);
        Assert.Contains("微风轻抚", game.Screen());
    }

    [Fact]
    public void HireShowsCardCostsShortageAndJoinsArmy_RedDots()
    {
        var game = new Game();
        game.Wait(0.3);
        game.Run("click btn_top_2");
        D.Gold = 100;
        // Pointer handlers are called directly with null event data; a second call on the same
        // card closes it.
        D.guYong_btns[0].OnPointerClick(null);            // the card, gold cost in red when short
        Assert.True(Shown("img_guYongNeed_public"));
        // The Text is kept so that its colour change can be seen after gold is raised and a frame
        // passes.
        Text goldCost = At("txt_guYongNeed_public_1").GetComponent<Text>();
        Assert.Equal("150", goldCost.text);
        Assert.Equal(Color.red, goldCost.color);
        // 100 gold is below the 150 cost, so the hire is refused and the army stays at one
        // soldier.
        string s = game.Run("tap C_pan_GuYong.click_btnGuYong", "screen");
        Assert.Contains("txt_title: 金币 不足。", s);
        Assert.Single(D.Soldiers);
        D.Gold = 1000;
        game.Wait(0.1);
        Assert.Equal(Color.black, goldCost.color);
        D.guYong_btns[0].OnPointerClick(null);            // tapped again: closes
        Assert.False(Shown("img_guYongNeed_public"));

        // Picks the first of cards 0–28 whose ziYuan is under 6. With a billion gold, the shortage
        // reported is that resource, named by returnTheZiYuanName, rather than gold.
        int res = Enumerable.Range(0, 29).First(i => D.guYongs[i].ziYuan < 6);
        D.guYong_btns[res].OnPointerClick(null);
        D.Gold = 1000000000;
        s = game.Run("tap C_pan_GuYong.click_btnGuYong", "screen");
        Assert.Contains("txt_title: " + C_pan_GuYong.returnTheZiYuanName(D.guYongs[res].ziYuan) + "不足。", s);
        D.guYong_btns[res].OnPointerClick(null);

        D.guYong_btns[0].OnPointerClick(null);
        // AttCD 0.3 lets the new soldier attack several times within the 0.5 s wait; 1000 − 150
        // leaves 850.
        D.Gold = 1000; D.guYongs[0].AttCD = 0.3;
        game.Run("tap C_pan_GuYong.click_btnGuYong");
        Assert.Equal(850, (long)D.Gold);
        Assert.Equal(2, D.Soldiers.Count);
        Assert.True(D.guYongs[0].isBeGuYong);
        Assert.False(Shown("img_guYongNeed_public"));
        Assert.Contains("txt_name: 初级士兵", game.Run("click btn_top_0", "screen"));
        Assert.True(At("btn_top_2/img_BtnGuYong_hongDian").activeSelf);   // 850 gold buys another
        game.Wait(0.5);
        // The hired soldier is at index 1, so its ranked damage is in DamPaiHang_One[1].
        Assert.True(D.DamPaiHang_One[1] >= 5);            // the hired soldier attacks on its timer

        D.Gold = 0;
        game.Wait(3.5);                                   // red dots are checked every 2 s from 4 s on
        Assert.False(At("btn_top_2/img_BtnGuYong_hongDian").activeSelf);
        // These card buttons are expected to remain inactive for this save.
        Assert.All(new[] { 29, 30, 31, 33, 34, 35, 36, 37, 38, 39, 40 }, i => Assert.False(D.guYong_btns[i].gameObject.activeSelf));
    }

    [Fact]
    public void UpgradesWithMultiplier_CapsMessagesAndLevelBonuses()
    {
        var game = new Game();
        // The 3.2 s wait lets startup finish before the multiplier button's visibility is checked.
        game.Wait(3.2);
        Assert.Contains("is not shown", game.Run("click btn_BeiShuShengJi"));   // before 3 clears
        D.TongGuanCiShu_new = 3;
        // FindObjectsOfTypeAll also returns inactive objects, so the refresh is called on the
        // C_Client instance without needing it to be active.
        Resources.FindObjectsOfTypeAll(typeof(C_Client)).OfType<C_Client>().First().setShow_ifShow__btn_BeiShuShengJi();
        Assert.Contains("text_BeiShuShengJi: x 10", game.Run("click btn_BeiShuShengJi", "screen"));

        game.Run("click img_aSoldier_perfab_public(Clone)");
        BaseSoldierClass me = D.Soldiers[0];
        long cost = me.costGold_AddATK, paid = 0;
        // Each step adds 15% of the cost, truncated by the long cast; for example 100 → 115 → 132,
        // since 115 × 0.15 = 17.25 becomes 17. paid sums the ten costs.
        for (int i = 0; i < 10; i++) { paid += cost; cost += (long)(cost * 0.15); }
        D.Gold = 100000;
        string s = game.Run("tap C_pan_Soldier.click_upATK", "screen");
        Assert.Equal(11, me.LV);
        Assert.Equal(11, me.AddATK_LV);
        Assert.Equal(cost, me.costGold_AddATK);
        Assert.Equal(100000 - paid, (long)D.Gold);
        Assert.Contains("txt_lv_num: 11", s);
        // The "{0:0,0}" format inserts group separators, matching the panel's formatting.
        Assert.Contains("info_txts_public_3: " + string.Format("{0:0,0}", cost), s);

        // Only one speed step is affordable, so the x10 run raises LV from 11 to 12 and then shows
        // the gold-shortage message.
        D.Gold = cost + 1;                                // x10 stops at the first shortfall
        s = game.Run("tap C_pan_Soldier.click_Up_costAttCD", "screen");
        Assert.Equal(12, me.LV);
        Assert.Contains("txt_title: 金币 不足。", s);

        D.Gold = 9000000000000000000;
        // Two clicks cycle the multiplier from x10 to x100 and then back to x1.
        game.Run("click btn_BeiShuShengJi", "click btn_BeiShuShengJi");   // x100, then back to x1
        Assert.Equal(1, D.Soldier_ShengJiBeiShu);
        me.LV = 49; me.ATK = 1000; me.AddHowATK = 40; me.AddATK_LV = 1;
        game.Run("tap C_pan_Soldier.click_upATK");
        // Traced: 1000 + 40 = 1040 at level 50, doubled to 2080, and the gain of 40 doubles to 80.
        Assert.Equal(2080, me.ATK);                       // level 50 doubles attack and its gain
        Assert.Equal(80, me.AddHowATK);
        me.LV = 74; me.AttCD = 1.5;
        game.Run("tap C_pan_Soldier.click_Up_costAttCD");
        // 1.5 × 0.99 = 1.485, and taking 20% off gives 1.188, compared to four decimal places.
        Assert.Equal(1.188, me.AttCD, 4);                 // -1%, then level 75 takes 20%
        me.LV = 99; me.ATK = 1000; me.AddHowATK = 40; me.AddATK_LV = 1;
        game.Run("tap C_pan_Soldier.click_upATK");
        Assert.Equal(2080, me.ATK);
        // Reaching level 100 doubles attack the same way and also brings AttCD, 1.188 before,
        // below 1.0.
        Assert.True(me.AttCD < 1.0);

        me.ATK = 9000000000000000000;
        Assert.Contains("攻击力已达极限，不能再升级！", game.Run("tap C_pan_Soldier.click_upATK", "screen"));
        me.AttCD = 0.02;
        Assert.Contains("攻击速度已达极限，不能再升级！", game.Run("tap C_pan_Soldier.click_Up_costAttCD", "screen"));
    }

    [Fact]
    public void SmallBehaviours()
    {
        var game = new Game();
        game.Wait(0.3);
        game.Run("tap C_Client.click_showMingXie");
        // copyString is overridden so that the clipboard contents are known in advance.
        At("Image_MingXie_perfab(Clone)/btn_copy").GetComponent<ButtonClick_Copy>().copyString = "abc";
        Assert.Contains("复制成功！", game.Run("click Image_MingXie_perfab(Clone)/btn_copy", "screen"));
        Assert.Equal("abc", UniClipboard.GetText());
        Assert.DoesNotContain("MingXie", game.Run("click Image_MingXie_perfab(Clone)/btn_ok", "screen"));
        C_Client.show_buyXYC(5);
        game.Wait(0.05);
        Assert.Contains("txt_num: <color=#ffff00>5</color>", game.Screen());
        Assert.DoesNotContain("BuyXYC", game.Run("click Image_BuyXYC_perfab_public(Clone)/btn_ok", "screen"));

        Transform canvas = GameObject.Find("Canvas").transform;
        // Each helper object gets a RectTransform and is parented under Canvas with
        // worldPositionStays false, keeping its local layout values.
        GameObject Make(string name) { var g = new GameObject(name, typeof(RectTransform)); g.transform.SetParent(canvas, false); return g; }
        var shortLived = Make("a").AddComponent<AutoDestroy_longTime>();
        shortLived.destoryTime = 0.5f;
        var auto = Make("b").AddComponent<AutoDestroy>();
        int clicks = 0;
        var boss = Make("c"); boss.AddComponent<Button>().onClick.AddListener(() => clicks++);
        boss.AddComponent<Auto_ClickOldBoss>();
        var android = Make("e").AddComponent<PlatformActiveController>();
        android.platforms = new[] { RuntimePlatform.Android };
        var here = Make("f").AddComponent<PlatformActiveController>();
        here.platforms = new[] { RuntimePlatform.Android, Application.platform };
        var view = Make("g").AddComponent<ScreenVisibleController>();
        RectTransform near = Make("h").GetComponent<RectTransform>(), far = Make("i").GetComponent<RectTransform>();
        // Placed 5000 units to the side so that it falls outside the screen that
        // ScreenVisibleController checks.
        far.anchoredPosition = new Vector2(5000, 0);
        view.list.Add(near); view.list.Add(far);

        game.Wait(0.2);
        Assert.False(android.gameObject.activeSelf);
        Assert.True(here.gameObject.activeSelf);
        Assert.True(near.gameObject.activeSelf);
        Assert.False(far.gameObject.activeSelf);
        Assert.Equal(0, clicks);
        // Starting the counter at 495 lets the 1 s wait reach the 500th shown frame, where the
        // button is clicked exactly once.
        Auto_ClickOldBoss.tTime = 495;                    // clicks once on its 500th frame shown
        game.Wait(1.0);
        Assert.Equal(1, clicks);
        // Unity's null check confirms that the 0.5 s object has been destroyed while the plain
        // AutoDestroy one is still alive.
        Assert.True(shortLived == null);
        Assert.True(auto != null);
        game.Wait(3.0);
        Assert.True(auto == null);                        // 4 s
        // GUILayout.Labels is read as numbers, and one label above 10 is taken to be the
        // frame-rate display.
        Assert.Contains(GUILayout.Labels, l => float.Parse(l) > 10);   // the FPS label
    }
}
