// Stand-in for NGUI (UICamera): the event system on the UI camera. There is no touch input here:
// a tap is the "OnClick" message sent to an object (SendMessage), which reaches UIButton,
// UIButtonMessage, UIToggle and the game's own OnClick handlers. Update reports a change of screen
// size through onScreenResize.
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public delegate void OnScreenResize();

	static public OnScreenResize onScreenResize;

	static int mLastWidth = 0;
	static int mLastHeight = 0;

	void Start()
	{
		mLastWidth = Screen.width;
		mLastHeight = Screen.height;
	}

	void Update()
	{
		int w = Screen.width;
		int h = Screen.height;
		if (w != mLastWidth || h != mLastHeight)
		{
			mLastWidth = w;
			mLastHeight = h;
			if (onScreenResize != null) onScreenResize();
		}
	}
}
