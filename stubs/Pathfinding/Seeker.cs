// Stand-in for A* Pathfinding's Seeker: starts paths on the scene's AstarPath. A path runs the
// preProcessPath delegate and the modifiers' PreProcess, the search, then (unless it failed) the
// PostProcessOriginal and PostProcess passes: postProcessPath, then the modifiers' Apply, the
// startEndModifier among them, from the highest Priority down; then its callback. The search runs at
// once, inside StartPath. The seeker claims its last path and releases it when it starts the next.
using System.Collections.Generic;
using System.Linq;
using Pathfinding;
using UnityEngine;

public delegate void OnPathDelegate(Path p);

public class Seeker : MonoBehaviour
{
    public enum ModifierPass { PreProcess, PostProcessOriginal, PostProcess }

    public bool drawGizmos = true;
    public bool detailedGizmos;
    public StartEndModifier startEndModifier = new StartEndModifier();
    /// <summary>Bit n set: nodes with tag n may be crossed. Every grid node carries tag 0.</summary>
    public int traversableTags = -1;
    /// <summary>Extra cost per node with that tag, in thousandths of a world unit.</summary>
    public int[] tagPenalties = new int[32];
    /// <summary>Called with each path started without a callback of its own.</summary>
    public OnPathDelegate pathCallback;
    public OnPathDelegate preProcessPath;
    public OnPathDelegate postProcessPath;

    readonly List<IPathModifier> modifiers = new List<IPathModifier>();
    Path path, claimed;

    public Path GetCurrentPath() { return path; }

    /// <summary>False while the current path is still being worked out (its modifiers or callback).</summary>
    public bool IsDone() { return path == null || path.IsDone(); }

    public void RegisterModifier(IPathModifier modifier)
    {
        if (modifier != null && !modifiers.Contains(modifier)) modifiers.Add(modifier);
    }

    public void DeregisterModifier(IPathModifier modifier) { modifiers.Remove(modifier); }

    /// <summary>Gives up the claim on the last path, so the pool may hand it out again.</summary>
    public void ReleaseClaimedPath()
    {
        if (claimed == null) return;
        claimed.Release(this);
        claimed = null;
    }

    public void OnDestroy()
    {
        ReleaseClaimedPath();
        pathCallback = preProcessPath = postProcessPath = null;
    }

    public ABPath GetNewPath(Vector3 start, Vector3 end) { return ABPath.Construct(start, end, null); }

    public Path StartPath(Vector3 start, Vector3 end) { return StartPath(start, end, pathCallback); }

    public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback) { return StartPath(start, end, callback, -1); }

    public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback, int graphMask)
    {
        ReleaseClaimedPath();
        return StartPath(GetNewPath(start, end), callback, graphMask);
    }

    /// <summary>Works the path out on the graphs in graphMask (bit 0: the grid graph) and hands it
    /// to callback.</summary>
    public Path StartPath(Path p, OnPathDelegate callback, int graphMask)
    {
        ReleaseClaimedPath();
        path = p;
        p.callback = callback;
        p.graphMask = graphMask;
        p.enabledTags = traversableTags;
        p.tagPenalties = tagPenalties;
        p.done = false;
        RunModifiers(ModifierPass.PreProcess, p);
        if (AstarPath.active == null) p.Fail("No AstarPath in the scene");
        else p.Search(AstarPath.active);
        if (!p.error) PostProcess(p);
        p.Claim(this);
        claimed = p;
        p.done = true;
        if (p.callback != null) p.callback(p);
        return p;
    }

    public void PostProcess(Path p)
    {
        RunModifiers(ModifierPass.PostProcessOriginal, p);
        RunModifiers(ModifierPass.PostProcess, p);
    }

    /// <summary>One pass of the pipeline over p (modifiers from the highest Priority down).</summary>
    public void RunModifiers(ModifierPass pass, Path p)
    {
        var all = new List<IPathModifier>(modifiers);
        if (startEndModifier != null) all.Add(startEndModifier);
        IPathModifier[] ordered = all.OrderByDescending(m => m.Priority).ToArray();
        if (pass == ModifierPass.PreProcess)
        {
            if (preProcessPath != null) preProcessPath(p);
            foreach (IPathModifier m in ordered) m.PreProcess(p);
        }
        else if (pass == ModifierPass.PostProcessOriginal)
        {
            foreach (IPathModifier m in ordered)
                if ((m.input & ModifierData.Original) != 0) m.Apply(p, ModifierData.All | ModifierData.Original);
        }
        else
        {
            if (postProcessPath != null) postProcessPath(p);
            foreach (IPathModifier m in ordered)
                if ((m.input & ModifierData.Original) == 0) m.Apply(p, ModifierData.All);
        }
    }

    /// <summary>Draws the last path (and with detailedGizmos the node centres it went through).</summary>
    public void OnDrawGizmos()
    {
        if (!drawGizmos || path == null || !path.IsDone() || path.error) return;
        Gizmos.color = new Color(0, 1, 0);
        for (int i = 1; i < path.vectorPath.Count; i++) Gizmos.DrawLine(path.vectorPath[i - 1], path.vectorPath[i]);
        if (!detailedGizmos) return;
        Gizmos.color = new Color(1, 1, 0);
        for (int i = 1; i < path.nodes.Count; i++) Gizmos.DrawLine(path.graph.Centre(path.nodes[i - 1]), path.graph.Centre(path.nodes[i]));
    }
}
