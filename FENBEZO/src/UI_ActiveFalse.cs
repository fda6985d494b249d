/*
 * Counts down m_fFalseTime from each enable; once it reaches zero, every frame calls the
 * statistics manager's placement handler.
 */
using UnityEngine;
using SolriRel;


public class UI_ActiveFalse : MonoBehaviour {
	
	public float 			m_fFalseTime;
	private float			m_fUpdateTime;
	
	void OnEnable () {
		m_fUpdateTime = m_fFalseTime;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_fUpdateTime -= Time.deltaTime;
		
		if( m_fUpdateTime <= 0f )
		{
			NGCStatisticsMgr.Instance.MissingPlacementHandler();								
		}
	}
}
