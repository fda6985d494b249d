/*
 * Shows or hides the key sprite and plays the animation on its GameObject.
 */
using UnityEngine;

public class NGCUIInGameKey : MonoBehaviour 
{
	public UISprite m_KeyImg;

	public void EnableKey()
	{
		m_KeyImg.enabled = true;
	}

	public void DisableKey()
	{
		m_KeyImg.enabled = false;
	}

	public void UnlockAnimation()
	{
		m_KeyImg.animation.Play();
	}
}
