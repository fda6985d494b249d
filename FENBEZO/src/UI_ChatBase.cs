/**
 * @file   UI_ChatBase.cs
 * @brief  コミュニケーションのベースの画面
 */

using UnityEngine;


/// <summary>
/// The base chat screen holds the tab buttons, one input per sendable chat type, and the unread
/// badges. It keeps the current chat type, and its setter switches which input layout is visible.
/// </summary>
public class UI_ChatBase : UI_BaseEntity {
	public UI_SelectButton m_DefaultSelectionTab;
	public UI_SelectButton m_WhisperTab;
	public UIInput m_AllChatMsgInput;
	public UIInput m_WhisperNameInput;
	public UIInput m_WhisperMsgInput;
	public UIInput m_GuildMsgInput;
	
	public GameObject m_AllChatLayout;
	public GameObject m_WhisperChatLayout;
	public GameObject m_GuildChatLayout;
	public GameObject m_WhisperChatNotify;
	public GameObject m_GuildChatNotify;
	public GameObject m_GuildShoutNotify;
	public GameObject m_GuildShoutMark;
	public GameObject m_SystemMsgNotify;

	public UILabel m_ChannelNo;
	public UILabel m_GuildShout;
	
	// カウンター
	private int m_StateCnt;
	/// <summary>
	/// Only BN_SwitchingGuildShout flips this; it drives the on/off label and the shout mark.
	/// </summary>
	private bool m_isGuildShout = false;
	
	/// <summary>
	/// The current tab. Writes through ChatType also update the layout, while show_whisper assigns
	/// the field directly and so skips setLayout.
	/// </summary>
	DefineNGCChat.CHAT_TYPE m_ChatType;
	public override void init()
	{
		base.init();
		Tag = typeof(UI_ChatBase).Name;
		// Every notify badge starts hidden and is lit later by UI_Chat's setMessageQueue_ methods.
		m_WhisperChatNotify.SetActive(false);
		m_GuildChatNotify.SetActive(false);
		m_GuildShoutNotify.SetActive(false);
		m_GuildShoutMark.SetActive(false);
		m_SystemMsgNotify.SetActive(false);
		// While the counter is 0, the next show selects the default tab button. show and
		// show_whisper increment it, so later shows restore the last tab instead.
		m_StateCnt = 0;
	}
	
	public override void update()
	{
		base.update();
	}
	
	public override void release()
	{
		base.release();
	}
	
	public override void reset()
	{
		base.reset();
	}
	
	//=============================================================================
	//! ショーハイド
	//=============================================================================
	
	public void show()
	{
		setActive(true);
		UI_Chat.root.m_ChatScrollView.show();
		// On the first show, the tab comes from selecting the default tab button rather than from
		// m_ChatType.
		if(m_StateCnt == 0) {
			m_DefaultSelectionTab.buttonSelection();
			m_StateCnt++;
		}
		else if(m_ChatType == DefineNGCChat.CHAT_TYPE.GENERAL_CHAT_OR_SYSTEM_MESSAGE) {
			UI_Chat.root.Tab_All();
		}
		else if(m_ChatType == DefineNGCChat.CHAT_TYPE.WHISPER_CHAT) {
			UI_Chat.root.Tab_Whisper();
		}
		else if(m_ChatType == DefineNGCChat.CHAT_TYPE.GUILD_CHAT) {
			UI_Chat.root.Tab_Guild();
		}
		else if(m_ChatType == DefineNGCChat.CHAT_TYPE.SYSTEM_MESSAGE) {
			UI_Chat.root.Tab_SystemMsg();
		}
	}

	public void show_whisper(string name)
	{
		setActive(true);
		
		UI_Chat.root.m_ChatScrollView.show();	
		// The name is pre-filled, and then the call at the end copies it into UI_Chat so
		// OnSubmit_Whisper can send without the user editing the field.
		m_WhisperNameInput.value = name;
		// Counting here means a later plain show restores the whisper tab instead of selecting the
		// default tab.
		m_StateCnt++;
		
		m_ChatType = DefineNGCChat.CHAT_TYPE.WHISPER_CHAT;
		m_WhisperTab.buttonSelection();
		
		UI_Chat.root.Input_WhisperName();
	}
	
	public void hide()
	{
		setActive(false);
	}

	
	//=============================================================================
	//! プロパティ
	//=============================================================================
	
	public DefineNGCChat.CHAT_TYPE ChatType
	{
		get {
			return m_ChatType;
		}
		set {
			m_ChatType = value;
			setLayout(m_ChatType);
		}
	}

	public int ChannelNo
	{
		set {
			// This property is write-only. The number is formatted into a localized channel label.
			m_ChannelNo.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.PVE_Chatting_ChannelNumber_Now, value);
		}
	}
	
	//=============================================================================
	//! 取得
	//=============================================================================
	
	public string getMessage()
	{
		string chatMsg = string.Empty;

		// The system message type has no input, so getMessage returns string.Empty on that tab.
		if(m_ChatType == DefineNGCChat.CHAT_TYPE.GENERAL_CHAT_OR_SYSTEM_MESSAGE) {
			chatMsg = getChatMsg;
		}
		else if(m_ChatType == DefineNGCChat.CHAT_TYPE.WHISPER_CHAT) {
			chatMsg = getWhisperMsg;
		}
		else if(m_ChatType == DefineNGCChat.CHAT_TYPE.GUILD_CHAT) {
			chatMsg = getGuildMsg;
		}
		
		return chatMsg;
	}
	
	private string getChatMsg
	{
		get {
			return m_AllChatMsgInput.value;
		}
	}
	
	public string getWhisperName
	{
		get {
			return m_WhisperNameInput.value;
		}
	}
	
	private string getWhisperMsg
	{
		get {
			return m_WhisperMsgInput.value;
		}
	}
	
	private string getGuildMsg
	{
		get {
			return m_GuildMsgInput.value;
		}
	}
	
	
	private void setLayout(DefineNGCChat.CHAT_TYPE chatType_)
	{
		if(chatType_ == DefineNGCChat.CHAT_TYPE.GENERAL_CHAT_OR_SYSTEM_MESSAGE) {
			m_AllChatLayout.SetActive(true);
			m_WhisperChatLayout.SetActive(false);
			m_GuildChatLayout.SetActive(false);
		}
		else if(chatType_ == DefineNGCChat.CHAT_TYPE.WHISPER_CHAT) {
			m_AllChatLayout.SetActive(false);
			m_WhisperChatLayout.SetActive(true);
			m_GuildChatLayout.SetActive(false);
		}
		else if(chatType_ == DefineNGCChat.CHAT_TYPE.GUILD_CHAT) {
			m_AllChatLayout.SetActive(false);
			m_WhisperChatLayout.SetActive(false);
			m_GuildChatLayout.SetActive(true);
		}
		else if(chatType_ == DefineNGCChat.CHAT_TYPE.SYSTEM_MESSAGE) {
			// The system message tab has no input, so all three input layouts are hidden.
			m_AllChatLayout.SetActive(false);
			m_WhisperChatLayout.SetActive(false);
			m_GuildChatLayout.SetActive(false);
		}
	}

	public void resetWhisperNickName()
	{
		m_WhisperNameInput.value = string.Empty;
	}
	
	private void BN_SwitchingGuildShout()
	{
		m_isGuildShout = !m_isGuildShout;
		// The label shows the literal text "on" or "off", and the mark follows the same flag.
		m_GuildShout.text = m_isGuildShout ? "on": "off" ;
		m_GuildShoutMark.SetActive(m_isGuildShout);
	}
}
