/*
 * Builds one pathfinding scene: an AstarPath grid, a Seeker, and a DynamicGridObstacle wall that
 * only takes effect in the graph after a frame has run. Paths are requested from Lua. Find returns
 * the path the completion callback stored, which works because these tests expect StartPath to
 * call back before it returns. Points are read through CrossZ and Length, which measure where and
 * how far a path goes. The tests cover the detour around the wall, bad arguments, a failed search,
 * modifier order, the funnel, and when a moved or destroyed obstacle rewrites the grid.
 */
using System.Collections.Generic;
using System.Linq;
using Pathfinding;
using UnityEngine;
using Xunit;

/// <summary>
/// Pathfinding from Lua: a Seeker on the scene's AstarPath grid (20 x 20 nodes of 1), a wall of
/// DynamicGridObstacle at x 10..11, z 0..15, path modifiers and the funnel.
/// </summary>
public class PathfindingTests {
    /// <summary>
    /// A lies west of the wall and B east of it, both near z 10, so a straight line between them
    /// would cut through the wall.
    /// </summary>
    static readonly Vector3 A = new Vector3(5.2f, 0, 10.3f), B = new Vector3(15.5f, 0, 10.5f);

    static (Seeker, GameObject) Scene() {
        GameHost.StartGame();
        new GameObject("astar").AddComponent<AstarPath>();
        // The box is centred at z 7.5 and is 15 long, so it spans z 0..15 in the column x 10..11.
        GameObject wall = Obstacle(7.5f, 15);
        var seeker = new GameObject("ship").AddComponent<Seeker>();
        // This frame lets the new obstacle mark its cells before any path is searched.
        GameHost.Frames(1);
        GameHost.RunLua(@"
            function Find(go, a, b) local got; go:GetComponent('Seeker'):StartPath(a, b, function(p) got = p end); return got end
            function Note(s) table.insert(Log, s) end");
        return (seeker, wall);
    }

    static GameObject Obstacle(float z, float length) {
        var go = new GameObject("wall");
        go.transform.position = new Vector3(10.5f, 0, z);
        go.AddComponent<BoxCollider>().size = new Vector3(1, 1, length);
        go.AddComponent<DynamicGridObstacle>();
        return go;
    }

    // The path's points, copied (a path the seeker releases goes back to the pool).
    static List<Vector3> Find(Seeker seeker) {
        // Element 0 is the path the callback stored, and it is null if no callback came.
        var p = (Path)GameHost.Lua.CallFunction("Find", seeker.gameObject, A, B)[0];
        return new List<Vector3>(p.vectorPath);
    }

    // Where the path crosses the wall's column.
    static float CrossZ(List<Vector3> path) { return path.First(v => v.x > 10 && v.x < 11).z; }

    /// <summary>
    /// Sums the segment lengths, so a one-point path has length 0.
    /// </summary>
    static float Length(List<Vector3> path) { return Enumerable.Range(1, path.Count - 1).Sum(i => Vector3.Distance(path[i - 1], path[i])); }

    /// <summary>
    /// Reads x, z pairs with y 0; for example V(1, 2, 3, 4) gives (1, 0, 2) and (3, 0, 4), and an
    /// odd last value is dropped.
    /// </summary>
    static List<Vector3> V(params float[] xz) { return Enumerable.Range(0, xz.Length / 2).Select(i => new Vector3(xz[2 * i], 0, xz[2 * i + 1])).ToList(); }

    [Fact]
    public void LuaSeekerFindsItsWayAroundTheWall() {
        var (seeker, _) = Scene();
        List<Vector3> path = Find(seeker);
        Assert.Equal(A, path[0]);
        Assert.Equal(B, path[path.Count - 1]);
        // The path has to go round the wall's open north end, above z 15.
        Assert.True(CrossZ(path) > 15);
        Assert.DoesNotContain(path, v => v.x > 10 && v.x < 11 && v.z < 15);

        GameHost.RunLua(@"
            function Plain(seeker, a, b)
                local p = seeker:StartPath(a, b)
                return p, seeker:GetCurrentPath() == p, seeker:IsDone()
            end
            function Bad(seeker) return pcall(seeker.StartPath, seeker, 1, 2) end");
        // With no callback, StartPath returns a path that is already complete, is the seeker's
        // current path, and leaves IsDone true.
        object[] r = GameHost.Lua.CallFunction("Plain", seeker, A, B);
        Assert.Equal(path, ((Path)r[0]).vectorPath);
        Assert.Equal(true, r[1]);
        Assert.Equal(true, r[2]);
        // Two numbers match no StartPath overload, so the binder raises an error that pcall
        // catches.
        r = GameHost.Lua.CallFunction("Bad", seeker);
        Assert.Equal(false, r[0]);
        Assert.Contains("invalid arguments to method: Seeker.StartPath", (string)r[1]);

        // The wall closed to the grid's edge: the callback still gets the path, failed and empty.
        Obstacle(17.5f, 5);
        // The new block is centred at z 17.5 and is 5 long, so it spans z 15..20 and fills the gap
        // up to the grid's edge at 20.
        GameHost.Frames(1);
        var failed = (Path)GameHost.Lua.CallFunction("Find", seeker.gameObject, A, B)[0];
        Assert.True(failed.error);
        Assert.Empty(failed.vectorPath);
    }

    /// <summary>
    /// Reports its label to Lua's Note each time the seeker applies it, which records the order
    /// modifiers run in.
    /// </summary>
    class Recorder : MonoModifier {
        public string label;
        public override ModifierData input { get { return ModifierData.VectorPath; } }
        public override ModifierData output { get { return ModifierData.VectorPath; } }
        public override void Apply(Path p, ModifierData source) { GameHost.Lua.CallFunction("Note", label); }
    }

    [Fact]
    public void ModifiersRunByPriorityAfterTheDelegatesUntilDisabled() {
        var (seeker, _) = Scene();
        var low = seeker.gameObject.AddComponent<Recorder>();
        low.label = "low";
        var high = seeker.gameObject.AddComponent<Recorder>();
        high.label = "high";
        GameHost.RunLua(@"
            function Pipeline(seeker, low, high, a, b)
                Log = {}
                low.Priority = 1
                high.Priority = 7
                seeker.preProcessPath = function(p) Note('pre') end
                seeker.postProcessPath = function(p) Note('post') end
                seeker:StartPath(a, b, function(p) Note('done') end)
                local first = table.concat(Log, ',')
                Log = {}
                high:OnDisable()
                local p = seeker:StartPath(a, b, nil)
                local second = table.concat(Log, ',')
                Log = {}
                seeker:RunModifiers(Seeker.ModifierPass.PostProcess, p)
                return first, second, table.concat(Log, ',')
            end");
        object[] r = GameHost.Lua.CallFunction("Pipeline", seeker, low, high, A, B);
        // The order is pre delegate, post delegate, modifiers from priority 7 down to 1, then the
        // callback. After OnDisable only low runs, and a nil callback adds nothing. RunModifiers
        // on the PostProcess pass skips the pre delegate.
        Assert.Equal(new object[] { "pre,post,high,low,done", "pre,post,low", "post,low" }, r);
    }

    [Fact]
    public void FunnelPullsTheStringThroughTheCorridor() {
        var (seeker, _) = Scene();
        GameHost.RunLua("function Funnel(l, r, out) return Pathfinding.FunnelModifier.RunFunnel(l, r, out) end");
        // Nodes (0,0) (0,1) (1,1) (2,1) (3,1) (3,2): up, right three, up.
        List<Vector3> left = V(0.5f, 0.5f, 0, 1, 1, 2, 2, 2, 3, 2, 3, 2, 3.5f, 2.5f);
        List<Vector3> right = V(0.5f, 0.5f, 1, 1, 1, 1, 2, 1, 3, 1, 4, 2, 3.5f, 2.5f);
        var corners = new List<Vector3>();
        Assert.Equal(true, GameHost.Lua.CallFunction("Funnel", left, right, corners)[0]);
        // The pulled string keeps the start, bends only at (1, 1) and (3, 2), and ends at the
        // goal.
        Assert.Equal(V(0.5f, 0.5f, 1, 1, 3, 2, 3.5f, 2.5f), corners);
        // With fewer right points than left points the lists no longer pair up, and RunFunnel
        // returns false.
        Assert.Equal(false, GameHost.Lua.CallFunction("Funnel", left, right.GetRange(0, 3), corners)[0]);

        List<Vector3> raw = Find(seeker);
        seeker.gameObject.AddComponent<FunnelModifier>();
        List<Vector3> pulled = Find(seeker);
        Assert.True(pulled.Count < raw.Count && Length(pulled) < Length(raw));
        Assert.Equal(A, pulled[0]);
        Assert.Equal(B, pulled[pulled.Count - 1]);
        // No segment cuts through the wall.
        Assert.All(Enumerable.Range(1, pulled.Count - 1), i => Assert.All(Enumerable.Range(0, 101),
            k => { Vector3 q = Vector3.Lerp(pulled[i - 1], pulled[i], k / 100f); Assert.False(q.x > 10.01f && q.x < 10.99f && q.z < 14.99f); }));
    }

    [Fact]
    public void MovedObstacleUpdatesTheGraphAfterCheckTimeAndFreesItOnDestroy() {
        var (seeker, wall) = Scene();
        var obstacle = wall.GetComponent<DynamicGridObstacle>();
        GameHost.RunLua(@"
            function Set(o, check, err) o.checkTime = check; o.updateError = err end
            function Update(o) o:DoUpdateGraphs() end");
        // With 1-unit nodes, 15.5 is the centre of the first node row above the wall's top at z
        // 15.
        Assert.Equal(15.5f, CrossZ(Find(seeker)));

        // Moved 8 up (now z 8..23), but within checkTime: the graph is as it was.
        GameHost.Lua.CallFunction("Set", obstacle, 100, 2);
        wall.transform.position += new Vector3(0, 0, 8);
        GameHost.Frames(60);
        Assert.Equal(15.5f, CrossZ(Find(seeker)));
        // With checkTime 0.5, one frame is enough. The wall now spans z 8..23, past the grid's
        // edge, so the path goes south and crosses at 7.5, just below it.
        GameHost.Lua.CallFunction("Set", obstacle, 0.5, 2);
        GameHost.Frames(1);
        Assert.Equal(7.5f, CrossZ(Find(seeker)));

        // Moved back by less than updateError: no update, until DoUpdateGraphs is asked for.
        wall.transform.position -= new Vector3(0, 0, 1.5f);
        // A 1.5 move is under updateError 2, so frames alone leave the graph unchanged.
        GameHost.Frames(30);
        Assert.Equal(7.5f, CrossZ(Find(seeker)));
        GameHost.Lua.CallFunction("Update", obstacle);
        // The wall now spans z 6.5..21.5, so the crossing moves to the node centre at 5.5.
        Assert.Equal(5.5f, CrossZ(Find(seeker)));

        Object.Destroy(wall);
        // Destroying the wall frees its cells, and the path crosses at the goal row's centre of
        // 10.5.
        Assert.Equal(10.5f, CrossZ(Find(seeker)));
    }
}
