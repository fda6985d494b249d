/**
 * @file   UI_Chat.cs
 * @brief  コミュニケーションの外面的なスクリプト
 */

using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The class keeps itself in the static root so the other chat panels can reach it through
/// UI_Chat.root. It routes show, hide, tab, input and submit actions between its child panels,
/// LobbyMgr and NGCChatMgr.
/// </summary>
public class UI_Chat : MonoBehaviour {
	/// <summary>
	/// This is set in Awake, so it stays null until this component has awoken; a later instance
	/// that awakes overwrites it.
	/// </summary>
	public static UI_Chat root;
	
	public UI_ChatBase m_ChatBase;
    public UI_ChatScrollView m_ChatScrollView;
    public UI_ChatPopup m_ChatPopup;
    public UI_ChatPopupChannelScrollView m_ChatPopupChannelScrollView;
    public UI_ChatSimpleMessage m_ChatSimpleMessage;

	/// <summary>
	/// This is true from show or show_whisper until hide. While it is false, incoming server
	/// messages are not drawn and instead raise the lobby's chat notice in recvMessageFromServer.
	/// </summary>
	private bool m_IsActive = false;
	public bool IsActive { get { return m_IsActive; } }
	/// <summary>
	/// Input_WhisperName copies this from the whisper name input. OnSubmit_Whisper refuses to send
	/// while it is null or empty.
	/// </summary>
	private string m_WhisperName;
	public string WisperName { get {return m_WhisperName; } }
	/// <summary>
	/// This holds the text as written back by ShowBanWord in Input_Message, not the raw input. The
	/// OnSubmit methods send it only when it is non-empty.
	/// </summary>
	private string m_Message;
	public string Message { get {return m_Message; } }
	
	private void Awake()
	{
		root = this;
		init();
	}
	
	//------------------------------------------------------------------------------------------

	private void init()
	{
	}
	
	public void release()
	{
		m_ChatBase.release();
		m_ChatScrollView.release();
		m_ChatPopup.release();
        m_ChatPopupChannelScrollView.release();
	}
	

	//=============================================================================
	//! ショーハイド
	//=============================================================================

	private void connectTcp()
	{
		// 接続中なら戻る
		if( ComNGCNetIFLobbyChatRoot.root.isAccessing ) {
			// A connection attempt is already in progress or active, so no standby message is
			// posted and no new lookup starts.
			return;
		}
		
		//テフテ特別処理
		NGCChatMgr.Instance.AddClientNoticeMsg(SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.ChatServerConnectingStandbyMessage), false);

		// With ImmediatelyLoginChat set, the standby message has still been posted, but GetTcpIP
		// is not called from here.
		if(NGCGameDocument.Instance.ImmediatelyLoginChat) {
			return;
		}
		
