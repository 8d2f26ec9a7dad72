// Stand-in for A* Pathfinding's path modifiers: ModifierData (what a modifier takes and gives),
// IPathModifier, MonoModifier (a component that finds the Seeker on its GameObject and is registered
// with it while enabled), FunnelModifier (string-pulling through the edges between the path's grid
// nodes) and StartEndModifier (the path's ends moved to the requested points, kept on the end nodes).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    [Flags]
    public enum ModifierData
    {
        None = 0,
        NodePath = 1,
        VectorPath = 2,
        All = NodePath | VectorPath,
        /// <summary>The path as the search left it: such modifiers run in the PostProcessOriginal pass.</summary>
        Original = 4
    }

    public interface IPathModifier
    {
        /// <summary>Modifiers run from the highest Priority to the lowest.</summary>
        int Priority { get; set; }
        ModifierData input { get; }
        ModifierData output { get; }
        void PreProcess(Path p);
        void Apply(Path p, ModifierData source);
    }

    public abstract class MonoModifier : MonoBehaviour, IPathModifier
    {
        public Seeker seeker;

        public int Priority { get; set; }
        public abstract ModifierData input { get; }
        public abstract ModifierData output { get; }

        public void Awake()
        {
            seeker = GetComponent<Seeker>();
            if (seeker == null) Debug.LogWarning("A path modifier needs a Seeker on its GameObject: " + name);
        }

        public void OnEnable()
        {
            if (seeker != null) seeker.RegisterModifier(this);
        }

        public void OnDisable()
        {
            if (seeker != null) seeker.DeregisterModifier(this);
        }

        public void OnDestroy() { OnDisable(); }

        /// <summary>Before the search; most modifiers only change the finished path.</summary>
        public virtual void PreProcess(Path p) { }

        public abstract void Apply(Path p, ModifierData source);
    }

    public class FunnelModifier : MonoModifier
    {
        public override ModifierData input { get { return ModifierData.NodePath; } }
        public override ModifierData output { get { return ModifierData.VectorPath; } }

        /// <summary>The shortest way through the edges the path's nodes share, from the start point
        /// to the end point (each kept on its node).</summary>
        public override void Apply(Path p, ModifierData source)
        {
            var ab = p as ABPath;
            if (ab == null || p.error || p.nodes.Count == 0 || (source & ModifierData.NodePath) == 0) return;
            List<int> nodes = p.nodes;
            Vector3 start = p.graph.ClosestOnNode(nodes[0], ab.startPoint);
            Vector3 end = p.graph.ClosestOnNode(nodes[nodes.Count - 1], ab.endPoint);
            var left = new List<Vector3> { start };
            var right = new List<Vector3> { start };
            for (int i = 1; i < nodes.Count; i++)
            {
                p.graph.Portal(nodes[i - 1], nodes[i], out Vector3 l, out Vector3 r);
                left.Add(l);
                right.Add(r);
            }
            left.Add(end);
            right.Add(end);
            var corners = new List<Vector3>();
            if (RunFunnel(left, right, corners)) p.vectorPath = corners;
        }

        /// <summary>
        /// String-pulling in the XZ plane: left[i]/right[i] are the ends of the i-th portal as seen
        /// walking along the corridor; the first and last portals are the start and end points.
        /// Fills funnelPath with the corners of the shortest way through them; false when the lists
        /// don't describe a corridor.
        /// </summary>
        public static bool RunFunnel(List<Vector3> left, List<Vector3> right, List<Vector3> funnelPath)
        {
            if (left == null || right == null || funnelPath == null || left.Count != right.Count || left.Count < 2) return false;
            funnelPath.Clear();
            Vector3 apex = left[0], pl = left[0], pr = right[0];
            int li = 0, ri = 0;
            funnelPath.Add(apex);
            for (int i = 1; i < left.Count; i++)
            {
                Vector3 l = left[i], r = right[i];
                if (Side(apex, pr, r) >= 0)
                {
                    if (pr == apex || Side(apex, pl, r) < 0) { pr = r; ri = i; }
                    else { apex = pl; i = li; AddCorner(funnelPath, apex); pr = apex; ri = li; continue; }
                }
                if (Side(apex, pl, l) <= 0)
                {
                    if (pl == apex || Side(apex, pr, l) > 0) { pl = l; li = i; }
                    else { apex = pr; i = ri; AddCorner(funnelPath, apex); pl = apex; li = ri; continue; }
                }
            }
            AddCorner(funnelPath, left[left.Count - 1]);
            return true;
        }

        // Positive when b lies left of the line from o through a (seen from above).
        static float Side(Vector3 o, Vector3 a, Vector3 b)
        {
            return (a.x - o.x) * (b.z - o.z) - (a.z - o.z) * (b.x - o.x);
        }

        static void AddCorner(List<Vector3> path, Vector3 p)
        {
            if (path[path.Count - 1] != p) path.Add(p);
        }
    }

    /// <summary>Moves the path's first and last points to the requested start and end points,
    /// clamped onto the start and end nodes so the path never leaves the graph.</summary>
    public class StartEndModifier : IPathModifier
    {
        public int Priority { get; set; }
        public ModifierData input { get { return ModifierData.VectorPath; } }
        public ModifierData output { get { return ModifierData.VectorPath; } }

        // Nothing to prepare: the ends are only known once the search has picked the nodes.
        public void PreProcess(Path p) { }

        public void Apply(Path p, ModifierData source)
        {
            var ab = p as ABPath;
            if (ab == null || p.error || p.nodes.Count == 0 || p.vectorPath.Count == 0) return;
            List<Vector3> v = p.vectorPath;
            if (v.Count == 1) v.Add(v[0]);
            v[0] = p.graph.ClosestOnNode(p.nodes[0], ab.startPoint);
            v[v.Count - 1] = p.graph.ClosestOnNode(p.nodes[p.nodes.Count - 1], ab.endPoint);
        }
    }
}
