using System.Collections.Generic;

namespace LuaFramework {
    /// <summary>
    /// The "DispatchMessage" command: hands a network event to Lua's NetworkMgr.OnSocket.
    /// </summary>
    public static class SocketCommand {
        public static void Execute(object body) {
            KeyValuePair<int, ByteBuffer> data = (KeyValuePair<int, ByteBuffer>)body;
            Util.CallMethod("NetworkMgr", "OnSocket", data.Key, data.Value);
        }
    }
}
