/*
 * Static path and switch settings for the Lua runtime: script folders under the Unity data folder,
 * a writable per-platform Lua folder under persistent data, and flags for socket and debugger
 * support.
 */
using UnityEngine;

public static class LuaConst {
    public static string luaDir = Application.dataPath + "/CG/Lua";                        //lua逻辑代码目录
    public static string toluaDir = Application.dataPath + "/CG/ToLua/Lua";                 //tolua lua文件目录
    public static string osDir = "Android";

    /// <summary>
    /// Computed once from osDir when the class initializes, so assigning osDir later leaves
    /// luaResDir and zbsDir unchanged.
    /// </summary>
    public static string luaResDir = string.Format("{0}/{1}/Lua", Application.persistentDataPath, osDir);     //手机运行时可读写目录已经这个目录结构必须和Developer生成的一致
    public static string zbsDir = luaResDir + "/mobdebug/";                                                   //zbstudio lua调试目录(设为绝对路径，可放到其它地方)
    public static bool openLuaSocket = true;                                  //是否打开Lua Socket库，用于Lua Socket编程
    public static bool openZbsDebugger = false;                               //是否支持ZBS调试Lua	
}
