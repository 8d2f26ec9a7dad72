/*
 * Checks the Lua bridge from both sides: enum values read from Lua come back as boxed enum
 * members, and wrapped Unity components compare and print through their metatable. It also checks
 * that the simulated frame loop runs Invoke, coroutines and OnDestroy. Each test resets the game
 * through GameHost, defines Lua globals with RunLua, then calls them by name with
 * GameHost.Lua.CallFunction.
 */
using System.Collections;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// The Lua join (LuaManager's state, bound by LuaBinder) and the frame loop the game runs on.
/// </summary>
public class LuaJoinTests {
    [Fact]
    public void EnumsFromLuaArriveAsTheirValues() {
        GameHost.StartGame();
        // IntToEnum(3) looks up the member by its underlying value, so both results arrive as
        // EaseType and not as numbers.
        object[] r = GameHost.RunLua("return iTween.EaseType.easeOutBack, iTween.EaseType.IntToEnum(3)");
        Assert.Equal(iTween.EaseType.easeOutBack, r[0]);
        Assert.Equal((iTween.EaseType)3, r[1]);
    }

    [Fact]
    public void UnityObjectsCompareAndPrintThroughTheirWraps() {
        GameHost.StartGame();
        var m = new GameObject("sdk").AddComponent<IOSSDKManager>();
        var other = new GameObject("other").AddComponent<IOSSDKManager>();
        // Keep stores both components in the globals M and O, so later calls compare the same two
        // wraps.
        GameHost.RunLua(@"
            function Keep(m, other) M, O = m:GetComponent('IOSSDKManager'), other:GetComponent('IOSSDKManager') end
            function TestEq() return tostring(M), M == O end
            function TestBadEq() return pcall(getmetatable(M).__eq, M) end");
        GameHost.Lua.CallFunction("Keep", m.gameObject, other.gameObject);
        object[] before = GameHost.Lua.CallFunction("TestEq");
        Assert.Equal(m.ToString(), before[0]);
        Assert.Equal(false, before[1]);

        Object.Destroy(m);
        Object.Destroy(other);
        // Once both components are destroyed, Lua's == on the two wraps reports them equal.
        Assert.Equal(true, GameHost.Lua.CallFunction("TestEq")[1]);

        // Calling __eq with only one operand fails inside pcall, and the message names the
        // argument count the overloads rejected.
        object[] bad = GameHost.Lua.CallFunction("TestBadEq");
        Assert.Equal(false, bad[0]);
        Assert.Contains("no overload for method takes '1' arguments", (string)bad[1]);
        // After the caught error the state still runs chunks, and Lua numbers come back as double.
        Assert.Equal(2.0, GameHost.RunLua("return 1 + 1")[0]);
    }

    /// <summary>
    /// Counts each callback so the test can tell when the frame loop fired it.
    /// </summary>
    class Probe : MonoBehaviour {
        public int invoked, resumed, destroyed;
        void Ping() { invoked++; }
        IEnumerator Wait() { yield return new WaitForSeconds(1f); resumed++; }
        public void Begin() { Invoke("Ping", 0.5f); StartCoroutine(Wait()); }
        void OnDestroy() { destroyed++; }
    }

    [Fact]
    public void FrameLoopRunsInvokesCoroutinesAndDestroy() {
        GameHost.NewScene();
        var probe = new GameObject("probe").AddComponent<Probe>();
        probe.Begin();
        // Ten frames of 0.04 s is 0.4 s, which is short of the 0.5 s Invoke delay.
        GameHost.Frames(10, 0.04f);
        Assert.Equal(0, probe.invoked);
        // Fourteen frames is 0.56 s, so Ping has run once but the 1 s wait is not over.
        GameHost.Frames(4, 0.04f);
        Assert.Equal(1, probe.invoked);
        Assert.Equal(0, probe.resumed);
        // Twenty-nine frames is 1.16 s, which is past the coroutine's one-second wait.
        GameHost.Frames(15, 0.04f);
        Assert.Equal(1, probe.resumed);
        Object.Destroy(probe.gameObject);
        Object.Destroy(probe);
        // OnDestroy counts once, although both the GameObject and the component were destroyed.
        Assert.Equal(1, probe.destroyed);
        Assert.True(probe == null);
    }
}
