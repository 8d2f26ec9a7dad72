/// <summary>
/// Exposes the DynamicGridObstacle component to Lua through the ToLua binding layer. Register
/// declares the class and maps Lua names to the static callbacks below. Each callback reads its
/// arguments from the Lua stack at L, calls into the component, pushes any result and returns how
/// many values it pushed. Exceptions thrown inside a callback are passed to toluaL_exception, which
/// turns them into Lua errors.
/// </summary>
public class DynamicGridObstacleWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass bracket the registrations, so every RegFunction and RegVar
		// between them belongs to this class; the second argument names its base type.
		L.BeginClass(typeof(DynamicGridObstacle), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("OnDestroy", OnDestroy);
		L.RegFunction("DoUpdateGraphs", DoUpdateGraphs);
		// __eq and __tostring are Lua metamethods, so == and tostring on these objects in Lua are
		// routed to the callbacks registered here.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		L.RegVar("updateError", get_updateError, set_updateError);
		L.RegVar("checkTime", get_checkTime, set_checkTime);
		L.EndClass();
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnDestroy(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// CheckObject rejects an argument 1 that is not a DynamicGridObstacle; returning 0
			// afterwards tells Lua that nothing was pushed.
			DynamicGridObstacle dynamicGridObstacle = (DynamicGridObstacle)LuaInterface.ToLua.CheckObject(L, 1, typeof(DynamicGridObstacle));
			dynamicGridObstacle.OnDestroy();
			result = 0;
		}
		catch (System.Exception e)
		{
			// The exception is converted into a Lua error instead of unwinding through the native
			// Lua call.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DoUpdateGraphs(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			DynamicGridObstacle dynamicGridObstacle = (DynamicGridObstacle)LuaInterface.ToLua.CheckObject(L, 1, typeof(DynamicGridObstacle));
			dynamicGridObstacle.DoUpdateGraphs();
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
			// Both sides are typed as UnityEngine.Object so that Unity's overloaded == is used,
			// under which a destroyed component compares equal to null.
			UnityEngine.Object x = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool b = x == y;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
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
		// Unlike the other callbacks, this one has no try block; a nil receiver pushes nil instead
		// of raising an error.
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		int result;
		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
			result = 1;
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
			result = 1;
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_updateError(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// If obj is null, this cast still succeeds and the field read throws instead; the
			// catch then reports it as indexing a nil value.
			DynamicGridObstacle dynamicGridObstacle = (DynamicGridObstacle)obj;
			float updateError = dynamicGridObstacle.updateError;
			LuaInterface.LuaDLL.lua_pushnumber(L, updateError);
			result = 1;
		}
		catch (System.Exception e)
		{
			// The custom message is used only when the receiver was nil; any other failure keeps
			// the exception's own message.
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index updateError on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_checkTime(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			DynamicGridObstacle dynamicGridObstacle = (DynamicGridObstacle)obj;
			float checkTime = dynamicGridObstacle.checkTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, checkTime);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index checkTime on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_updateError(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			DynamicGridObstacle dynamicGridObstacle = (DynamicGridObstacle)obj;
			// luaL_checknumber raises an error if argument 2 is not a number. The double is
			// narrowed to float, so 0.1 is stored as about 0.100000001.
			float updateError = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			dynamicGridObstacle.updateError = updateError;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index updateError on a nil value");
		}
		return result;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_checkTime(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			DynamicGridObstacle dynamicGridObstacle = (DynamicGridObstacle)obj;
			// The value goes through the same check and narrowing to float as updateError.
			float checkTime = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			dynamicGridObstacle.checkTime = checkTime;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index checkTime on a nil value");
		}
		return result;
	}
}
