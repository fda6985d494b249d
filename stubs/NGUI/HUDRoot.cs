// Stand-in for NGUI's HUD Text add-on (HUDRoot): marks the object under which HUD texts are
// created; HUDRoot.go is that object while it lives.
using UnityEngine;

public class HUDRoot : MonoBehaviour
{
	static public GameObject go;

	void Awake()
	{
		go = gameObject;
	}

	void OnDestroy()
	{
		if (go == gameObject) go = null;
	}
}
