/*
 * Checks a first launch. The HUD starts at 1,000,000 HP and 100 gold, with the manual and the
 * starting hero shown, and one tap takes 1 HP and adds 1 gold.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstLaunchShowsHudAndManual_TapAndSoldierAttack()
    {
        var game = new Game();
        game.Wait(0.5);
        string s = game.Screen();
        Assert.Equal(1000000, Game.Number(s, "C_Client/Arttxt_HP_public"));
        Assert.Equal(100, Game.Number(s, "C_Client/Arttxt_Gold_public"));
        Assert.Contains("Image_ShuoMing_perfab(Clone) [shown]", s);
        Assert.Contains("txt_name: 小勇者", s);

        game.Run("tap C_Client.click_UAttack");
        game.Wait(0.1);
        s = game.Screen();
        Assert.Equal(999999, Game.Number(s, "C_Client/Arttxt_HP_public"));
        Assert.Equal(101, Game.Number(s, "C_Client/Arttxt_Gold_public"));

        game.Wait(4.5);     // the starting soldier attacks every 4 s
        s = game.Screen();
        // These are compared with the values after the tap, so only the soldier's own attack can
        // move them.
        Assert.True(Game.Number(s, "C_Client/Arttxt_HP_public") < 999999);
        Assert.True(Game.Number(s, "C_Client/Arttxt_Gold_public") > 101);
    }
}
