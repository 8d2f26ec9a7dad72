using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a ship along the first nodes of an iTweenPath at even speed, then calls onarrive once.
/// </summary>
public class ShipMoveView : MonoBehaviour {
    public delegate void OnArrive();

    public OnArrive onarrive;
    public iTweenPath ipath;
    public GameObject ship;

    private float time;
    private int count;
    private List<Vector3> points = new List<Vector3>();  // 起点, 然后经过的节点
    private float length;      // 全程长度
    private float elapsed;
    private bool moving;

    /// <summary>The trip takes time seconds and passes the first count nodes of the path.</summary>
    public void SetTimeAndCount(float time, int count) {
        this.time = time;
        this.count = count;
    }

    /// <summary>Puts the ship at v and starts the trip.</summary>
    public void Play(Vector3 v) {
        points.Clear();
        points.Add(v);
        int n = Mathf.Clamp(count, 0, ipath.nodes.Count);
        length = 0;
        for (int i = 0; i < n; i++) {
            length += Vector3.Distance(points[i], ipath.nodes[i]);
            points.Add(ipath.nodes[i]);
        }
        ship.transform.position = v;
        elapsed = 0;
        moving = true;
    }

    void Update() {
        if (!moving) return;
        elapsed += Time.deltaTime;
        bool arrived = elapsed >= time;
        // 匀速: 已走的路程按时间比例算, 再沿节点找到位置
        float left = arrived ? length : length * elapsed / time;
        Vector3 pos = points[points.Count - 1];
        for (int i = 1; i < points.Count; i++) {
            float d = Vector3.Distance(points[i - 1], points[i]);
            if (left < d) {
                pos = Vector3.MoveTowards(points[i - 1], points[i], left);
                break;
            }
            left -= d;
        }
        ship.transform.position = pos;
        if (!arrived) return;
        moving = false;
        if (onarrive != null) onarrive();
    }
}
