/*
 * Exposes Pathfinding.MonoModifier to Lua through toLua, registered with MonoBehaviour as its
 * base, so Lua can call the modifier's lifecycle methods, pass a path through PreProcess and
 * Apply, and read or set its fields. Register binds each callback to a Lua name. Each callback
 * checks its arguments on the Lua stack at L, forwards to the modifier, pushes any result and
 * returns the count of pushed values. Exceptions are caught and raised as Lua errors via
 * toluaL_exception. seeker and Priority can be read and written, while input and output have only
 * getters.
 */
using System;
using LuaInterface;

public class Pathfinding_MonoModifierWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Pathfinding.MonoModifier), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("OnEnable", Pathfinding_MonoModifierWrap.OnEnable);
		L.RegFunction("OnDisable", Pathfinding_MonoModifierWrap.OnDisable);
		L.RegFunction("Awake", Pathfinding_MonoModifierWrap.Awake);
		L.RegFunction("OnDestroy", Pathfinding_MonoModifierWrap.OnDestroy);
		L.RegFunction("PreProcess", Pathfinding_MonoModifierWrap.PreProcess);
		L.RegFunction("Apply", Pathfinding_MonoModifierWrap.Apply);
		L.RegFunction("__eq", Pathfinding_MonoModifierWrap.op_Equality);
		L.RegFunction("__tostring", Pathfinding_MonoModifierWrap.Lua_ToString);
		// RegVar takes a getter and a setter: Lua reads of seeker and Priority go to the get_
		// callbacks, and writes go to the set_ callbacks.
		L.RegVar("seeker", Pathfinding_MonoModifierWrap.get_seeker, Pathfinding_MonoModifierWrap.set_seeker);
		L.RegVar("Priority", Pathfinding_MonoModifierWrap.get_Priority, Pathfinding_MonoModifierWrap.set_Priority);
		L.RegVar("input", Pathfinding_MonoModifierWrap.get_input, null);
		L.RegVar("output", Pathfinding_MonoModifierWrap.get_output, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnEnable(IntPtr L)
	{
		int result;
		try
		{
			// The lifecycle wrappers take only the instance and return nothing. The wrapper adds
			// no check of the component's state before forwarding, so Lua can run these methods at
			// any time.
			ToLua.CheckArgsCount(L, 1);
			Pathfinding.MonoModifier monoModifier = (Pathfinding.MonoModifier)ToLua.CheckObject(L, 1, typeof(Pathfinding.MonoModifier));
			monoModifier.OnEnable();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDisable(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Pathfinding.MonoModifier monoModifier = (Pathfinding.MonoModifier)ToLua.CheckObject(L, 1, typeof(Pathfinding.MonoModifier));
			monoModifier.OnDisable();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Awake(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Pathfinding.MonoModifier monoModifier = (Pathfinding.MonoModifier)ToLua.CheckObject(L, 1, typeof(Pathfinding.MonoModifier));
			monoModifier.Awake();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDestroy(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Pathfinding.MonoModifier monoModifier = (Pathfinding.MonoModifier)ToLua.CheckObject(L, 1, typeof(Pathfinding.MonoModifier));
			monoModifier.OnDestroy();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PreProcess(IntPtr L)
	{
		int result;
		try
		{
			// PreProcess takes the instance and a Path. The call fails with a Lua error if the
			// argument count is not two or if CheckObject finds a slot holding the wrong type.
			ToLua.CheckArgsCount(L, 2);
			Pathfinding.MonoModifier monoModifier = (Pathfinding.MonoModifier)ToLua.CheckObject(L, 1, typeof(Pathfinding.MonoModifier));
			Pathfinding.Path p = (Pathfinding.Path)ToLua.CheckObject(L, 2, typeof(Pathfinding.Path));
			monoModifier.PreProcess(p);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Apply(IntPtr L)
	{
		int result;
		try
		{
			// Apply takes the same arguments as the FunnelModifier wrapper: the instance, a Path
			// and a ModifierData in slots 1 to 3.
			ToLua.CheckArgsCount(L, 3);
			Pathfinding.MonoModifier monoModifier = (Pathfinding.MonoModifier)ToLua.CheckObject(L, 1, typeof(Pathfinding.MonoModifier));
			Pathfinding.Path p = (Pathfinding.Path)ToLua.CheckObject(L, 2, typeof(Pathfinding.Path));
			Pathfinding.ModifierData source = (Pathfinding.ModifierData)ToLua.CheckObject(L, 3, typeof(Pathfinding.ModifierData));
			monoModifier.Apply(p, source);
			result = 0;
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
			UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object's == treats a destroyed object as equal to null, so Lua's == on
			// two wrapped objects follows Unity's rules rather than plain reference identity.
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
		// There is no try block here. A nil argument yields nil instead of an error, and any other
		// object gives its own ToString text.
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
	private static int get_seeker(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			// The getters use ToObject without a type check. A nil receiver makes the member
			// access throw, and the catch replaces the exception text with an "attempt to index"
			// message naming the field.
			o = ToLua.ToObject(L, 1);
			Pathfinding.MonoModifier monoModifier = (Pathfinding.MonoModifier)o;
			Seeker seeker = monoModifier.seeker;
			ToLua.Push(L, seeker);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index seeker on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Priority(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			Pathfinding.MonoModifier monoModifier = (Pathfinding.MonoModifier)o;
			int priority = monoModifier.Priority;
			LuaDLL.lua_pushinteger(L, priority);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index Priority on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_input(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			Pathfinding.MonoModifier monoModifier = (Pathfinding.MonoModifier)o;
			Pathfinding.ModifierData input = monoModifier.input;
			ToLua.Push(L, input);
			result = 1;
		}
		catch (Exception e)
		{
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
			Pathfinding.MonoModifier monoModifier = (Pathfinding.MonoModifier)o;
			Pathfinding.ModifierData output = monoModifier.output;
			ToLua.Push(L, output);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index output on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_seeker(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			Pathfinding.MonoModifier monoModifier = (Pathfinding.MonoModifier)o;
			// CheckUnityObject verifies that slot 2 holds a Seeker before it is assigned. The
			// receiver in slot 1 is only cast, not type-checked.
			Seeker seeker = (Seeker)ToLua.CheckUnityObject(L, 2, typeof(Seeker));
			monoModifier.seeker = seeker;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index seeker on a nil value");
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_Priority(IntPtr L)
	{
		object o = null;
		int result;
		try
		{
			o = ToLua.ToObject(L, 1);
			Pathfinding.MonoModifier monoModifier = (Pathfinding.MonoModifier)o;
			// luaL_checknumber raises an error on a non-number and returns a double. The int cast
			// truncates toward zero, so 2.9 stores 2 and -1.5 stores -1.
			int priority = (int)LuaDLL.luaL_checknumber(L, 2);
			monoModifier.Priority = priority;
			result = 0;
		}
		catch (Exception e)
		{
			// A nil receiver fails at the assignment to Priority, so the message names Priority
			// just as the getter's does.
			result = LuaDLL.toluaL_exception(L, e, (o != null) ? e.Message : "attempt to index Priority on a nil value");
		}
		return result;
	}
}
