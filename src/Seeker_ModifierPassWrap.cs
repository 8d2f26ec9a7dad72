public class Seeker_ModifierPassWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every entry must sit between BeginEnum and EndEnum so that it is attached to the
		// ModifierPass table exposed to Lua.
		L.BeginEnum(typeof(Seeker.ModifierPass));
		// No setter is given for any name, so these values are read-only from Lua.
		L.RegVar("PreProcess", get_PreProcess, null);		
		L.RegVar("PostProcessOriginal", get_PostProcessOriginal, null);		
		L.RegVar("PostProcess", get_PostProcess, null);		
		// Lets scripts turn a number they already hold into a ModifierPass when they do not have the
		// name.
		L.RegFunction("IntToEnum", IntToEnum);		
		L.EndEnum();
	}



	/// <summary>
	/// Each getter is a static method marked as a Lua C function callback, so the native Lua
	/// runtime can call it on ahead-of-time compiled platforms.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PreProcess(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Seeker.ModifierPass.PreProcess);
		// Returns how many values were pushed onto the Lua stack, here the single enum value.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PostProcessOriginal(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Seeker.ModifierPass.PostProcessOriginal);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_PostProcess(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, Seeker.ModifierPass.PostProcess);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// lua_tonumber yields 0 when the first argument is missing or not a number, and the int
		// cast drops any fraction toward zero: 3.9 gives 3, -1.5 gives -1.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// The cast does not check the value, so a number with no named member still comes back as
		// a ModifierPass instead of raising an error.
		Seeker.ModifierPass o = (Seeker.ModifierPass)arg0;
		LuaInterface.ToLua.Push(L, o);
		return 1;
	}
}
