// The online jobs (login scene, notifications, cloud save, leaderboards) against the Nakama stand-in server,
// which NakamaServerFixture builds (a project reference) and starts once on a free port for these tests.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using Nakama;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public sealed class NakamaServerFixture : IDisposable
{
    public static string Url;
    readonly Process server;

    public NakamaServerFixture()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        string dll = typeof(NakamaServerFixture).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "NakamaServerDll").Value;
        var psi = new ProcessStartInfo("dotnet", "\"" + dll + "\"") { UseShellExecute = false, RedirectStandardOutput = true };
        psi.Environment["NAKAMA_PORT"] = port.ToString();
        server = Process.Start(psi);
        server.OutputDataReceived += (s, e) => { };
        server.BeginOutputReadLine();
        Environment.SetEnvironmentVariable("NAKAMA_PORT", port.ToString());
        Url = "http://127.0.0.1:" + port;
        using var http = new HttpClient();
        for (var until = DateTime.Now.AddSeconds(20); ; System.Threading.Thread.Sleep(100))
        {
            try { if (http.GetAsync(Url + "/healthcheck").Result.IsSuccessStatusCode) break; }
            catch (AggregateException) { if (DateTime.Now > until || server.HasExited) throw new Exception("the Nakama stand-in did not start"); }
        }
    }

    public void Dispose()
    {
        try { server.Kill(true); server.WaitForExit(5000); } catch (InvalidOperationException) { }
        server.Dispose();
    }
}

[CollectionDefinition("Nakama")]
public class NakamaCollection : ICollectionFixture<NakamaServerFixture> { }

[Collection("Nakama")]
public class OnlineTests
{
    static void Push(object body)
    {
        using var http = new HttpClient();
        var r = http.PostAsync(NakamaServerFixture.Url + "/admin/notify", new StringContent(JsonSerializer.Serialize(body), Encoding.UTF8, "application/json")).Result;
        Assert.True(r.IsSuccessStatusCode);
    }

    static CloudData ServerCloud()
    {
        var n = NakamaManager.Instance;
        var objects = System.Threading.Tasks.Task.Run(() => n.Client.ReadStorageObjectsAsync(n.Session,
            new[] { new StorageObjectId { Collection = "daboss", Key = "cloud", UserId = n.Session.UserId } })).Result;
        return JsonUtility.FromJson<CloudData>(objects.Objects.Single().Value);
    }

    [Fact]
    public void GuestLogin_AnnouncementOnce_NamePromptRefusesEmptyAndLong_ThenMain()
    {
        var game = new Game("Scene_Login");
        game.Run("tap LoginManager.Login");
        game.WaitFor(() => game.Screen().Contains("playerNamePrefab(Clone) [shown]"));
        string s = game.Screen();
        Assert.Contains("Image_UI/txt_title: 欢迎来到游戏！", s);
        s = game.Run("click Image_UI/Button_Yes", "click playerNamePrefab(Clone)/button",
                     "type playerNamePrefab(Clone)/input " + new string('名', 25), "click playerNamePrefab(Clone)/button", "screen");
        Assert.Contains("已复制到剪贴板", s);
        Assert.Contains("txt_title: 名字不能为空", s);
        Assert.Contains("txt_title: 名字太长了", s);
        Assert.Equal("Scene_Login", SceneManager.GetActiveScene().name);
        game.Run("type playerNamePrefab(Clone)/input 勇者甲", "click playerNamePrefab(Clone)/button");
        game.WaitFor(Game.InMain);
        Assert.Equal("勇者甲", GameDataManager.Instance.user.DisplayName);
        Assert.True(ServerCloud().is_save);     // no cloud copy yet: the local save was uploaded
        game.Quit();
    }

    [Fact]
    public void OldVersionGetsUpdatePrompt_NoServerGetsTip_BothStayFree()
    {
        Environment.SetEnvironmentVariable("NAKAMA_PORT", "1");  // nothing listens there
        try
        {
            var game = new Game("Scene_Login");
            game.Run("tap Mob_Share.AuthorizeGuest");
            game.WaitFor(() => game.Screen().Contains("登录失败，请检查网络"));
            Assert.DoesNotContain("正在登录中", game.Screen());
        }
        finally { Environment.SetEnvironmentVariable("NAKAMA_PORT", new Uri(NakamaServerFixture.Url).Port.ToString()); }

        Environment.SetEnvironmentVariable("GAME_VERSION", "0.1");
        try
        {
            var game = new Game("Scene_Login");
            game.Run("tap Mob_Share.AuthorizeGuest");
            game.WaitFor(() => game.Screen().Contains("游戏版本过旧，是否前往更新？"));
            game.Wait(1);
            string s = game.Screen();
            Assert.Equal("Scene_Login", SceneManager.GetActiveScene().name);
            Assert.DoesNotContain("playerNamePrefab", s);
            Assert.DoesNotContain("欢迎来到游戏", s);
        }
        finally { Environment.SetEnvironmentVariable("GAME_VERSION", null); }
    }

