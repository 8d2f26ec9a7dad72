using UnityEngine;
using System;
using System.Collections.Generic;

namespace LuaFramework {
    /// <summary>
    /// The framework's facade: the managers (components of one GameObject) and the commands that
    /// messages are sent to by name.
    /// </summary>
    public class AppFacade {
        private static AppFacade _instance;
        private GameObject m_GameManager;
        private Dictionary<string, Component> m_Managers = new Dictionary<string, Component>();
        private Dictionary<string, Action<object>> m_Commands = new Dictionary<string, Action<object>>();

        public static AppFacade Instance {
            get {
                if (_instance == null) _instance = new AppFacade();
                return _instance;
            }
        }

        GameObject AppGameManager {
            get {
                if (m_GameManager == null) m_GameManager = GameObject.Find("GameManager") ?? new GameObject("GameManager");
                return m_GameManager;
            }
        }

        /// <summary>
        /// Adds the manager as a component of the managers' GameObject, replacing one of that type.
        /// </summary>
        public T AddManager<T>() where T : Component {
            T manager = AppGameManager.AddComponent<T>();
            m_Managers[typeof(T).Name] = manager;
            return manager;
        }

        public T GetManager<T>() where T : Component {
            Component manager;
            return m_Managers.TryGetValue(typeof(T).Name, out manager) ? manager as T : null;
        }

        public void RegisterCommand(string commandName, Action<object> command) {
            m_Commands[commandName] = command;
        }

        /// <summary>
        /// Runs the command registered under the name with the body; a name with none is dropped.
        /// </summary>
        public void SendMessageCommand(string message, object body = null) {
            Action<object> command;
            if (m_Commands.TryGetValue(message, out command)) command(body);
        }
    }
}
