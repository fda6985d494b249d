// Stand-in for NGUI (UIAnchor): pins an object to a side of the screen as seen by uiCamera. There
// is no layout here; it keeps the camera it is given.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera = null;
}
