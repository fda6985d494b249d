/*
 * A component that holds an inspector-set array of NGUI prefab references.
 */
using UnityEngine;

public class AB_LinkNGUI : MonoBehaviour
{
	public GameObject[] m_NGUIPrefab;
}
