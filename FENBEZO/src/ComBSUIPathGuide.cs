/*
 * Holds inspector references for a path guide: point prefab and parent, and the direction
 * indicator, its background and arrow.
 */
using UnityEngine;

public class ComBSUIPathGuide : MonoBehaviour
{
	public GameObject pointPrefab;
	public GameObject pointRoot;
	
	public GameObject pathDirObject;
	public GameObject pathDirBG;
	public GameObject pathDirArrow;
}
