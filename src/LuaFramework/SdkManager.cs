using UnityEngine;

namespace LuaFramework {
    public class SdkManager : Manager {
        /// <summary>
        /// Hands the exit to the platform SDK; none is on this machine, so the app quits.
        /// </summary>
        public void U2Q_Exit() {
            Debug.Log("U2Q_Exit");
            Application.Quit();
        }
    }
}
