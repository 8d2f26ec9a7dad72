/*
 * Tests ViewManager through the Lua global viewMgr, with GetManager used to check its state from
 * C#. Panels go under UIRoot and scenes under TDRoot, and each open call invokes its callback with
 * the new object and the extra arguments. The tests also cover the order queue, depth bands per
 * layer, atlas sharing and unloading, and the heat blur on MainCamera that switches itself off
 * once its fade ends. Lua numbers arrive as double throughout.
 */
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// ViewManager driven from Lua (viewMgr): panels, scenes, the order queue, layers, atlases, and the
/// camera heat blur it turns on. Views come from tests/data/StreamingAssets/panel, atlases from atlas.
/// </summary>
public class ViewTests {
    static ViewManager View { get { return AppFacade.Instance.GetManager<ViewManager>(); } }

    /// <summary>
    /// Reads the UIPanel depth of a GameObject returned from Lua as an object.
    /// </summary>
    static int Depth(object go) { return ((GameObject)go).GetComponent<UIPanel>().depth; }

    [Fact]
    public void OpenPanelFromLuaInstantiatesItUnderUIRootAndCallsBack() {
        GameHost.StartGame();
        // The callback has already run by the time OpenPanel returns, so G and P are set when they
        // are read.
        object[] r = GameHost.RunLua(@"
            viewMgr:OpenPanel('LoginPanel', function(go, p) G, P = go, p end, 'x')
            return G, P, viewMgr:IsOpenView('LoginPanel'), viewMgr:GetOpenPanelCount()");
        var go = (GameObject)r[0];
        Assert.Equal("LoginPanel", go.name);
        Assert.Same(GameObject.Find("UIRoot").transform, go.transform.parent);
        Assert.Equal("x", r[1]);
        Assert.Equal(true, r[2]);
        // The panel count comes back from Lua as a double.
        Assert.Equal(1.0, r[3]);
    }

    [Fact]
    public void PanelsCloseAndTheOverloadsCloseOthersOrWait() {
        GameHost.StartGame();
        // OpenPanel with true closes all other panels; with 0.5 it opens after that many seconds.
        // With a bare 1 and no callback or param, it matches no overload.
        object[] r = GameHost.RunLua(@"
            viewMgr:OpenPanel('LoginPanel', nil, '')
            viewMgr:OpenPanel('BagPanel', nil, '')
            viewMgr:OpenPanel('TipsPanel', nil, '')
            viewMgr:ClosePanel('TipsPanel')
            local afterClose = viewMgr:GetOpenPanelCount()
            viewMgr:CloseAllPanelWithoutSpecial('BagPanel')
            local onlyBag = viewMgr:IsOpenView('BagPanel') and not viewMgr:IsOpenView('LoginPanel')
            viewMgr:OpenPanel('LoginPanel', nil, true, '')
            local closedOthers = not viewMgr:IsOpenView('BagPanel') and viewMgr:GetOpenPanelCount() == 1
            viewMgr:OpenPanel('BagPanel', nil, 0.5, '')
            local ok, err = pcall(viewMgr.OpenPanel, viewMgr, 'BagPanel', 1)
            return afterClose, onlyBag, closedOthers, viewMgr:IsOpenView('BagPanel'), ok, err");
        // Two panels remain after TipsPanel closes, and the delayed BagPanel is not open yet.
        Assert.Equal(new object[] { 2.0, true, true, false, false }, r[..5]);
        Assert.Contains("invalid arguments to method: LuaFramework.ViewManager.OpenPanel", (string)r[5]);
        // Twelve frames is 0.48 s, just short of the 0.5 s delay; two more frames pass it.
        GameHost.Frames(12, 0.04f);
        Assert.False(View.IsOpenView("BagPanel"));
        GameHost.Frames(2, 0.04f);
        Assert.True(View.IsOpenView("BagPanel"));
    }

    [Fact]
    public void ScenesOpenUnderTDRootAndReopenClosesTheOld() {
        GameHost.StartGame();
        object[] r = GameHost.RunLua(@"
            local log = {}
            viewMgr:OpenScene('MainScene', function(go, a, b) S, log[#log + 1] = go, a .. b end, 'a', 'b')
            viewMgr:ReopenNewScene('BattleScene', function(go, p) log[#log + 1] = p end, 'c')
            local reopened = viewMgr:IsOpenView('BattleScene') and not viewMgr:IsOpenView('MainScene')
            viewMgr:OpenPanel('LoginPanel', nil, '')
            viewMgr:CloseAll()
            return S, table.concat(log, ','), reopened, viewMgr:IsOpenView('BattleScene'), viewMgr:GetOpenPanelCount()");
        // ReopenNewScene closed MainScene, so the stored object is destroyed and compares equal to
        // null.
        Assert.True((GameObject)r[0] == null);
        Assert.Equal(new object[] { "ab,c", true, false, 0.0 }, r[1..]);
        // CloseAll closed the scene as well as the panels and removed BattleScene from TDRoot.
        Assert.Null(GameObject.Find("TDRoot/BattleScene"));
    }

    [Fact]
    public void OperOrderQueueRunsItsStepsOneAfterAnother() {
        GameHost.StartGame();
        ViewManager vm = View;
        // Each order holds an action, a view name, a callback and a param. The queue stops at the
        // second order, which has no callback, and stays there until ActionNextOper. Closing
        // passes a nil object to the callback, hence the '-' in the log.
        GameHost.RunLua(@"
            log = {}
            local function step(go, p) log[#log + 1] = p .. (go and '+' or '-') end
            local New = LuaFramework.ViewManager.OperOrder.New
            for _, o in ipairs({
                New(function() viewMgr:OrderOpenPanel() end, 'LoginPanel', step, '1'),
                New(function() waited = true end, nil, nil, nil),
                New(function() viewMgr:OrderOpenScene() end, 'MainScene', step, '2'),
                New(function() viewMgr:OrderClosePanel() end, 'LoginPanel', step, '3'),
            }) do viewMgr:AddOperOrder(o) end
            viewMgr:RunOperOrder()
            function Log() return table.concat(log, ',') end");
        Assert.Equal(true, GameHost.RunLua("return waited")[0]);
        Assert.Equal("1+", GameHost.Lua.CallFunction("Log")[0]);
        Assert.False(vm.IsOpenView("MainScene"));

        GameHost.RunLua("viewMgr:ActionNextOper()");
        Assert.Equal("1+,2+,3-", GameHost.Lua.CallFunction("Log")[0]);
        Assert.True(vm.IsOpenView("MainScene"));
        Assert.False(vm.IsOpenView("LoginPanel"));
    }

    [Fact]
    public void LayersAreBandsOfDepthsInEnumOrder() {
        GameHost.StartGame();
        object[] r = GameHost.RunLua(@"
            viewMgr:OpenPanel('LoginPanel', function(go) A = go end, '')
            viewMgr:OpenPanel('BagPanel', function(go) B = go end, '')
            local panelTop = viewMgr:GetSorting(LuaFramework.LayerType.Panel)
            viewMgr:SetLayer(B, LuaFramework.LayerType.Tips)
            local tips = viewMgr:GetSorting(LuaFramework.LayerType.Tips)
            viewMgr:ShowTips('hello')
            return A, B, panelTop, tips, viewMgr:GetSorting(LuaFramework.LayerType.Panel)");
        // Panel depths start at 100 and Tips depths at 200, in open order.
        Assert.Equal(new object[] { 100, 200 }, new object[] { Depth(r[0]), Depth(r[1]) });
        // GetSorting returns the next free depth in a band: 102 with two panels, then 201 after B
        // moved to Tips, and 101 once B has left Panel.
        Assert.Equal(new object[] { 102.0, 201.0, 101.0 }, r[2..]);
        GameObject tip = GameObject.Find("UIRoot/TipsPanel");
        // ShowTips opens TipsPanel at the Tips band's next free depth, 201, and sets its label.
        Assert.Equal(201, tip.GetComponent<UIPanel>().depth);
        Assert.Equal("hello", tip.GetComponent<UILabel>().text);

        GameHost.RunLua("viewMgr:AdjustLayer(B, 5)");
        Assert.Equal(205, Depth(r[1]));
        GameHost.RunLua("viewMgr:AdjustLayer(B, 500) viewMgr:SetTipPanelOnTop(A)");
        // An offset of 500 is clamped to 299, the top of the Tips band, and SetTipPanelOnTop puts
        // A at 300.
        Assert.Equal(new[] { 299, 300 }, new[] { Depth(r[1]), Depth(r[0]) });
    }

    [Fact]
    public void SpritesTakeAtlasesLoadedOnceAndUnusedFreeOnesGo() {
        GameHost.StartGame();
        UISprite[] s = new UISprite[4];
        for (int i = 0; i < s.Length; i++) s[i] = new GameObject("icon" + i).AddComponent<UISprite>();
        GameHost.RunLua(@"
            function Set(ga, gb, gc, gd)
                local function S(go) return go:GetComponent('UISprite') end
                local a, b, c, d = S(ga), S(gb), S(gc), S(gd)
                viewMgr:SetItemImg('Common', a, 'sword')
                viewMgr:SetItemImg('Common', b, 'shield')
                viewMgr:SetFreeItemImg('Icons', c, 'gem')
                viewMgr:SetFreeItemImg('Items', d, 'ring')
                viewMgr:SetPictureGray(b, true)
                return viewMgr:Find(viewMgr.UIRoot, 'missing/path')
            end");
        object[] r = GameHost.Lua.CallFunction("Set", s[0].gameObject, s[1].gameObject, s[2].gameObject, s[3].gameObject);
        // Find returns nil for a path under UIRoot that does not exist.
        Assert.Null(r[0]);
        Assert.Equal("shield", s[1].spriteName);
        Assert.NotNull(s[0].atlas);
        // Both Common sprites point to the same atlas instance, which is loaded only once.
        Assert.Same(s[0].atlas, s[1].atlas);
        // Only the sprite that was greyed is tinted gray; the other stays white.
        Assert.Equal(Color.gray, s[1].color);
        Assert.Equal(Color.white, s[0].color);

        UIAtlas items = s[3].atlas;
        Object.Destroy(s[3].gameObject);
        GameHost.RunLua("viewMgr:DestroyUnuseAtlas()");
        Assert.True(items == null);
        // DestroyUnuseAtlas drops Items, whose only sprite is gone, and keeps Icons because a live
        // sprite still uses it.
        Assert.Equal(new[] { "Common", "Icons" }, View.atlases.Keys);
        Assert.True(s[2].atlas != null);
    }

    /// <summary>
    /// Reads the heat force from the material of the most recent blit.
    /// </summary>
    static float HeatForce() { return Graphics.lastBlitMaterial.GetFloat("_HeatForce"); }

    [Fact]
    public void ScreenEffectFadesTheHeatBlurInAndSwitchesItselfOff() {
        GameHost.StartGame();
        GameHost.RunLua("viewMgr:EanbleScreenEffect()");
        var blur = GameObject.Find("MainCamera").GetComponent<CameraHeatBlur>();
        GameHost.Frames(3, 0.1f);
        // After 0.3 s the force is partway up, between 0.01 and 0.29.
        Assert.InRange(HeatForce(), 0.01f, 0.29f);
        GameHost.Frames(11, 0.1f);
        Assert.Equal(0.3f, HeatForce(), 4);
        // The force reaches 0.3, and the blur has then turned its own component off.
        Assert.False(blur.enabled);

        GameHost.RunLua("viewMgr:EanbleScreenEffect()");
        Assert.True(blur.enabled);
        // A second call re-enables the existing component rather than adding another.
        Assert.Same(blur, GameObject.Find("MainCamera").GetComponent<CameraHeatBlur>());
        GameHost.Frames(20, 0.1f);
        Assert.False(blur.enabled);

        var cfg = new GameObject("cfg").AddComponent<CameraHeatBlurCfg>();
        cfg.HeatForce = 0.6f;
        cfg.Speed = 4f;
        // ApplyCfg re-enables the blur with a target of 0.6 and speed 4, so the fade takes about
        // 0.4 s instead of 1.4 s.
        cfg.ApplyCfg();
        Assert.True(blur.enabled);
        GameHost.Frames(1, 0.1f);
        Assert.InRange(HeatForce(), 0.3f, 0.59f);
        GameHost.Frames(3, 0.1f);
        Assert.Equal(0.6f, HeatForce(), 4);
        Assert.False(blur.enabled);

        Material mat = Graphics.lastBlitMaterial;
        Object.Destroy(blur);
        // Destroying the blur also destroys the material it blits with.
        Assert.True(mat == null);
    }

    [Fact]
    public void ScreenEffectRemovesItselfWithoutImageEffects() {
        GameHost.StartGame();
        // Without image effect support the blur removes itself. The finally block restores the
        // flag so later tests are not affected.
        SystemInfo.supportsImageEffects = false;
        try {
            GameHost.RunLua("viewMgr:EanbleScreenEffect()");
            Assert.Null(GameObject.Find("MainCamera").GetComponent<CameraHeatBlur>());
        } finally {
            SystemInfo.supportsImageEffects = true;
        }
    }
}
