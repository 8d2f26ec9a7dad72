/*
 * An empty MonoBehaviour component that declares no members.
 */
using UnityEngine;

namespace LuaFramework
{
	public class IOSSDKManager : MonoBehaviour
	{
	}
}
