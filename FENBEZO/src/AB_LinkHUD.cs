/*
 * A component that holds an inspector-set array of HUD prefab references.
 */
using UnityEngine;

public class AB_LinkHUD : MonoBehaviour
{
	public GameObject[] m_HUDPrefab;
}
