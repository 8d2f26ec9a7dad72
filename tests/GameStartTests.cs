/*
 * Drives the game's startup against GameHost's in-process web server and checks the result on
 * disk, in the served-path log and through Lua. Each test builds a fresh scene, places server
 * files with Publish and local ones with Local, starts Main and runs frames until the UI camera
 * shows initialisation. File lists pair a path with its content's MD5, so a test decides what
 * counts as changed by the hashes it writes.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's start: the resource update against an in-process web server, then Lua and the cache.
/// </summary>
public class GameStartTests {
    /// <summary>
    /// Gives the lowercase hex MD5 of the UTF-8 text, the form the file lists use after '|'.
    /// </summary>
    static string Md5(string text) {
        using (var md5 = System.Security.Cryptography.MD5.Create())
            return string.Concat(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
    }

    static void Local(string path, string content) {
        string file = Util.DataPath + path;
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, content);
    }

    static List<string> Served() {
        return GameHost.ServedQueue.ToList();
    }

    [Fact]
    public void UpdateDownloadsChangedFilesThenStartsLua() {
        GameHost.NewScene();
        AppConst.UpdateMode = true;
        GameHost.Publish("android/data/new.txt", "new");
        GameHost.Publish("android/data/same.txt", "same");
        GameHost.Publish("android/version.txt", "2");
        // new.txt is missing locally and same.txt matches its local hash. version.txt's hash (of
        // "2") differs from the local one (of "1"), which is what lets the update run.
        string list = "data/new.txt|" + Md5("new") + "\ndata/same.txt|" + Md5("same") + "\nversion.txt|" + Md5("2") + "\n";
        GameHost.Publish("android/files.txt", list);
        Local("data/same.txt", "same");
        Local("data/gone.txt", "gone");
        // gone.txt is listed only locally. The expected outcome is that it is deleted and
        // files.txt is replaced by the server's list.
        Local("files.txt", "data/same.txt|" + Md5("same") + "\ndata/gone.txt|x\nversion.txt|" + Md5("1") + "\n");

        GameHost.StartMain();
        Assert.True(GameHost.RunUntil(GameHost.Initialized));

        Assert.Equal("new", File.ReadAllText(Util.DataPath + "data/new.txt"));
        Assert.Equal("2", File.ReadAllText(Util.DataPath + "version.txt"));
        Assert.DoesNotContain("/android/data/same.txt", Served());
        Assert.False(File.Exists(Util.DataPath + "data/gone.txt"));
        Assert.Equal(list, File.ReadAllText(Util.DataPath + "files.txt"));
        Assert.Equal(true, GameHost.RunLua("return GameMgr.initOK")[0]);
        Assert.Equal(1f, GameManager.percent);
        Assert.NotEqual(string.Empty, GameManager.sbStr);
    }

    [Fact]
    public void UnchangedVersionSkipsTheDownload() {
        GameHost.NewScene();
        AppConst.UpdateMode = true;
        GameHost.Publish("android/data/new.txt", "new");
        // version.txt hashes the same on both sides, so only the two list files are expected to be
        // fetched, even though data/new.txt is listed. The log shows "/weburl.txt" without
        // "?type=" because the server records the absolute path.
        GameHost.Publish("android/files.txt", "version.txt|" + Md5("1") + "\ndata/new.txt|" + Md5("new") + "\n");
        Local("files.txt", "version.txt|" + Md5("1") + "\n");
        GameHost.StartMain();
        Assert.True(GameHost.RunUntil(GameHost.Initialized));
        Assert.Equal(new[] { "/weburl.txt", "/android/files.txt" }, Served());
        Assert.False(File.Exists(Util.DataPath + "data/new.txt"));
    }

    [Fact]
    public void FailedRequestsRetryOrReportTheFailure() {
        GameHost.NewScene();
        AppConst.UpdateMode = true;
        var messages = new List<string>();
        AppFacade.Instance.RegisterCommand("UpdateMessage", body => messages.Add((string)body));
        // With weburl.txt gone, the first request gets a 404. The 120 frames at 1/30 s are four
        // seconds of game time in which no retry may arrive.
        File.Delete(Path.Combine(GameHost.ServerRoot, "weburl.txt"));
        GameHost.StartMain();
        Assert.True(GameHost.RunUntil(() => Served().Count == 1));
        GameHost.Frames(30 * 4);
        Assert.Single(Served());
        // The retried weburl.txt now succeeds. No android/files.txt exists in this scene, so that
        // request is expected to end in a failure message with no further retry.
        GameHost.Publish("weburl.txt", GameHost.ServerUrl);
        Assert.True(GameHost.RunUntil(() => messages.Count > 0));

        Assert.Equal(new[] { "/weburl.txt", "/weburl.txt", "/android/files.txt" }, Served());
        Assert.StartsWith("更新失敗", messages[0]);
        GameHost.Frames(30);
        Assert.False(GameHost.Initialized());
    }

    [Fact]
    public void BlankInitCacheEntryIsSkipped() {
        GameHost.NewScene();
        // Adds a blank cache entry to the copy in the downloaded-scripts folder. If the search
        // text were absent, Replace would leave the script unchanged.
        string script = File.ReadAllText(Path.Combine(LuaConst.luaDir, "Manager", "GameMgr.lua"));
        Directory.CreateDirectory(Path.Combine(LuaConst.luaResDir, "Manager"));
        File.WriteAllText(Path.Combine(LuaConst.luaResDir, "Manager", "GameMgr.lua"),
            script.Replace("return \"effect/alleffect\"", "return \"effect/alleffect\", \" \""));
        GameHost.StartMain();
        Assert.True(GameHost.RunUntil(GameHost.Initialized, 5));
        Assert.Equal(1f, GameManager.percent);
    }

    [Fact]
    public void GameManagerFieldsAndCallsFromLua() {
        GameHost.StartGame();
        object[] r = GameHost.RunLua(@"
            gameMgr.word = 'hi'
            gameMgr.maxTotal = 3.9
            local ok, err = pcall(function() gameMgr:CheckExtractResource(1) end)
            return gameMgr.percent, gameMgr.word, gameMgr.maxTotal, ok, err");
        // 3.9 reads back as 3.0, so the assignment truncates. The colon call passes gameMgr plus
        // 1, which the binder counts as two arguments; pcall lets the chunk still return.
        Assert.Equal(1.0, r[0]);
        Assert.Equal("hi", r[1]);
        Assert.Equal(3.0, r[2]);
        Assert.Equal(false, r[3]);
        Assert.Contains("no overload for method takes '2' arguments", (string)r[4]);
    }

    [Fact]
    public void EscapeOnAndroidQuitsAfterInit() {
        GameHost.StartGame();
        Application.platform = RuntimePlatform.Android;
        GameHost.Frames(1);
        Assert.False(Application.isQuitting);
        Input.PressKey(KeyCode.Escape);
        GameHost.Frames(1);
        Assert.True(Application.isQuitting);
    }
}
