/// <summary>
/// Lets Lua reach the components of a GameObject it was handed: go:GetComponent('TypeName').
/// </summary>
public class UnityEngine_GameObjectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.GameObject), typeof(UnityEngine.Object));
		L.RegFunction("GetComponent", GetComponent);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int GetComponent(System.IntPtr L)
	{
		try
		{
			// Takes self and one type name, as go:GetComponent('Name') passes them. Any other
			// count throws.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// This is the string overload. When no component of that type name is attached, it
			// gives null, and that null is pushed as it is.
			UnityEngine.Component o = obj.GetComponent(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			// Failed checks and errors from the lookup are reported back to Lua here instead of
			// escaping the callback.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
