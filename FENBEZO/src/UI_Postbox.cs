/*
 * Drives the lobby postbox: it pages the player's mail from the web API into a local list, checks
 * per mail whether the reward can be received, applies confirmed rewards to the character and
 * removes the mail. Server replies come back through setMailData, resultConfirmMail and
 * resultAllConfirmMail. PostVO wraps each server post with localized title and message text. A
 * PostboxFileIO opened in init and saved in release flags posts not seen in an earlier session as
 * new. A single receive runs as checkAndConfirmMail, then confirmMail, which sends the request and
 * remembers the index, then resultConfirmMail, which applies the reward and deletes that row.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

#region Info

/// <summary>
/// Copies the server post's fields into its own instance, exposes them read-only, and adds
/// localized text built from them.
/// </summary>
public class PostVO
{
	public int itemType;
	public int amount;

	public PostVO(NGCWCFWebAPIUserPostVo vo_)
	{
		vo = new NGCWCFWebAPIUserPostVo();
		vo.AttachInfo = vo_.AttachInfo;
		vo.AttachType = vo_.AttachType;
		vo.IsNew = vo_.IsNew;
		vo.PostUID = vo_.PostUID;
		vo.Time = vo_.Time;
		vo.Whence = vo_.Whence;


		// Attach type 2 carries an item serialized in AttachInfo; its item type later selects the
		// message text.
		if(vo.AttachType == 2)
		{
			NGCWCFWebTempItem item = null;
			NGCWCFWebResult<NGCWCFWebTempItem>.GetData(vo.AttachInfo, ref item);

			itemType = (int)NGCItem.GetItemTypeByID(item.ID);
		}
	}

	private NGCWCFWebAPIUserPostVo vo { get; set; }

	public string attachInfo { get { return vo.AttachInfo; } }
	public int attachType { get { return vo.AttachType; } }
	public bool isNew { get { return vo.IsNew; } }
	public string message { get { return GetMessage(); } }
	public string postIdx { get { return vo.PostUID; } }
	public long time { get { return vo.Time; } }
	public string title { get { return GetTitle(); } }
	public int whence { get { return vo.Whence; } }

	/// <summary>
	/// Maps the post's source (whence) to a localized title; an unlisted value leaves text ID 0.
	/// </summary>
	private string GetTitle()
	{
		int textID = 0;
		switch(whence)
		{
		case 1:// 낙관적 잠금 에러메시지로 10회 이상 패배한 경우 (+잼)
			textID = (int)DefineBuiltInTextID.Reward_CooperationSummon;
			break;
		case 2:// 낙관적 잠금 에러메시지로 10회 이상 패배한 경우 (+아이템)
			textID = (int)DefineBuiltInTextID.Reward_ConsignmentSummon;
			break;

		case 3://주간 랭커 랭킹타워 보상
			textID = (int)DefineBuiltInTextID.Reward_TowerRank;
			break;

		case 4://주간 랭커 방어전 보상
			textID = (int)DefineBuiltInTextID.Reward_DefenceRank;
			break;

		case 5://인게임 연속 10회 피격으로 이어달리기 실패 시 토큰으로 드랍
			textID = (int)DefineBuiltInTextID.Reward_Raid;
			break;

		case 6://주간 랭커 PVP 보상 개인
			textID = (int)DefineBuiltInTextID.Reward_PvpPersonal;
			break;

		case 7://주간 랭커 PVP 보상 - 개인,길드 랭커 동일하게 사용
			textID = (int)DefineBuiltInTextID.Reward_EnterCode;
			break;

		case 8://GM 선물
			textID = (int)DefineBuiltInTextID.Reward_GameMaster;
			break;		

		case 9://주간 랭커 PVP 보상 길드
			textID = (int)DefineBuiltInTextID.Reward_PvpGuild;
			break;

		case 10://일정금액 과금 개인 특별 프로모션
			textID = (int)DefineBuiltInTextID.Reward_PvpTournament;
			break;		
		case 11://7일차(이벤트) 출석 보상
			textID = (int)DefineBuiltInTextID.Reward_Request;
			break;
		case 12://퀘스트 보상
			textID = (int)DefineBuiltInTextID.Reward_Quest;
			break;
		case 13://100연있다 - 100연차 실패했을 때 보상
			textID = (int)DefineBuiltInTextID.Reward_Return;
			break;
		case 14://Failed guild merger 흡수된 길드장
			textID = (int)DefineBuiltInTextID.Reward_FirstBuyBonus;
			break;
		case 15://For meeting 15,000 points for new social guild ranking
			textID = (int)DefineBuiltInTextID.Reward_TutorialGift;
			break;
		case 16://For meeting the requirement of more than 20 attendance records in a social guild
			textID = (int)DefineBuiltInTextID.Reward_Maintenance;
			break;
		case 17://Providing compensation when the protection demand failed or was infringed
			textID = (int)DefineBuiltInTextID.Reward_PushAlert;
			break;
		}

		return SolriRel.FLLocalizeMgr.Instance.Find(textID);
	}

	/// <summary>
	/// Picks the message text from the attachment type, and for item attachments from the item
	/// type; unlisted combinations leave text ID 0. makePopup uses the result as a format string.
	/// </summary>
	private string GetMessage()
	{
		int textID = 0;
		switch(attachType)
		{
		case 1:	// 골드
			textID = (int)DefineBuiltInTextID.PostBox_PostMessage_Gold;
			break;
	
		case 2:// 아이템
			if(itemType == 1)
				textID = (int)DefineBuiltInTextID.PostBox_PostMessage_Powder;
			else if(itemType == 2)
				textID = (int)DefineBuiltInTextID.PostBox_PostMessage_Token;
			else if(itemType == 6)
				textID = (int)DefineBuiltInTextID.PostBox_PostMessage_Summons;
			else if(itemType == 7)
				textID = (int)DefineBuiltInTextID.PostBox_PostMessage_EnchantStone;
			else if(itemType == 8)
				textID = (int)DefineBuiltInTextID.PostBox_PostMessage_RandomBox;
			else if(itemType == 9)
				textID = (int)DefineBuiltInTextID.PostBox_PostMessage_FameMedal;
			break;

		case 4:// 잼
			textID = (int)DefineBuiltInTextID.PostBox_PostMessage_Jewel;
			break;

		case 5:// 보스키
			textID = (int)DefineBuiltInTextID.PostBox_PostMessage_SpecialKey;
			break;

		case 6:// 스페셜키
			textID = (int)DefineBuiltInTextID.PostBox_PostMessage_BossKey;
			break;

		case 7:
			// For this type the text ID is derived from amount rather than fixed.
			textID = DefineUIImgName.AUTOSTART_Name_Text_ID(amount);
			break;
		}

		return SolriRel.FLLocalizeMgr.Instance.Find(textID);
	}
}

#endregion
public class UI_Postbox : UI_BaseSceneEntity {
	#region member variables

	/// <summary>
	/// Set in Awake, so Instance returns the most recently awakened postbox.
	/// </summary>
	private static UI_Postbox instance = null;

	public static int	EXPIRED_DATE						= 3;
	public static int	MAX_MAIL_COUNT						= 100;
	/// <summary>
	/// Page size of the post list; GetPage and IsFullPage divide the local count by it.
	/// </summary>
	public static readonly int	RECV_POST_PER_REQ					= 7;
	
	private int myMailCnt = 0;
	/// <summary>
	/// Loaded in init and saved in release; tracks which post UIDs were already seen.
	/// </summary>
	private PostboxFileIO newMailChecker = new PostboxFileIO();
	private List<PostVO>				mailList			= new List<PostVO>();
	/// <summary>
	/// m_DeleteIndex and m_ConfirmIndex use -1 for no pending row. confirmMail sets m_ConfirmIndex,
	/// resultConfirmMail hands it to m_DeleteIndex, and resultDeleteMail clears it.
	/// </summary>
	private int m_DeleteIndex;
	private int m_ConfirmIndex;


	/// <summary>
	/// Cleared whenever the scroll view is rebuilt; GetNextPage sends no request while it is true.
	/// </summary>
	public bool m_DownLoadingPage;	

	public UIAtlas[] m_ItemAtlas;
	public UIButton m_bnReceiveAll;

	[HideInInspector]
	public int m_NewPostCnt = 0;


	private int m_AutoStartItemIdx = 0;
	#endregion

	#region singleton none mono

	public static UI_Postbox Instance
	{
		get
		{
			return instance;
		}
	}

	#endregion

	void Awake()
	{
		instance = this;
	}

	protected override void init()
	{
		base.init();

		// Show calls init, so every Show clears the local list and reloads the seen-UID file.
		m_NewPostCnt = 0;
		reset();
		if(newMailChecker == null)
			newMailChecker = new PostboxFileIO();

		newMailChecker.Init();
    }

    protected override void release()
    {
        base.release();

		// Saves the seen UIDs, including ones first met this session, before the list is dropped.
		newMailChecker.Release();
		mailList.Clear();
    }

	#region connect to scene buttons

	public override void Show()
	{
		base.Show();

		// Requests mail after base.Show has reset the list, so the replies fill an empty list.
		normalPostboxButton();

		LobbyMgr.root.UI_Main.UpdateNewMail(false);
	}
	#endregion
	
	#region get & set

	/// <summary>
	/// Total mail count reported by the server; IsLastPage compares it with the local count.
	/// </summary>
	public int MyMailCntFromServer
	{
		get
		{
			return myMailCnt;
		}
		set
		{
			myMailCnt = value;
		}
	}

	public int RecvMailCnt	
	{ 
		get
		{
			if(mailList == null)
				return 0;

			return mailList.Count;
		}
	}

	public PostboxFileIO NewMailChecker	
	{ 
		get 
		{
			return newMailChecker;
		}
	}

	/// <summary>
	/// Number of full pages already held. 14 mails give 2, so the next request is page 3; an empty
	/// list or 1 to 6 mails give 1.
	/// </summary>
	public int GetPage()
	{
		int page = 1;
		if(mailList != null && mailList.Count > 0)
		{
			page = mailList.Count / RECV_POST_PER_REQ;
			if(page == 0)
				page = 1;
		}

		return page;
	}

	/// <summary>
	/// True once every mail the server counted is held locally.
	/// </summary>
	public bool IsLastPage()
	{
		if(MyMailCntFromServer == RecvMailCnt)
			return true;

		return false;
	}

	/// <summary>
	/// A count that is a multiple of the page size (7, 14, ...) means the last reply was full, so
	/// more pages may exist. 15 gives false and stops paging, and so does an empty list.
	/// </summary>
	public bool IsFullPage()
	{
		if(mailList != null && mailList.Count > 0)
			return mailList.Count % RECV_POST_PER_REQ == 0 ? true:false ;

		return false;
	}
	public void reset()
	{
		if(mailList == null)
			mailList = new List<PostVO>();
		mailList.Clear();
	}

	public void setMailData(NGCWCFWebAPIUserPostVo vo_)
	{
		if(mailList == null)
			mailList = new List<PostVO>();

		// The new flag comes from the seen-UID record, not the server, and is written into vo_
		// before PostVO copies it.
		vo_.IsNew = NewMailChecker.CheckNewPostUID(new PostboxSaveData(vo_.PostUID, vo_.Time));
		mailList.Add(new PostVO(vo_));
	}

	/// <summary>
	/// Returns null only for an empty list; an out-of-range index on a non-empty list throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public PostVO getMail(int index_)
	{
		PostVO tempMailData = null;

		if(mailList != null && mailList.Count != 0)
			tempMailData = mailList[index_];

		return tempMailData;
	}

	/// <summary>
	/// Removes the row at index_ and drops its UID, so that UID is not saved as seen. A positive
	/// postIdx_ must match the row's UID as text, or nothing is removed and false is returned; the
	/// default -1 skips this check.
	/// </summary>
	public bool deleteMailList(int index_, long postIdx_ = -1)
	{
		bool result = false;
		if(mailList != null && mailList.Count > index_)
		{
			if(postIdx_ > 0 && mailList[index_].postIdx != postIdx_.ToString())
			{
				return false;
			}
			NewMailChecker.RemovePost(mailList[index_].postIdx);
			mailList.RemoveAt(index_);
			result = true;

		}
		return result;
	}

	public int getMailCount()
	{
		int mailCount = 0;

		if(mailList != null)
			mailCount = mailList.Count;

		return mailCount;
	}


	#endregion

	#region update views
	/// <summary>
	/// Rebuilds the scroll view from the current list, refreshes the counters and pushes the
	/// postbox tutorial location.
	/// </summary>
	public void updateNormalMailView()
	{
		UI_PostboxBaseScrollView PostboxScrollView = (UI_PostboxBaseScrollView)getEntity ("UI_PostboxBaseScrollView");
		if (PostboxScrollView != null) {

			PostboxScrollView.setData ();
		}

		updateBaseView();

		TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Postbox, false);
	}

	public void updateBaseView()
	{
		UI_PostboxBase PostboxBase = (UI_PostboxBase)getEntity ("UI_PostboxBase");
		if (PostboxBase != null) {

			PostboxBase.update ();
		}

		// Receive-all is clickable only while mail is held.
		m_bnReceiveAll.isEnabled = mailList.Count > 0;
	}

	/// <summary>
	/// Formats the time left until the given Unix timestamp, measured from the game's base time,
	/// into the localized remaining-time text.
	/// </summary>
	public string convertTimeFormat(long expiredTick_)
	{
		string time = string.Empty;

		DateTime expiredTime = ComBSTimeConverter.DateTimeFromUnixTimeStamp(expiredTick_);

		TimeSpan Difference = expiredTime - ComNGCApp.root.BaseTime.DateTime;
		time = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.PostBox_LeftTime_Day,DefineNGCGamePlay.TO_TEXT_TIME(Difference) );

		return time;
	}

	#endregion
	#region buttons

	public void exitButton()
	{
		Hide ();
	}

	public void exitButton(string tag_)
	{
		setActiveEntity(tag_, false);
	}

	public void normalPostboxButton()
	{
		getEntity("UI_PostboxBaseScrollView").reset();
		if(m_TestMode)
		{
			// Test mode fills the list with 30 blank local posts instead of asking the server.
			for(int i = 0 ; i < 30; i++)
			{
				NGCWCFWebAPIUserPostVo vo = new NGCWCFWebAPIUserPostVo();
				
				setMailData(vo);
			}
		}
		else
		{
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebPost(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.POST_LIST);
		}
	}


	public void resultDeleteMail(long postIdx_ = -1)
	{
		// -1 means no row is waiting to be removed.
		if(m_DeleteIndex == -1)
			return;

		deleteMailList(m_DeleteIndex, postIdx_);
		
		UI_PostboxBaseScrollView PostboxBase = (UI_PostboxBaseScrollView)getEntity ("UI_PostboxBaseScrollView");
		if (PostboxBase != null) {				 
			PostboxBase.setData();
		}

		m_DeleteIndex = -1;

		updateBaseView();		
	}

	public void checkAndConfirmMail(int index_)
	{
		// A negative index skips confirmation and runs the pending delete instead.
		if(index_ < 0)
		{
			resultDeleteMail();
			return;
		}

		PostVO mail = getMail(index_);
		if (mail == null)
			return;

		// Non-item rewards need no inventory check. Only AutoStart asks the player first, keeping
		// the index for confirmAutoStartMail.
		if(mail.attachType != (int)DefineNGCGamePlay.EPostAttachType.Item)
		{
			if(mail.attachType == (int)DefineNGCGamePlay.EPostAttachType.AutoStart)
			{
				m_AutoStartItemIdx = index_;
				BSModalDlgMgr.root.ShowDlg(SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.PostBox_Receive_Ask_AutoStartItem), BSModalDlgMgr.TYPE.OKCANCEL, new BSModalDlgMgr.DelegateFunc(confirmAutoStartMail), null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
				return;
			}

			confirmMail(index_);
			return;
		}
		
		NGCItem item = NGCItem.CreateItem(mail.attachInfo);
		// Summon scrolls need a free summon-inventory slot; otherwise the summon-inventory
		// expansion dialog is shown.
		if(item.ItemType == DefineNGCGamePlay.ITEM_TYPE.SUMMON_SCROLL)
		{
			if(NGCCharacterMgr.Instance.ChaInvenSummon.EmptySlotCount > 0)
			{
				confirmMail(index_);
			}
			else
			{
				BSModalDlgMgr.root.ShowDlg_SummonInvenExp();
			}

			return;
		}

		// These types stack in one held entry: the incoming count plus the first held entry's
		// count must not exceed the item's maximum. For example, incoming 5 plus held 98 gives
		// 103, which exceeds a maximum of 100, so the full-slot dialog is shown instead.
		if(item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ENCHAN_STONE	||
		   item.ItemType == DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL		||
		   item.ItemType == DefineNGCGamePlay.ITEM_TYPE.GEM				||
		   item.ItemType == DefineNGCGamePlay.ITEM_TYPE.STONE_PIECE		||
		   item.ItemType == DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX	||
		   item.ItemType == DefineNGCGamePlay.ITEM_TYPE.GACHA_TICKET		||
		   item.ItemType == DefineNGCGamePlay.ITEM_TYPE.ETC
		   
		  )
		{
			int getCount = item.TakeCount;
			int maxTakeCount = item.MaxTakeCount;
			NGCItem[] myItems = NGCCharacterMgr.Instance.ChaInven.GetItems(item.ItemType);
			if(myItems != null && myItems.Length > 0)
			{
				getCount += myItems[0].TakeCount;
			}

			if(getCount > maxTakeCount)
			{
                BSModalDlgMgr.root.ShowDlg( (int)DefineBuiltInTextID.Inventory_Slot_MaxCount_Single, BSModalDlgMgr.TYPE.OK,
                        null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
			}
			else
			{
				confirmMail(index_);
			}
			
			return;
		}

		// Any other item needs a free slot in the general inventory.
		if(NGCCharacterMgr.Instance.ChaInven.EmptySlotCount > 0)
		{
			confirmMail(index_);
		}
		else
		{
			BSModalDlgMgr.root.ShowDlg_InvenExp();
		}
	}

	private void confirmAutoStartMail()
	{
		// -1 stops the same AutoStart mail from being confirmed twice.
		if(m_AutoStartItemIdx == -1)
			return;

		confirmMail(m_AutoStartItemIdx);
		m_AutoStartItemIdx = -1;
	}

	private void confirmMail(int index_)
	{
		if(index_ < 0)
		{
			resultDeleteMail();
			return;
		}
		
		PostVO mail = getMail(index_);
		if (mail != null) 
		{
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebPost(mail, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.POST_REQ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.POST_REQ);
			
			// Remembered so that resultConfirmMail deletes the row that was confirmed.
			m_ConfirmIndex = index_;
		} 
	}

	/// <summary>
	/// Returns true only for sources 3, 4, 6, 8, 9, 11 and 12 and sets their statistics categories;
	/// any other source gets the GM gift defaults and false.
	/// </summary>
	private bool TapJoyPostBoxParam(int whence, out DefineStatistics.Currency_Get_Gold_Parameter GoldParam, out DefineStatistics.Currency_Get_Mstone_Parameter MstoneParam)
	{
		bool result = false;
		GoldParam = DefineStatistics.Currency_Get_Gold_Parameter.GM_gift_E;
		MstoneParam = DefineStatistics.Currency_Get_Mstone_Parameter.GM_gift;
		switch(whence)
		{
		case 3://주간 랭커 랭킹타워 보상
			result = true;
			GoldParam = DefineStatistics.Currency_Get_Gold_Parameter.WeeklyRanking_Tower_R;
			MstoneParam = DefineStatistics.Currency_Get_Mstone_Parameter.WeeklyRanking_Tower_R;
			break;
		case 4://주간 랭커 방어전 보상
			result = true;
			GoldParam = DefineStatistics.Currency_Get_Gold_Parameter.WeeklyRanking_Defense_R;
			MstoneParam = DefineStatistics.Currency_Get_Mstone_Parameter.WeeklyRanking_Defense_R;
			break;
			
		case 6://주간 랭커 PVP 보상 개인
			result = true;
			GoldParam = DefineStatistics.Currency_Get_Gold_Parameter.WeeklyRanking_PvP_Individual_R;
			MstoneParam = DefineStatistics.Currency_Get_Mstone_Parameter.WeeklyRanking_PvP_Individual_R;
			break;
			
		case 8://GM 선물
			result = true;
			GoldParam = DefineStatistics.Currency_Get_Gold_Parameter.GM_gift_E;
			MstoneParam = DefineStatistics.Currency_Get_Mstone_Parameter.GM_gift;
			break;		
			
		case 9://주간 랭커 PVP 보상 길드
			result = true;
			GoldParam = DefineStatistics.Currency_Get_Gold_Parameter.WeeklyRanking_PvP_Guild_R;
			MstoneParam = DefineStatistics.Currency_Get_Mstone_Parameter.WeeklyRanking_PvP_Guild_R;
			break;
			
		case 11://7일차(이벤트) 출석 보상
			result = true;
			GoldParam = DefineStatistics.Currency_Get_Gold_Parameter.DailyAttendance_E;
			MstoneParam = DefineStatistics.Currency_Get_Mstone_Parameter.DailyAttendance;
			break;
		case 12://퀘스트 보상
			result = true;
			GoldParam = DefineStatistics.Currency_Get_Gold_Parameter.Quest;
			MstoneParam = DefineStatistics.Currency_Get_Mstone_Parameter.Quest;
			break;
		}

		return result;
	}

	private void TapJoyPostBox(PostVO data)
	{
		DefineStatistics.Currency_Get_Gold_Parameter GoldParam;
		DefineStatistics.Currency_Get_Mstone_Parameter MstoneParam;
		// Statistics are sent only for gold or cash attachments from a listed source, with the
		// amount parsed from attachInfo.
		if(TapJoyPostBoxParam(data.whence, out GoldParam, out MstoneParam))
		{
			if(data.attachType == (int)DefineNGCGamePlay.EPostAttachType.Gold)
			{
				NGCStatisticsMgr.Instance.Send_Currency_Get_Gold(GoldParam, Convert.ToInt64(data.attachInfo));
			}
			else if(data.attachType == (int)DefineNGCGamePlay.EPostAttachType.Cash)
			{
				NGCStatisticsMgr.Instance.Send_Currency_Get_Mstone(MstoneParam, Convert.ToInt64(data.attachInfo));
			}
		}
	}

	/// <summary>
	/// Applies a received reward to the character. Gold, cash and key amounts are parsed from
	/// AttachInfo, so non-numeric text throws FormatException. Only item rewards return a new item,
	/// marked New; None and AutoStart change nothing here and return null.
	/// </summary>
	public NGCItem insertConfirmItem(NGCWCFWebResultPostReq data_)
	{
		NGCItem newItem = null;
		
		switch((DefineNGCGamePlay.EPostAttachType)data_.AttachType)
		{
		case DefineNGCGamePlay.EPostAttachType.None:
			break;
			
		case DefineNGCGamePlay.EPostAttachType.Gold:
			NGCCharacterMgr.Instance.SetGold(NGCCharacterMgr.Instance.Gold + Convert.ToInt64(data_.AttachInfo));
			break;
		case DefineNGCGamePlay.EPostAttachType.Item:
			newItem = NGCItem.CreateItem(data_.AttachInfo);
			newItem.New = true;
			NGCCharacterMgr.Instance.InsertItem(newItem, false);
			break;
		case DefineNGCGamePlay.EPostAttachType.Cash:
			NGCCharacterMgr.Instance.SetJewel(NGCCharacterMgr.Instance.Jewel + Convert.ToInt64(data_.AttachInfo));
			break;

		case DefineNGCGamePlay.EPostAttachType.BossKey:
			NGCCharacterMgr.Instance.WorldBossKey = NGCCharacterMgr.Instance.WorldBossKey + Convert.ToInt32(data_.AttachInfo);
			break;
		case DefineNGCGamePlay.EPostAttachType.SpecialKey:
			NGCCharacterMgr.Instance.SpecialKey = NGCCharacterMgr.Instance.SpecialKey + Convert.ToInt32(data_.AttachInfo);
			break;

		case DefineNGCGamePlay.EPostAttachType.AutoStart:
			break;
		}

		return newItem;
	}

	public void resultAllConfirmMail(NGCWCFWebResultDataPostAll[] confirmMails)
	{
        if (confirmMails == null)
        {
            return;
        }

		// Each reward is applied even when no local row matches its UID; the first matching row is
		// sent to statistics and removed.
		for(int j = 0; j < confirmMails.Length; j++)
		{
			NGCWCFWebResultPostReq data_ = new NGCWCFWebResultPostReq();
			data_.AttachInfo = confirmMails[j].AttachInfo;
			data_.AttachType = confirmMails[j].AttachType;
			insertConfirmItem(data_);

			for(int i = 0; i < mailList.Count; i++)
			{
				if(confirmMails[j].PostUID == mailList[i].postIdx)
				{
					TapJoyPostBox(mailList[i]);

					mailList.RemoveAt(i);
					break;
				}
			}
		}

		UpdateLobbyInfo();
	}

	/// <summary>
	/// Runs after the server accepts a single confirm. It applies the reward, records statistics,
	/// shows the popup from post_vo_, then deletes the row remembered by confirmMail.
	/// </summary>
	public void resultConfirmMail(PostVO post_vo_, NGCWCFWebResultPostReq data_, bool showPopup = true)
	{
		// add item
		NGCItem newItem = insertConfirmItem(data_);

		// Statistics
		TapJoyPostBox(post_vo_);

		// show popup
		if(showPopup)
			makePopup(post_vo_, data_, newItem);

		// delete mail
		m_DeleteIndex = m_ConfirmIndex;
		// Called without a UID, so the row at the remembered index is removed without a UID match.
		resultDeleteMail();
		m_ConfirmIndex = -1;
	}

	void sendRecvAllMails()
	{
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebPostReceiveAll(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.POST_RECEIVE_ALL);
	}

	void recvAllMails()
	{    
		// The request is sent only if the player presses OK.
		BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.PostBox_Receive_Ask_AllItem, BSModalDlgMgr.TYPE.OKCANCEL, sendRecvAllMails, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
	}

	/// <summary>
	/// post_vo_.message is a format string. For item types 8 and 9 the item name fills {0} and
	/// amount fills {1}, so item_ must not be null there; other cases pass only amount.
	/// </summary>
	void makePopup(PostVO post_vo_, NGCWCFWebResultPostReq data_, NGCItem item_ = null)
	{
		string message = string.Empty;

		if(post_vo_.attachType == 2)
		{
			if(post_vo_.itemType == 8 || post_vo_.itemType == 9)
				message = string.Format(post_vo_.message, item_.Name, post_vo_.amount);
			else
				message = string.Format(post_vo_.message, post_vo_.amount);
		}
		else
		{
			message = string.Format(post_vo_.message, post_vo_.amount);
		
		}
		// Pressing OK refreshes the lobby currency and key display.
		BSModalDlgMgr.root.ShowDlg(message, BSModalDlgMgr.TYPE.OK, UpdateLobbyInfo, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);


		TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Postbox_Receive_Popup, false);
	}

	void UpdateLobbyInfo()
	{
		if(LobbyMgr.root == null)
			return;

		if(LobbyMgr.root.UI_Main == null)
			return;

		LobbyMgr.root.UI_Main.UpdateMoney();
		LobbyMgr.root.UI_Main.UpdateSpecialKey();
		LobbyMgr.root.UI_Main.UpdateWorldBossKey();

		// Pops one tutorial location, matching the push in makePopup when reached from its OK
		// button.
		TutorialMgr.Instance.PopLocation();
	}


	/// <summary>
	/// Reopens the lobby's postbox, which clears the list and reloads it from the server.
	/// </summary>
	public static void Renew()
	{
		if(LobbyMgr.root != null)
		{
			LobbyMgr.root.UI_Postbox.Show();
		}
	}
	#endregion
}
