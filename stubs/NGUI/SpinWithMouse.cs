// Stand-in for NGUI's SpinWithMouse: the object it spins and how fast, set from Lua.
using UnityEngine;

public class SpinWithMouse : MonoBehaviour
{
    public Transform target;
    public float speed = 1f;
}
