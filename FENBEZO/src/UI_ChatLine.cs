/**
 * @file   UI_ChatLine.cs
 * @brief  コミュニケーションメッセージ行の画面
 */

using UnityEngine;


/// <summary>
/// One row of the message scroll view. It fills one of two layout entities depending on the message
/// type and caches that entity's height for positioning.
/// </summary>
public class UI_ChatLine : MonoBehaviour
{
	/// <summary>
	/// These are indices into m_ChatLayout, so the array needs at least two entries.
	/// </summary>
	private const int ChatType_Normal = 0;
	private const int ChatType_System = 1;
	
	public UI_ChatLineEntity[] m_ChatLayout;
	
	private NGCChatMsg m_ChatMsg;

	public string m_Message;
	public string m_NickName;
	public DefineNGCChat.MESSAGE_TYPE m_MsgType;

	private int m_LineHeight;
	
	private bool m_IsActive = false;
	public bool IsActive { get { return m_IsActive; } }
	
	//=============================================================================
	//! メンバー関数
	//=============================================================================

	public void show(NGCChatMsg msg_)
	{
		m_IsActive = true;
		gameObject.SetActive(true);
		
		m_ChatMsg = msg_;
		m_MsgType = m_ChatMsg.MsgType;
		m_Message = m_ChatMsg.GetMessage();
		m_NickName = m_ChatMsg.GetNickName();
		
		// システムメッセージ
		if(m_MsgType == DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE) {
			// A system message fills only the text field, while every other type also gets the
			// sender's nickname as a second field.
			m_ChatLayout[ChatType_System].setLine(new string[]{m_Message});
			m_LineHeight = m_ChatLayout[ChatType_System].getLineHeight();
		}
		// 他プレイヤー
		else {
			m_ChatLayout[ChatType_Normal].setLine(new string[]{m_Message, m_NickName});
			// The height is cached here and read by UI_ChatScrollView.rearrangeLinePositions
			// through getHeight.
			m_LineHeight = m_ChatLayout[ChatType_Normal].getLineHeight();
		}
	}
	
	public void hide()
	{
		m_IsActive = false;
		gameObject.SetActive(false);
		// Every layout entity is hidden, so a row reused for a different message type does not
		// keep the other layout visible.
		for(int i=0; i<m_ChatLayout.Length; i++) {
			m_ChatLayout[i].hide();
		}
	}
	
	public int getHeight()
	{
		return m_LineHeight;
	}	
}
