// Saving and loading and the old cloud link, driven as a player: a logged-in player
// keeps a save file (laid over by the Nakama cloud copy at login), a player without login keeps ObscuredPrefs.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// xUnit runs tests of one collection one at a time, so these never overlap with others in the
/// Nakama collection.
/// </summary>
[Collection("Nakama")]
public class SaveLoadTests
{
    /// <summary>A new guest player logged in (or the saved session of dataDir restored), in Scene_Main.</summary>
    static Game Login(string dataDir = null)
    {
        // With no data folder, a fresh guest is made with a unique name: "S" plus 12 hex digits of
        // a new GUID.
        if (dataDir == null) return Game.NewPlayer("S" + Guid.NewGuid().ToString("N").Substring(0, 12));
        var game = new Game("Scene_Login", dataDir);
        game.WaitFor(Game.InMain);
        // A saved data folder is started at Scene_Login and passed on once Scene_Main is active;
        // the extra 0.3 s lets it settle.
        game.Wait(0.3);
        return game;
    }

    [Fact]
    public void PlayedGameComesBackAfterQuit_LargeNumbersToo()
    {
        var game = Login();
        C_Date.Instance.Gold = 5_000_000_000;           // past int range: the split save parts must add up as long
        // Drives a hire, an attack upgrade and an attack-speed upgrade, two builds of building 0,
        // and worship 1, so each of these lands in the save.
        game.Run("click btn_top_2", "click Content_guYongMain_public/btn_aGuYong_perfab_public(Clone)", "tap C_pan_GuYong.click_btnGuYong",
                 "click btn_top_0", "click img_aSoldier_perfab_public(Clone)", "tap C_pan_Soldier.click_upATK", "tap C_pan_Soldier.click_Up_costAttCD",
                 "tap C_pan_ZiYuan.click_Build 0", "tap C_pan_ZiYuan.click_Build 0", "tap C_Book.click_ChongBai_selectOne 1", "tap C_Book.click_ChongBai_ok");
        C_Date d = C_Date.Instance;
        d.HP = 4_000_000_123; d.WhichBOSS = 2; d.XingYunCao = 77; d.showSkill = 0;
        d.Soldiers[0].ATK = 3_000_000_007;
        C_ShengQi.getAZhiDingShengQi(16); C_ShengQi.UpLvEffect_ShengQi(0);
        C_JinHua.toAddNewSkill(0, 2); d.whatSoldierSkill[0] = 3;
        C_SaveLoad.toSaveGame();
        game.Wait(0.5);                                 // the cloud copy reaches the server
        // The values are read before Quit, since the next login replaces C_Date.Instance.
        var saved = new { d.Gold, d.HP, n = d.Soldiers.Count, lv = d.Soldiers[0].AddATK_LV, cd = d.Soldiers[0].AttCD, d.Soldiers[1].Name, b = d.Buildings[0] };
        game.Quit();

        Login(game.DataDir);
        game.Wait(0.2);
        d = C_Date.Instance;
        Assert.Equal(saved.HP, d.HP);
        // Income can add a little gold between load and the check, hence a window of 50 above the
        // saved value.
        Assert.InRange((long)d.Gold, (long)saved.Gold, saved.Gold + 50);
        Assert.Equal(2, (int)d.WhichBOSS);
        Assert.Equal(saved.n, d.Soldiers.Count);
        Assert.Equal(saved.Name, d.Soldiers[1].Name);
        Assert.Equal(saved.lv, d.Soldiers[0].AddATK_LV);
        Assert.Equal(3_000_000_007, d.Soldiers[0].ATK);
        Assert.Equal(saved.cd, d.Soldiers[0].AttCD, 3);
        Assert.Equal(3, (int)d.whatSoldierSkill[0]);
        // Two builds of building 0 left it at level 2 before the save, and the load must keep
        // that.
        Assert.Equal(2, (int)saved.b);
        Assert.Equal(2, (int)d.Buildings[0]);
        Assert.Equal(77, (int)d.XingYunCao);
        Assert.Equal(16, d.ShengQis.Single().BianHao);
        Assert.Equal(2, d.ShengQis.Single().LV);
        Assert.Equal(1, (int)d.which_ChongBai);
        Assert.Equal(0, (int)d.showSkill);
        game.Quit();
    }

