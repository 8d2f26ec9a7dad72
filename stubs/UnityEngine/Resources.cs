// Stand-in for the Unity engine's ParticleSystem component and Resources.UnloadUnusedAssets: no
// particles are simulated; unloading unused assets frees what nothing references (the collector).
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
    }

    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets()
        {
            System.GC.Collect();
            return new AsyncOperation { isDone = true };
        }
    }
}
