/*
 * Exposes Pathfinding.FunnelModifier to Lua through toLua. Register declares the class with
 * MonoModifier as its base and binds each static callback below to a Lua name. Each callback reads
 * its arguments from the Lua stack at L, calls into the modifier, pushes any result and returns
 * how many values it pushed. Any exception becomes a Lua error through toluaL_exception. The input
 * and output properties are read-only from Lua because no setter is registered.
 */
using System;
using LuaInterface;

public class Pathfinding_FunnelModifierWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass must come before the RegFunction and RegVar calls, and EndClass must close
		// them, since every registration between the two is attached to this class.
		L.BeginClass(typeof(Pathfinding.FunnelModifier), typeof(Pathfinding.MonoModifier), null);
		L.RegFunction("Apply", Pathfinding_FunnelModifierWrap.Apply);
		L.RegFunction("RunFunnel", Pathfinding_FunnelModifierWrap.RunFunnel);
		// __eq is the Lua metamethod behind ==, and __tostring is used whenever Lua converts the
		// object to a string.
		L.RegFunction("__eq", Pathfinding_FunnelModifierWrap.op_Equality);
		L.RegFunction("__tostring", Pathfinding_FunnelModifierWrap.Lua_ToString);
		L.RegVar("input", Pathfinding_FunnelModifierWrap.get_input, null);
		L.RegVar("output", Pathfinding_FunnelModifierWrap.get_output, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Apply(IntPtr L)
	{
		int result;
		try
		{
			// CheckArgsCount rejects any call that does not have exactly three arguments: the
			// instance, then the path, then the modifier data. A result of 0 means nothing is
			// returned to Lua.
			ToLua.CheckArgsCount(L, 3);
			Pathfinding.FunnelModifier funnelModifier = (Pathfinding.FunnelModifier)ToLua.CheckObject(L, 1, typeof(Pathfinding.FunnelModifier));
			Pathfinding.Path p = (Pathfinding.Path)ToLua.CheckObject(L, 2, typeof(Pathfinding.Path));
			Pathfinding.ModifierData source = (Pathfinding.ModifierData)ToLua.CheckObject(L, 3, typeof(Pathfinding.ModifierData));
			funnelModifier.Apply(p, source);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RunFunnel(IntPtr L)
	{
		int result;
		try
		{
			// RunFunnel is static, so all three stack slots are Vector3 lists and no instance is
			// expected. The boolean it returns is pushed and counted as one result.
			ToLua.CheckArgsCount(L, 3);
			System.Collections.Generic.List<UnityEngine.Vector3> left = (System.Collections.Generic.List<UnityEngine.Vector3>)ToLua.CheckObject(L, 1, typeof(System.Collections.Generic.List<UnityEngine.Vector3>));
			System.Collections.Generic.List<UnityEngine.Vector3> right = (System.Collections.Generic.List<UnityEngine.Vector3>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<UnityEngine.Vector3>));
			System.Collections.Generic.List<UnityEngine.Vector3> path3 = (System.Collections.Generic.List<UnityEngine.Vector3>)ToLua.CheckObject(L, 3, typeof(System.Collections.Generic.List<UnityEngine.Vector3>));
			bool b = Pathfinding.FunnelModifier.RunFunnel(left, right, path3);
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// ToObject, unlike CheckObject, does no type check, so a non-Unity object makes the
			// cast throw and the catch reports it. The comparison uses UnityEngine.Object's ==,
			// under which a destroyed object equals null.
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = lhs == rhs;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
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
	private static int get_input(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			Pathfinding.FunnelModifier funnelModifier = (Pathfinding.FunnelModifier)o;
			Pathfinding.ModifierData input = funnelModifier.input;
			ToLua.Push(L, input);
			result = 1;
		}
		catch (Exception e)
		{
			// If the receiver was nil, the cast succeeds and reading input throws, so the error
			// names the field instead of showing the raw null-reference text.
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index input on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_output(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			Pathfinding.FunnelModifier funnelModifier = (Pathfinding.FunnelModifier)o;
			Pathfinding.ModifierData output = funnelModifier.output;
			ToLua.Push(L, output);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index output on a nil value");
		}
		return result;
	}
}
