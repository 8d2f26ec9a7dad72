using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LuaFramework;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The host's part for tests: a stand-in scene with the objects the game looks up, Main started in
/// it, frames run until a condition holds, Lua chunks run through the game's LuaManager.
/// </summary>
public static class GameHost {
    public static readonly string Root = FindRoot();
    public static readonly string Persistent = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId);
    public static string Data { get { return Path.Combine(Root, "tests", "data"); } }
    static int chunks;

    /// <summary>The files the in-process web server publishes (its root folder).</summary>
    public static readonly string ServerRoot = Persistent + "-server";
    public static string ServerUrl { get; private set; }
    static HttpListener listener;

    static GameHost() {
        Application.persistentDataPath = Persistent;
        Application.dataPath = Path.Combine(Root, "src");
        StartServer();
    }

    // A web server on 127.0.0.1 that serves ServerRoot; the query string is ignored.
    static void StartServer() {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        ServerUrl = "http://127.0.0.1:" + port + "/";
        listener = new HttpListener();
        listener.Prefixes.Add(ServerUrl);
        listener.Start();
        new Thread(() => {
            while (listener.IsListening) {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch (Exception) { return; }
                string file = Path.Combine(ServerRoot, ctx.Request.Url.AbsolutePath.TrimStart('/'));
                ServedQueue.Enqueue(ctx.Request.Url.AbsolutePath);
                if (File.Exists(file)) {
                    byte[] body = File.ReadAllBytes(file);
                    ctx.Response.OutputStream.Write(body, 0, body.Length);
                } else {
                    ctx.Response.StatusCode = 404;
                }
                ctx.Response.Close();
            }
        }) { IsBackground = true }.Start();
    }

    /// <summary>The paths the server was asked for, in order.</summary>
    public static readonly System.Collections.Concurrent.ConcurrentQueue<string> ServedQueue = new System.Collections.Concurrent.ConcurrentQueue<string>();

    /// <summary>Publishes a file on the web server.</summary>
    public static void Publish(string path, string content) {
        string file = Path.Combine(ServerRoot, path);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, content);
    }

    static string FindRoot() {
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "src", "CG"))) dir = Path.GetDirectoryName(dir);
        return dir;
    }

    /// <summary>A fresh scene (UICamera, MainCamera, UIRoot, TDRoot), nothing downloaded yet.</summary>
    public static void NewScene() {
        PlayerLoop.Reset();
        if (Directory.Exists(Persistent)) Directory.Delete(Persistent, true);
        Directory.CreateDirectory(Persistent);
        if (Directory.Exists(ServerRoot)) Directory.Delete(ServerRoot, true);
        Publish("weburl.txt", ServerUrl);
        AppConst.requeryWebUrl = ServerUrl + "weburl.txt?type=";
        while (ServedQueue.TryDequeue(out _)) { }
        Application.streamingAssetsPath = Path.Combine(Data, "StreamingAssets");
        Application.platform = RuntimePlatform.LinuxPlayer;
        Application.isQuitting = false;
        AppConst.UpdateMode = false;
        new GameObject("UICamera").AddComponent<Camera>();
        new GameObject("MainCamera").AddComponent<Camera>();
        new GameObject("UIRoot");
        new GameObject("TDRoot");
    }

    public static void StartMain() {
        new GameObject("Main").AddComponent<Main>();
    }

    /// <summary>A new scene and the game started in it without updating: Lua is running.</summary>
    public static void StartGame() {
        NewScene();
        StartMain();
        Assert.True(RunUntil(Initialized), "the game did not initialise");
    }

    public static bool Initialized() {
        GameObject ui = GameObject.Find("UICamera");
        return ui != null && ui.GetComponent<Camera>().clearFlags == CameraClearFlags.Depth;
    }

    public static void Frames(int count, float dt = 1f / 30) {
        for (int i = 0; i < count; i++) PlayerLoop.RunFrame(dt);
    }

    /// <summary>Runs frames (and lets real time pass for the network) until cond or the timeout.</summary>
    public static bool RunUntil(Func<bool> cond, double seconds = 15) {
        var watch = Stopwatch.StartNew();
        while (!cond()) {
            if (watch.Elapsed.TotalSeconds > seconds) return false;
            PlayerLoop.RunFrame(1f / 30);
            Thread.Sleep(1);
        }
        return true;
    }

    public static LuaManager Lua { get { return AppFacade.Instance.GetManager<LuaManager>(); } }

    /// <summary>Runs a Lua chunk as a script file in the downloaded-scripts folder.</summary>
    public static object[] RunLua(string code) {
        string name = "test_chunk_" + (++chunks);
        Directory.CreateDirectory(LuaConst.luaResDir);
        File.WriteAllText(Path.Combine(LuaConst.luaResDir, name + ".lua"), code);
        return Lua.DoFile(name);
    }
}
