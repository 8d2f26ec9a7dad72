// Stand-in for A* Pathfinding's DynamicGridObstacle: while enabled, the Collider on its GameObject
// blocks the grid nodes its bounds overlap. Every checkTime seconds it compares the bounds with the
// ones it last updated the graph for and, when a corner moved more than updateError, has AstarPath
// update the old and the new area. Destroyed, it updates the area again so the nodes are freed.
using System.Collections.Generic;
using UnityEngine;

public class DynamicGridObstacle : MonoBehaviour
{
    internal static readonly List<DynamicGridObstacle> enabledObstacles = new List<DynamicGridObstacle>();

    public float updateError = 1;
    public float checkTime = 0.2f;

    Bounds prevBounds;
    bool updated;
    float lastCheck;

    void OnEnable() { if (!enabledObstacles.Contains(this)) enabledObstacles.Add(this); }

    void OnDisable() { enabledObstacles.Remove(this); }

    void Start()
    {
        lastCheck = Time.time;
        DoUpdateGraphs();
    }

    void Update()
    {
        if (Time.time - lastCheck < checkTime) return;
        lastCheck = Time.time;
        Collider col = GetComponent<Collider>();
        if (col == null) return;
        Bounds now = col.bounds;
        float limit = updateError * updateError;
        if (!updated || (now.min - prevBounds.min).sqrMagnitude > limit || (now.max - prevBounds.max).sqrMagnitude > limit) DoUpdateGraphs();
    }

    /// <summary>Updates the graph over the area the collider took up last time and takes up now.</summary>
    public void DoUpdateGraphs()
    {
        Collider col = GetComponent<Collider>();
        if (col == null || AstarPath.active == null) return;
        Bounds now = col.bounds;
        Bounds area = now;
        if (updated) area.Encapsulate(prevBounds);
        prevBounds = now;
        updated = true;
        AstarPath.active.UpdateGraphs(area);
    }

    public void OnDestroy()
    {
        if (updated && AstarPath.active != null) AstarPath.active.UpdateGraphs(prevBounds);
    }
}
