/// <summary>
/// Exposes GameManager to Lua through ToLua. Register declares the class and binds two instance
/// methods, the equality and tostring metamethods, and six static fields, each as a getter/setter
/// pair. Every callback receives the raw Lua state, reads its arguments from stack slots, and
/// returns how many values it pushed back. All callbacks except Lua_ToString wrap their work in
/// try/catch and hand any exception to toluaL_exception. Its result becomes the return value, so a
/// C# failure reaches Lua as a Lua error.
/// </summary>
public class LuaFramework_GameManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Every RegFunction and RegVar call between BeginClass and EndClass is attached to this
		// class, so EndClass must come last; passing Manager as the base type links this class to
		// the one registered for Manager.
		L.BeginClass(typeof(LuaFramework.GameManager), typeof(Manager), null);
		L.RegFunction("CheckExtractResource", CheckExtractResource);
		L.RegFunction("OnResourceInited", OnResourceInited);
		// __eq and __tostring are Lua metamethod names, so == and tostring() applied to a
		// GameManager in Lua are routed to the callbacks below.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		// Each RegVar pairs a getter with a setter; the fields are static, so the getters never
		// read which object the access came through.
		L.RegVar("percent", get_percent, set_percent);
		L.RegVar("word", get_word, set_word);
		L.RegVar("mSTotal", get_mSTotal, set_mSTotal);
		L.RegVar("sbStr", get_sbStr, set_sbStr);
		L.RegVar("maxTotal", get_maxTotal, set_maxTotal);
		L.RegVar("currentIndex", get_currentIndex, set_currentIndex);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CheckExtractResource(System.IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument, the receiver, is required, so Lua must call this with colon
			// syntax; any other count raises an error that the catch reports.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject throws if slot 1 is not a GameManager, and the catch turns that into a
			// Lua error.
			LuaFramework.GameManager gameManager = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			gameManager.CheckExtractResource();
			// Zero means nothing is returned to Lua.
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnResourceInited(System.IntPtr L)
	{
		int result;
		try
		{
			// Same receiver-only, one-argument contract as CheckExtractResource.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.GameManager gameManager = (LuaFramework.GameManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.GameManager));
			gameManager.OnResourceInited();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Both sides are cast to UnityEngine.Object, so comparing against a non-Unity value
			// throws InvalidCastException, which the catch reports.
			UnityEngine.Object lhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so a destroyed object compares equal to null even
			// though the C# reference is still set.
			bool b = lhs == rhs;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			// One value, the boolean, is returned.
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// There is no try/catch here; a null object yields nil rather than an error.
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_percent(System.IntPtr L)
	{
		int result;
		try
		{
			// lua_pushnumber takes a double, so the float widens without loss.
			LuaInterface.LuaDLL.lua_pushnumber(L, LuaFramework.GameManager.percent);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_word(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.GameManager.word);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mSTotal(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushnumber(L, LuaFramework.GameManager.mSTotal);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_sbStr(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.GameManager.sbStr);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_maxTotal(System.IntPtr L)
	{
		int result;
		try
		{
			// maxTotal is pushed as a Lua integer, unlike percent and mSTotal, which go out as
			// numbers.
			LuaInterface.LuaDLL.lua_pushinteger(L, LuaFramework.GameManager.maxTotal);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_currentIndex(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaDLL.lua_pushinteger(L, LuaFramework.GameManager.currentIndex);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_percent(System.IntPtr L)
	{
		int result;
		try
		{
			// Slot 2 holds the assigned value; luaL_checknumber rejects non-numbers, and the
			// returned double is narrowed to float, dropping precision beyond float's.
			float percent = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaFramework.GameManager.percent = percent;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_word(System.IntPtr L)
	{
		int result;
		try
		{
			// CheckString validates slot 2 as a string before it replaces the static field.
			string word = LuaInterface.ToLua.CheckString(L, 2);
			LuaFramework.GameManager.word = word;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mSTotal(System.IntPtr L)
	{
		int result;
		try
		{
			// Narrowed from double to float just like percent.
			float mSTotal = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaFramework.GameManager.mSTotal = mSTotal;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_sbStr(System.IntPtr L)
	{
		int result;
		try
		{
			string sbStr = LuaInterface.ToLua.CheckString(L, 2);
			LuaFramework.GameManager.sbStr = sbStr;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_maxTotal(System.IntPtr L)
	{
		int result;
		try
		{
			// The double is cast to int, which truncates toward zero: 3.9 becomes 3 and -2.7
			// becomes -2.
			int maxTotal = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaFramework.GameManager.maxTotal = maxTotal;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_currentIndex(System.IntPtr L)
	{
		int result;
		try
		{
			// The same truncation toward zero as in set_maxTotal applies here.
			int currentIndex = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			LuaFramework.GameManager.currentIndex = currentIndex;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
