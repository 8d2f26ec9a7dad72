// Stand-in for ToLua's LuaState on a real Lua 5.4: module, class, enum and static-lib registration
// for the generated wraps, search paths, DoFile/DoString, GetFunction. A C# object is one userdata per
// object whose metatable is the class table of its nearest registered type; __index/__newindex look
// up functions, then RegVar getters/setters, then the base class's table, up the chain.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        internal const string SentinelKey = "tolua_sentinel";
        const string BoxKey = "tolua_ubox";

        const string Bootstrap = @"
local SENT = setmetatable({}, { __tostring = function() return 'tolua sentinel' end })
local pack, unpack, rawget, rawequal, error = table.pack, table.unpack, rawget, rawequal, error

local function wrap(f)
    return function(...)
        local r = pack(f(...))
        if r.n == 2 and rawequal(r[1], SENT) then error(r[2], 2) end
        return unpack(r, 1, r.n)
    end
end

local function index(cls)
    return function(u, k)
        local c = cls
        while c do
            local v = rawget(c, k)
            if v ~= nil then return v end
            local g = rawget(c, '.get')
            g = g and g[k]
            if g then return g(u) end
            c = rawget(c, '.base')
        end
        return nil
    end
end

local function newindex(cls)
    return function(u, k, v)
        local c = cls
        while c do
            local s = rawget(c, '.set')
            s = s and s[k]
            if s then return s(u, v) end
            local g = rawget(c, '.get')
            if g and g[k] then error('field or property ' .. tostring(k) .. ' is read-only', 2) end
            c = rawget(c, '.base')
        end
        error('field or property ' .. tostring(k) .. ' does not exist', 2)
    end
end

local function newclass(tostr)
    local cls = { ['.get'] = {}, ['.set'] = {} }
    cls.__index = index(cls)
    cls.__newindex = newindex(cls)
    cls.__tostring = tostr
    return setmetatable(cls, { __index = cls.__index, __newindex = cls.__newindex })
end

