/*
 * Exposes PrefabLightmapData to Lua through the ToLua binding layer. Each static callback receives
 * the Lua state pointer, reads its arguments from the Lua stack, calls or reads/writes the object,
 * pushes any results, and returns how many values it pushed. Register wires these callbacks into a
 * Lua class table named after PrefabLightmapData, with View as its base type. Every callback
 * except Lua_ToString catches exceptions and turns them into Lua errors instead of letting them
 * escape into native code.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class PrefabLightmapDataWrap{

	/// <summary>
	/// The MonoPInvokeCallback attribute lets ahead-of-time compiled Unity builds call this static
	/// method from native Lua code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int LoadData(IntPtr L)
	{
		try
		{
			// A Lua method call such as obj:LoadData() passes the object as the only argument, so
			// exactly one stack value is required and anything else is reported as an error.
			ToLua.CheckArgsCount(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)ToLua.CheckObject(L, 1, typeof(PrefabLightmapData));
			obj.LoadData();
			// Returning 0 tells Lua that no values were pushed.
			return 0;
		}
		catch(Exception e)
		{
			// The exception is raised as a Lua error, and that call's return value becomes this
			// callback's result.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int UnLoadData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)ToLua.CheckObject(L, 1, typeof(PrefabLightmapData));
			// The call pattern matches LoadData: check for one argument, resolve self, then invoke
			// the method.
			obj.UnLoadData();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SaveData(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)ToLua.CheckObject(L, 1, typeof(PrefabLightmapData));
			// The call pattern matches LoadData: check for one argument, resolve self, then invoke
			// the method.
			obj.SaveData();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject is used instead of CheckObject so either operand may be nil or any object.
			// The casts select UnityEngine.Object's overloaded ==, so a destroyed object compares
			// equal to nil. A non-Unity object makes the cast throw, which the catch turns into a
			// Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			// One boolean is left on the stack as the comparison result.
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		// There is no try block here. A nil or unknown argument yields null, and nil is then
		// pushed instead of a string.
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_fogInfo(IntPtr L)
	{
		// o is declared outside the try so the catch can tell whether self was missing. For
		// example, if Lua passes nil, the cast of null succeeds but reading obj.fogInfo throws.
		// Because o is still null, the catch reports "attempt to index fogInfo on a nil value"
		// instead of the raw exception message.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			PrefabLightmapData.FogInfo ret = obj.fogInfo;
			// FogInfo is pushed with PushValue, whereas the list fields below use PushObject.
			ToLua.PushValue(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fogInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_m_RendererInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			System.Collections.Generic.List<PrefabLightmapData.RendererInfo> ret = obj.m_RendererInfo;
			// The list is handed to Lua as a wrapped object, not converted to a Lua table.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_RendererInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lightmapData(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			UnityEngine.LightmapData[] ret = obj.lightmapData;
			// The array goes through the Push overload for arrays.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapData on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lightmapsMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			UnityEngine.LightmapsMode ret = obj.lightmapsMode;
			// The enum value goes through Push, and set_lightmapsMode reads it back with
			// CheckObject.
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapsMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lightmapNear(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			System.Collections.Generic.List<UnityEngine.Texture2D> ret = obj.lightmapNear;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapNear on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_lightmapFar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			System.Collections.Generic.List<UnityEngine.Texture2D> ret = obj.lightmapFar;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapFar on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_fogInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			// Argument 2 must already hold a FogInfo. Otherwise CheckObject raises a Lua type
			// error before the field is assigned.
			PrefabLightmapData.FogInfo arg0 = (PrefabLightmapData.FogInfo)ToLua.CheckObject(L, 2, typeof(PrefabLightmapData.FogInfo));
			obj.fogInfo = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index fogInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_m_RendererInfo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			System.Collections.Generic.List<PrefabLightmapData.RendererInfo> arg0 = (System.Collections.Generic.List<PrefabLightmapData.RendererInfo>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<PrefabLightmapData.RendererInfo>));
			obj.m_RendererInfo = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index m_RendererInfo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lightmapData(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			// CheckObjectArray converts the second Lua argument into a LightmapData array and
			// rejects values that cannot be converted.
			UnityEngine.LightmapData[] arg0 = ToLua.CheckObjectArray<UnityEngine.LightmapData>(L, 2);
			obj.lightmapData = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapData on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lightmapsMode(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			UnityEngine.LightmapsMode arg0 = (UnityEngine.LightmapsMode)ToLua.CheckObject(L, 2, typeof(UnityEngine.LightmapsMode));
			obj.lightmapsMode = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapsMode on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lightmapNear(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			// The value must already be a wrapped List of Texture2D. A plain Lua table does not
			// pass this check.
			System.Collections.Generic.List<UnityEngine.Texture2D> arg0 = (System.Collections.Generic.List<UnityEngine.Texture2D>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.Texture2D>));
			obj.lightmapNear = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapNear on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_lightmapFar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			PrefabLightmapData obj = (PrefabLightmapData)o;
			System.Collections.Generic.List<UnityEngine.Texture2D> arg0 = (System.Collections.Generic.List<UnityEngine.Texture2D>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.Texture2D>));
			obj.lightmapFar = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index lightmapFar on a nil value" : e.Message);
		}
	}

	public static void Register(LuaState L)
	{
		// BeginClass and EndClass must bracket every registration below. The string names are the
		// names Lua code sees.
		L.BeginClass(typeof(PrefabLightmapData), typeof(View), null);
		L.RegFunction("LoadData", LoadData);
		L.RegFunction("UnLoadData", UnLoadData);
		L.RegFunction("SaveData", SaveData);
		// __eq and __tostring are Lua metamethods, so == and tostring() on wrapped objects go
		// through op_Equality and Lua_ToString.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		// Each RegVar pairs a getter and a setter, so Lua reads and writes of obj.fogInfo map to
		// get_fogInfo and set_fogInfo.
		L.RegVar("fogInfo", get_fogInfo, set_fogInfo);
		L.RegVar("m_RendererInfo", get_m_RendererInfo, set_m_RendererInfo);
		L.RegVar("lightmapData", get_lightmapData, set_lightmapData);
		L.RegVar("lightmapsMode", get_lightmapsMode, set_lightmapsMode);
		L.RegVar("lightmapNear", get_lightmapNear, set_lightmapNear);
		L.RegVar("lightmapFar", get_lightmapFar, set_lightmapFar);
		L.EndClass();
	}
}
