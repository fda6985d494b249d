/*
 * Component with an empty Awake and no behavior of its own.
 */
using UnityEngine;

public class ComBSWallCollider : MonoBehaviour {

	void Awake() {
	}
}
