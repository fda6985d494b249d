using UnityEngine;

public class UIMonthlyProduct : MonoBehaviour
{
	public UILabel		m_uiDay;		// 날짜.
	public UILabel		m_uiUnconnect;		// 미연동.
	public UISprite		m_uiMask;		// 마스크.
	public UISprite		m_uiCheckMark;		// 체크마크.
	public UIStamp 		m_uiStamp;		// 찍기.
	public UISprite		m_uiGemAct;		// 젬활성.
	public UISprite		m_uiGemDisable;		// 젬비활성.

	GameObject m_MsgObj;		// 메시지 받는 객체.
	int m_Day;		// 날짜.
	bool m_IsPlay;		// 플레이음 삽입할까?
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// Gets or sets the message object.
	/// </summary>
	/// <value>The message object.</value>
	public GameObject msgObj
	{
		get { return m_MsgObj; }
		set { m_MsgObj = value; }
	}

	//---------------------------------------------------------------------------------------
	/// <summary>
	/// Gets or sets the day.
	/// </summary>
	/// <value>The day.</value>
	public int day
	{
		get { return m_Day; }
		set { m_Day = value; }
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// Apply the specified curDay.
	/// </summary>
	/// <param name="curDay">Current day.</param>
	public void Apply(int curDay)
	{
		// 날짜 처리.
		m_uiDay.text = day.ToString();
		
		// Mask 설정.
		if (day < curDay)
		{
			m_uiMask.enabled = true;
			m_uiUnconnect.enabled = true;
		}
		else
		{
			m_uiMask.enabled = false;
			m_uiUnconnect.enabled = false;
		}
		
		// 보석 이미지 설정
		if(day <= curDay)
		{
			m_uiGemAct.enabled = true;
			m_uiGemDisable.enabled = false;
		}
		else
		{
			m_uiGemAct.enabled = false;
			m_uiGemDisable.enabled = true;
		}
	
		// 체크마크 처리.
		m_uiCheckMark.enabled = false;
	}
	
	//---------------------------------------------------------------------------------------
	/// <summary>
	/// Stamp the specified isImmediate.
	/// </summary>
	/// <param name="isImmediate">If set to <c>true</c> is immediate.</param>
	public void Stamp(bool isImmediate)
	{
		m_uiUnconnect.enabled = false;
		
		m_IsPlay = !isImmediate;
		if (isImmediate)
		{
			StartStamp();
		}
		else
		{
			Invoke("StartStamp", 0.5f);
		}
	}
	
	//---------------------------------------------------------------------------------------
	private void StartStamp()
	{
		if (m_uiStamp != null)
		{
			m_uiCheckMark.enabled = true;

			m_uiStamp.msgObj = gameObject;
			if (m_IsPlay == true)
			{
				m_uiStamp.Play();
			}
		}
	}
	
	//---------------------------------------------------------------------------------------
	private void FinishStamp()
	{
	}
}
