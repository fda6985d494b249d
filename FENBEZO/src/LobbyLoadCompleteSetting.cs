/*
 * On Awake, points every UIAnchor and UIStretch below this object, inactive ones included, at the
 * lobby UI camera, then reparents the object under the lobby prefab parent.
 */
using UnityEngine;
using SolriRel;

public class LobbyLoadCompleteSetting : MonoBehaviour {

	void Awake()
	{
		UIAnchor[] _anchorList = gameObject.GetComponentsInChildren<UIAnchor>(true);
		if( _anchorList != null )
		{
			for( int i = 0 ; i<_anchorList.Length; i++ )
			{
				_anchorList[i].uiCamera = LobbyMgr.root.m_UICamera;
			}
		}

		UIStretch[] _stretchList = gameObject.GetComponentsInChildren<UIStretch>(true);
		if( _stretchList != null )
		{
			for( int i = 0 ; i<_stretchList.Length; i++ )
			{
				_stretchList[i].uiCamera = LobbyMgr.root.m_UICamera;
			}
		}

		transform.parent = LobbyMgr.root.LoadPrefabParent;
		// Reset after reparenting so the object sits at its parent's origin.
		transform.localScale = Vector3.one;
		transform.localPosition = Vector3.zero;
	}

}