    /// <summary>The server time of the last save, as the save file on disk holds it (0 without one).</summary>
    static long SavedTime()
    {
        // The save file is unscrambled, parsed as JSON and read for theSaveTime; the default "0"
        // covers a file without the key.
        var save = JsonUtility.FromJson<FileBasedPrefsSaveFileModel>(FileBasedPrefs.DataScrambler(FileBasedPrefs.GetSaveFileAsJson()));
        return long.Parse((string)save.GetValueFromKey("theSaveTime", "0"));
    }

    [Fact]
    public void OfflinePopupAfterTwoMinutes_OkPaysIt()
    {
        var game = Login();
        // Unix time in milliseconds, the same unit as theSaveTime.
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds() * 1000;
        EngineLoop.Pause(true);                         // to the background: the save's server time reaches the file too
        // Waits up to 3 s for the file to hold a save time no older than the moment captured
        // above.
        game.WaitFor(() => SavedTime() >= now, 3);
        game.Run("tap C_pan_ZiYuan.click_Build 0");     // 300 gold: more than a new player has
        Assert.Contains("金币 不足。", game.Screen());
        C_Date.Instance.Gold = 1000;
        game.Run("tap C_pan_ZiYuan.click_Build 0");
        // the last save's server time, two minutes ago
        SavePrefsManager.SetString("theSaveTime", ((DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 120) * 1000).ToString());
        C_SaveLoad.toSaveGame();
        game.Wait(0.5);
        game.Quit();

        Login(game.DataDir);
        game.WaitFor(() => game.Screen().Contains("Image_liXian_perfab_public(Clone)"));
        string s = game.Screen();
        long gold = Game.Number(s, "txt_getGoldNum"), bread = Game.Number(s, "txt_getNum_0");
        Assert.InRange(gold, 25, 35);                   // ~117 s of the starting soldier: 1 every 4 s
        Assert.InRange(bread, 36, 42);                  // one level-1 building: 1 every 3 s
        long before = C_Date.Instance.Gold, breadBefore = C_Date.Instance.ZiYuans[0];
        s = game.Run("click Image_liXian_perfab_public(Clone)/btn_ok", "screen");
        Assert.DoesNotContain("Image_liXian_perfab_public(Clone)", s);
        Assert.Equal(before + gold, (long)C_Date.Instance.Gold);
        // OK adds exactly the gold and bread shown in the popup.
        Assert.Equal(breadBefore + bread, (long)C_Date.Instance.ZiYuans[0]);
        game.Quit();
    }

    [Fact]
    public void RestartFor30CloversKeepsRelics_TooFewRefused()
    {
        // Scene_Main is started directly with no login.
        var game = new Game("Scene_Main");
        game.Wait(0.3);
        C_Date.Instance.XingYunCao = 29;
        C_ShengQi.getAZhiDingShengQi(2); C_ShengQi.UpLvEffect_ShengQi(0);
        C_Date.Instance.Gold = 5000;
        string s = game.Run("tap C_Client.click_ReStartGame", "click img_ReStartGame_perfab(Clone)/btn_ok", "screen");
        Assert.Contains("txt_title: 幸运草不足", s);
        Assert.Equal(29, (int)C_Date.Instance.XingYunCao);

        C_Date.Instance.XingYunCao = 31;
        game.Run("click img_ReStartGame_perfab(Clone)/btn_ok");
        // The OK click switches to Scene_Main's Scene_null at once.
        Assert.Equal("Scene_null", SceneManager.GetActiveScene().name);
        game.WaitFor(Game.InMain);
        game.Wait(0.3);
        s = game.Screen();
        Assert.Equal(100, Game.Number(s, "C_Client/Arttxt_Gold_public"));
        Assert.Equal(1000000, Game.Number(s, "C_Client/Arttxt_HP_public"));
        // 31 − 30 = 1 clover left. Gold and HP go back to their starting values, while relic 2
        // keeps level 2.
        Assert.Equal(1, Game.Number(s, "txt_XingYunCao_public"));
        Assert.Equal(2, C_Date.Instance.ShengQis.Single().BianHao);
        Assert.Equal(2, C_Date.Instance.ShengQis.Single().LV);
        game.Quit();
    }

