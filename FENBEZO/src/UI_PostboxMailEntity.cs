/*
 * Row view whose virtual updateView shows it and whose reset hides it.
 */
using UnityEngine;

public class UI_PostboxMailEntity : MonoBehaviour {

	protected void hideView()
	{
		gameObject.SetActive(false);
	}
	
	public virtual void updateView(PostVO vo_)
	{
		gameObject.SetActive(true);
	}

	public virtual void reset()
	{
		hideView();
	}
}
