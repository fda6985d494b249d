/*
 * Fills a character profile screen for either the player or a viewed friend, with name, level,
 * experience, portrait, five equipment slots and guild details. Its buttons whisper, send a friend
 * request, show guild information or open item detail windows. Opening hides the lobby's button
 * and top bars. Closing restores them one frame later, switches the character model back to the
 * main camera and updates tutorial state. The static root is set in Awake, and each equipment slot
 * calls back through it to open item windows.
 */
using UnityEngine;

using SolriRel;

public class UI_ChaInfo : MonoBehaviour
{
	private const int DEPTH_BASE = 0;
	private const int DEPTH_CARD_INFO_WINDOW = 50;
	private const int DEPTH_EQUIP_INFO_WINDOW = 50;
	private const int DEPTH_GUILD_INFO_WINDOW = 50;
	
	/// <summary>
	/// Holds the last instance to run Awake; UI_ChaInfo_WearItem calls ShowInfoWindow through it
	/// when a slot icon is pressed.
	/// </summary>
	public static UI_ChaInfo root;
	
	[HideInInspector]	public UISprite[]	m_spIcon;
	[HideInInspector]	public UILabel[]	m_laStatus;
	[HideInInspector]	public UILabel[]	m_laStatus_Add;
	public UI_ChaInfo_WearItem[] wearItems;
	public UILabel		m_laName;
	public UILabel		m_laComment;
	public UILabel		m_laLv;
	public UILabel		m_laExp;
	[HideInInspector]	public UILabel		m_laFame;
	public UISprite			m_spExp;
	public UISprite			m_spPortrait;
	[HideInInspector] public GameObject m_objMyInfo;
	
	public UI_Guild_Symbol	guildImage;
	public UILabel	guildName;
	
	// 개별 상세보기 창
	public UI_Item_Info_Card cardInfoWindow;
	public UI_Item_Info_Wearing equipInfoWindow;
	public UI_Guild_Info	guildInfoWindow;
	
	/// <summary>
	/// Holds the guild data given to SetGuildinfo; it decides whether the guild button asks the
	/// server for details, and BN_Close clears it.
	/// </summary>
	NGCWCFWebDataGuild_Info guildInfo;
	
	void Awake()
	{
		UI_ChaInfo.root = this;
	}
	
	public void BN_Close()
	{
		// The actual teardown runs one frame later in BN_Close_After, while the guild data is
		// dropped at once.
		TimeCallBackMgr.Instance.setProcessByFrame(1, this.BN_Close_After);
		this.guildInfo = null;
	}
	
