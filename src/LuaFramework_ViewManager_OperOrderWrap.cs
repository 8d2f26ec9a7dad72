/// <summary>
/// Lets Lua make the steps of ViewManager's order queue: OperOrder.New(oper, name, func, param).
/// </summary>
public class LuaFramework_ViewManager_OperOrderWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// System.Object is given as the base type, so no Unity or framework members are inherited
		// on the Lua side.
		L.BeginClass(typeof(LuaFramework.ViewManager.OperOrder), typeof(System.Object));
		L.RegFunction("New", _CreateLuaFramework_ViewManager_OperOrder);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateLuaFramework_ViewManager_OperOrder(System.IntPtr L)
	{
		try
		{
			// Exactly four arguments are accepted. Any other count throws, and the catch below
			// turns that into a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			// The first argument becomes a C# Action through DelegateFactory. When
			// CheckLuaFunction gives null, the Action stays null.
			System.Action arg0 = func == null ? null : (System.Action)DelegateFactory.CreateDelegate(typeof(System.Action), func);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// The third argument is kept as a LuaFunction, unlike the first.
			LuaInterface.LuaFunction arg2 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			string arg3 = LuaInterface.ToLua.CheckString(L, 4);
			LuaInterface.ToLua.Push(L, new LuaFramework.ViewManager.OperOrder(arg0, arg1, arg2, arg3));
			return 1;
		}
		catch (System.Exception e)
		{
			// The exception's result is returned as this function's result count.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
