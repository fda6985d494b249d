/*
 * Each time the object is enabled, re-enables every tweener on it, then resets and plays it.
 */
using UnityEngine;
using SolriRel;

public class UITweenerEnableReStart : MonoBehaviour {
	void OnEnable()
	{
		UITweener[] _totalTweenerList = gameObject.GetComponents<UITweener>();
		if( _totalTweenerList != null )
		{
			for(int i=0;i<_totalTweenerList.Length;i++)
			{
				_totalTweenerList[i].enabled = true;
				_totalTweenerList[i].Reset();
				_totalTweenerList[i].Play();
			}
		}
	}
}
