/// <summary>
/// Exposes the iTween.EaseType enum to Lua through the ToLua binding layer. Register opens an enum
/// table on a LuaState, binds each member name to a read-only getter, adds an IntToEnum conversion
/// function, then closes the table. Lua scripts can read these names only after Register has run on
/// their state. Each getter pushes one fixed enum value onto the Lua stack and reports one result,
/// and IntToEnum turns a Lua number into an enum value the same way.
/// </summary>
public class iTween_EaseTypeWrap
{
	/// <summary>
	/// Every RegVar and RegFunction call between BeginEnum and EndEnum attaches to the EaseType
	/// table, so new entries must be added inside that pair.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the table keyed by the enum's type; the registrations that follow attach to it.
		L.BeginEnum(typeof(iTween.EaseType));
		// Each name gets a getter and a null setter, so Lua can read the value but has no setter
		// to assign through. The string is the name Lua code uses and must be paired with the
		// getter that pushes the same member.
		L.RegVar("easeInQuad", get_easeInQuad, null);		
		L.RegVar("easeOutQuad", get_easeOutQuad, null);		
		L.RegVar("easeInOutQuad", get_easeInOutQuad, null);		
		L.RegVar("easeInCubic", get_easeInCubic, null);		
		L.RegVar("easeOutCubic", get_easeOutCubic, null);		
		L.RegVar("easeInOutCubic", get_easeInOutCubic, null);		
		L.RegVar("easeInQuart", get_easeInQuart, null);		
		L.RegVar("easeOutQuart", get_easeOutQuart, null);		
		L.RegVar("easeInOutQuart", get_easeInOutQuart, null);		
		L.RegVar("easeInQuint", get_easeInQuint, null);		
		L.RegVar("easeOutQuint", get_easeOutQuint, null);		
		L.RegVar("easeInOutQuint", get_easeInOutQuint, null);		
		L.RegVar("easeInSine", get_easeInSine, null);		
		L.RegVar("easeOutSine", get_easeOutSine, null);		
		L.RegVar("easeInOutSine", get_easeInOutSine, null);		
		L.RegVar("easeInExpo", get_easeInExpo, null);		
		L.RegVar("easeOutExpo", get_easeOutExpo, null);		
		L.RegVar("easeInOutExpo", get_easeInOutExpo, null);		
		L.RegVar("easeInCirc", get_easeInCirc, null);		
		L.RegVar("easeOutCirc", get_easeOutCirc, null);		
		L.RegVar("easeInOutCirc", get_easeInOutCirc, null);		
		// linear and spring are bound like the eased members; a name's place in this list only
		// sets registration order.
		L.RegVar("linear", get_linear, null);		
		L.RegVar("spring", get_spring, null);		
		L.RegVar("easeInBounce", get_easeInBounce, null);		
		L.RegVar("easeOutBounce", get_easeOutBounce, null);		
		L.RegVar("easeInOutBounce", get_easeInOutBounce, null);		
		L.RegVar("easeInBack", get_easeInBack, null);		
		L.RegVar("easeOutBack", get_easeOutBack, null);		
		L.RegVar("easeInOutBack", get_easeInOutBack, null);		
		L.RegVar("easeInElastic", get_easeInElastic, null);		
		L.RegVar("easeOutElastic", get_easeOutElastic, null);		
		L.RegVar("easeInOutElastic", get_easeInOutElastic, null);		
		L.RegVar("punch", get_punch, null);		
		// Registered as a callable function rather than a variable, giving Lua a way to turn plain
		// numbers into enum values, including numbers no name above covers.
		L.RegFunction("IntToEnum", IntToEnum);		
		// Closes the table opened by BeginEnum, ending this enum's registration.
		L.EndEnum();
	}



	/// <summary>
	/// Marks the static method as a LuaCSFunction that Lua calls back into. Every getter below has
	/// this shape: push one value, then return 1 as the count of results left on the stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInQuad(System.IntPtr L)
	{
		// L here is the raw Lua state pointer handed in by the call, not the LuaState object given
		// to Register; Push converts the enum value into its Lua form.
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInQuad);
		// Returning 1 tells Lua one value was pushed; returning 0 would leave the lookup with no
		// result.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeOutQuad(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeOutQuad);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInOutQuad(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInOutQuad);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInCubic(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInCubic);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeOutCubic(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeOutCubic);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInOutCubic(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInOutCubic);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInQuart(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInQuart);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeOutQuart(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeOutQuart);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInOutQuart(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInOutQuart);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInQuint(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInQuint);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeOutQuint(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeOutQuint);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInOutQuint(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInOutQuint);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInSine(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInSine);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeOutSine(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeOutSine);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInOutSine(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInOutSine);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInExpo(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInExpo);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeOutExpo(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeOutExpo);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInOutExpo(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInOutExpo);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInCirc(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInCirc);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeOutCirc(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeOutCirc);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInOutCirc(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInOutCirc);
		return 1;
	}

	/// <summary>
	/// Same pattern as the eased getters: one fixed value pushed, one result returned.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_linear(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.linear);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_spring(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.spring);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInBounce(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInBounce);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeOutBounce(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeOutBounce);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInOutBounce(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInOutBounce);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInBack(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInBack);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeOutBack(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeOutBack);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInOutBack(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInOutBack);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInElastic(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInElastic);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeOutElastic(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeOutElastic);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_easeInOutElastic(System.IntPtr L)
	{
		LuaInterface.ToLua.Push(L, iTween.EaseType.easeInOutElastic);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_punch(System.IntPtr L)
	{
		// punch is the last named member bound in Register, so this is the last getter reached
		// from a name.
		LuaInterface.ToLua.Push(L, iTween.EaseType.punch);
		return 1;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int IntToEnum(System.IntPtr L)
	{
		// Reads stack slot 1 as a Lua number, a double, and casts it to int, which drops any
		// fraction toward zero; for example 2.9 becomes 2 and -1.5 becomes -1. lua_tonumber gives
		// 0 for a value that is not a number, so such input becomes the enum value 0.
		int arg0 = (int)LuaInterface.LuaDLL.lua_tonumber(L, 1);
		// The cast does not check range, so an int with no matching member still becomes an
		// EaseType holding that number, for example 999.
		iTween.EaseType o = (iTween.EaseType)arg0;
		// Pushes the converted value the same way the named getters push theirs.
		LuaInterface.ToLua.Push(L, o);
		// One result is returned so the Lua caller receives the enum value from the call.
		return 1;
	}
}
