namespace LuaFramework {
    /// <summary>
    /// The game's settings. The host may set them; every address here is on this machine.
    /// </summary>
    public class AppConst {
        public static bool UpdateMode = true;                       //更新模式: 从服务器下载资源
        public static string requeryWebUrl = "http://127.0.0.1:8765/weburl.txt?type=";  //询问资源地址的网址
        public static string versionType = "android";
        public static string WebUrl = string.Empty;                 //资源地址, 由 requeryWebUrl 的回答填写
        public static bool isIOS = false;
        public const string ExtName = ".unity3d";                   //素材扩展名

        public static string SocketAddress = "127.0.0.1";           //实时PVP服务器地址
        public static int SocketPort = 8766;                        //实时PVP服务器端口
        public static string HttpUrl = "http://127.0.0.1:8767/";    //HTTP消息地址
    }
}
