// TEMPORARY stand-in for A* Pathfinding's AstarPath and NNInfo: only what ViewManager calls, until
// the pathfinding stand-in (issue 6) lands and replaces this file.
using UnityEngine;

public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    void Awake() { active = this; }

    public Pathfinding.NNInfo GetNearest(Vector3 position)
    {
        return new Pathfinding.NNInfo { position = position, walkable = true };
    }
}

namespace Pathfinding
{
    public struct NNInfo
    {
        public Vector3 position;
        public bool walkable;
    }
}
