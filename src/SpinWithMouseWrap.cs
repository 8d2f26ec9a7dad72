/*
 * Exposes SpinWithMouse to Lua through ToLua by registering Lua equality, string conversion and
 * getter/setter pairs for its target and speed fields. Each callback reads self from stack index 1
 * and, for setters, the new value from index 2. The field callbacks turn a nil self into an
 * "attempt to index" error and pass other .NET failures to toluaL_exception.
 */
using System;
using LuaInterface;

public class SpinWithMouseWrap
{
    public static void Register(LuaState L)
    {
        // Registration must run between BeginClass and EndClass. The MonoBehaviour base lets Lua
        // reach inherited members through the base class binding.
        L.BeginClass(typeof(SpinWithMouse), typeof(UnityEngine.MonoBehaviour), null);
        L.RegFunction("__eq", op_Equality);
        L.RegFunction("__tostring", Lua_ToString);
        L.RegVar("target", get_target, set_target);
        L.RegVar("speed", get_speed, set_speed);
        L.EndClass();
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
            // Unity's overloaded == treats a destroyed object as equal to null, so Lua sees true
            // when comparing a destroyed component with nil.
            bool b = lhs == rhs;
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
        // There is no exception handling here, and a null object produces nil instead of an error.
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
    private static int get_target(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SpinWithMouse spinWithMouse = (SpinWithMouse)obj;
            UnityEngine.Transform o = spinWithMouse.target;
            ToLua.Push(L, o);
            result = 1;
        }
        catch (Exception ex)
        {
            // A nil self casts to null and throws on field access, so the message reports that a
            // nil value was indexed.
            result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index target on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int get_speed(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SpinWithMouse spinWithMouse = (SpinWithMouse)obj;
            float speed = spinWithMouse.speed;
            // The float is widened to a Lua number, so reading speed back can show float rounding,
            // for example 0.1 reads as about 0.100000001.
            LuaDLL.lua_pushnumber(L, speed);
            result = 1;
        }
        catch (Exception ex)
        {
            result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index speed on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_target(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SpinWithMouse spinWithMouse = (SpinWithMouse)obj;
            // CheckUnityObject raises a Lua error if argument 2 is not a Transform.
            UnityEngine.Transform target = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
            spinWithMouse.target = target;
            result = 0;
        }
        catch (Exception ex)
        {
            result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index target on a nil value");
        }
        return result;
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int set_speed(IntPtr L)
    {
        object obj = null;
        int result;
        try
        {
            obj = ToLua.ToObject(L, 1);
            SpinWithMouse spinWithMouse = (SpinWithMouse)obj;
            // luaL_checknumber raises a Lua error for a non-number argument, and the double is
            // narrowed to float, which can lose precision.
            float speed = (float)LuaDLL.luaL_checknumber(L, 2);
            spinWithMouse.speed = speed;
            // Setters push nothing, so they return zero results.
            result = 0;
        }
        catch (Exception ex)
        {
            result = LuaDLL.toluaL_exception(L, ex, (obj != null) ? ex.Message : "attempt to index speed on a nil value");
        }
        return result;
    }
}
