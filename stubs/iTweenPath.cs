// Stand-in for iTween's iTweenPath component: the path's nodes, which ShipMoveView moves a ship
// through.
using System.Collections.Generic;
using UnityEngine;

public class iTweenPath : MonoBehaviour
{
    public List<Vector3> nodes = new List<Vector3>();
}
