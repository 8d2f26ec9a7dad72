using UnityEngine;
using LuaInterface;

namespace LuaFramework {
    /// <summary>
    /// Owns the Lua state: the wraps are bound in Awake, the search paths and globals set in InitStart.
    /// </summary>
    public class LuaManager : Manager {
        private LuaState lua;

        void Awake() {
            lua = new LuaState();
            LuaBinder.Bind(lua);
        }

        public void InitStart() {
            lua.AddSearchPath(LuaConst.luaResDir);   //下载的脚本优先
            lua.AddSearchPath(LuaConst.luaDir);
            lua.Start();
            lua["gameMgr"] = facade.GetManager<GameManager>();
            lua["viewMgr"] = facade.GetManager<ViewManager>();
        }

        public object[] DoFile(string filename) {
            return lua.DoFile(filename);
        }

        /// <summary>
        /// Calls the Lua function of that (dotted) name; null when there is none.
        /// </summary>
        public object[] CallFunction(string funcName, params object[] args) {
            if (lua == null) return null;
            LuaFunction func = lua.GetFunction(funcName);
            if (func == null) return null;
            try {
                return func.Call(args);
            } finally {
                func.Dispose();
            }
        }

        public void Close() {
            if (lua == null) return;
            lua.Dispose();
            lua = null;
        }
    }
}
