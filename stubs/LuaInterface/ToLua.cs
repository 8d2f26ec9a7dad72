// Stand-in for ToLua's value marshalling between the Lua stack and C#: objects travel as one
// userdata per object, enums as userdata of their type (never taken from plain numbers), Vector3 and
// Color as tables {x,y,z} / {r,g,b,a}, C# null as nil, Lua functions as LuaFunction.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace LuaInterface
{
    public static class ToLua
    {
        internal static LuaException ArgError(IntPtr L, int pos, string expected)
        {
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, expected, TypeName(L, pos)));
        }

        static string TypeName(IntPtr L, int pos)
        {
            LuaTypes t = LuaDLL.lua_type(L, pos);
            if (t == LuaTypes.LUA_TUSERDATA)
            {
                object o = ToObject(L, pos);
                return o == null ? "userdata" : o.GetType().FullName;
            }
            return t == LuaTypes.LUA_TNONE ? "no value" : t.ToString().Substring(5).ToLowerInvariant();
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaDLL.lua_gettop(L);
            if (n != count) throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
        }

        // ---- reading ----

        public static object ToObject(IntPtr L, int stackPos)
        {
            switch (LuaDLL.lua_type(L, stackPos))
            {
                case LuaTypes.LUA_TNUMBER: return LuaDLL.lua_tonumber(L, stackPos);
                case LuaTypes.LUA_TSTRING: return LuaDLL.lua_tostring(L, stackPos);
                case LuaTypes.LUA_TBOOLEAN: return LuaDLL.lua_toboolean(L, stackPos);
                case LuaTypes.LUA_TFUNCTION: return ToLuaFunction(L, stackPos);
                case LuaTypes.LUA_TUSERDATA:
                    LuaState state = LuaState.Get(L);
                    return state == null ? null : state.GetObject(LuaDLL.lua_touserdata(L, stackPos));
                default: return null;
            }
        }

        public static string ToString(IntPtr L, int stackPos) { return LuaDLL.lua_tostring(L, stackPos); }

        public static string CheckString(IntPtr L, int stackPos)
        {
            LuaTypes t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaTypes.LUA_TNIL) return null;
            if (t != LuaTypes.LUA_TSTRING && t != LuaTypes.LUA_TNUMBER) throw ArgError(L, stackPos, "string");
            return LuaDLL.lua_tostring(L, stackPos);
        }

        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            LuaTypes t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaTypes.LUA_TNIL && !type.IsValueType) return null;
            object o = ToObject(L, stackPos);
            if (t == LuaTypes.LUA_TUSERDATA && type.IsInstanceOfType(o)) return o;
            throw ArgError(L, stackPos, type.FullName);
        }

        public static object CheckUnityObject(IntPtr L, int stackPos, Type type)
        {
            object o = CheckObject(L, stackPos, type);
            return o is UnityEngine.Object u && u == null ? null : o;
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int stackPos)
        {
            if (LuaDLL.lua_type(L, stackPos) != LuaTypes.LUA_TFUNCTION) return null;
            LuaDLL.lua_pushvalue(L, stackPos);
            return new LuaFunction(LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX), LuaState.Get(L));
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int stackPos)
        {
            LuaTypes t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaTypes.LUA_TNIL) return null;
            if (t != LuaTypes.LUA_TFUNCTION) throw ArgError(L, stackPos, "function");
            return ToLuaFunction(L, stackPos);
        }

        static float Field(IntPtr L, int table, string key, float otherwise)
        {
            LuaDLL.lua_rawgetfield(L, table, key);
            float v = LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TNUMBER ? (float)LuaDLL.lua_tonumber(L, -1) : otherwise;
            LuaDLL.lua_pop(L, 1);
            return v;
        }

        public static Vector3 ToVector3(IntPtr L, int stackPos)
        {
            if (LuaDLL.lua_type(L, stackPos) != LuaTypes.LUA_TTABLE) return Vector3.zero;
            int t = LuaDLL.lua_absindex(L, stackPos);
            return new Vector3(Field(L, t, "x", 0), Field(L, t, "y", 0), Field(L, t, "z", 0));
        }

        public static Color ToColor(IntPtr L, int stackPos)
        {
            if (LuaDLL.lua_type(L, stackPos) != LuaTypes.LUA_TTABLE) return Color.clear;
            int t = LuaDLL.lua_absindex(L, stackPos);
            return new Color(Field(L, t, "r", 0), Field(L, t, "g", 0), Field(L, t, "b", 0), Field(L, t, "a", 1));
        }

        // A Lua array (table) of numbers, or a C# array handed to Lua earlier.
        public static T[] CheckNumberArray<T>(IntPtr L, int stackPos)
        {
            return CheckArray(L, stackPos, top =>
            {
                if (LuaDLL.lua_type(L, top) != LuaTypes.LUA_TNUMBER) throw ArgError(L, stackPos, typeof(T).Name + "[]");
                return (T)Convert.ChangeType(LuaDLL.lua_tonumber(L, top), typeof(T));
            });
        }

        // A Lua array (table) of objects of type T, or a C# array handed to Lua earlier.
        public static T[] CheckObjectArray<T>(IntPtr L, int stackPos)
        {
            return CheckArray(L, stackPos, top => (T)CheckObject(L, top, typeof(T)));
        }

        static T[] CheckArray<T>(IntPtr L, int stackPos, Func<int, T> read)
        {
            LuaTypes t = LuaDLL.lua_type(L, stackPos);
            if (t == LuaTypes.LUA_TNIL) return null;
            if (t == LuaTypes.LUA_TUSERDATA && ToObject(L, stackPos) is T[] arr) return arr;
            if (t != LuaTypes.LUA_TTABLE) throw ArgError(L, stackPos, typeof(T).Name + "[]");
            int table = LuaDLL.lua_absindex(L, stackPos);
            var list = new List<T>();
            for (int i = 1; ; i++)
            {
                LuaDLL.lua_rawgeti(L, table, i);
                if (LuaDLL.lua_type(L, -1) == LuaTypes.LUA_TNIL) { LuaDLL.lua_pop(L, 1); break; }
                try { list.Add(read(LuaDLL.lua_gettop(L))); }
                finally { LuaDLL.lua_pop(L, 1); }
            }
            return list.ToArray();
        }

        // ---- writing ----

        public static void Push(IntPtr L, object o)
        {
            switch (o)
            {
                case null: LuaDLL.lua_pushnil(L); return;
                case UnityEngine.Object u when u == null: LuaDLL.lua_pushnil(L); return;
                case string s: LuaDLL.lua_pushstring(L, s); return;
                case bool b: LuaDLL.lua_pushboolean(L, b); return;
                case Enum _: LuaState.Get(L).PushUserData(o); return;
                case int i: LuaDLL.lua_pushinteger(L, i); return;
                case long l: LuaDLL.lua_pushinteger(L, l); return;
                case short sh: LuaDLL.lua_pushinteger(L, sh); return;
                case byte by: LuaDLL.lua_pushinteger(L, by); return;
                case uint ui: LuaDLL.lua_pushinteger(L, ui); return;
                case ushort us: LuaDLL.lua_pushinteger(L, us); return;
                case float f: LuaDLL.lua_pushnumber(L, f); return;
                case double d: LuaDLL.lua_pushnumber(L, d); return;
                // Vector3 and Color go to Lua here as plain tables carrying only their number
                // fields, with no metatable. This differs from ToLua, whose pushes build them
                // through its Lua-side Vector3 and Color constructors, so they come with those
                // types' methods and operators.
                case Vector3 v: PushTable(L, "x", v.x, "y", v.y, "z", v.z); return;
                case Color c: PushTable(L, "r", c.r, "g", c.g, "b", c.b, "a", c.a); return;
                case LuaFunction fn: fn.Push(L); return;
                default: LuaState.Get(L).PushUserData(o); return;
            }
        }

        public static void PushObject(IntPtr L, object o) { Push(L, o); }

        public static void PushValue<T>(IntPtr L, T value) where T : struct { Push(L, value); }

        static void PushTable(IntPtr L, params object[] fields)
        {
            LuaDLL.lua_createtable(L, 0, fields.Length / 2);
            for (int i = 0; i < fields.Length; i += 2)
            {
                LuaDLL.lua_pushnumber(L, (float)fields[i + 1]);
                LuaDLL.lua_rawsetfield(L, -2, (string)fields[i]);
            }
        }
    }

    public static class TypeChecker
    {
        /// <summary>True when the values from begin on fit the given types, one each.</summary>
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(L, begin + i, types[i])) return false;
            }
            return true;
        }

        public static bool CheckType(IntPtr L, int pos, Type t)
        {
            LuaTypes lt = LuaDLL.lua_type(L, pos);
            if (t == typeof(object)) return lt != LuaTypes.LUA_TNONE;
            if (t == typeof(Vector3) || t == typeof(Color)) return lt == LuaTypes.LUA_TTABLE;
            if (t == typeof(string)) return lt == LuaTypes.LUA_TSTRING || lt == LuaTypes.LUA_TNIL;
            if (t == typeof(bool)) return lt == LuaTypes.LUA_TBOOLEAN;
            if (t.IsPrimitive) return lt == LuaTypes.LUA_TNUMBER;
            if (t == typeof(LuaFunction)) return lt == LuaTypes.LUA_TFUNCTION || lt == LuaTypes.LUA_TNIL;
            if (typeof(Delegate).IsAssignableFrom(t) && lt == LuaTypes.LUA_TFUNCTION) return true;
            if (lt == LuaTypes.LUA_TNIL) return !t.IsValueType;
            return lt == LuaTypes.LUA_TUSERDATA && t.IsInstanceOfType(ToLua.ToObject(L, pos));
        }
    }

    public class LuaFunction : IDisposable
    {
        readonly LuaState state;
        int reference;

        public LuaFunction(int reference, LuaState state)
        {
            this.reference = reference;
            this.state = state;
        }

        internal void Push(IntPtr L) { LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, reference); }

        /// <summary>Calls the function through lua_pcall; returns all its results.</summary>
        public object[] Call(params object[] args)
        {
            if (reference == 0 || state.L == IntPtr.Zero) throw new LuaException("the LuaFunction was disposed");
            IntPtr L = state.L;
            args = args ?? new object[0];
            int top = LuaDLL.lua_gettop(L);
            LuaDLL.lua_checkstack(L, args.Length + 4);
            Push(L);
            foreach (object a in args) ToLua.Push(L, a);
            return state.PCall(top, args.Length);
        }

        public void Dispose()
        {
            if (reference != 0 && state.L != IntPtr.Zero) LuaDLL.luaL_unref(state.L, LuaDLL.LUA_REGISTRYINDEX, reference);
            reference = 0;
        }
    }
}
