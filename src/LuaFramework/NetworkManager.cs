/*
 * Forwards start and unload to the Lua table NetworkMgr; each call returns null when Lua has no
 * such function.
 */
namespace LuaFramework {
    public class NetworkManager : Manager {
        /// <summary>
        /// 初始化
        /// </summary>
        public void OnInit() {
            CallMethod("Start");
        }

        /// <summary>
        /// 卸载网络监听
        /// </summary>
        public void Unload() {
            CallMethod("Unload");
        }

        public object[] CallMethod(string func, params object[] args) {
            return Util.CallMethod("NetworkMgr", func, args);
        }
    }
}
