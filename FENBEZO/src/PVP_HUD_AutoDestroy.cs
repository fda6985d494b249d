/*
 * Destroys its own object 0.1 seconds after its animation stops playing, checking once per frame
 * once Start has run.
 */
using UnityEngine;

public class PVP_HUD_AutoDestroy : MonoBehaviour
{
	private bool play = false;
	
	private void Start()
	{
		play = true;
	}
	
	private void Update()
	{
		if (play)
		{
			if (animation.isPlaying == false)
			{
				play = false;
				Destroy(gameObject, 0.1f);
			}
		}
	}
}
