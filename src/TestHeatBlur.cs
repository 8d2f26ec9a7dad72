/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class TestHeatBlur : MonoBehaviour 
{
	void Start () {
	
	}
	
	void Update () {
	
	}
}
