/*
 * Copies the object's world position into vec every frame.
 */
using UnityEngine;

public class position : MonoBehaviour 
{
	public Vector3 vec;

	void Update()
	{
		vec = transform.position;
	}
}
