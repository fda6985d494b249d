/*
 * Offsets this object in its parent's local space to point along a drag, from a start point and a
 * current point. Awake sets the static root to the latest instance.
 */
using UnityEngine;

public class FLControlCenterObj : MonoBehaviour {
	
	[HideInInspector] public static FLControlCenterObj root;
	
	public float m_DistanceFromCenter = 40.0f;
	Vector2 m_StandardPoint;
	Vector2 m_MovedPoint;
	
	void Awake() 
	{
		root = this;
	}
	
	public void setStandardPoint(Vector2 point_)
	{
		m_StandardPoint = point_;
	}
	
	public void setMovedPoint(Vector2 point_)
	{
		m_MovedPoint = point_;
		calculateStandradPointAndMovedPoint();
	}
	
	/// <summary>
	/// Only the direction counts: start (100,100) and moved (130,140) give (30,40), which
	/// normalizes to (0.6,0.8) and times 40 gives (24,32). Equal points give zero.
	/// </summary>
	void calculateStandradPointAndMovedPoint()
	{
		if (m_StandardPoint == m_MovedPoint) {
			transform.localPosition = Vector3.zero;
		} else {
			Vector2 temp = m_MovedPoint - m_StandardPoint;
			temp.Normalize();
			
			transform.localPosition = temp * m_DistanceFromCenter;
		}
		
	}
	
	public void releaseStandardPointAndMovedPoint()
	{
		m_StandardPoint = Vector2.zero;
		m_MovedPoint = Vector2.zero;
		calculateStandradPointAndMovedPoint();
	}
}
