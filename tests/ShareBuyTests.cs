// Sharing for clovers, QQ sign-in and link (ShareSDK stand-in, Nakama stand-in), buying clovers (billing stand-in).
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// Tests in one xUnit collection never run in parallel, so these never overlap with other
/// Nakama-collection tests on the shared server fixture.
/// </summary>
[Collection("Nakama")]     // the QQ test signs in on the Nakama stand-in (NakamaServerFixture)
public class ShareBuyTests
{
    /// <summary>
    /// This is a property, so each use reads C_Date.Instance at that moment.
    /// </summary>
    static C_Date D { get { return C_Date.Instance; } }

    [Fact]
    public void ShareGives15CloversOnce_ThenWaitAndCooldownMessages()
    {
        var game = new Game();
        game.Wait(0.3);
        Assert.Equal(0, (int)D.XYC_FXcd);                 // a first launch may share
        game.Run("tap ShareBehaviour.Share");
        game.Wait(0.1);
        Assert.Equal(15, (int)D.XingYunCao);
        // The share starts a cooldown of 86400 s, which is one day.
        Assert.Equal(86400, (int)D.XYC_FXcd);
        Assert.Contains("获得 <color=#ffff00>15</color> 幸运草！", game.Screen());
        game.Run("tap ShareBehaviour.Share");            // within 5 s of the last share
        Assert.Contains("请稍等再试~", game.Screen());
        game.Quit();

        // The restart reuses the same data folder, so the saved cooldown loads again. The count
        // staying at 15 below shows the refused share granted nothing.
        new Game("Scene_Main", game.DataDir).Wait(0.5);  // the cooldown is saved
        game.Run("tap ShareBehaviour.Share");
        game.Wait(0.1);
        Assert.Contains("分享冷却中~", game.Screen());
        Assert.Equal(15, (int)D.XingYunCao);
        EngineLoop.Quit();
    }

    [Fact]
    public void QQLinkNeedsLogin_LinkedQQLogsIntoTheSameAccount()
    {
        var game = new Game("Scene_Login");
        game.Run("tap Mob_Share.LinkQQ");                // no session yet: the link fails
        game.WaitFor(() => game.Screen().Contains("绑定失败"));

        game.Run("tap Mob_Share.AuthorizeGuest");
        game.WaitFor(() => game.Screen().Contains("playerNamePrefab(Clone)"));
        game.Run("type playerNamePrefab(Clone)/input 小明", "click playerNamePrefab(Clone)/button");
        game.WaitFor(() => game.Screen().Contains("Scene_Main"));
        // The ID is kept to show that the later QQ login reaches this same account.
        string id = GameDataManager.Instance.user.Id;

        game.Run("tap Mob_Share.LinkQQ");
        game.WaitFor(() => game.Screen().Contains("绑定成功"));

        game.Run("tap Mob_Share.AuthorizeQQ");           // QQ login: same account, its name kept, no prompt
        // This waits for both the stored user ID starting with "24-" and the main scene, so the
        // checks below run after the QQ login has finished.
        game.WaitFor(() => PlayerPrefs.GetString(LoginManager.UserIDPrefName).StartsWith("24-") && game.Screen().Contains("Scene_Main"));
        game.Wait(1);
        Assert.Equal(id, GameDataManager.Instance.user.Id);
        Assert.Equal("小明", GameDataManager.Instance.user.DisplayName);
        Assert.DoesNotContain("playerNamePrefab", game.Screen());
        EngineLoop.Quit();
    }

    [Fact]
    public void UnpaidGrantsNothing_PaidGrantsCloversAndFirstBuyBonusOnce()
    {
        var game = new Game();
        game.Wait(0.3);
        // Zeroing the clovers, the recharge total and every first-buy flag makes the later sums
        // exact.
        D.XingYunCao = 0; D.XYC_ChongZhiDuoShao = 0;
        for (int i = 0; i < D.XYC_FirstBuy.Length; i++) D.XYC_FirstBuy[i] = 0;
        int relics = D.ShengQis.Count;
        var purchaser = UnityEngine.Object.FindObjectOfType<IAPController>().purchaser;
        // Every buy route is tried while unpaid: the clover and pay buttons, both taps, and a
        // direct BuyProductID call. None may change clovers, the recharge total or relics.
        foreach (string b in new[] { "btn_100xyc", "btn_200xyc", "btn_500xyc", "btn_1000xyc", "btn_5500xyc", "btn_alipay_0" })
            game.Run("click " + b);
        game.Run("tap IAPController.BuyConsumable", "tap PayController.showPay 1");
        purchaser.BuyProductID(IAPController.kProductIDConsumable);
        game.Wait(0.1);
        Assert.Equal(0, (int)D.XingYunCao);
        Assert.Equal(0, (int)D.XYC_ChongZhiDuoShao);
        Assert.Equal(relics, D.ShengQis.Count);

        // The finally resets this static switch even when an assertion throws, so later tests buy
        // unpaid.
        BillingStandIn.Paid = true;
        try
        {
            game.Run("click btn_100xyc");                // NewIAP: 180, first buy +90
            Assert.Equal(270, (int)D.XingYunCao);
            // The repeat buy adds only 180, since the first-buy flag is now 1: 270 + 180 = 450.
            game.Run("click btn_100xyc");
            Assert.Equal(450, (int)D.XingYunCao);
            Assert.Equal(1, (int)D.XYC_FirstBuy[0]);
            game.Run("click btn_500xyc");                // 1000, first buy +450, and a relic
            Assert.Equal(1900, (int)D.XingYunCao);
            Assert.Equal(relics + 1, D.ShengQis.Count);
            purchaser.BuyProductID(IAPController.kProductIDConsumable_two);   // IAPController: 260, first buy +100
            Assert.Equal(1900 + 360, (int)D.XingYunCao);
            // The recharge total sums the buys: 6 for each 100 buy, 30 for the 500 buy and 12 for
            // the IAPController buy, 54 in all.
            Assert.Equal(6 + 6 + 30 + 12, (int)D.XYC_ChongZhiDuoShao);
        }
        finally { BillingStandIn.Paid = false; }
        EngineLoop.Quit();
    }
}