return SENT, wrap, newclass
";

        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        // Every delegate handed to native Lua stays alive here for the life of the process.
        static readonly List<Delegate> pinned = new List<Delegate>();

        public IntPtr L { get; private set; }

        readonly List<string> searchPaths = new List<string>();
        readonly string defaultPackagePath;
        readonly Dictionary<Type, int> typeTables = new Dictionary<Type, int>();
        readonly HashSet<Type> registered = new HashSet<Type>();
        readonly Stack<int> tableStack = new Stack<int>();
        readonly Dictionary<object, int> objectIndex = new Dictionary<object, int>(new BoxComparer());
        readonly List<object> objects = new List<object> { null };
        int wrapRef, newClassRef, defaultTableRef, tracebackRef;
        LuaCSFunction toStringFn;

        sealed class BoxComparer : IEqualityComparer<object>
        {
            public new bool Equals(object x, object y) { return x is ValueType ? x.Equals(y) : ReferenceEquals(x, y); }
            public int GetHashCode(object o) { return o is ValueType ? o.GetHashCode() : System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }
        }

        public LuaState()
        {
            L = LuaDLL.luaL_newstate();
            LuaDLL.luaL_openlibs(L);
            lock (states) states[L] = this;
            byte[] code = Encoding.UTF8.GetBytes(Bootstrap);
            if (LuaDLL.luaL_loadbuffer(L, code, "tolua") != 0 || LuaDLL.lua_pcall(L, 0, 3, 0) != 0)
                throw new LuaException(LuaDLL.lua_tostring(L, -1));
            newClassRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
            wrapRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
            LuaDLL.lua_rawsetfield(L, LuaDLL.LUA_REGISTRYINDEX, SentinelKey);
            LuaDLL.lua_createtable(L, 0, 0);
            LuaDLL.lua_rawsetfield(L, LuaDLL.LUA_REGISTRYINDEX, BoxKey);
            LuaDLL.lua_settop(L, 0);
            LuaDLL.lua_rawgetfield(L, LuaDLL.LUA_REGISTRYINDEX, "_LOADED");
            LuaDLL.lua_rawgetfield(L, -1, "debug");
            LuaDLL.lua_rawgetfield(L, -1, "traceback");
            tracebackRef = LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
            LuaDLL.lua_settop(L, 0);
            defaultPackagePath = (string)DoString("return package.path")[0];
            toStringFn = ObjectToString;
            defaultTableRef = NewClassTable();
        }

        public static LuaState Get(IntPtr L)
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_MAINTHREAD);
            IntPtr main = LuaDLL.lua_tothread(L, -1);
            LuaDLL.lua_pop(L, 1);
            lock (states) return states.TryGetValue(main, out LuaState s) ? s : null;
        }

        /// <summary>
        /// Start does nothing in this stub, because the constructor already opens the libraries and
        /// builds the bootstrap; ToLua's Start runs its own startup work.
        /// </summary>
        public void Start() { }

        /// <summary>Adds a folder that DoFile and require search, after those added before.</summary>
        public void AddSearchPath(string fullPath)
        {
            // Any path is accepted here, relative ones included; ToLua's AddSearchPath throws a
            // LuaException for a path that is not rooted.
            fullPath = fullPath.Replace('\\', '/').TrimEnd('/');
            if (searchPaths.Contains(fullPath)) return;
            searchPaths.Add(fullPath);
            var sb = new StringBuilder();
            foreach (string p in searchPaths) sb.Append(p).Append("/?.lua;");
            // package.path = our folders, then Lua's own
            LuaDLL.lua_rawgetfield(L, LuaDLL.LUA_REGISTRYINDEX, "_LOADED");
            LuaDLL.lua_rawgetfield(L, -1, "package");
            LuaDLL.lua_pushstring(L, sb.Append(defaultPackagePath).ToString());
            LuaDLL.lua_rawsetfield(L, -2, "path");
            LuaDLL.lua_pop(L, 2);
        }

        public string FindFile(string fileName)
        {
            if (!fileName.EndsWith(".lua", StringComparison.Ordinal)) fileName += ".lua";
            if (Path.IsPathRooted(fileName) && File.Exists(fileName)) return fileName;
            foreach (string dir in searchPaths)
            {
                string full = Path.Combine(dir, fileName);
                if (File.Exists(full)) return full;
            }
            return null;
        }

        public object[] DoFile(string fileName)
        {
            string path = FindFile(fileName);
            if (path == null) throw new LuaException("cannot open " + fileName + ": not found in the search paths");
            return DoBuffer(File.ReadAllBytes(path), "@" + path);
        }

        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            return DoBuffer(Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        object[] DoBuffer(byte[] buffer, string chunkName)
        {
            int top = LuaDLL.lua_gettop(L);
            if (LuaDLL.luaL_loadbuffer(L, buffer, chunkName) != 0)
            {
                string err = LuaDLL.lua_tostring(L, -1);
                LuaDLL.lua_settop(L, top);
                throw new LuaException(err);
            }
            return PCall(top, 0);
        }

        // Calls the function at top+1 with the nargs values above it; returns all its results and
        // leaves the stack at top. A Lua error becomes a LuaException with the traceback.
        internal object[] PCall(int top, int nargs)
        {
            LuaDLL.lua_checkstack(L, 2);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, tracebackRef);
            LuaDLL.lua_rotate(L, top + 1, 1);
            try
            {
                if (LuaDLL.lua_pcall(L, nargs, LuaDLL.LUA_MULTRET, top + 1) != 0)
                    throw new LuaException(LuaDLL.lua_tostring(L, -1) ?? "error object is not a string");
                int count = LuaDLL.lua_gettop(L) - top - 1;
                var results = new object[count];
                for (int i = 0; i < count; i++) results[i] = ToLua.ToObject(L, top + 2 + i);
                return results;
            }
            finally
            {
                LuaDLL.lua_settop(L, top);
            }
        }

        /// <summary>
        /// A missing name gives null without logging anything, and each call makes a new registry
        /// reference; ToLua's GetFunction caches functions by name and logs a miss by default.
        /// </summary>
        public LuaFunction GetFunction(string name)
        {
            int top = LuaDLL.lua_gettop(L);
            try
            {
                if (!PushPath(name) || LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TFUNCTION) return null;
                return new LuaFunction(LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX), this);
            }
            finally
            {
                LuaDLL.lua_settop(L, top);
            }
        }

        // Pushes the value at a dotted path of tables from the globals; false if a link is missing.
        bool PushPath(string path)
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_GLOBALS);
            foreach (string part in path.Split('.'))
            {
                if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TTABLE) return false;
                LuaDLL.lua_rawgetfield(L, -1, part);
            }
            return true;
        }

        /// <summary>Sets a global (a dotted path reaches into tables) from C#.</summary>
        public object this[string fullPath]
        {
            // Only a setter exists in this stub, so C# cannot read a global through the indexer;
            // ToLua's indexer also has a getter.
            set
            {
                int top = LuaDLL.lua_gettop(L);
                int dot = fullPath.LastIndexOf('.');
                if (dot < 0) LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_GLOBALS);
                else if (!PushPath(fullPath.Substring(0, dot)) || LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.lua_settop(L, top);
                    throw new LuaException("no table for " + fullPath);
                }
                ToLua.Push(L, value);
                LuaDLL.lua_rawsetfield(L, -2, fullPath.Substring(dot + 1));
                LuaDLL.lua_settop(L, top);
            }
        }

        public void Dispose()
        {
            if (L == IntPtr.Zero) return;
            lock (states) states.Remove(L);
            LuaDLL.lua_close(L);
            L = IntPtr.Zero;
        }

        // ---- registration, as the generated wraps call it ----

        int Current { get { return tableStack.Peek(); } }

        public void BeginModule(string name)
        {
            if (name == null)
            {
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, LuaDLL.LUA_RIDX_GLOBALS);
            }
            else
            {
                LuaDLL.lua_rawgetfield(L, Current, name);
                if (LuaDLL.lua_type(L, -1) != LuaTypes.LUA_TTABLE)
                {
                    LuaDLL.lua_pop(L, 1);
                    LuaDLL.lua_createtable(L, 0, 0);
                    LuaDLL.lua_pushvalue(L, -1);
                    LuaDLL.lua_rawsetfield(L, Current, name);
                }
            }
            tableStack.Push(LuaDLL.lua_gettop(L));
        }

        public void EndModule() { EndTable(); }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            registered.Add(t);
            PushTypeTable(t);
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_rawsetfield(L, Current, name ?? t.Name);
            if (baseType != null)
            {
                PushTypeTable(baseType);
                LuaDLL.lua_rawsetfield(L, -2, ".base");
            }
            tableStack.Push(LuaDLL.lua_gettop(L));
        }

        public void EndClass() { EndTable(); }

        public void BeginEnum(Type t) { BeginClass(t, null); }

        public void EndEnum() { EndTable(); }

        public void BeginStaticLibs(string name)
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, newClassRef);
            PushFunction(toStringFn);
            LuaDLL.lua_pcall(L, 1, 1, 0);
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_rawsetfield(L, Current, name);
            tableStack.Push(LuaDLL.lua_gettop(L));
        }

        public void EndStaticLibs() { EndTable(); }

        void EndTable()
        {
            LuaDLL.lua_settop(L, tableStack.Pop() - 1);
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            PushFunction(func);
            LuaDLL.lua_rawsetfield(L, Current, name);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            if (get != null)
            {
                LuaDLL.lua_rawgetfield(L, Current, ".get");
                PushFunction(get);
                LuaDLL.lua_rawsetfield(L, -2, name);
                LuaDLL.lua_pop(L, 1);
            }
            if (set != null)
            {
                LuaDLL.lua_rawgetfield(L, Current, ".set");
                PushFunction(set);
                LuaDLL.lua_rawsetfield(L, -2, name);
                LuaDLL.lua_pop(L, 1);
            }
        }

        /// <summary>Pushes a C# function wrapped so that its sentinel becomes a Lua error.</summary>
        public void PushFunction(LuaCSFunction func)
        {
            LuaCSFunction safe = L =>
            {
                try { return func(L); }
                catch (Exception e) { return LuaDLL.toluaL_exception(L, e); }
            };
            lock (pinned) pinned.Add(safe);
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, wrapRef);
            LuaDLL.lua_pushcclosure(L, Marshal.GetFunctionPointerForDelegate(safe), 0);
            LuaDLL.lua_pcall(L, 1, 1, 0);
        }

        int NewClassTable()
        {
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, newClassRef);
            PushFunction(toStringFn);
            LuaDLL.lua_pcall(L, 1, 1, 0);
            return LuaDLL.luaL_ref(L, LuaDLL.LUA_REGISTRYINDEX);
        }

        void PushTypeTable(Type t)
        {
            if (!typeTables.TryGetValue(t, out int reference))
            {
                reference = NewClassTable();
                typeTables[t] = reference;
                LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, reference);
                LuaDLL.lua_pushstring(L, t.FullName);
                LuaDLL.lua_rawsetfield(L, -2, ".name");
                LuaDLL.lua_pop(L, 1);
            }
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, reference);
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static int ObjectToString(IntPtr L)
        {
            object o = ToLua.ToObject(L, 1);
            LuaDLL.lua_pushstring(L, o == null ? "nil" : o.ToString());
            return 1;
        }

        // ---- objects ----

        internal void PushUserData(object o)
        {
            // An object stays in objects, objectIndex and the box table for the life of the state,
            // since no __gc is set on the metatable; ToLua frees pushed objects when Lua collects
            // their userdata.
            LuaDLL.lua_rawgetfield(L, LuaDLL.LUA_REGISTRYINDEX, BoxKey);
            if (objectIndex.TryGetValue(o, out int index))
            {
                LuaDLL.lua_rawgeti(L, -1, index);
                ReplaceBelow();
                return;
            }
            index = objects.Count;
            objects.Add(o);
            objectIndex[o] = index;
            IntPtr block = LuaDLL.lua_newuserdatauv(L, (UIntPtr)4, 0);
            Marshal.WriteInt32(block, index);
            PushMetatableFor(o.GetType());
            LuaDLL.lua_setmetatable(L, -2);
            LuaDLL.lua_pushvalue(L, -1);
            LuaDLL.lua_rawseti(L, -3, index);
            ReplaceBelow();
        }

        // Stack: ..., box, value -> ..., value
        void ReplaceBelow()
        {
            LuaDLL.lua_rotate(L, -2, 1);
            LuaDLL.lua_pop(L, 1);
        }

        void PushMetatableFor(Type t)
        {
            for (Type x = t; x != null; x = x.BaseType)
            {
                if (registered.Contains(x)) { PushTypeTable(x); return; }
            }
            LuaDLL.lua_rawgeti(L, LuaDLL.LUA_REGISTRYINDEX, defaultTableRef);
        }

        internal object GetObject(IntPtr block)
        {
            int index = Marshal.ReadInt32(block);
            return index > 0 && index < objects.Count ? objects[index] : null;
        }
    }
}
