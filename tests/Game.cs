// Test helper: one run of the game in this process, driven by the host's own commands.
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
    public readonly string DataDir;
    public readonly StringWriter Output = new StringWriter();

    /// <summary>A fresh data folder (or the given one, for a second launch) and the scene loaded.</summary>
    public Game(string scene = "Scene_Main", string dataDir = null)
    {
        DataDir = dataDir ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
        Environment.SetEnvironmentVariable("GAME_LOG", "quiet");
        Debug.Errors.Clear();
        // game statics a new process has fresh: the load-finished mark and the manual-opened-from-the-book mark
        C_SaveLoad.isLoadEnd = false;
        typeof(C_Client).GetField("isBookClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
        Program.Start(scene);
    }

    /// <summary>Runs host commands, one a line; returns what they printed.</summary>
    public string Run(params string[] lines)
    {
        var before = Output.ToString().Length;
        foreach (string l in lines) Commands.Run(l, Output);
        return Output.ToString().Substring(before);
    }

    public string Screen() { return Commands.Screen(); }

    public void Wait(double seconds) { EngineLoop.RunFor(seconds); }

    /// <summary>Lets the game run until done() holds; fails with the screen after the given seconds.</summary>
    public void WaitFor(Func<bool> done, double seconds = 8)
    {
        for (var until = DateTime.Now.AddSeconds(seconds); !done(); Wait(0.05))
            Assert.True(DateTime.Now < until, "timed out; screen:\n" + Screen());
    }

    public static bool InMain() { return SceneManager.GetActiveScene().name == "Scene_Main"; }

    /// <summary>The number a screen line shows for the Text at that path.</summary>
    public static long Number(string screen, string path) { return long.Parse(Regex.Match(screen, Regex.Escape(path) + @": ([0-9]+)").Groups[1].Value); }

    /// <summary>A new player on the Nakama stand-in: guest login, the announcement's OK, the name typed, Scene_Main.</summary>
    public static Game NewPlayer(string name, string dataDir = null)
    {
        var game = new Game("Scene_Login", dataDir);
        game.Run("tap Mob_Share.AuthorizeGuest");
        game.WaitFor(() => game.Screen().Contains("playerNamePrefab(Clone) [shown]"));
        game.Run("click Image_UI/Button_Yes", "type playerNamePrefab(Clone)/input " + name, "click playerNamePrefab(Clone)/button");
        game.WaitFor(InMain);
        game.Wait(0.3);
        return game;
    }

    /// <summary>Quits as the player does (the game saves) and keeps the data folder for the next launch.</summary>
    public void Quit() { EngineLoop.Quit(); }

    public void Dispose() { }
}