	public void BN_Close_After(object arg_)
	{
		LobbyMgr.root.Show_Lobby_BtnUI(true);
		LobbyMgr.root.Show_Lobby_TopUI(true);
		gameObject.SetActive(false);
	
		// Returns the character model to the main camera, shows the player's own character and
		// hides the friend's model.
		ComNGCSceneLobby.root.chaRootWithUIGO.setCharModelCamera("Main");
		ComNGCSceneLobby.root.LobbyResCha.LobbyAniCtrl.MainLobby(true);
		ComNGCSceneLobby.root.chaRootWithUIGO.OnOff(true);
		ComNGCSceneLobby.root.friendRootWithUIGO.OnOff(false);
		
		if(TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE2_CLOSE_FRIEND_INFO))
		{
			TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE2_CLOSE_FRIEND_INFO);
		}
		
		// Pops the tutorial location that ShowFriendInfo_After pushes when the friend screen
		// opens.
		TutorialMgr.Instance.PopLocation();
	}
	
	public void ShowFriendInfo_After(object arg_)
	{
		TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_Frined_Info, false);
	}
	
	public void ShowFriendInfo()
	{
		LobbyMgr.root.Show_Lobby_BtnUI(false);
		LobbyMgr.root.Show_Lobby_TopUI(false);
		if(m_objMyInfo != null)
		{
			m_objMyInfo.SetActive(false);
		}
		
		ComNGCSceneLobby.root.chaRootWithUIGO.OnOff(false);
		
		m_laName.text = NGCFriendMgr.Instance.FriendVo.Name;
		m_laComment.text = NGCFriendMgr.Instance.FriendVo.Comment;
		m_laLv.text = NGCFriendMgr.Instance.FriendVo.Level.ToString();
			
		m_spExp.fillAmount = NGCFriendMgr.Instance.FriendInfo.GetExpAmountNextLevelUp();
		// Shows the same fraction as a percentage with two decimals, e.g. a fill of 0.4567 becomes
		// "45.67%".
		m_laExp.text = string.Format("{0:F2}%", m_spExp.fillAmount * 100F);
		
		m_spPortrait.spriteName = DefineNGCGamePlay.GET_CLASS_ICON_NAME((DefineNGCGamePlay.CHARACTER_CLASS)NGCFriendMgr.Instance.FriendVo.Job);

		SetWearItems(NGCFriendMgr.Instance.FriendEquip);	// UI에 착용 중인 아이템 표식
		
		// Stat Info
		NGCStatus stAll = new NGCStatus();
		// Collects the total stats and, separately, the base stats; both are handed to
		// UpdateState.
		NGCFriendMgr.Instance.FriendInfo.UnitStatus.GetUIStatus(stAll);
		
		NGCStatus stDefault = new NGCStatus();
		NGCFriendMgr.Instance.FriendInfo.UnitStatus.GetUIDefaultStatus(stDefault);

		UpdateState(stAll, stDefault);
		gameObject.SetActive(true);
		
		// Registers the friend-info tutorial location three frames after the screen turns active;
		// BN_Close_After pops it again.
		TimeCallBackMgr.Instance.setProcessByFrame(3, this.ShowFriendInfo_After);
	}
	
	/// <summary>
	/// Uses a fixed slot order: 0 weapon, 1 armor, 2 main jinn, 3 and 4 the two sub jinn. wearItems
	/// therefore needs at least five entries, and a null item hides its slot.
	/// </summary>
	void SetWearItems(NGCChaEquip equip)
	{
		wearItems[0].SetData(equip.Weapon);
		wearItems[1].SetData(equip.Armor);
		wearItems[2].SetData(equip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.MAIN));
		wearItems[3].SetData(equip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1));
		wearItems[4].SetData(equip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2));
	}

	public void SetGuildinfo(NGCWCFWebDataGuild_Info info)
	{
		this.guildInfo = info;
		if(this.guildInfo == null)	// 길드에 가입하지 않음
		{
			guildName.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Friend_Info_DefaultGuildName);
			this.guildImage.Show(0);	// 버전 0은 기본 길드심볼
		}
		else if(this.guildInfo != null)
		{
			if(string.IsNullOrEmpty(guildInfo.Name) == true)
			{
				guildName.text = FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Friend_Info_DefaultGuildName);
			}
			else
			{
				guildName.text = this.guildInfo.Name;
			}
			this.guildImage.Show(this.guildInfo.GuildImageVersion);
		}
	}
	
	void SetWearItems_org()
	{
		// 착용중인 아이템 아이콘 설정
		m_laFame.text = NGCFriendMgr.Instance.FriendVo.Fame.ToString();
		m_spIcon[0].spriteName = NGCFriendMgr.Instance.FriendEquip.Weapon.IconSpriteName_S;
		m_spIcon[1].spriteName = NGCFriendMgr.Instance.FriendEquip.Armor.IconSpriteName_S;
		m_spIcon[2].spriteName = NGCFriendMgr.Instance.FriendEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.MAIN).IconSpriteName_S;
		if(NGCFriendMgr.Instance.FriendEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1) == null)
		{
			m_spIcon[3].spriteName = string.Empty;
		}
		else
		{
			m_spIcon[3].spriteName = NGCFriendMgr.Instance.FriendEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_1).IconSpriteName_S;
		}
		if(NGCFriendMgr.Instance.FriendEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2) == null)
		{
			m_spIcon[4].spriteName = string.Empty;
		}
		else
		{
			m_spIcon[4].spriteName = NGCFriendMgr.Instance.FriendEquip.GetJinn(DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2).IconSpriteName_S;
		}
	}
	
	public void ShowInfoWindow(NGCItem item)
	{
		// Jinn items open the card window, and weapons or armor open the equipment window; any
		// other item type opens nothing.
		switch(item.ItemType)
		{
		case DefineNGCGamePlay.ITEM_TYPE.JINN:
			ShowCardInfoWindow((NGCItemJinn)item);
			break;
		case DefineNGCGamePlay.ITEM_TYPE.WEAPON:
		case DefineNGCGamePlay.ITEM_TYPE.ARMOR:
			ShowEquipInfoWindow((NGCItemEquip)item);
			break;
		default:
			break;
		}
	}
	
	void ShowCardInfoWindow(NGCItemJinn item)
	{
		// Opens the card window with its own button group hidden (second argument false) and sets
		// its card to depth 60.
		cardInfoWindow.Show(item, false);
		cardInfoWindow.scCard.SetDepth(60);
	}
	
	void ShowEquipInfoWindow(NGCItemEquip item)
	{
		equipInfoWindow.Show(item, false);
		equipInfoWindow.m_scIcon.SetDepth(60);
	}
	
	public void BN_ShowGuildInfoWindow()
	{
		// Only a guild with a non-empty UID triggers a server request; a missing guild or an empty
		// UID shows an OK dialog instead.
		if(this.guildInfo != null && string.IsNullOrEmpty(this.guildInfo.UID) == false)	// 길드에 가입한 상태
		{
			NGCWCFWebMgr.Instance.Process(new NGCWCFWebOtherGuild_Info(guildInfo.UID),
				DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_INFO);
		}
		else	// 길드에 가입하지 않은 상태
		{
			BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Guild_NoMember,
			BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
		}
	}
	
	public void BN_Whisper()
	{
		BSModalDlgMgr.root.ShowChatWhisper(NGCFriendMgr.Instance.FriendVo.Name);
	}
	
	public void BN_ReqFriend()
	{
		// Shows an OK-cancel confirmation whose callback is Request, which sends the friend
		// invitation using the viewed friend's character UID.
		BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Friend_Request,
			BSModalDlgMgr.TYPE.OKCANCEL, new BSModalDlgMgr.DelegateFunc(this.Request), null,
			DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
	}
	
	public void BN_Join()	// 길드 가입하기 버튼을 눌렀을 경우
	{
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_Join(this.guildInfo),
			DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_JOIN);
	}
	
	public void Request()
	{
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebFriendInvite(NGCFriendMgr.Instance.FriendVo.CharacterUID),
			DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_REQUEST);
	}
	
	/// <summary>
	/// Fills the same layout as ShowFriendInfo, but from the player's own data. It also shows
	/// m_objMyInfo when present, leaves the lobby character model untouched and pushes no tutorial
	/// location.
	/// </summary>
	public void ShowMyInfo()
	{
		LobbyMgr.root.Show_Lobby_BtnUI(false);
		LobbyMgr.root.Show_Lobby_TopUI(false);
		if(m_objMyInfo != null)
		{
			m_objMyInfo.SetActive(true);
		}
		
		NGCChaInfo chaInfo = NGCCharacterMgr.Instance.ChaInfo;
		m_laName.text = chaInfo.Name;
		m_laComment.text = chaInfo.Comment;
		m_laLv.text = chaInfo.Level.ToString();
			
		m_spExp.fillAmount = chaInfo.GetExpAmountNextLevelUp();
		m_laExp.text = string.Format("{0:F2}%", m_spExp.fillAmount * 100F);
		
		m_spPortrait.spriteName = DefineNGCGamePlay.GET_CLASS_ICON_NAME(chaInfo.Class);

		SetWearItems(NGCCharacterMgr.Instance.ChaEquip);	// UI에 착용 중인 아이템 표식
		
		// Stat Info
		NGCStatus stAll = new NGCStatus();
		chaInfo.UnitStatus.GetUIStatus(stAll);
		
		NGCStatus stDefault = new NGCStatus();
		chaInfo.UnitStatus.GetUIDefaultStatus(stDefault);

		UpdateState(stAll, stDefault);
		gameObject.SetActive(true);
	}
	
	void UpdateState(NGCStatus stAll, NGCStatus stDefault)
	{
	}
}
