// Starts the game headless: loads Scene_Login (or the scene named by --scene), runs the frame loop
// and takes one typed command a line from standard input while the game keeps running.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main(string[] args)
    {
        string scene = "Scene_Login";
        for (int i = 0; i + 1 < args.Length; i++) if (args[i] == "--scene") scene = args[i + 1];
        Start(scene);

        var lines = new BlockingCollection<string>();
        var reader = new Thread(() =>
        {
            string l;
            while ((l = Console.ReadLine()) != null) lines.Add(l);
            lines.CompleteAdding();
        }) { IsBackground = true };
        reader.Start();

        while (true)
        {
            if (lines.TryTake(out string line))
            {
                Console.WriteLine("> " + line);
                if (!Commands.Run(line, Console.Out)) break;
            }
            else if (lines.IsCompleted) { EngineLoop.Quit(); break; }
            else EngineLoop.RunFor(1.0 / 30);
            if (Application.isQuitting) { EngineLoop.Quit(); break; }
        }
        Thread.Sleep(1000);     // the player's shutdown: requests sent on quit (the cloud save) reach the server
        return 0;
    }

    /// <summary>A new run of the game in this process: the engine's loop, the scenes, the first scene loaded.</summary>
    public static void Start(string scene)
    {
        EngineLoop.Reset();
        EngineLoop.Init();
        PlayerPrefs.Reload();
        Scenes.Register();
        SceneManager.LoadScene(scene);
        EngineLoop.Tick();
    }
}
