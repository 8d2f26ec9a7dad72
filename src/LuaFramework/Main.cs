using UnityEngine;

namespace LuaFramework {
    /// <summary>
    /// The start: the host puts this in the scene; it creates the managers and registers the commands.
    /// </summary>
    public class Main : MonoBehaviour {
        void Start() {
            AppFacade facade = AppFacade.Instance;
            facade.RegisterCommand("DispatchMessage", SocketCommand.Execute);
            facade.AddManager<ThreadManager>();
            facade.AddManager<ResourceManager>();
            facade.AddManager<LuaManager>();
            facade.AddManager<NetworkManager>();
            facade.AddManager<RealtimePvpManager>();
            facade.AddManager<SdkManager>();
            facade.AddManager<ViewManager>();
            facade.AddManager<GameManager>();
        }
    }
}
