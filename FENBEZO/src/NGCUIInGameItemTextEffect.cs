/*
 * Moves the object in a straight line toward m_TargetObject at m_Velocity, shrinking it as it
 * goes, then snaps it to the target and deactivates it. Play takes one snapshot of the start,
 * target, direction, scale and distance, and Update then advances by elapsed time. A later move of
 * the target is not followed.
 */
using UnityEngine;

public class NGCUIInGameItemTextEffect : MonoBehaviour
{
	public GameObject	m_TargetObject		= null;
	public float		m_Velocity;

	bool				m_isPlay			= false;
	float				m_StartTime			= 0.0f;
	Vector3				m_StartPosition		= Vector3.zero;
	Vector3				m_TargetPosition	= Vector3.zero;
	Vector3				m_Direction			= Vector3.zero;
	Vector3				m_Scale				= Vector3.zero;
	float				m_TargetDistance	= 0.0f;

	public bool			m_TestMode			= false;

	public void RMSTextEffect()
	{
		Play();
	}

	void Play()
	{
		m_isPlay			= true;
		m_StartTime			= Time.time;
		m_StartPosition		= transform.position;
		m_TargetPosition	= m_TargetObject.transform.position;
		m_Direction			= ( m_TargetPosition - m_StartPosition ).normalized;
		m_Scale				= transform.localScale;
		m_TargetDistance	= Vector3.Distance( m_StartPosition, m_TargetPosition );
	}

	void UpdatePlay()
	{
		if( m_isPlay )
		{
			float	time		= Time.time - m_StartTime;
			// The position depends on elapsed time, not on per-frame steps. With velocity 5, after
			// 1 second the object is 5 units from the start.
			Vector3	next_pos	= m_StartPosition + m_Direction * time * m_Velocity;
			Vector3	dir			= m_TargetPosition - next_pos;
			float	dot			= Vector3.Dot( m_Direction, dir );

			// A positive dot means the target is still ahead. A zero-distance start gives a zero
			// direction and dot 0, so the object snaps and hides at once.
			if( dot > 0.0f )
			{
				float	distance		= Vector3.Distance( m_StartPosition, next_pos );
                // Scale falls linearly with the fraction travelled. For a distance of 10 with 5
                // travelled the ratio is 0.5, so the scale is halved.
                float	distance_ratio	= 1.0f - ( distance / m_TargetDistance );

				transform.position = next_pos;
				transform.localScale = new Vector3( m_Scale.x * distance_ratio,
			                                       m_Scale.y * distance_ratio,
			                                       m_Scale.z * distance_ratio );
			}
			else
			{
				transform.position = m_TargetPosition;
				m_isPlay = false;
				gameObject.SetActive( false );
			}
		}
	}

	void Update()
	{
		// Setting m_TestMode in the inspector starts one play and then clears the flag.
		if( m_TestMode == true )
		{
			m_TestMode = false;
			Play();
		}

		UpdatePlay();
	}
}
