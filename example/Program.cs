/*
 * Makes a headless run of the game: it finds the project folder, points the app's data paths and
 * the web-URL query at it and at the server from the first argument, and creates the named scene
 * objects. It then advances the game one frame at a time, printing GameManager's word and percent
 * whenever either changes. It exits with 0 once UICamera's clear flags turn to Depth, or with 1
 * after 60 seconds of real time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using LuaFramework;
using UnityEngine;

/// <summary>
/// The host's part of the game: sets the app's folders and the web-URL address, builds the scene
/// the game looks up, puts Main in it and runs frames (about 30 a second) until the game reports
/// initialised, printing its progress.
/// </summary>
public static class Program {
    public static int Main(string[] args) {
        string server = args.Length > 0 ? args[0] : "http://127.0.0.1:8765/";
        if (!server.EndsWith("/")) server += "/";
        string root = Directory.GetCurrentDirectory();
        while (!Directory.Exists(Path.Combine(root, "src", "CG")) && Path.GetDirectoryName(root) != null) root = Path.GetDirectoryName(root);
        Application.dataPath = Path.Combine(root, "src");
        Application.persistentDataPath = Path.Combine(root, "run", "persistent");
        Application.platform = RuntimePlatform.Android;
        AppConst.requeryWebUrl = server + "weburl.txt?type=";
        Console.WriteLine("data: " + Application.dataPath);
        Console.WriteLine("persistent data: " + Application.persistentDataPath);

        // These objects exist before Main starts, so lookups by name find them, such as UIRoot,
        // TDRoot and MainCamera in ViewManager.Awake.
        new GameObject("UICamera").AddComponent<Camera>();
        new GameObject("MainCamera").AddComponent<Camera>();
        new GameObject("UIRoot");
        new GameObject("TDRoot");
        new GameObject("Main").AddComponent<LuaFramework.Main>();

        GameObject ui = GameObject.Find("UICamera");
        string lastWord = null;
        float lastPercent = -1;
        var watch = Stopwatch.StartNew();
        while (watch.Elapsed.TotalSeconds < 60) {
            // Each frame advances game time by 1/30 s, whatever real time has passed; the 33 ms
            // sleep below keeps the two roughly in step.
            PlayerLoop.RunFrame(1f / 30);
            if (GameManager.word != lastWord || GameManager.percent != lastPercent) {
                lastWord = GameManager.word;
                lastPercent = GameManager.percent;
                Console.WriteLine("[{0,5:F1}s] percent={1} {2}", Time.time, GameManager.percent, GameManager.word);
            }
            // UICamera's clear flags becoming Depth is the sign that initialisation has finished.
            if (ui.GetComponent<Camera>().clearFlags == CameraClearFlags.Depth) {
                Console.WriteLine("game initialised");
                PlayerLoop.Reset();
                return 0;
            }
            Thread.Sleep(33);
        }
        Console.WriteLine("timed out before the game initialised");
        return 1;
    }
}
