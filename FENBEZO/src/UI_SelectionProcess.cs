/*
 * Base hook that selection buttons call with their new state. It does nothing itself.
 */
using UnityEngine;

public class UI_SelectionProcess : MonoBehaviour {
	public virtual void process(bool selection_)
	{
		
	}
}
