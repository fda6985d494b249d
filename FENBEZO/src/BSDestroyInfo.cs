/*
 * Serializable record holding a GameObject and two call-time floats.
 */
using UnityEngine;


[System.Serializable]
public class BSDestroyInfo
{
	public GameObject go;
	public float startCallTime;
	public float destroyCallTime;
}