    [Fact]
    public void LaterStartRestoresSessionAndLaysCloudSaveOverLocal()
    {
        var game = Game.NewPlayer("勇者乙");
        game.Run("tap C_Client.click_UAttack");
        C_SaveLoad.toSaveGame();
        game.Wait(0.5);
        game.Quit();
        string first = NakamaManager.Instance.Session.UserId;
        FileBasedPrefs.SetInt("int_GoldNumThree", 5);       // the local file differs from the cloud copy
        FileBasedPrefs.ManualySave();

        new Game("Scene_Login", game.DataDir);              // no tap: the saved session logs in
        game.WaitFor(Game.InMain);
        game.Wait(0.3);
        string s = game.Screen();
        Assert.Equal(first, NakamaManager.Instance.Session.UserId);
        Assert.DoesNotContain("欢迎来到游戏", s);             // the announcement showed once
        Assert.Contains("C_Client/Arttxt_Gold_public: 101", s);
        game.Quit();
    }

    [Fact]
    public void NotificationsShowTips_404FromAnotherDeviceLogsOut_ListedAtLogin()
    {
        var game = Game.NewPlayer("勇者丙");
        string device = File.ReadAllText(Path.Combine(game.DataDir, "device-id")).Trim();
        Push(new { device_id = device, code = 1, subject = "获得 {0} 幸运草！", content = "{\"args\":[\"7\"]}", persistent = "true" });
        Push(new { device_id = device, code = -2, subject = "", content = "{}" });
        Push(new { device_id = device, code = -3, subject = "", content = "{}" });
        Push(new { device_id = device, code = 404, subject = NakamaManager.Instance.authToken, content = "{}" });
        game.Wait(0.5);
        string s = game.Screen();
        Assert.Contains("txt_title: 获得 7 幸运草！", s);
        Assert.Contains("txt_title: 添加好友请求", s);
        Assert.Contains("txt_title: 接受好友请求", s);
        Assert.True(Game.InMain());                              // its own token: still in

        Push(new { device_id = device, code = 404, subject = "another-token", content = "{}" });
        game.WaitFor(() => game.Screen().Contains("txt_title: 已在其它设备登录"));
        Assert.Equal("Scene_Login", SceneManager.GetActiveScene().name);
        Assert.Equal("", PlayerPrefs.GetString(NakamaManager.SessionPrefName));

        Push(new { device_id = device, code = 1, subject = "欢迎回来", content = "{\"args\":[]}", persistent = "true" });
        game.Run("tap Mob_Share.AuthorizeGuest");
        game.WaitFor(Game.InMain);
        Assert.Contains("Tip:欢迎回来,{\"args\":[]}", UnityEngine.Debug.Lines);  // its tip showed in the login scene, left with it
        NotificationsManager.Instance.OnApplicationFocus(true);   // back in the game: only new ones are listed
        game.Wait(0.5);
        Assert.Single(UnityEngine.Debug.Lines, l => l == "Tip:欢迎回来,{\"args\":[]}");
        Assert.Single(UnityEngine.Debug.Lines, l => l == "Tip:获得 {0} 幸运草！,{\"args\":[\"7\"]}");  // pushed before, not listed again
        game.Quit();
    }

    [Fact]
    public void EverySaveReachesServer_CheatFlaggedOnlyWithNothingPaid_CheaterRefusedAtLogin()
    {
        var game = Game.NewPlayer("勇者丁");
        C_Date.Instance.XingYunCao = 2000000;
        C_Date.Instance.XYC_ChongZhiDuoShao = 6;
        C_SaveLoad.toSaveGame();
        game.Wait(0.5);
        CloudData cloud = ServerCloud();
        Assert.Equal(2000000, cloud.XingYunCao);
        Assert.False(cloud.isCheating);

        C_Date.Instance.XYC_ChongZhiDuoShao = 0;
        C_SaveLoad.toSaveGame();
        game.Wait(0.5);
        Assert.True(ServerCloud().isCheating);
        game.Quit();

        new Game("Scene_Login", game.DataDir);
        game.WaitFor(() => game.Screen().Contains("存在作弊行为，请联系管理员"));
        Assert.Equal("Scene_Login", SceneManager.GetActiveScene().name);
        Assert.DoesNotContain("自动登录中", game.Screen());          // the waiting overlay is gone
    }

    [Fact]
    public void EndingWritesScores_BoardListsMyRowInMyColor_SecondDeviceSeesIt()
    {
        var game = Game.NewPlayer("勇者戊");
        C_Date.Instance.WhichBOSS = 13;
        game.Run("tap C_Win_New.showTheWin");
        game.WaitFor(() => Commands.Find("btn_PHB_public").activeInHierarchy);
        game.Wait(0.5);
        game.Run("click btn_PHB_public");
        LeaderBoardController board = UnityEngine.Object.FindObjectOfType<LeaderBoardController>();
        Transform list = board.allLeaderboardList[0].rankListTransform;
        Func<LeaderBoardImage> mine = () => list.GetComponentsInChildren<LeaderBoardImage>().FirstOrDefault(r => r.name.text == "勇者戊");
        game.WaitFor(() => mine() != null);
        Assert.Equal(Regex.Match(game.Screen(), "游戏得分   ([0-9]+)").Groups[1].Value, mine().score.text);
        Assert.Equal(board.myColor, mine().name.color);
        game.Quit();

        var other = Game.NewPlayer("勇者己");
        other.Run("tap LeaderBoardController.changeType com.miraLin.daboss.PHBScore");
        board = (LeaderBoardController)Resources.FindObjectsOfTypeAll(typeof(LeaderBoardController)).First();
        list = board.allLeaderboardList[0].rankListTransform;
        other.WaitFor(() => mine() != null);
        Assert.NotEqual(board.myColor, mine().name.color);
        other.Quit();
    }
}
