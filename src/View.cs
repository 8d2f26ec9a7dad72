using UnityEngine;

/// <summary>
/// Base of the game's views (behaviours on scene and prefab objects).
/// </summary>
public class View : MonoBehaviour {
}
