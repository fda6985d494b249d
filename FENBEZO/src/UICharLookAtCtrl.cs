/*
 * Every frame, keeps this object facing world +Z, whatever its parents' rotation.
 */
using UnityEngine;
using SolriRel;

public class UICharLookAtCtrl : MonoBehaviour
{
	void Update()
	{
		Vector3 dir = gameObject.transform.position + new Vector3(0.0f, 0.0f, 1.0f);
		gameObject.transform.LookAt( dir );
	}
}
