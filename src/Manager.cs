/*
 * Gives framework behaviours access to the other managers without looking them up on every use.
 * Each protected property asks AppFacade.Instance for its manager type on the first read and
 * caches the result in its own private field. Later reads return the cached reference.
 */
using UnityEngine;
using LuaFramework;

/// <summary>
/// Base of the framework's managers: the facade and the other managers, looked up once and kept.
/// </summary>
public class Manager : MonoBehaviour {
    private LuaManager m_LuaMgr;
    private ResourceManager m_ResMgr;
    private NetworkManager m_NetMgr;
    private RealtimePvpManager m_RTNetMgr;
    private SdkManager m_SdkMgr;
    private ThreadManager m_ThreadMgr;

    protected AppFacade facade {
        // This is not cached, so it always reflects whatever AppFacade.Instance currently holds.
        get { return AppFacade.Instance; }
    }

    protected LuaManager LuaManager {
        get {
            // A null result is not kept. The next read asks the facade again, so a manager
            // registered later is still found.
            if (m_LuaMgr == null) m_LuaMgr = facade.GetManager<LuaManager>();
            return m_LuaMgr;
        }
    }

    protected ResourceManager ResManager {
        get {
            if (m_ResMgr == null) m_ResMgr = facade.GetManager<ResourceManager>();
            return m_ResMgr;
        }
    }

    protected NetworkManager NetManager {
        get {
            if (m_NetMgr == null) m_NetMgr = facade.GetManager<NetworkManager>();
            return m_NetMgr;
        }
    }

    protected RealtimePvpManager RTNetManager {
        get {
            if (m_RTNetMgr == null) m_RTNetMgr = facade.GetManager<RealtimePvpManager>();
            return m_RTNetMgr;
        }
    }

    protected SdkManager SdkManager {
        get {
            if (m_SdkMgr == null) m_SdkMgr = facade.GetManager<SdkManager>();
            return m_SdkMgr;
        }
    }

    protected ThreadManager ThreadManager {
        get {
            if (m_ThreadMgr == null) m_ThreadMgr = facade.GetManager<ThreadManager>();
            return m_ThreadMgr;
        }
    }
}
