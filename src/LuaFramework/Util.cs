using UnityEngine;
using System.IO;

namespace LuaFramework {
    public class Util {
        /// <summary>
        /// The writable data folder; downloaded Lua/ lands in LuaConst.luaResDir.
        /// </summary>
        public static string DataPath {
            get { return Application.persistentDataPath + "/" + LuaConst.osDir + "/"; }
        }

        /// <summary>
        /// The resources that ship with the app.
        /// </summary>
        public static string AppContentPath() {
            return Application.streamingAssetsPath + "/";
        }

        public static string readFile(string path) {
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Last segment of a path, without its extension.
        /// </summary>
        public static string TrimPath(string path) {
            return Path.GetFileNameWithoutExtension(path.Replace('\\', '/'));
        }

        /// <summary>
        /// Calls module.func in Lua; null when Lua has no such function.
        /// </summary>
        public static object[] CallMethod(string module, string func, params object[] args) {
            LuaManager luaMgr = AppFacade.Instance.GetManager<LuaManager>();
            if (luaMgr == null) return null;
            return luaMgr.CallFunction(module + "." + func, args);
        }
    }
}
