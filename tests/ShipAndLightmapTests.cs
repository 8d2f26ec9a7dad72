/*
 * Drives three components only through Lua field writes and method calls. NewShip wires a
 * ShipMoveView to a ship object and an iTweenPath holding the given nodes; it also checks that the
 * view has no Seeker. The ship tests then step frames and check positions along the path and a
 * single arrival callback. The lightmap test saves a prefab's lighting, wipes the scene settings,
 * copies the saved fields into a second component and loads them back from it. The spin test
 * checks type checking on SpinWithMouse.target.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// ShipMoveView, PrefabLightmapData and SpinWithMouse driven from Lua.
/// </summary>
public class ShipAndLightmapTests {
    static ShipMoveView NewShip(out GameObject ship, params Vector3[] nodes) {
        ship = new GameObject("ship");
        var path = new GameObject("path").AddComponent<iTweenPath>();
        path.nodes.AddRange(nodes);
        GameHost.RunLua(@"
            function Keep(go, s, p)
                local v = go:GetComponent('ShipMoveView')
                v.ship, v.ipath = s, p:GetComponent('iTweenPath')
                return go:GetComponent('Seeker')
            end");
        var view = new GameObject("view").AddComponent<ShipMoveView>();
        // Keep returns the view's Seeker, which is nil here because only ShipMoveView was added.
        Assert.Null(GameHost.Lua.CallFunction("Keep", view.gameObject, ship, path.gameObject)[0]);
        return view;
    }

    [Fact]
    public void ShipMovesAlongThePathAndArrivesOnce() {
        GameHost.StartGame();
        var view = NewShip(out GameObject ship, new Vector3(2, 0, 0), new Vector3(2, 2, 0), new Vector3(2, 4, 0));
        GameHost.RunLua(@"
            arrived = 0
            function Go(v)
                v.onarrive = function() arrived = arrived + 1 end
                v:SetTimeAndCount(2, 3)
                v:Play({x = 0, y = 0, z = 0})
                return pcall(function() v.onarrive = 5 end)
            end");
        // The earlier Lua function was accepted as OnArrive, but assigning 5 fails the delegate
        // type check.
        object[] bad = GameHost.Lua.CallFunction("Go", view);
        Assert.Equal(false, bad[0]);
        Assert.Contains("ShipMoveView+OnArrive expected", (string)bad[1]);

        GameHost.Frames(8, 0.125f);
        // The route runs from (0,0,0) through (2,0,0), (2,2,0) and (2,4,0), a length of 6 in 2 s.
        // After 1 s the ship is at distance 3, which is (2,1,0).
        Assert.Equal(new Vector3(2, 1, 0), ship.transform.position);
        Assert.Equal(0.0, GameHost.RunLua("return arrived")[0]);
        GameHost.Frames(8, 0.125f);
        Assert.Equal(new Vector3(2, 4, 0), ship.transform.position);
        GameHost.Frames(8, 0.125f);
        Assert.Equal(new Vector3(2, 4, 0), ship.transform.position);
        // Frames after arrival leave the ship at the last node, and onarrive has fired only once.
        Assert.Equal(1.0, GameHost.RunLua("return arrived")[0]);
    }

    [Fact]
    public void ShipStopsAtNodeCountWithAnOnArriveMadeInLua() {
        GameHost.StartGame();
        var view = NewShip(out GameObject ship, new Vector3(0, 0, 3), new Vector3(0, 0, 6), new Vector3(0, 0, 9));
        GameHost.RunLua(@"
            function Go(v)
                v.onarrive = ShipMoveView.OnArrive(function() done = v.ship end)
                v:SetTimeAndCount(1, 2)
                v:Play({x = 0, y = 0, z = 1})
            end");
        GameHost.Lua.CallFunction("Go", view);
        GameHost.Frames(2, 0.25f);
        // From (0,0,1), a count of 2 gives a route to (0,0,3) and then (0,0,6), a length of 5 in 1
        // s. At 0.5 s the ship is at distance 2.5, which is z 3.5.
        Assert.Equal(new Vector3(0, 0, 3.5f), ship.transform.position);
        Assert.Null(GameHost.RunLua("return done")[0]);
        GameHost.Frames(4, 0.25f);
        Assert.Equal(new Vector3(0, 0, 6), ship.transform.position);
        Assert.Same(ship, GameHost.RunLua("return done")[0]);
    }

    [Fact]
    public void LightmapDataSavesAndRestoresTheScenesLighting() {
        GameHost.StartGame();
        var prefab = new GameObject("prefab");
        var saved = prefab.AddComponent<PrefabLightmapData>();
        var copy = new GameObject("copy").AddComponent<PrefabLightmapData>();
        // The sail is nested under the hull, so the saved renderer list has to reach grandchildren
        // as well as children.
        var r0 = new GameObject("hull").AddComponent<Renderer>();
        var r1 = new GameObject("sail").AddComponent<Renderer>();
        r0.transform.SetParent(prefab.transform);
        r1.transform.SetParent(r0.transform);
        r0.lightmapIndex = 1;
        r0.lightmapScaleOffset = new Vector4(0.5f, 0.5f, 0, 0.5f);
        r1.lightmapIndex = 0;
        r1.lightmapScaleOffset = new Vector4(0.25f, 0.25f, 0.75f, 0);
        Texture2D near0 = new Texture2D(8, 8), far0 = new Texture2D(8, 8), far1 = new Texture2D(8, 8);
        // The second entry has a far map but no near map, and the restore must keep that null.
        LightmapSettings.lightmaps = new[] {
            new LightmapData { lightmapNear = near0, lightmapFar = far0 },
            new LightmapData { lightmapFar = far1 },
        };
        LightmapSettings.lightmapsMode = LightmapsMode.SeparateDirectional;
        RenderSettings.fog = true;
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogColor = new Color(0.2f, 0.3f, 0.4f, 1);
        RenderSettings.fogStartDistance = 10;
        RenderSettings.fogEndDistance = 80;

        GameHost.RunLua(@"
            function Save(go) go:GetComponent('PrefabLightmapData'):SaveData() end
            function CopyAndLoad(a, b)
                b.fogInfo, b.m_RendererInfo, b.lightmapsMode = a.fogInfo, a.m_RendererInfo, a.lightmapsMode
                b.lightmapNear, b.lightmapFar = a.lightmapNear, a.lightmapFar
                b:LoadData()
                return b.lightmapsMode
            end
            function Unload(b) b:UnLoadData() end");
        GameHost.Lua.CallFunction("Save", prefab);
        // Every saved setting is overwritten so that LoadData's restore can be seen.
        LightmapSettings.lightmaps = new[] { new LightmapData() };
        LightmapSettings.lightmapsMode = LightmapsMode.NonDirectional;
        RenderSettings.fog = false;
        RenderSettings.fogMode = FogMode.Exponential;
        RenderSettings.fogEndDistance = 5;
        r0.lightmapIndex = r1.lightmapIndex = -1;
        r0.lightmapScaleOffset = r1.lightmapScaleOffset = new Vector4(1, 1, 0, 0);

        // Copying the serialized fields into a second component shows that LoadData works from
        // those fields alone, without the original.
        object[] r = GameHost.Lua.CallFunction("CopyAndLoad", saved, copy);
        Assert.Equal(LightmapsMode.SeparateDirectional, r[0]);
        Assert.Equal(LightmapsMode.SeparateDirectional, LightmapSettings.lightmapsMode);
        LightmapData[] maps = LightmapSettings.lightmaps;
        // The scene's lightmaps become the copy's own lightmapData array, the same instance.
        Assert.Same(copy.lightmapData, maps);
        Assert.Equal(2, maps.Length);
        Assert.Same(near0, maps[0].lightmapNear);
        Assert.Same(far0, maps[0].lightmapFar);
        Assert.Null(maps[1].lightmapNear);
        Assert.Same(far1, maps[1].lightmapFar);
        Assert.True(RenderSettings.fog);
        Assert.Equal(FogMode.Linear, RenderSettings.fogMode);
        Assert.Equal(new Color(0.2f, 0.3f, 0.4f, 1), RenderSettings.fogColor);
        Assert.Equal(10f, RenderSettings.fogStartDistance);
        Assert.Equal(80f, RenderSettings.fogEndDistance);
        Assert.Equal(1, r0.lightmapIndex);
        Assert.Equal(new Vector4(0.5f, 0.5f, 0, 0.5f), r0.lightmapScaleOffset);
        Assert.Equal(0, r1.lightmapIndex);
        Assert.Equal(new Vector4(0.25f, 0.25f, 0.75f, 0), r1.lightmapScaleOffset);

        GameHost.Lua.CallFunction("Unload", copy);
        // UnLoadData leaves the scene with no lightmaps at all.
        Assert.Empty(LightmapSettings.lightmaps);
    }

    [Fact]
    public void SpinTakesATransformTargetAndASpeed() {
        GameHost.StartGame();
        var spin = new GameObject("spin").AddComponent<SpinWithMouse>();
        GameHost.RunLua(@"
            function Set(spin, go)
                local s = spin:GetComponent('SpinWithMouse')
                local ok, err = pcall(function() s.target = go end)
                s.speed = 0.5
                local before = s.target
                s.target = go:GetComponent('Transform')
                return ok, err, s.speed, before, s.target
            end");
        var model = new GameObject("model");
        object[] r = GameHost.Lua.CallFunction("Set", spin.gameObject, model);
        Assert.Equal(false, r[0]);
        Assert.Contains("UnityEngine.Transform expected", (string)r[1]);
        // Speed comes back as the double Lua stored.
        Assert.Equal(0.5, r[2]);
        Assert.Null(r[3]);
        Assert.Same(model.transform, r[4]);
    }
}
