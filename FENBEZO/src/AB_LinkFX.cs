/*
 * A component that holds an inspector-set array of effect prefab references.
 */
using UnityEngine;

public class AB_LinkFX : MonoBehaviour 
{
	public GameObject[] m_FXPrefab;
}
