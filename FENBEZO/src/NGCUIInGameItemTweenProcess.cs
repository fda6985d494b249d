/*
 * Slides the object from m_StartPosition to m_TargetPosition with an NGUI position tween, holds it
 * there for m_ProcessTime seconds, then tweens it back. The finish callback starts the hold timer
 * and Update ends the hold. With the defaults it slides from y 40 to -40 in 0.2 seconds, waits 1
 * second and returns.
 */
using UnityEngine;
using SolriRel;

public class NGCUIInGameItemTweenProcess : MonoBehaviour
{
	public	float	m_Duration			= 0.2f;
	public	float	m_ProcessTime		= 1.0f;
	public	bool	m_checkTime			= false;
	float	m_PlayTime			= 0.0f;

	public	Vector3		m_StartPosition		= new Vector3( 0f, 40f, 0f );
	public	Vector3		m_TargetPosition	= new Vector3( 0f, -40f, 0f );
	public	Vector3		m_FixedPosition		= new Vector3( 0f, -100f, 0f );

	public bool		m_TestMode			= false;

	public void RMSTextEffect()
	{
		Play();
	}

	void Play()
	{
		transform.localPosition = m_StartPosition;

		this.show();
	}

	void UpdatePlay()
	{
		// m_checkTime turns on only when the show tween finishes, so the hold counts from arrival,
		// not from Play.
		if( m_checkTime && ( Time.time - m_PlayTime ) > m_ProcessTime )
		{
			m_checkTime = false;
			hide();
		}
	}
	
	void Update()
	{
		if( m_TestMode == true )
		{
			m_TestMode = false;
			Play();
		}

		UpdatePlay();
	}

	void showFixedPosition()
	{
		transform.localPosition = m_FixedPosition;
	}

	void show()
	{
		TweenPosition	tweenPos = UITweener.Begin<TweenPosition>( gameObject, m_Duration );
		tweenPos.delay = 0f;
		tweenPos.from = m_StartPosition;
		tweenPos.to = m_TargetPosition;
		tweenPos.eventReceiver = gameObject;
		// The tween calls this method by its name on eventReceiver, so renaming
		// callWhenFinished_Show breaks the hold-and-hide step.
		tweenPos.callWhenFinished = "callWhenFinished_Show";
	}

	void callWhenFinished_Show()
	{
		m_checkTime = true;
		m_PlayTime = Time.time;
	}

	void hide()
	{
		TweenPosition	tweenPos = UITweener.Begin<TweenPosition>( gameObject, m_Duration );
		tweenPos.delay = 0f;
		tweenPos.from = m_TargetPosition;
		tweenPos.to = m_StartPosition;
		tweenPos.eventReceiver = gameObject;
		tweenPos.callWhenFinished = "callWhenFinished_Hide";
	}

	void callWhenFinished_Hide()
	{
	}
}
