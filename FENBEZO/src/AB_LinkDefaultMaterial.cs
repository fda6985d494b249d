/*
 * A component that holds a default material reference; its Start and Update do nothing.
 */
using UnityEngine;

public class AB_LinkDefaultMaterial : MonoBehaviour
{
	public Material m_DefaultMaterial;

	void Start()
	{
	
	}

	void Update()
	{

	}
}
