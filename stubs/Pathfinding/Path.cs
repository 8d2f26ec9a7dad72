// Stand-in for A* Pathfinding's paths: Path (what a seeker hands its callback: vectorPath, the error
// state, claims that keep it out of the pool) and ABPath (from a start point to an end point: the
// walkable nodes nearest to them joined by an A* search on the active grid graph).
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public abstract class Path
    {
        /// <summary>The path as points, start to end (node centres until a modifier changes them).</summary>
        public List<Vector3> vectorPath = new List<Vector3>();
        public bool error;
        public string errorLog = "";
        public OnPathDelegate callback;

        internal int graphMask = -1, enabledTags = -1;
        internal int[] tagPenalties;
        internal AstarPath graph;
        internal List<int> nodes = new List<int>();
        internal bool done;
        readonly List<object> claims = new List<object>();

        public bool IsDone() { return done; }

        internal void Fail(string message)
        {
            error = true;
            errorLog = message;
            nodes.Clear();
            vectorPath.Clear();
        }

        internal abstract void Search(AstarPath astar);

        /// <summary>A claimed path is not reused; the last claim released hands it back to the pool.</summary>
        internal void Claim(object o) { claims.Add(o); }

        internal void Release(object o)
        {
            if (claims.Remove(o) && claims.Count == 0) Recycle();
        }

        protected abstract void Recycle();
    }

    public class ABPath : Path
    {
        static readonly Stack<ABPath> pool = new Stack<ABPath>();

        public Vector3 startPoint, endPoint;

        /// <summary>A path from start to end, not started yet (taken from the pool when it has one).</summary>
        public static ABPath Construct(Vector3 start, Vector3 end, OnPathDelegate callback)
        {
            ABPath p = pool.Count > 0 ? pool.Pop() : new ABPath();
            p.startPoint = start;
            p.endPoint = end;
            p.callback = callback;
            p.error = false;
            p.errorLog = "";
            p.done = false;
            p.graphMask = p.enabledTags = -1;
            p.tagPenalties = null;
            p.graph = null;
            p.nodes.Clear();
            p.vectorPath.Clear();
            return p;
        }

        protected override void Recycle() { if (!pool.Contains(this)) pool.Push(this); }

        internal override void Search(AstarPath astar)
        {
            graph = astar;
            if ((graphMask & 1) == 0) { Fail("The graph mask leaves out the grid graph"); return; }
            if ((enabledTags & 1) == 0) { Fail("Tag 0, which every node carries, is not traversable"); return; }
            int start = astar.Nearest(startPoint), end = astar.Nearest(endPoint);
            if (start < 0) { Fail("The graph has no walkable node"); return; }
            List<int> found = astar.Search(start, end, tagPenalties != null && tagPenalties.Length > 0 ? tagPenalties[0] : 0);
            if (found == null) { Fail("No open path from the start node to the end node"); return; }
            nodes = found;
            vectorPath = found.ConvertAll(astar.Centre);
        }
    }
}