    [Fact]
    public void ResetAllDataStartsFromFirstLaunch_AlsoAfterNextLogin()
    {
        var game = Login();
        game.Run("click Image_ShuoMing_perfab(Clone)/btn_ok");
        C_Date.Instance.Gold = 777; C_Date.Instance.XingYunCao = 5;
        C_SaveLoad.toSaveGame();
        game.Wait(0.5);
        game.Run("tap ResetTheGame.click_ResetTheGame");
        game.WaitFor(Game.InMain);
        game.Wait(0.5);
        string s = game.Screen();
        // The manual shows again, as on a first launch, and gold and clovers are at their starting
        // values, not the saved 777 and 5.
        Assert.Contains("Image_ShuoMing_perfab(Clone) [shown]", s);
        Assert.Equal(100, Game.Number(s, "C_Client/Arttxt_Gold_public"));
        Assert.Equal(0, Game.Number(s, "txt_XingYunCao_public"));
        game.Quit();

        new Game("Scene_Login", game.DataDir);          // the session went with the prefs: log in again
        game.Run("tap Mob_Share.AuthorizeGuest");
        game.WaitFor(Game.InMain);
        game.Wait(0.3);
        // After logging in again, no cloud copy brings back the 777. Gold only has room for a
        // little income above 100.
        Assert.InRange((long)C_Date.Instance.Gold, 100, 110);
        Assert.Equal(0, (int)C_Date.Instance.XingYunCao);
        game.Quit();
    }

    [Fact]
    public void WorldRestartAfterLastBossKeepsRelics()
    {
        var game = new Game("Scene_Main");
        game.Wait(0.3);
        C_ShengQi.getAZhiDingShengQi(5);
        C_Date.Instance.WhichBOSS = 13; C_Date.Instance.Gold = 99999; C_Date.Instance.GameTime = 100;
        // At 1 HP, one tap from 100 ATK finishes boss 13 even at a tenth of the damage.
        C_Date.Instance.HP = 1; C_Date.Instance.ATK_u = 100;     // this boss takes a tenth
        game.Run("tap C_Client.click_UAttack");
        game.WaitFor(() => Commands.Find("img_News_OldBOSS_public").activeInHierarchy);
        game.Run("click img_News_OldBOSS_public/btn_ok");
        Assert.Contains("txt_NewBOSS_Title_public: 剧终", game.Screen());
        // Counted after the drops, so the restart must keep every relic, drops included.
        int relics = C_Date.Instance.ShengQis.Count;    // ours and the boss's drops
        game.Run("click btn_NewBossOk");
        game.WaitFor(() => Game.InMain() && C_Date.Instance.HP == 1000000);
        game.Wait(0.3);
        Assert.Equal(0, (int)C_Date.Instance.WhichBOSS);
        Assert.Equal(100, (long)C_Date.Instance.Gold);
        Assert.Equal(1, (int)C_Date.Instance.TongGuanCiShu_new);
        Assert.Equal(relics, C_Date.Instance.ShengQis.Count);
        Assert.Contains(C_Date.Instance.ShengQis, q => q.BianHao == 5);
        game.Quit();
    }

