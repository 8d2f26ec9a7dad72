// Stand-in for A* Pathfinding's AstarPath: one grid graph seen from above (the XZ plane). A node is
// unwalkable while the Collider bounds of an enabled DynamicGridObstacle overlap its square; that is
// worked out for every node on Scan and again, for the nodes a box covers, on UpdateGraphs. The
// search is A* over 4-neighbour moves (no diagonals; the funnel modifier straightens the result).
using System;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

public class AstarPath : MonoBehaviour
{
    public static AstarPath active;

    /// <summary>The grid's corner (lowest x and z); the nodes lie at its height.</summary>
    public Vector3 origin;
    public int width = 20, depth = 20;
    public float nodeSize = 1;

    bool[] walkable;
    (Vector3, int, int, float) scanned;

    void Awake()
    {
        active = this;
        Scan();
    }

    void OnDestroy()
    {
        if (active == this) active = null;
    }

    /// <summary>Works out the walkability of every node.</summary>
    public void Scan()
    {
        scanned = (origin, width, depth, nodeSize);
        walkable = new bool[width * depth];
        Recompute(0, 0, width - 1, depth - 1);
    }

    /// <summary>Works the walkability out again for the nodes the box overlaps.</summary>
    public void UpdateGraphs(Bounds bounds)
    {
        if (Stale()) { Scan(); return; }
        Vector3 lo = bounds.min - origin, hi = bounds.max - origin;
        Recompute(Mathf.FloorToInt(lo.x / nodeSize), Mathf.FloorToInt(lo.z / nodeSize), Mathf.FloorToInt(hi.x / nodeSize), Mathf.FloorToInt(hi.z / nodeSize));
    }

    /// <summary>The walkable node nearest to the position (walkable false when there is none).</summary>
    public NNInfo GetNearest(Vector3 position)
    {
        int i = Nearest(position);
        return i < 0 ? new NNInfo { position = position } : new NNInfo { position = Centre(i), walkable = true };
    }

    // The grid settings changed since the last scan (or there was none).
    bool Stale() { return walkable == null || scanned != (origin, width, depth, nodeSize); }

    void Recompute(int x0, int z0, int x1, int z1)
    {
        for (int z = Math.Max(z0, 0); z <= Math.Min(z1, depth - 1); z++)
            for (int x = Math.Max(x0, 0); x <= Math.Min(x1, width - 1); x++)
                walkable[z * width + x] = !Blocked(origin.x + x * nodeSize, origin.z + z * nodeSize);
    }

    bool Blocked(float minX, float minZ)
    {
        foreach (DynamicGridObstacle o in DynamicGridObstacle.enabledObstacles)
        {
            Collider c = o.GetComponent<Collider>();
            if (c == null) continue;
            Bounds b = c.bounds;
            if (b.min.x < minX + nodeSize && b.max.x > minX && b.min.z < minZ + nodeSize && b.max.z > minZ) return true;
        }
        return false;
    }

    internal Vector3 Centre(int node)
    {
        return origin + new Vector3((node % width + 0.5f) * nodeSize, 0, (node / width + 0.5f) * nodeSize);
    }

    /// <summary>The point of the node's square nearest to p, at the grid's height.</summary>
    internal Vector3 ClosestOnNode(int node, Vector3 p)
    {
        Vector3 c = Centre(node);
        float h = nodeSize * 0.5f;
        return new Vector3(Mathf.Clamp(p.x, c.x - h, c.x + h), c.y, Mathf.Clamp(p.z, c.z - h, c.z + h));
    }

    /// <summary>The edge two neighbouring nodes share, as its left and right end seen from a to b.</summary>
    internal void Portal(int a, int b, out Vector3 left, out Vector3 right)
    {
        Vector3 ca = Centre(a), cb = Centre(b);
        Vector3 d = (cb - ca).normalized * (nodeSize * 0.5f);
        Vector3 side = new Vector3(-d.z, 0, d.x);
        left = (ca + cb) * 0.5f + side;
        right = (ca + cb) * 0.5f - side;
    }

    internal int Nearest(Vector3 p)
    {
        if (Stale()) Scan();
        int best = -1;
        float bestDist = float.MaxValue;
        for (int i = 0; i < walkable.Length; i++)
        {
            if (!walkable[i]) continue;
            Vector3 d = Centre(i) - p;
            float dist = d.x * d.x + d.z * d.z;
            if (dist < bestDist) { best = i; bestDist = dist; }
        }
        return best;
    }

    /// <summary>A* from node start to node goal; every step costs nodeSize plus the penalty
    /// (in thousandths) of the tag every node carries, tag 0. Null when no way joins them.</summary>
    internal List<int> Search(int start, int goal, int penalty)
    {
        int n = walkable.Length;
        var cost = new float[n];
        var from = new int[n];
        var closed = new bool[n];
        Array.Fill(cost, float.MaxValue);
        var open = new PriorityQueue<int, float>();
        cost[start] = 0;
        open.Enqueue(start, Estimate(start, goal));
        float step = nodeSize + penalty * 0.001f;
        while (open.TryDequeue(out int cur, out _))
        {
            if (cur == goal) return Trace(from, start, goal);
            if (closed[cur]) continue;
            closed[cur] = true;
            int x = cur % width, z = cur / width;
            foreach (int next in new[] { x > 0 ? cur - 1 : -1, x < width - 1 ? cur + 1 : -1, z > 0 ? cur - width : -1, z < depth - 1 ? cur + width : -1 })
            {
                if (next < 0 || !walkable[next] || closed[next] || cost[cur] + step >= cost[next]) continue;
                cost[next] = cost[cur] + step;
                from[next] = cur;
                open.Enqueue(next, cost[next] + Estimate(next, goal));
            }
        }
        return null;
    }

    float Estimate(int a, int b)
    {
        return (Math.Abs(a % width - b % width) + Math.Abs(a / width - b / width)) * nodeSize;
    }

    static List<int> Trace(int[] from, int start, int goal)
    {
        var nodes = new List<int> { goal };
        for (int i = goal; i != start; i = from[i]) nodes.Add(from[i]);
        nodes.Reverse();
        return nodes;
    }
}

namespace Pathfinding
{
    /// <summary>What AstarPath.GetNearest found: the nearest walkable node's centre.</summary>
    public struct NNInfo
    {
        public Vector3 position;
        public bool walkable;
    }
}
