using System.Text.RegularExpressions;
using Xunit;

public class StartTests
{
    static long Number(string screen, string path)
    {
        return long.Parse(Regex.Match(screen, Regex.Escape(path) + @": ([0-9]+)").Groups[1].Value);
    }

    [Fact]
    public void FirstLaunchShowsHudAndManual_TapAndSoldierAttack()
    {
        var game = new Game();
        game.Wait(0.5);
        string s = game.Screen();
        Assert.Equal(1000000, Number(s, "C_Client/Arttxt_HP_public"));
        Assert.Equal(100, Number(s, "C_Client/Arttxt_Gold_public"));
        Assert.Contains("Image_ShuoMing_perfab(Clone) [shown]", s);
        Assert.Contains("txt_name: 小勇者", s);

        game.Run("tap C_Client.click_UAttack");
        game.Wait(0.1);
        s = game.Screen();
        Assert.Equal(999999, Number(s, "C_Client/Arttxt_HP_public"));
        Assert.Equal(101, Number(s, "C_Client/Arttxt_Gold_public"));

        game.Wait(4.5);     // the starting soldier attacks every 4 s
        s = game.Screen();
        Assert.True(Number(s, "C_Client/Arttxt_HP_public") < 999999);
        Assert.True(Number(s, "C_Client/Arttxt_Gold_public") > 101);
    }
}
