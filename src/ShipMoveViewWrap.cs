/*
 * Exposes ShipMoveView to Lua scripts through ToLua: Register binds two methods, three fields,
 * equality, string conversion and a delegate constructor to the Lua class table, and each callback
 * reads its arguments from the Lua stack, calls into the component and pushes any result back.
 * Every callback returns the count of values it pushed. Most callbacks catch .NET exceptions and
 * hand them to toluaL_exception so they reach the Lua caller as errors. Lua can build an OnArrive
 * delegate from a Lua function either with the OnArrive constructor or by assigning a function
 * directly to onarrive.
 */
using System;
using LuaInterface;

public class ShipMoveViewWrap
{
    public static void Register(LuaState L)
    {
        // All registrations must sit between BeginClass and EndClass; naming MonoBehaviour as the
        // base lets lookups of members not registered here fall through to the base class binding.
        L.BeginClass(typeof(ShipMoveView), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("SetTimeAndCount", SetTimeAndCount);
        L.RegFunction("Play", Play);
        // Binding __eq lets Lua's == operator compare two wrapped components by Unity object
        // identity rather than by userdata.
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", Lua_ToString);
        L.RegVar("onarrive", get_onarrive, set_onarrive);
        L.RegVar("ipath", get_ipath, set_ipath);
        L.RegVar("ship", get_ship, set_ship);
        // Registered under the delegate's name so that Lua code can call OnArrive(fn) to get a
        // delegate object.
        L.RegFunction("OnArrive", ShipMoveView_OnArrive);
        L.EndClass();
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int SetTimeAndCount(IntPtr L)
    {
        int result;
        try
        {
            // Lua passes the component as argument 1 for a colon call, so three arguments means
            // self, time and count.
            ToLua.CheckArgsCount(L, 3);
            ShipMoveView shipMoveView = (ShipMoveView)ToLua.CheckObject(L, 1, typeof(ShipMoveView));
            // The Lua number is truncated toward zero by the int cast, so 2.9 becomes 2 and -1.5
            // becomes -1.
            int time = (int)LuaDLL.luaL_checknumber(L, 2);
            int count = (int)LuaDLL.luaL_checknumber(L, 3);
            shipMoveView.SetTimeAndCount(time, count);
            // No values are pushed back to Lua.
            result = 0;
        }
        catch (Exception ex)
        {
            result = LuaDLL.toluaL_exception(L, ex, null);
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Play(IntPtr L)
    {
        int result;
        try
        {
            // Expects self plus one Vector3, which ToVector3 reads from the Lua-side vector value
            // at index 2.
            ToLua.CheckArgsCount(L, 2);
            ShipMoveView shipMoveView = (ShipMoveView)ToLua.CheckObject(L, 1, typeof(ShipMoveView));
            UnityEngine.Vector3 v = ToLua.ToVector3(L, 2);
            shipMoveView.Play(v);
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
            UnityEngine.Object lhs = (UnityEngine.Object)ToLua.ToObject(L, 1);
            UnityEngine.Object rhs = (UnityEngine.Object)ToLua.ToObject(L, 2);
            // This uses UnityEngine.Object's overloaded ==, so a destroyed component compares
            // equal to null. An argument that is not a UnityEngine.Object fails the cast and
            // becomes a Lua error.
            bool b = lhs == rhs;
            LuaDLL.lua_pushboolean(L, b);
            // One boolean is left on the stack for Lua.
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
        // This callback has no try block, and a null object yields Lua nil instead of an error.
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
    private static int get_onarrive(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            ShipMoveView shipMoveView = (ShipMoveView)obj;
            ShipMoveView.OnArrive onArrive = shipMoveView.onarrive;
            ToLua.Push(L, onArrive);
            result = 1;
        }
        catch (Exception ex)
        {
            // A nil self makes the cast give null and the field access throw, so the message tells
            // Lua that a nil value was indexed rather than showing the raw .NET message.
            result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index onarrive on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_ipath(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            ShipMoveView shipMoveView = (ShipMoveView)obj;
            iTweenPath o = shipMoveView.ipath;
            ToLua.Push(L, o);
            result = 1;
        }
        catch (Exception ex)
        {
            result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index ipath on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_ship(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            ShipMoveView shipMoveView = (ShipMoveView)obj;
            UnityEngine.GameObject o = shipMoveView.ship;
            ToLua.Push(L, o);
            result = 1;
        }
        catch (Exception ex)
        {
            result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index ship on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_onarrive(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            ShipMoveView shipMoveView = (ShipMoveView)obj;
            ShipMoveView.OnArrive onArrive = null;
            LuaTypes luaTypes = LuaDLL.lua_type(L, 2);
            // Anything other than a Lua function must already be an OnArrive delegate object, for
            // example one returned by the OnArrive constructor registered above.
            if (luaTypes != LuaTypes.LUA_TFUNCTION)
            {
                onArrive = (ShipMoveView.OnArrive)ToLua.CheckObject(L, 2, typeof(ShipMoveView.OnArrive));
            }
            else
            {
                LuaFunction func = ToLua.ToLuaFunction(L, 2);
                // A Lua function is wrapped in a new OnArrive delegate, and the field then holds
                // that delegate in place of any earlier one.
                onArrive = (DelegateFactory.CreateDelegate(typeof(ShipMoveView.OnArrive), func) as ShipMoveView.OnArrive);
            }
            shipMoveView.onarrive = onArrive;
            result = 0;
        }
        catch (Exception ex)
        {
            result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index onarrive on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_ipath(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            ShipMoveView shipMoveView = (ShipMoveView)obj;
            // CheckUnityObject raises an error when argument 2 is not an iTweenPath.
            iTweenPath ipath = (iTweenPath)ToLua.CheckUnityObject(L, 2, typeof(iTweenPath));
            shipMoveView.ipath = ipath;
            result = 0;
        }
        catch (Exception ex)
        {
            result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index ipath on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_ship(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            ShipMoveView shipMoveView = (ShipMoveView)obj;
            UnityEngine.GameObject ship = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
            shipMoveView.ship = ship;
            result = 0;
        }
        catch (Exception ex)
        {
            result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index ship on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int ShipMoveView_OnArrive(IntPtr L)
    {
        int result;
        try
        {
            // Argument 1 must be a Lua function. There is no self argument because this acts as a
            // constructor, not an instance method.
            LuaFunction func = ToLua.CheckLuaFunction(L, 1);
            Delegate o = DelegateFactory.CreateDelegate(typeof(ShipMoveView.OnArrive), func);
            ToLua.Push(L, o);
            result = 1;
        }
        catch (Exception ex)
        {
            result = LuaDLL.toluaL_exception(L, ex, null);
        }
        return result;
    }
}
