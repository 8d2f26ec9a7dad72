/// <summary>
/// Exposes ViewManager to Lua scripts through ToLua bindings. Register builds the Lua class: each
/// Lua name is bound to a static callback, and four fields are bound as getter/setter pairs. Each
/// callback reads its arguments from the Lua stack, with the ViewManager instance at index 1. It
/// checks the count and types, calls the ViewManager member of the same name, pushes any result and
/// returns how many values it pushed. Exceptions are caught and turned into Lua errors. The
/// callbacks keep no state of their own; everything passes through the stack handle L.
/// </summary>
public class LuaFramework_ViewManagerWrap
{
	/// <summary>
	/// Builds the Lua-side class for ViewManager in the given LuaState. Every RegFunction and
	/// RegVar call attaches to the class opened by BeginClass, so all of them must stay between
	/// BeginClass and EndClass.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Manager is passed as the base type, so ViewManager is registered as deriving from it on
		// the Lua side.
		L.BeginClass(typeof(LuaFramework.ViewManager), typeof(Manager));
		L.RegFunction("SetLayer", SetLayer);
		L.RegFunction("AdjustLayer", AdjustLayer);
		L.RegFunction("GetSorting", GetSorting);
		L.RegFunction("OpenTipsPanel", OpenTipsPanel);
		L.RegFunction("CloseTipsPanel", CloseTipsPanel);
		L.RegFunction("IsOpenView", IsOpenView);
		L.RegFunction("GetOpenPanelCount", GetOpenPanelCount);
		L.RegFunction("OpenPanel", OpenPanel);
		L.RegFunction("ClosePanel", ClosePanel);
		L.RegFunction("CloseAllPanel", CloseAllPanel);
		L.RegFunction("CloseAllPanelWithoutSpecial", CloseAllPanelWithoutSpecial);
		L.RegFunction("OpenScene", OpenScene);
		L.RegFunction("ReopenNewScene", ReopenNewScene);
		L.RegFunction("CloseScene", CloseScene);
		L.RegFunction("CloseAllScene", CloseAllScene);
		L.RegFunction("CloseAll", CloseAll);
		L.RegFunction("AddOperOrder", AddOperOrder);
		L.RegFunction("ActionNextOper", ActionNextOper);
		L.RegFunction("RunOperOrder", RunOperOrder);
		L.RegFunction("EndOperOrder", EndOperOrder);
		L.RegFunction("OrderOpenPanel", OrderOpenPanel);
		L.RegFunction("SetTipPanelOnTop", SetTipPanelOnTop);
		L.RegFunction("OrderClosePanel", OrderClosePanel);
		L.RegFunction("OrderOpenScene", OrderOpenScene);
		L.RegFunction("OrderCloseScene", OrderCloseScene);
		L.RegFunction("CenterScaleBigNomal", CenterScaleBigNomal);
		L.RegFunction("ShowTips", ShowTips);
		L.RegFunction("SetItemImg", SetItemImg);
		L.RegFunction("SetFreeItemImg", SetFreeItemImg);
		L.RegFunction("SetPictureGray", SetPictureGray);
		L.RegFunction("Find", Find);
		L.RegFunction("FindPath", FindPath);
		L.RegFunction("GetAstarPos", GetAstarPos);
		L.RegFunction("GetChildParticleSystem", GetChildParticleSystem);
		L.RegFunction("FreeMemory", FreeMemory);
		L.RegFunction("EanbleScreenEffect", EanbleScreenEffect);
		L.RegFunction("DestroyUnuseAtlas", DestroyUnuseAtlas);
		// Binding the "__eq" metamethod makes Lua's == on two wrapped objects run op_Equality
		// instead of comparing the userdata values directly.
		L.RegFunction("__eq", op_Equality);
		// Binding "__tostring" makes Lua's tostring() on an instance call Lua_ToString.
		L.RegFunction("__tostring", Lua_ToString);
		// Each RegVar pairs a getter with a setter, so Lua reads and writes these as plain fields,
		// for example manager.UIRoot or manager.UIRoot = go.
		L.RegVar("UIRoot", get_UIRoot, set_UIRoot);
		L.RegVar("TDRoot", get_TDRoot, set_TDRoot);
		L.RegVar("mainCamera", get_mainCamera, set_mainCamera);
		L.RegVar("atlases", get_atlases, set_atlases);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback so the Lua runtime can call it under
	/// ahead-of-time compilation. Every callback below carries it for the same reason.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetLayer(System.IntPtr L)
	{
		try
		{
			// Requires exactly three stack values: the instance plus two arguments. A call made
			// with a dot instead of a colon leaves out the instance, so it fails here or at the
			// type checks below.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			// Index 1 holds the receiver, because Lua's colon syntax passes the object first.
			// CheckObject raises a Lua error if that value is not a ViewManager.
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			// The LayerType enum value is read from index 3 as a boxed object and unboxed by the
			// cast.
			LuaFramework.LayerType arg2 = (LuaFramework.LayerType)LuaInterface.ToLua.CheckObject(L, 3, typeof(LuaFramework.LayerType));
			arg0.SetLayer(arg1, arg2);
			// Returning 0 tells Lua that the call produced no results.
			return 0;
		}
		catch (System.Exception e)
		{
			// Any C# exception, from the argument checks or from the ViewManager call, is reported
			// to Lua as an error. It does not unwind through the native caller.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int AdjustLayer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			// luaL_checknumber returns a double, and the cast truncates toward zero, so 2.9
			// becomes 2 and -1.5 becomes -1. A value that is not a number raises a Lua error.
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			arg0.AdjustLayer(arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetSorting(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			LuaFramework.LayerType arg1 = (LuaFramework.LayerType)LuaInterface.ToLua.CheckObject(L, 2, typeof(LuaFramework.LayerType));
			// The int sorting value comes back as a Lua integer. The return of 1 below tells Lua
			// that one value is on the stack.
			int o = arg0.GetSorting(arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OpenTipsPanel(System.IntPtr L)
	{
		try
		{
			// Four values are expected: the instance, a string, a function and another string, in
			// that order.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// Index 3 must be a Lua function. CheckLuaFunction gives the manager a LuaFunction
			// object for it.
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			string arg3 = LuaInterface.ToLua.CheckString(L, 4);
			arg0.OpenTipsPanel(arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CloseTipsPanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// The single string argument is passed on unchanged. No result is pushed.
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			arg0.CloseTipsPanel(arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int IsOpenView(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// The bool from the manager is pushed as a Lua boolean, so Lua receives true or false.
			bool o = arg0.IsOpenView(arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetOpenPanelCount(System.IntPtr L)
	{
		try
		{
			// Only the instance is expected. Any extra argument fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			int o = arg0.GetOpenPanelCount();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OpenPanel(System.IntPtr L)
	{
		try
		{
			// OpenPanel has three C# overloads, so the wrapper chooses one from the number of
			// stack values and their Lua types.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Four values matching (instance, string, function, string) select the three-parameter
			// overload.
			if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.ViewManager), typeof(string), typeof(LuaInterface.LuaFunction), typeof(string)))
			{
				// CheckTypes has already matched every slot, so the unchecked To* readers are used
				// here instead of the Check* forms.
				LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.ToLuaFunction(L, 3);
				string arg3 = LuaInterface.ToLua.ToString(L, 4);
				arg0.OpenPanel(arg1, arg2, arg3);
				return 0;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.ViewManager), typeof(string), typeof(LuaInterface.LuaFunction), typeof(bool), typeof(string)))
			{
				// Five values with a boolean at index 4 select the bool overload. This test runs
				// before the float test, so a boolean never reaches the number branch.
				LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.ToLuaFunction(L, 3);
				bool arg3 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
				string arg4 = LuaInterface.ToLua.ToString(L, 5);
				arg0.OpenPanel(arg1, arg2, arg3, arg4);
				return 0;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.ViewManager), typeof(string), typeof(LuaInterface.LuaFunction), typeof(float), typeof(string)))
			{
				// Five values with a number at index 4 select the float overload. lua_tonumber
				// yields a double that is narrowed to float, so 0.1 becomes the nearest float
				// value.
				LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.ToLuaFunction(L, 3);
				float arg3 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				string arg4 = LuaInterface.ToLua.ToString(L, 5);
				arg0.OpenPanel(arg1, arg2, arg3, arg4);
				return 0;
			}
			else
			{
				// Any other count or mix of types, such as three values or a string at index 4,
				// ends in a Lua error that names the method.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.ViewManager.OpenPanel");
			}
		}
		catch (System.Exception e)
		{
			// Exceptions thrown inside the chosen overload are turned into Lua errors, the same as
			// in the single-signature wrappers.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ClosePanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			arg0.ClosePanel(arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CloseAllPanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			arg0.CloseAllPanel();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CloseAllPanelWithoutSpecial(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			arg0.CloseAllPanelWithoutSpecial(arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OpenScene(System.IntPtr L)
	{
		try
		{
			// OpenScene has two overloads, told apart only by the count: four values, or five with
			// an extra trailing string.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.ViewManager), typeof(string), typeof(LuaInterface.LuaFunction), typeof(string)))
			{
				LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.ToLuaFunction(L, 3);
				string arg3 = LuaInterface.ToLua.ToString(L, 4);
				arg0.OpenScene(arg1, arg2, arg3);
				return 0;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.ViewManager), typeof(string), typeof(LuaInterface.LuaFunction), typeof(string), typeof(string)))
			{
				// In the five-value form, the strings at index 4 and index 5 are passed to the
				// four-parameter overload.
				LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.ToLuaFunction(L, 3);
				string arg3 = LuaInterface.ToLua.ToString(L, 4);
				string arg4 = LuaInterface.ToLua.ToString(L, 5);
				arg0.OpenScene(arg1, arg2, arg3, arg4);
				return 0;
			}
			else
			{
				// A count other than 4 or 5, or a slot of the wrong type, raises a Lua error
				// instead of calling either overload.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.ViewManager.OpenScene");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ReopenNewScene(System.IntPtr L)
	{
		try
		{
			// The dispatch has the same shape as OpenScene: four values call the three-parameter
			// overload, and five values call the four-parameter one.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.ViewManager), typeof(string), typeof(LuaInterface.LuaFunction), typeof(string)))
			{
				LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.ToLuaFunction(L, 3);
				string arg3 = LuaInterface.ToLua.ToString(L, 4);
				arg0.ReopenNewScene(arg1, arg2, arg3);
				return 0;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(LuaFramework.ViewManager), typeof(string), typeof(LuaInterface.LuaFunction), typeof(string), typeof(string)))
			{
				LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.ToObject(L, 1);
				string arg1 = LuaInterface.ToLua.ToString(L, 2);
				LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.ToLuaFunction(L, 3);
				string arg3 = LuaInterface.ToLua.ToString(L, 4);
				string arg4 = LuaInterface.ToLua.ToString(L, 5);
				// The extra string at index 5 is the only difference from the four-value branch.
				arg0.ReopenNewScene(arg1, arg2, arg3, arg4);
				return 0;
			}
			else
			{
				// Any other argument shape raises a Lua error that names ReopenNewScene.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.ViewManager.ReopenNewScene");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CloseScene(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// The scene name string at index 2 is the only argument besides the instance.
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			arg0.CloseScene(arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CloseAllScene(System.IntPtr L)
	{
		try
		{
			// Takes only the instance and pushes nothing back.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			arg0.CloseAllScene();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CloseAll(System.IntPtr L)
	{
		try
		{
			// Like CloseAllScene, this takes the instance alone and returns no values to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			arg0.CloseAll();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int AddOperOrder(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// Index 2 must hold a ViewManager.OperOrder object. CheckObject raises a Lua error for
			// any other type, including nil.
			LuaFramework.ViewManager.OperOrder arg1 = (LuaFramework.ViewManager.OperOrder)LuaInterface.ToLua.CheckObject(L, 2, typeof(LuaFramework.ViewManager.OperOrder));
			arg0.AddOperOrder(arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ActionNextOper(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// Takes no arguments beyond the instance and returns nothing. Any ordering rules live
			// in ViewManager itself.
			arg0.ActionNextOper();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int RunOperOrder(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// Takes the instance only and pushes no result.
			arg0.RunOperOrder();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int EndOperOrder(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// Takes the instance only and pushes no result.
			arg0.EndOperOrder();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OrderOpenPanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// Takes the instance only. The call returns no values to Lua.
			arg0.OrderOpenPanel();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetTipPanelOnTop(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// The GameObject at index 2 is checked with CheckUnityObject, so a value of another
			// Unity type is rejected.
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			arg0.SetTipPanelOnTop(arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OrderClosePanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// Takes the instance only and pushes nothing.
			arg0.OrderClosePanel();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OrderOpenScene(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// Takes the instance only and pushes nothing.
			arg0.OrderOpenScene();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int OrderCloseScene(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// Takes the instance only and pushes nothing.
			arg0.OrderCloseScene();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int CenterScaleBigNomal(System.IntPtr L)
	{
		try
		{
			// Four values are expected: the instance, a GameObject, a boolean and a second
			// GameObject.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			// luaL_checkboolean requires a real boolean at index 3. Unlike lua_toboolean in the
			// OpenPanel dispatch, it does not convert a number or nil to a truth value.
			bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			UnityEngine.GameObject arg3 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 4, typeof(UnityEngine.GameObject));
			arg0.CenterScaleBigNomal(arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowTips(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// One string argument at index 2. No result is returned.
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			arg0.ShowTips(arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetItemImg(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// Index 3 must be a UISprite component. CheckUnityObject rejects a GameObject or any
			// other type.
			UISprite arg2 = (UISprite)LuaInterface.ToLua.CheckUnityObject(L, 3, typeof(UISprite));
			string arg3 = LuaInterface.ToLua.CheckString(L, 4);
			arg0.SetItemImg(arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetFreeItemImg(System.IntPtr L)
	{
		try
		{
			// Uses the same argument layout as SetItemImg: a string, a UISprite and a string after
			// the instance.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			UISprite arg2 = (UISprite)LuaInterface.ToLua.CheckUnityObject(L, 3, typeof(UISprite));
			string arg3 = LuaInterface.ToLua.CheckString(L, 4);
			arg0.SetFreeItemImg(arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int SetPictureGray(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			UISprite arg1 = (UISprite)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UISprite));
			// A boolean is required at index 3, checked strictly in the same way as in
			// CenterScaleBigNomal.
			bool arg2 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			arg0.SetPictureGray(arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Find(System.IntPtr L)
	{
		try
		{
			// Three values: the instance, a parent GameObject and a string, both passed to
			// ViewManager.Find.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			string arg2 = LuaInterface.ToLua.CheckString(L, 3);
			UnityEngine.GameObject o = arg0.Find(arg1, arg2);
			// The found GameObject is pushed back. Returning 1 tells Lua that one value is waiting
			// on the stack.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int FindPath(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			// The AstarPath result of the manager call is pushed to Lua as a Unity object.
			AstarPath o = arg0.FindPath(arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAstarPos(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// Index 2 must be an AstarPath object, which is the type FindPath returns. A FindPath
			// result can be passed straight in here.
			AstarPath arg1 = (AstarPath)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(AstarPath));
			// ToVector3 reads index 3 without a type check, unlike the checked readers used for
			// the other arguments.
			UnityEngine.Vector3 arg2 = LuaInterface.ToLua.ToVector3(L, 3);
			UnityEngine.Vector3 o = arg0.GetAstarPos(arg1, arg2);
			// The resulting Vector3 is pushed back as a single Lua value.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int GetChildParticleSystem(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			// The Component array from the manager is pushed to Lua as one value.
			UnityEngine.Component[] o = arg0.GetChildParticleSystem(arg1);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int FreeMemory(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// Takes the instance only and pushes nothing.
			arg0.FreeMemory();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int EanbleScreenEffect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// Takes the instance only. The name is used exactly as registered, so Lua must call
			// EanbleScreenEffect with this spelling.
			arg0.EanbleScreenEffect();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int DestroyUnuseAtlas(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.ViewManager arg0 = (LuaFramework.ViewManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.ViewManager));
			// Takes the instance only and pushes nothing.
			arg0.DestroyUnuseAtlas();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Both operands are read with ToObject and cast to UnityEngine.Object. An operand of
			// another type throws InvalidCastException, which the catch turns into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == is used here, so an object that has been destroyed compares
			// equal to null, not only by reference.
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// Unlike the other callbacks, this one has no try block. It reads index 1 and handles a
		// null object by pushing nil.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		// A non-null object is described by its own ToString. A null value gives Lua nil instead
		// of a string.
		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		// Both branches push exactly one value, so the count returned is always 1.
		return 1;
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_UIRoot(System.IntPtr L)
	{
		// o is declared outside the try so the catch can tell whether the receiver itself was nil.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.ViewManager obj = (LuaFramework.ViewManager)o;
			UnityEngine.GameObject ret = obj.UIRoot;
			// The UIRoot GameObject is pushed back as the field value.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// When the receiver is nil, reading obj.UIRoot throws NullReferenceException. The
			// catch swaps that for the message "attempt to index UIRoot on a nil value", and keeps
			// the exception's own message otherwise.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UIRoot on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TDRoot(System.IntPtr L)
	{
		object o = null;

		try
		{
			// Uses the same receiver handling as get_UIRoot: index 1 is read before the field so a
			// nil receiver can be reported by name.
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.ViewManager obj = (LuaFramework.ViewManager)o;
			UnityEngine.GameObject ret = obj.TDRoot;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// The message names TDRoot when the receiver is nil.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index TDRoot on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_mainCamera(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.ViewManager obj = (LuaFramework.ViewManager)o;
			// The field is typed GameObject and is pushed as one.
			UnityEngine.GameObject ret = obj.mainCamera;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// A nil receiver gets the mainCamera-specific message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mainCamera on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int get_atlases(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.ViewManager obj = (LuaFramework.ViewManager)o;
			System.Collections.Generic.Dictionary<string, UIAtlas> ret = obj.atlases;
			// PushObject is used here because a Dictionary is not a UnityEngine.Object, so the
			// Unity-object Push form does not apply.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// A nil receiver gets the atlases-specific message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index atlases on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_UIRoot(System.IntPtr L)
	{
		object o = null;

		try
		{
			// In a Lua field assignment, the receiver is at index 1 and the new value at index 2.
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.ViewManager obj = (LuaFramework.ViewManager)o;
			// The new value must be a GameObject. A value of another type raises an error before
			// the field changes.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.UIRoot = arg0;
			// Setters push nothing, so they return 0.
			return 0;
		}
		catch (System.Exception e)
		{
			// A nil receiver fails on the field write and is reported as an attempt to index
			// UIRoot.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UIRoot on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_TDRoot(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.ViewManager obj = (LuaFramework.ViewManager)o;
			// The GameObject at index 2 is checked before TDRoot is assigned.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.TDRoot = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// The message names TDRoot when the receiver is nil.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index TDRoot on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_mainCamera(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.ViewManager obj = (LuaFramework.ViewManager)o;
			// The new mainCamera value must be a GameObject, matching the getter's type.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.mainCamera = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// A nil receiver gets the mainCamera-specific message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mainCamera on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	private static int set_atlases(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			LuaFramework.ViewManager obj = (LuaFramework.ViewManager)o;
			// Index 2 must hold a wrapped Dictionary<string, UIAtlas>. CheckObject raises a Lua
			// error for any other type.
			System.Collections.Generic.Dictionary<string, UIAtlas> arg0 = (System.Collections.Generic.Dictionary<string, UIAtlas>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<string, UIAtlas>));
			obj.atlases = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// A nil receiver gets the atlases-specific message. Other failures keep their own
			// message.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index atlases on a nil value" : e.Message);
		}
	}
}