    [Fact]
    public void UnreadableSaveAtStartIsCopiedToClipboard()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        // Text that cannot be read as a save.
        File.WriteAllText(Path.Combine(dir, "saveData.txt"), "not a save");
        var game = new Game("Scene_Main", dir);
        game.Wait(0.3);
        Assert.Contains("txt_title: 存档读取错误，请联系管理员！", game.Screen());
        // The clipboard holds the unreadable content in Base64. Decoding it gives back the file
        // text, and the file itself stays as it was.
        Assert.Equal("not a save", SavePrefsManager.Base64ToJson(UniClipboard.GetText()));
        game.Quit();
        Assert.Equal("not a save", File.ReadAllText(Path.Combine(dir, "saveData.txt")));    // left for the admin
    }

    [Fact]
    public void EnglishChangesTextsAndLayout_SurvivesRestart_DialogSwitchesBack()
    {
        var game = new Game("Scene_Main");
        game.Wait(0.3);
        Func<string, Transform> card = n => Commands.Find("img_aSoldier_perfab_public(Clone)/" + n).transform;
        Assert.Equal(24, card("txt_skills").GetComponent<Text>().fontSize);
        game.Run("tap LanguageButtonBehaviour.SaveLanguage English");
        game.Wait(0.3);
        string s = game.Screen();
        Assert.Contains("txt_name: Little Hero", s);
        Assert.Contains("txt_attcd_num: 4s", s);
        // English shrinks the skills text from 24 to 18 and moves the attack-interval number to x
        // = 40.
        Assert.Equal(18, card("txt_skills").GetComponent<Text>().fontSize);
        Assert.Equal(40, card("txt_attcd_num").localPosition.x);
        game.Quit();

        // Setting Chinese before the next start shows the English choice is read from the saved
        // data, not from memory.
        LocalizationManager.CurrentLanguage = "Chinese";    // as a new process starts
        new Game("Scene_Main", game.DataDir);
        game.Wait(0.3);
        Assert.Contains("txt_name: Little Hero", game.Screen());

        LanguageSettingBehaviour.lastLanguageName = "Chinese";
        game.Run("tap LanguageDialogBehaviour.ButtonYes");
        game.WaitFor(Game.InMain);
        game.Wait(0.3);
        Assert.Contains("txt_name: 小勇者", game.Screen());
        // Switching back through the dialog restores the Chinese layout, with x = 60.
        Assert.Equal(60, card("txt_attcd_num").localPosition.x);
        game.Quit();
    }

    [Fact]
    public void OldCloud_SaveComesBackThroughGetCloudDataAndReload()
    {
        var game = Login();
        C_Date.Instance.Gold = 4321;
        C_SaveLoad.toSaveGame();
        string s = game.Run("tap SavePrefsManager.SaveToCloud true", "wait 0.1", "screen");
        Assert.Contains("txt_title: 成功保存到云端数据！", s);
        var got = GameDataManager.Instance.GetCloudDataFromOldCloud();
        game.WaitFor(() => got.IsCompleted);
        // Gold is saved in parts; int_GoldNumThree holds gold % 10000000, which for 4321 is 4321
        // itself.
        Assert.Equal(4321 % 10000000, (int)JsonUtility.FromJson<FileBasedPrefsSaveFileModel>(got.Result).GetValueFromKey("int_GoldNumThree", 0));

        // Gold is lowered locally and saved, so the reload must take the cloud copy's 4321 over
        // it.
        C_Date.Instance.Gold = 5;
        C_SaveLoad.toSaveGame();
        game.Run("tap SavePrefsManager.GetCloudData");
        game.WaitFor(() => SceneManager.GetActiveScene().name == "Scene_null");
        game.WaitFor(Game.InMain);
        game.Wait(0.2);
        // Reloading goes through Scene_null back to Scene_Main. A few gold of income may be added
        // on top of 4321.
        Assert.InRange(Game.Number(game.Screen(), "C_Client/Arttxt_Gold_public"), 4321, 4330);
        game.Quit();
    }

    [Fact]
    public void OldCloud_NothingSavedSaysNotFound()
    {
        var game = new Game("Scene_Main");
        game.Wait(0.3);
        // Without login there is no cloud data: a notice shows, the scene stays, and the old-cloud
        // read returns null.
        Assert.Contains("txt_title: 未找到云端数据！", game.Run("tap SavePrefsManager.GetCloudData", "wait 0.1", "screen"));
        Assert.Equal("Scene_Main", SceneManager.GetActiveScene().name);
        var got = GameDataManager.Instance.GetCloudDataFromOldCloud();
        game.WaitFor(() => got.IsCompleted);
        Assert.Null(got.Result);
        game.Quit();
    }
}
