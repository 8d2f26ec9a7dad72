/*
 * Exposes the pathfinding Seeker component to Lua through the ToLua binding layer. Register must
 * be called once with a LuaState to build the Lua class table that maps each Lua-visible name to
 * one of the static callbacks below. Every callback reads its arguments from the Lua stack, with
 * the Seeker itself in slot 1. It then calls the matching Seeker member, pushes any result and
 * returns how many values it pushed. Exceptions inside a callback become Lua errors through
 * toluaL_exception instead of escaping into native code. Delegate-typed arguments and fields
 * accept either a plain Lua function, which is wrapped by DelegateFactory, or an existing
 * OnPathDelegate object.
 */
using System;
using LuaInterface;

public class SeekerWrap
{
	/// <summary>
	/// BeginClass names MonoBehaviour as the base type, so Lua lookups that miss here can fall
	/// through to the base's bindings. Every RegFunction and RegVar call must sit between
	/// BeginClass and EndClass so that it lands in this class table.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(Seeker), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("GetCurrentPath", GetCurrentPath);
		L.RegFunction("OnDestroy", OnDestroy);
		L.RegFunction("ReleaseClaimedPath", ReleaseClaimedPath);
		L.RegFunction("RegisterModifier", RegisterModifier);
		L.RegFunction("DeregisterModifier", DeregisterModifier);
		L.RegFunction("PostProcess", PostProcess);
		L.RegFunction("RunModifiers", RunModifiers);
		L.RegFunction("IsDone", IsDone);
		L.RegFunction("GetNewPath", GetNewPath);
		L.RegFunction("StartPath", StartPath);
		L.RegFunction("OnDrawGizmos", OnDrawGizmos);
		// "__eq" and "__tostring" are Lua metamethod names. With them, == between two Seeker
		// userdata and tostring(seeker) run op_Equality and Lua_ToString.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", Lua_ToString);
		// Each RegVar pairs a getter and a setter, so a Lua read such as seeker.drawGizmos calls
		// the get_ method and an assignment calls the set_ method.
		L.RegVar("drawGizmos", get_drawGizmos, set_drawGizmos);
		L.RegVar("detailedGizmos", get_detailedGizmos, set_detailedGizmos);
		L.RegVar("startEndModifier", get_startEndModifier, set_startEndModifier);
		L.RegVar("traversableTags", get_traversableTags, set_traversableTags);
		L.RegVar("tagPenalties", get_tagPenalties, set_tagPenalties);
		L.RegVar("pathCallback", get_pathCallback, set_pathCallback);
		L.RegVar("preProcessPath", get_preProcessPath, set_preProcessPath);
		L.RegVar("postProcessPath", get_postProcessPath, set_postProcessPath);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as a callback that native Lua code may invoke, which
	/// ahead-of-time compiled platforms need for delegates handed to native code.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetCurrentPath(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one argument is expected, the Seeker passed by colon-call syntax.
			// CheckObject raises an error if slot 1 holds anything other than a Seeker.
			ToLua.CheckArgsCount(L, 1);
			Seeker seeker = (Seeker)ToLua.CheckObject(L, 1, typeof(Seeker));
			Pathfinding.Path currentPath = seeker.GetCurrentPath();
			ToLua.PushObject(L, currentPath);
			// The return value tells Lua how many results were pushed: 1 here, 0 for the void
			// methods.
			result = 1;
		}
		catch (Exception ex)
		{
			// Any failure, including the argument checks above, is turned into a Lua error
			// carrying the exception, and the value toluaL_exception returns is handed back to
			// Lua.
			result = LuaDLL.toluaL_exception(L, ex, null);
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
			Seeker seeker = (Seeker)ToLua.CheckObject(L, 1, typeof(Seeker));
			// Calling this from Lua runs the component's teardown code at once, outside Unity's
			// normal destruction path.
			seeker.OnDestroy();
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ReleaseClaimedPath(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Seeker seeker = (Seeker)ToLua.CheckObject(L, 1, typeof(Seeker));
			seeker.ReleaseClaimedPath();
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RegisterModifier(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Seeker seeker = (Seeker)ToLua.CheckObject(L, 1, typeof(Seeker));
			// Slot 2 must hold a C# object that CheckObject accepts as an IPathModifier. This
			// object is then passed to Seeker.RegisterModifier.
			Pathfinding.IPathModifier modifciation = (Pathfinding.IPathModifier)ToLua.CheckObject(L, 2, typeof(Pathfinding.IPathModifier));
			seeker.RegisterModifier(modifciation);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DeregisterModifier(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Seeker seeker = (Seeker)ToLua.CheckObject(L, 1, typeof(Seeker));
			Pathfinding.IPathModifier modifier = (Pathfinding.IPathModifier)ToLua.CheckObject(L, 2, typeof(Pathfinding.IPathModifier));
			seeker.DeregisterModifier(modifier);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PostProcess(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Seeker seeker = (Seeker)ToLua.CheckObject(L, 1, typeof(Seeker));
			Pathfinding.Path path = (Pathfinding.Path)ToLua.CheckObject(L, 2, typeof(Pathfinding.Path));
			seeker.PostProcess(path);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RunModifiers(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Seeker seeker = (Seeker)ToLua.CheckObject(L, 1, typeof(Seeker));
			// The pass is fetched as a boxed Seeker.ModifierPass via CheckObject rather than
			// through a number conversion. Slots 2 and 3 must appear in the order pass, then path.
			Seeker.ModifierPass subphase = (Seeker.ModifierPass)ToLua.CheckObject(L, 2, typeof(Seeker.ModifierPass));
			Pathfinding.Path p = (Pathfinding.Path)ToLua.CheckObject(L, 3, typeof(Pathfinding.Path));
			seeker.RunModifiers(subphase, p);
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int IsDone(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Seeker seeker = (Seeker)ToLua.CheckObject(L, 1, typeof(Seeker));
			bool b = seeker.IsDone();
			// The C# bool becomes a Lua boolean, so Lua code can poll seeker:IsDone() directly in
			// a condition.
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetNewPath(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Seeker seeker = (Seeker)ToLua.CheckObject(L, 1, typeof(Seeker));
			// Only the argument count is checked before this point. Converting start and end from
			// slots 2 and 3 depends entirely on ToVector3.
			UnityEngine.Vector3 start = ToLua.ToVector3(L, 2);
			UnityEngine.Vector3 end = ToLua.ToVector3(L, 3);
			Pathfinding.ABPath newPath = seeker.GetNewPath(start, end);
			ToLua.PushObject(L, newPath);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int StartPath(IntPtr L)
	{
		int result;
		try
		{
			// Overloads are resolved by argument count plus a runtime type check, tried in order,
			// and the first match wins. For example, seeker:StartPath(a, b, fn) gives count 4. The
			// second branch fails because slot 2 is a Vector3, not a Path, so the third branch
			// runs.
			int count = LuaDLL.lua_gettop(L);
			if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(Seeker), typeof(UnityEngine.Vector3), typeof(UnityEngine.Vector3)))
			{
				// ToObject is used instead of CheckObject because CheckTypes has already confirmed
				// the type of every slot.
				Seeker seeker = (Seeker)ToLua.ToObject(L, 1);
				UnityEngine.Vector3 start = ToLua.ToVector3(L, 2);
				UnityEngine.Vector3 end = ToLua.ToVector3(L, 3);
				Pathfinding.Path o = seeker.StartPath(start, end);
				ToLua.PushObject(L, o);
				result = 1;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(Seeker), typeof(Pathfinding.Path), typeof(OnPathDelegate), typeof(int)))
			{
				Seeker seeker = (Seeker)ToLua.ToObject(L, 1);
				Pathfinding.Path path = (Pathfinding.Path)ToLua.ToObject(L, 2);
				OnPathDelegate callback = null;
				// A Lua function in slot 3 is wrapped into a new OnPathDelegate. Any other value
				// is cast directly to an existing delegate object.
				LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
				if (luaTypes != LuaTypes.LUA_TFUNCTION)
				{
					callback = (OnPathDelegate)ToLua.ToObject(L, 3);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 3);
					// DelegateFactory builds a C# OnPathDelegate whose invocation calls back into
					// the Lua function, so completion can be handled in Lua.
					callback = (DelegateFactory.CreateDelegate(typeof(OnPathDelegate), func) as OnPathDelegate);
				}
				// lua_tonumber yields a double, and the cast truncates toward zero, so 3.9 becomes
				// 3.
				int graphMask = (int)LuaDLL.lua_tonumber(L, 4);
				Pathfinding.Path o = seeker.StartPath(path, callback, graphMask);
				ToLua.PushObject(L, o);
				result = 1;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(Seeker), typeof(UnityEngine.Vector3), typeof(UnityEngine.Vector3), typeof(OnPathDelegate)))
			{
				Seeker seeker = (Seeker)ToLua.ToObject(L, 1);
				UnityEngine.Vector3 start = ToLua.ToVector3(L, 2);
				UnityEngine.Vector3 end = ToLua.ToVector3(L, 3);
				OnPathDelegate callback = null;
				LuaTypes luaTypes = LuaDLL.lua_type(L, 4);
				if (luaTypes != LuaTypes.LUA_TFUNCTION)
				{
					callback = (OnPathDelegate)ToLua.ToObject(L, 4);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 4);
					callback = (DelegateFactory.CreateDelegate(typeof(OnPathDelegate), func) as OnPathDelegate);
				}
				// With no graph mask argument, this overload leaves the mask to Seeker.StartPath's
				// own handling.
				Pathfinding.Path o = seeker.StartPath(start, end, callback);
				ToLua.PushObject(L, o);
				result = 1;
			}
			else if (count == 5 && TypeChecker.CheckTypes(L, 1, typeof(Seeker), typeof(UnityEngine.Vector3), typeof(UnityEngine.Vector3), typeof(OnPathDelegate), typeof(int)))
			{
				Seeker seeker = (Seeker)ToLua.ToObject(L, 1);
				UnityEngine.Vector3 start = ToLua.ToVector3(L, 2);
				UnityEngine.Vector3 end = ToLua.ToVector3(L, 3);
				OnPathDelegate callback = null;
				LuaTypes luaTypes = LuaDLL.lua_type(L, 4);
				if (luaTypes != LuaTypes.LUA_TFUNCTION)
				{
					callback = (OnPathDelegate)ToLua.ToObject(L, 4);
				}
				else
				{
					LuaFunction func = ToLua.ToLuaFunction(L, 4);
					callback = (DelegateFactory.CreateDelegate(typeof(OnPathDelegate), func) as OnPathDelegate);
				}
				// The mask in slot 5 goes through the same double-to-int truncation as in the
				// four-argument path overload.
				int graphMask = (int)LuaDLL.lua_tonumber(L, 5);
				Pathfinding.Path o = seeker.StartPath(start, end, callback, graphMask);
				ToLua.PushObject(L, o);
				result = 1;
			}
			else
			{
				// No overload matched on count and types, for example two or six arguments.
				// luaL_throw raises a Lua error naming the method.
				result = LuaDLL.luaL_throw(L, "invalid arguments to method: Seeker.StartPath");
			}
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int OnDrawGizmos(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Seeker seeker = (Seeker)ToLua.CheckObject(L, 1, typeof(Seeker));
			seeker.OnDrawGizmos();
			result = 0;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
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
			// ToObject is not type-checked, so the cast throws for values that are not
			// UnityEngine.Object, and the catch then reports that failure. The comparison uses
			// UnityEngine.Object's overloaded ==, which treats a destroyed object as equal to
			// null.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception ex)
		{
			result = LuaDLL.toluaL_exception(L, ex, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Lua_ToString(IntPtr L)
	{
		// This callback has no try/catch. A nil or non-object slot 1 pushes nil instead of raising
		// an error.
		object obj = ToLua.ToObject(L, 1);
		int result;
		if (obj != null)
		{
			// The text comes from the object's own ToString override, or from the default
			// type-name form if there is none.
			LuaDLL.lua_pushstring(L, obj.ToString());
			result = 1;
		}
		else
		{
			LuaDLL.lua_pushnil(L);
			result = 1;
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_drawGizmos(IntPtr L)
	{
		// obj is declared outside the try so the catch block can tell a nil self from other
		// failures. Casting null to Seeker succeeds, and the NullReferenceException comes from the
		// member access that follows.
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			bool drawGizmos = seeker.drawGizmos;
			LuaDLL.lua_pushboolean(L, drawGizmos);
			result = 1;
		}
		catch (Exception e)
		{
			// When self is nil, the message imitates Lua's own "attempt to index" error. Otherwise
			// the exception's own message is passed on.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index drawGizmos on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_detailedGizmos(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			bool detailedGizmos = seeker.detailedGizmos;
			LuaDLL.lua_pushboolean(L, detailedGizmos);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index detailedGizmos on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_startEndModifier(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			Pathfinding.StartEndModifier startEndModifier = seeker.startEndModifier;
			// PushObject hands the modifier object to Lua, so Lua can read or change its members
			// through that object.
			ToLua.PushObject(L, startEndModifier);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index startEndModifier on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_traversableTags(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			int traversableTags = seeker.traversableTags;
			// The tag field is pushed as a Lua integer. Its set_ counterpart reads it back through
			// luaL_checknumber and a cast to int.
			LuaDLL.lua_pushinteger(L, traversableTags);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index traversableTags on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_tagPenalties(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			int[] tagPenalties = seeker.tagPenalties;
			// The int array is pushed through ToLua's generic Push overload, not through the
			// number-by-number route used for the scalar fields.
			ToLua.Push(L, tagPenalties);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index tagPenalties on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_pathCallback(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			OnPathDelegate pathCallback = seeker.pathCallback;
			// The current delegate, which may be one created earlier from a Lua function, is
			// pushed back to Lua through ToLua.Push.
			ToLua.Push(L, pathCallback);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index pathCallback on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_preProcessPath(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			OnPathDelegate preProcessPath = seeker.preProcessPath;
			ToLua.Push(L, preProcessPath);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index preProcessPath on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_postProcessPath(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			OnPathDelegate postProcessPath = seeker.postProcessPath;
			ToLua.Push(L, postProcessPath);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index postProcessPath on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_drawGizmos(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			// luaL_checkboolean raises an error if slot 2 is not a boolean. Truthy values such as
			// 1 or a string are not accepted.
			bool drawGizmos = LuaDLL.luaL_checkboolean(L, 2);
			seeker.drawGizmos = drawGizmos;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index drawGizmos on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_detailedGizmos(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			bool detailedGizmos = LuaDLL.luaL_checkboolean(L, 2);
			seeker.detailedGizmos = detailedGizmos;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index detailedGizmos on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_startEndModifier(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			// The new value in slot 2 must be a Pathfinding.StartEndModifier, because CheckObject
			// rejects other types before the field changes.
			Pathfinding.StartEndModifier startEndModifier = (Pathfinding.StartEndModifier)ToLua.CheckObject(L, 2, typeof(Pathfinding.StartEndModifier));
			seeker.startEndModifier = startEndModifier;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index startEndModifier on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_traversableTags(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			// The number is truncated to int, so assigning 5.7 from Lua stores 5. A non-number in
			// slot 2 raises an error before the field changes.
			int traversableTags = (int)LuaDLL.luaL_checknumber(L, 2);
			seeker.traversableTags = traversableTags;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index traversableTags on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_tagPenalties(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			// CheckNumberArray converts the Lua value in slot 2 into a new int[]. The field is
			// then replaced with that array, not merged with the old one.
			int[] tagPenalties = ToLua.CheckNumberArray<int>(L, 2);
			seeker.tagPenalties = tagPenalties;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index tagPenalties on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_pathCallback(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			OnPathDelegate pathCallback;
			// As in StartPath, a Lua function is wrapped into a delegate. Any other value must
			// pass CheckObject as an OnPathDelegate.
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				pathCallback = (OnPathDelegate)ToLua.CheckObject(L, 2, typeof(OnPathDelegate));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				pathCallback = (DelegateFactory.CreateDelegate(typeof(OnPathDelegate), func) as OnPathDelegate);
			}
			// Plain assignment replaces the whole delegate, so any handlers combined earlier on
			// this field are dropped.
			seeker.pathCallback = pathCallback;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index pathCallback on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_preProcessPath(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			OnPathDelegate preProcessPath;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				preProcessPath = (OnPathDelegate)ToLua.CheckObject(L, 2, typeof(OnPathDelegate));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				preProcessPath = (DelegateFactory.CreateDelegate(typeof(OnPathDelegate), func) as OnPathDelegate);
			}
			// The wrapped delegate replaces the previous pre-processing callback outright, and
			// nothing is chained.
			seeker.preProcessPath = preProcessPath;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index preProcessPath on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_postProcessPath(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			Seeker seeker = (Seeker)obj;
			OnPathDelegate postProcessPath;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				postProcessPath = (OnPathDelegate)ToLua.CheckObject(L, 2, typeof(OnPathDelegate));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				postProcessPath = (DelegateFactory.CreateDelegate(typeof(OnPathDelegate), func) as OnPathDelegate);
			}
			// Assigning here likewise overwrites the post-processing callback, so Lua code that
			// wants several handlers must combine them itself.
			seeker.postProcessPath = postProcessPath;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index postProcessPath on a nil value" : e.Message);
		}
		return result;
	}
}