		// hide sends the exit request only under the opposite conditions: isAccessing true and
		// ImmediatelyLoginChat false.
		ComNGCNetIFLobbyChatRoot.root.GetTcpIP();
	}
	
	public void show()
	{
		m_IsActive = true;
		m_ChatBase.show();
		// connectTcp runs after the base panel is shown. show_whisper does not call it, so opening
		// chat by whisper starts no connection here.
		connectTcp();
		if( LobbyMgr.root != null ){
			// Opening the window clears the lobby's unread notice; recvMessageFromServer sets it
			// again only while the window is closed.
			LobbyMgr.root.setChatNotice(false);
		}
        // Character rotation in the lobby stays off while chat is open, and hide turns it back on.
        controlRotCharacterInLobby(false);
    }
	
	public void show_whisper(string name)
	{
		m_IsActive = true;
		m_ChatBase.show_whisper(name);
		if( LobbyMgr.root != null ){
			LobbyMgr.root.setChatNotice(false);
		}
        controlRotCharacterInLobby(false);
    }
	
	public void hide()
	{
		m_ChatBase.hide();
		m_ChatScrollView.hide();
		m_IsActive = false;
        controlRotCharacterInLobby(true);

		// 切断
		if(ComNGCNetIFLobbyChatRoot.root != null &&  ComNGCNetIFLobbyChatRoot.root.isAccessing && !NGCGameDocument.Instance.ImmediatelyLoginChat) {
			// The exit request goes out only when a connection is active and ImmediatelyLoginChat
			// is false. With that flag set, closing the window sends nothing.
			ComNGCNetIFLobbyChatRoot.root.Send_ExitReq(null);
		}
	}

    /// <summary>
    /// ロビー上のキャラクターを回転する
    /// </summary>
    /// <param name="isRotation_">trueの場合、回転する</param>
    private void controlRotCharacterInLobby( bool isRotation_ ) {
        // LobbyMgr.root can be null when no lobby exists, and then the rotation call is skipped.
        if (LobbyMgr.root != null) {
            LobbyMgr.root.controlRotCharacterInLobby( isRotation_ );
        }
    }

	//=============================================================================
	//! メッセージ
	//=============================================================================
	public void setMessageQueue_All(Queue<NGCChatMsg> queue_, int lineCnt_, bool fromServer_ = true)
	{
		// 現在の表示チャットタイプのみメッセージを更新する
		if(m_ChatBase.ChatType == DefineNGCChat.CHAT_TYPE.GENERAL_CHAT_OR_SYSTEM_MESSAGE ) {
		    // The queue is drawn only when the All tab is current and the window is open. Unlike
		    // the other three setters, this one has no notify badge to light for a hidden tab.
		    if (m_IsActive) {
				m_ChatScrollView.setLineQueue(queue_, lineCnt_);
			}
		}
		// サーバーからの通知なら通知キャッシュ
		if(fromServer_) {
			// The Tab_ methods pass false, so re-showing a cached queue never raises the lobby
			// notice.
			recvMessageFromServer();
		}
	}
	
	public void setMessageQueue_Whisper(Queue<NGCChatMsg> queue_, int lineCnt_, bool fromServer_ = true)
	{
		// 現在の表示チャットタイプのみメッセージを更新する
		if(m_ChatBase.ChatType == DefineNGCChat.CHAT_TYPE.WHISPER_CHAT ) {
		    if (m_IsActive) {
				m_ChatScrollView.setLineQueue(queue_, lineCnt_);
			}
		}
		else {
			// A whisper arrived while another tab is shown, so the whisper badge is lit;
			// Tab_Whisper clears it.
			m_ChatBase.m_WhisperChatNotify.SetActive(true);
		}
		// サーバーからの通知なら通知キャッシュ
		if(fromServer_) {
			recvMessageFromServer();
		}
	}
	
	public void setMessageQueue_Guild(Queue<NGCChatMsg> queue_, int lineCnt_, bool fromServer_ = true)
	{
		// 現在の表示チャットタイプのみメッセージを更新する
		if(m_ChatBase.ChatType == DefineNGCChat.CHAT_TYPE.GUILD_CHAT ) {
		    if (m_IsActive) {
				m_ChatScrollView.setLineQueue(queue_, lineCnt_);
			}
		}
		else {
			// The guild badge is lit when another tab is current. Tab_Guild clears it together
			// with the guild shout badge.
			m_ChatBase.m_GuildChatNotify.SetActive(true);
		}
		// サーバーからの通知なら通知キャッシュ
		if(fromServer_) {
			recvMessageFromServer();
		}
	}

	public void setMessageQueue_SystemMsg(Queue<NGCChatMsg> queue_, int lineCnt_, bool fromServer_ = true)
	{
		// 現在の表示チャットタイプのみメッセージを更新する
		if(m_ChatBase.ChatType == DefineNGCChat.CHAT_TYPE.SYSTEM_MESSAGE ) {
		    if (m_IsActive) {
				m_ChatScrollView.setLineQueue(queue_, lineCnt_);
			}
		}
		else {
			// The system message badge is lit when another tab is current, and Tab_SystemMsg
			// clears it.
			m_ChatBase.m_SystemMsgNotify.SetActive(true);
		}
		// サーバーからの通知なら通知キャッシュ
		if(fromServer_) {
			recvMessageFromServer();
		}
	}

	
	/// <summary>
	/// This is called for every server message, but it only changes the lobby notice while the chat
	/// window is closed.
	/// </summary>
	public void recvMessageFromServer()
	{
		if( !m_IsActive && LobbyMgr.root != null ){
			LobbyMgr.root.setChatNotice(true);
		}
	}
	 
	//=============================================================================
	//! チャンネル
	//=============================================================================
	
	public void setChannelList(NGCChatChannelList channelList_)
	{
		m_ChatPopupChannelScrollView.setChannelGroupLayout(channelList_);
	}
	
	public void updateChannelInfo()
	{
		m_ChatPopupChannelScrollView.updateChannelInfo();
		// This copies the selected channel's number into the channel label on the base panel. It
		// relies on a group and a unit having been selected in the channel scroll view.
		m_ChatBase.ChannelNo = m_ChatPopupChannelScrollView.getSelectedChannel().Num;
	}
	
	 
	//=============================================================================
	//! 簡易メッセージ
	//=============================================================================
	
	public void setSimpleMessage(string msg_)
	{
		m_ChatSimpleMessage.setMessage(msg_);
	}

	public void changeLocation(DefineTutorial.DATA_LOCATION location_)
	{
		m_ChatSimpleMessage.changeLocation(location_);
	}
	
	
	//`q--------------------------------------------------------------------------------------
	//! @brief  入力
	//`q--------------------------------------------------------------------------------------

	public void Input_WhisperName()
	{
		// The whisper name is taken as typed; only the message text passes through ShowBanWord.
		m_WhisperName = m_ChatBase.getWhisperName;
	}
	
	public void Input_Message()
	{
		string msg = m_ChatBase.getMessage();
		
		string replaceMessage = null;
        // m_Message becomes whatever ShowBanWord writes into replaceMessage. If that stays null,
        // every OnSubmit method sends nothing.
        DefineNGCGamePlay.ShowBanWord(2, msg, ref replaceMessage);
		
		m_Message = replaceMessage;
	}
	

	//`q--------------------------------------------------------------------------------------
	//! @brief  操作
	//`q--------------------------------------------------------------------------------------
	
	private void BN_Close()
	{
		hide();
	}
	
	private void BN_Channel()
	{
		m_ChatPopup.show_Channel();
	}
	
	private void BN_Popup_Close()
	{
		m_ChatPopup.hide();
	}
	
	private void BN_ChaInfo()
	{
	}
	
	
	public void Tab_All()
	{
		// Assigning ChatType also switches the visible input layout through the property setter in
		// UI_ChatBase.
		m_ChatBase.ChatType = DefineNGCChat.CHAT_TYPE.GENERAL_CHAT_OR_SYSTEM_MESSAGE;
		// Queueをキャッシュ
		setMessageQueue_All(NGCChatMgr.Instance.MsgQueue.MyQueue, NGCDataMgr.Instance.DataVar.chat.chatViewLineCount, false);
	}
	
	public void Tab_Whisper()
	{
		m_ChatBase.ChatType = DefineNGCChat.CHAT_TYPE.WHISPER_CHAT;
		m_ChatBase.m_WhisperChatNotify.SetActive(false);
		setMessageQueue_Whisper(NGCChatMgr.Instance.GetChat(DefineNGCChat.MESSAGE_TYPE.WHISPER_CHAT).MsgQueue.MyQueue, NGCDataMgr.Instance.DataVar.chat.chatViewLineCount, false);
	}
	
	public void Tab_Guild()
	{
		m_ChatBase.ChatType = DefineNGCChat.CHAT_TYPE.GUILD_CHAT;
		m_ChatBase.m_GuildChatNotify.SetActive(false);
		// The guild tab clears both the guild chat badge and the guild shout badge.
		m_ChatBase.m_GuildShoutNotify.SetActive(false);
		setMessageQueue_Guild(NGCChatMgr.Instance.GetChat(DefineNGCChat.MESSAGE_TYPE.GUILD_CHAT).MsgQueue.MyQueue, NGCDataMgr.Instance.DataVar.chat.chatViewLineCount, false);
	}

	public void Tab_SystemMsg()
	{
		m_ChatBase.ChatType = DefineNGCChat.CHAT_TYPE.SYSTEM_MESSAGE;
		m_ChatBase.m_SystemMsgNotify.SetActive(false);
		setMessageQueue_SystemMsg(NGCChatMgr.Instance.GetChat(DefineNGCChat.MESSAGE_TYPE.SYSTEM_MESSAGE).MsgQueue.MyQueue, NGCDataMgr.Instance.DataVar.chat.chatViewLineCount, false);
	}

	public void OnSubmit_All()
	{
		if(!string.IsNullOrEmpty(m_Message)) {
			NGCChatMgr.Instance.SendMsgGen(m_Message); 
		}
	}
	
	public void OnSubmit_Whisper()
	{
		// An empty recipient clears the name input and aborts, even when a message was typed.
		if(string.IsNullOrEmpty(m_WhisperName)) {
			m_ChatBase.resetWhisperNickName();
			return;
		}
		if(!string.IsNullOrEmpty(m_Message)) {
			NGCChatMgr.Instance.SendMsgWhisper(m_WhisperName, m_Message); 
		}
	}
	
	public void OnSubmit_Guild()
	{
		if(!string.IsNullOrEmpty(m_Message)) {
			NGCChatMgr.Instance.SendMsgGuild(m_Message); 
		}
	}
	
	public void ChannelSelection()
	{
		NGCChatChannel selChannel = m_ChatPopupChannelScrollView.getSelectedChannel();
		NGCChatChannel curChannel = NGCChatMgr.Instance.CurChannel;
		
		// This is a reference comparison, so picking the current channel again sends no move
		// request.
		if(curChannel == selChannel) return;
		
		NGCChatMgr.Instance.SendMoveChannel(selChannel);
	}
}
