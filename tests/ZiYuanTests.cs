// Resources and buildings through the panel's own methods (the build button, harvests, toBuild).
using Xunit;

public class ZiYuanTests
{
    static C_Date D { get { return C_Date.Instance; } }

    [Fact]
    public void BuildBreadHouse_ChargesProducesAndGetsDearer_ShortageChangesNothing()
    {
        var game = new Game();
        game.Wait(0.3);
        D.Gold = 1000;
        D.ProduceCD[0] = 1;                                   // a short harvest interval for the test
        game.Run("click btn_top_1", "tap C_pan_ZiYuan.click_Build 0");
        // The first bread house costs 300 (1000 − 700), and its price then rises to 345.
        Assert.Equal(700, (long)D.Gold);
        Assert.Equal(345, (long)D.Buildings_price_gold[0]);
        string s = game.Screen();
        Assert.Contains("txt_Buildings_LV_public_0: 等级 1", s);
        Assert.Contains("txt_Buildings_price_gold_public_0: 345", s);
        // 1.2 s passes the 1 s interval set above, so at least one harvest has landed.
        game.Wait(1.2);
        Assert.True(D.ZiYuans[0] >= 1);
        Assert.Contains("txt_ZiYuans_public_0: " + (long)D.ZiYuans[0], game.Screen());

        game.Run("tap C_pan_ZiYuan.click_Build 0");          // the second costs more
        // The second build is charged the raised price: 700 − 345 = 355.
        Assert.Equal(355, (long)D.Gold);
        D.Gold = 100;
        Assert.Contains("txt_title: 金币 不足。", game.Run("tap C_pan_ZiYuan.click_Build 0", "screen"));
        D.Gold = 5000;
        Assert.Contains("txt_title: 钢铁不足。", game.Run("tap C_pan_ZiYuan.click_Build 2", "screen"));
        // The failed builds charged nothing and added no building.
        Assert.Equal(5000, (long)D.Gold);
        Assert.Equal(2, (int)D.Buildings[0]);
        Assert.Equal(0, (int)D.Buildings[2]);

        D.ZiYuans[1] = 15;                                    // with steel: gold and 10 steel, steel price +1
        game.Run("tap C_pan_ZiYuan.click_Build 2");
        // 2000 gold (5000 − 3000) and 10 steel (15 − 5) are charged, and the steel price goes from
        // 10 to 11.
        Assert.Equal(3000, (long)D.Gold);
        Assert.Equal(5, (long)D.ZiYuans[1]);
        Assert.Equal(11, (long)D.Buildings_price_ziYuan[2]);
    }

    [Fact]
    public void HarvestByLevelWithBonusEvery50_RunsSharedResourceSkills()
    {
        var game = new Game();
        game.Wait(0.3);
        D.ZiYuan_CanShu = 1;
        // Level 0 yields nothing, and level 49 yields 49, still below the first 50-level step.
        C_pan_ZiYuan.toProduceZiYuan(0, 0);
        Assert.Equal(0, (long)D.ZiYuans[0]);
        C_pan_ZiYuan.toProduceZiYuan(0, 49);
        Assert.Equal(49, (long)D.ZiYuans[0]);
        C_pan_ZiYuan.toProduceZiYuan(0, 100);                 // +10% per 50 levels
        // Level 100 has two 50-level steps, so 100 + 2 × 10% of 100 = 120 is added.
        Assert.Equal(49 + 120, (long)D.ZiYuans[0]);
        C_pan_ZiYuan.toProduceZiYuan(3, 100);                 // flame: +1% per 50 levels
        // For flame, 100 + 2 × 1% of 100 = 102.
        Assert.Equal(102, (long)D.ZiYuans[3]);

        C_pan_GuYong.toGuYong(35);                            // 蓝幼龙: 食能, attack + each harvest
        // The hire lands at index 1, and the level-10 harvest adds 10 to its attack.
        long atk = D.Soldiers[1].ATK;
        C_pan_ZiYuan.toProduceZiYuan(1, 10);
        Assert.Equal(atk + 10, D.Soldiers[1].ATK);
    }

    [Fact]
    public void BuildingsAndResourcesComeBackAfterRestart()
    {
        var game = new Game();
        game.Wait(0.3);
        C_pan_ZiYuan.toBuild(4);                              // free, as skills and loading use it
        C_pan_ZiYuan.toBuild(4);
        // The price goes 8000, then 8000 + 1200 = 9200, then 9200 + 1380 = 10580, each step 15% of
        // the price.
        Assert.Equal(8000 + 1200 + 1380, (long)D.Buildings_price_gold[4]);
        // 3,000,000,000 is beyond int.MaxValue, so the reload below shows that counts this large
        // are saved and loaded intact.
        C_pan_ZiYuan.changeZiYuan(5, 3000000000);
        C_pan_ZiYuan.changeZiYuan(5, -1);
        game.Quit();

        new Game("Scene_Main", game.DataDir).Wait(0.5);
        Assert.Equal(2, (int)D.Buildings[4]);
        Assert.Equal(10580, (long)D.Buildings_price_gold[4]);
        Assert.Equal(12, (long)D.Buildings_price_ziYuan[4]);
        Assert.Equal(2999999999, (long)D.ZiYuans[5]);
    }
}
