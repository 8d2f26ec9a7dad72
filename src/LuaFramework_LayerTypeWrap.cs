/// <summary>
/// Exposes the LayerType enum to Lua through ToLua. Register opens an enum table and attaches a
/// read-only getter for each of the four members plus an IntToEnum converter. Then it closes the
/// table, so every entry has to be registered between BeginEnum and EndEnum. Each getter pushes its
/// fixed member.
/// </summary>
public class LuaFramework_LayerTypeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginEnum(typeof(LuaFramework.LayerType));
		L.RegVar("Scene", get_Scene, null);
		L.RegVar("Panel", get_Panel, null);
		L.RegVar("Tips", get_Tips, null);
		L.RegVar("Top", get_Top, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Scene(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, LuaFramework.LayerType.Scene);
		// The return value is the number of results left on the Lua stack; here it is the one
		// value just pushed.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Panel(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, LuaFramework.LayerType.Panel);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Tips(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, LuaFramework.LayerType.Tips);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Top(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, LuaFramework.LayerType.Top);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// The number is truncated toward zero, so 2.7 gives 2. The enum cast checks nothing, so a
		// number that matches no member still comes back as a LayerType.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		LuaFramework.LayerType o = (LuaFramework.LayerType)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
