/*
 * Turns a touch drag inside a screen-rate rectangle into a single look-rotation call while TPS
 * control is on. One finger is tracked by id from Began until Ended or Canceled. Once that finger
 * moves m_Dist pixels from where it began, RotateLookTarget fires once, and it fires again only
 * after the finger is released and a new touch starts.
 */
using UnityEngine;

public class ComZENREROControlLook : MonoBehaviour {

	public Vector2 m_CenterPointRate = Vector2.zero;
	public Vector2 m_AreaRate = Vector2.zero;
	public GUITexture testGuiTexture;
	
	private Vector2 m_PickPos = Vector2.zero;
	public float m_Dist; // 이동 최소 거리
	
	private Rect m_AreaRect;
	
	private int m_FingerId = -1;
	
	private bool m_IsCallEvent;
	
	void Start () {
		
		// Computed once at Start from the screen size; for example, rates (0.5,0) with area
		// (0.5,1) cover the right half of the screen.
		m_AreaRect = new Rect(Screen.width * m_CenterPointRate.x, Screen.height * m_CenterPointRate.y, 
	 		Screen.width * m_AreaRate.x, Screen.height * m_AreaRate.y);
		
	}
	
	public bool IsContain( Vector2 inputPosition){
		
		return m_AreaRect.Contains( inputPosition);
	}
	
	// Update is called once per frame
	void Update () {
		
		if( BSControlMgr.Instance.IsUseTPSControl ){
			foreach (Touch touch in Input.touches )
			{
				if( touch.phase == TouchPhase.Began && m_FingerId == -1 && IsContain( touch.position ) == true){
					m_PickPos = touch.position;
					m_FingerId = touch.fingerId;
					m_IsCallEvent = false;
				}
				else if( touch.phase != TouchPhase.Ended && 
				touch.phase != TouchPhase.Canceled && touch.fingerId == m_FingerId )
				{
					Vector2 curPos = touch.position;					
					Vector2 mag = curPos - m_PickPos;
					
					if( m_IsCallEvent == false && mag.magnitude >= m_Dist ){
						m_IsCallEvent = true;
						BSControlMgr.Instance.ControlTPS.RotateLookTarget(); // 쏘개 처럼 쏨
					}
				}
				else if( ( touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled ) && touch.fingerId == m_FingerId )
				{
					m_FingerId = -1;
					m_IsCallEvent = false;
					
				}
			}
		}
	}
}
