// Stand-in for NGUI (UIStretch): stretches an object to the screen as seen by uiCamera. There is
// no layout here; it keeps the camera it is given.
using UnityEngine;

public class UIStretch : MonoBehaviour
{
	public Camera uiCamera = null;
}
