/*
 * Setting bStart shifts the depth of every child UIWidget, inactive ones included, by
 * nDefaultDepth once, then clears the flag.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ChangeDepth : MonoBehaviour {

	public bool bStart = false;

	public int nDefaultDepth;

	// Update is called once per frame
	void Update () {

		if (bStart) {

		UIWidget[] obj = gameObject.GetComponentsInChildren<UIWidget>(true);

		for (int i = 0; i < obj.Length; i++) {
				obj[i].depth += nDefaultDepth;
		}

		bStart = false;

		}
	}
}
