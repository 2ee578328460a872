// The clover count on screen and the daily gift, through the panel as the game calls it.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class XingYunCaoTests
{
    static C_Date D { get { return C_Date.Instance; } }

    [Fact]
    public void CountFollowsChanges_WorshipResetCosts100_OrSaysTooFew()
    {
        var game = new Game();
        game.Wait(0.3);
        C_pan_XingYunCao.changeXingYunCao(130);
        Assert.Contains("txt_XingYunCao_public: 130", game.Screen());
        game.Run("tap C_Book.click_ChongBai_selectOne 0", "tap C_Book.click_ChongBai_ok", "tap C_Book.click_ChongBai_reset");
        Assert.Contains("txt_XingYunCao_public: 30", game.Screen());
        Assert.Equal(-1, (int)D.which_ChongBai);
        game.Run("tap C_Book.click_ChongBai_selectOne 2", "tap C_Book.click_ChongBai_ok");
        string s = game.Run("tap C_Book.click_ChongBai_reset", "screen");
        Assert.Contains("txt_title: 幸运草不足", s);
        Assert.Contains("txt_XingYunCao_public: 30", s);
        Assert.Equal(2, (int)D.which_ChongBai);

        D.XingYunCao = 77;                                    // set directly, as loading does: the panel follows
        game.Wait(0.1);
        Assert.Contains("txt_XingYunCao_public: 77", game.Screen());
    }
}

[Collection("Nakama")]
public class DailyGiftTests
{
    [Fact]
    public void GiftOnceOnANewDay_NotOnFirstLaunchNorTwiceADay()
    {
        var game = Game.NewPlayer("clover");                 // a new player logs in: the server time is there
        game.WaitFor(() => SavePrefsManager.HasKey("dailyGiftTime"));
        long stamp = long.Parse(SavePrefsManager.GetString("dailyGiftTime"));
        Assert.Equal(stamp, (long)C_Date.Instance.dailyGiftTime);
        Assert.Equal(0, (int)C_Date.Instance.XingYunCao);     // first launch: stamped, no gift

        C_SaveLoad.isLoadEnd = true;
        var panel = UnityEngine.Object.FindObjectOfType<C_pan_XingYunCao>();
        SavePrefsManager.SetString("dailyGiftTime", (stamp - 86400).ToString());   // the last stamp was yesterday
        panel.UpdateTimeStampToDailyGift(true);               // as C_Client.Start on a later launch
        game.WaitFor(() => C_Date.Instance.XingYunCao == 20);
        string s = game.Screen();
        Assert.Contains("txt_XingYunCao_public: 20", s);
        Assert.Contains("每日礼物：获得 <color=#ffff00>20</color> 幸运草！", s);

        panel.UpdateTimeStampToDailyGift(true);               // again the same day
        game.Wait(1);
        Assert.Equal(20, (int)C_Date.Instance.XingYunCao);
        Assert.True(long.Parse(SavePrefsManager.GetString("dailyGiftTime")) >= stamp);
    }
}
