/*
 * Shows the leader of the last selected battle mode: their name, greeting, guild symbol, and the
 * mode's buff value and icon. It also sets the buff's state, and the current player can buy the
 * buff when they hold that leader slot. getData maps the mode to a buff type, an option type and
 * an icon enum, and it fills buffData. show, Update and the buy and info handlers all read that
 * shared state, so getData must run before them. Update watches the CashBuff update flag and
 * refreshes the panel when the flag is set. Buying opens an OK/Cancel dialog, checks the cost,
 * then sends the mode's purchase request.
 */
using UnityEngine;
using SolriRel;

public class UI_RulerInfo : MonoBehaviour
{
	const int									PVP_BuffOptionType = 2;
	const int									Defense_BuffOptionType = 3;
	const int									TowerBattle_BuffOptionType = 4;
	
	public UILabel								m_LabelName;
	public UILabel								m_LabelGreeting;
	public UI_Guild_Symbol						m_GuildSymbol;
	public UILabel								m_LabelBuffValue;
	public UISprite								m_SpriteBuffIcon;
	public GameObject							m_BuffDisabled;
	public GameObject							m_BuffBuy;

	private NGCBuffInfo							buffData;
	private int									buffOptionType;
	private DefineUIImgName.OPTION_BUFF_TYPE	buffOptionType_enum;
	private int									buffValue;
	
	/// <summary>
	/// When the flag is set, the buff is fetched again; the panel is refreshed, or hidden if no
	/// buff is left. The flag is then cleared so this runs once per update. On other frames only
	/// the buff's end time is updated.
	/// </summary>
	void Update()
	{
		if( NGCCharacterMgr.Instance.CashBuff.IsUpdate )
		{
			if( getData() )
			{
				updateBuffInfo();
			}
			else
			{
				hide();
			}

			NGCCharacterMgr.Instance.CashBuff.IsUpdate = false;
		}
		else
		{
			NGCCharacterMgr.Instance.CashBuff.updateEndTime();
		}
	}
	
	/// <summary>
	/// Each of the three modes sets the buff type and both option fields. Any other mode passes the
	/// NULL buff type and leaves the option fields as they were. Returns true only when CashBuff
	/// has a global buff of that type.
	/// </summary>
	private bool getData()
	{
		DefineNGCGamePlay.InGameBuffType inGameBuffType = DefineNGCGamePlay.InGameBuffType.NULL;
		if (NGCGameDocument.Instance.LastSelectBatleMode == DefineNGCGamePlay.BATTLE_MODE_TYPE.CARD_BATTLE)
		{
			inGameBuffType		= DefineNGCGamePlay.InGameBuffType.LEADER_TOWERBATTLE;
			buffOptionType		= TowerBattle_BuffOptionType;
			buffOptionType_enum	= DefineUIImgName.OPTION_BUFF_TYPE.RULER_BUFF_06_GET_GOLD;
		}
		else if( NGCGameDocument.Instance.LastSelectBatleMode == DefineNGCGamePlay.BATTLE_MODE_TYPE.DEFENSE )
		{
			inGameBuffType		= DefineNGCGamePlay.InGameBuffType.LEADER_DEFENSE;
			buffOptionType		= Defense_BuffOptionType;
			buffOptionType_enum	= DefineUIImgName.OPTION_BUFF_TYPE.RULER_BUFF_05_DEFENSE;
		}
		else if( NGCGameDocument.Instance.LastSelectBatleMode == DefineNGCGamePlay.BATTLE_MODE_TYPE.PVP )
		{
			inGameBuffType		= DefineNGCGamePlay.InGameBuffType.LEADER_PVP;
			buffOptionType		= PVP_BuffOptionType;
			buffOptionType_enum	= DefineUIImgName.OPTION_BUFF_TYPE.RULER_BUFF_04_ATTACK;
		}
		
		buffData = NGCCharacterMgr.Instance.CashBuff.getGlobalBuff( inGameBuffType );
		if( buffData == null )
		{
			return false;
		}
		return true;
	}

	public void show()
	{
		// getData has to succeed first, because every line below reads buffData.
		if( getData() == false )
		{
			hide();
			return;
		}
		gameObject.SetActive(true);
		
		m_LabelName.text		= buffData.data.CharacterName;
		m_LabelGreeting.text 	= buffData.data.CharacterComment;
		
		m_GuildSymbol.Show( buffData.data.GuildImageVersion );
		
		// Takes the first option-table row whose type matches. If no row matches, buffValue keeps
		// its last value, or 0 on first use.
		foreach( DBIngamePlayBuffOption option in NGCDataMgr.Instance.DBNIngamePlayBuffOptionDic.Dic.Values )
		{
			if( option.BuffOptionType == buffOptionType )
			{				
				buffValue = option.Value;
				break;
			}
		}

		// Integer division drops the remainder: a stored 1500 shows as "15%", and 1550 also shows
		// "15%".
		m_LabelBuffValue.text = string.Format( "{0}%", buffValue / 100 );
		m_SpriteBuffIcon.spriteName = DefineUIImgName.OPTION_BUFF_ICON_NAME(buffOptionType_enum, true);
		
		updateBuffInfo();
	}

	/// <summary>
	/// Three states. An active buff hides both the overlay and the buy button. An inactive buff
	/// whose leader UID is the current player's shows the buy button. Any other inactive buff shows
	/// the disabled overlay.
	/// </summary>
	private void updateBuffInfo()
	{
		if( buffData.IsActive )
		{
			m_BuffDisabled.SetActive(false);
			m_BuffBuy.SetActive(false);
		}
		else if (NGCCharacterMgr.Instance.ChaInfo.UID == buffData.data.CharacterUID)
		{
			m_BuffDisabled.SetActive(false);
			m_BuffBuy.SetActive(true);			
		}
		else
		{
			m_BuffDisabled.SetActive( true );
			m_BuffBuy.SetActive(false);
		}
	}
	
	public void hide()
	{
		gameObject.SetActive(false);
	}
	
	
	private void BuyBuff()
	{
		DBCashShop cashShop		= null;
		string msg				= string.Empty;
		
		// Each mode has its own shop entry, message and confirm callback. The shop id here must
		// match the one its callback reads again.
		if( NGCGameDocument.Instance.LastSelectBatleMode == DefineNGCGamePlay.BATTLE_MODE_TYPE.DEFENSE )
		{
			cashShop	= NGCDataMgr.Instance.DBNCashShopDic.Get( 3001 );
			msg = FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.Ruler_bless_Request_Defence );
			BSModalDlgMgr.root.ShowDlg( msg, BSModalDlgMgr.TYPE.OKCANCEL, BuyDefenseLeaderBuff, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
		}
		else if( NGCGameDocument.Instance.LastSelectBatleMode == DefineNGCGamePlay.BATTLE_MODE_TYPE.PVP )
		{
			cashShop	= NGCDataMgr.Instance.DBNCashShopDic.Get( 2001 );
			msg = FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.Ruler_bless_Request_Attack );
			BSModalDlgMgr.root.ShowDlg( msg, BSModalDlgMgr.TYPE.OKCANCEL, BuyPVPLeaderBuff, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
		}
		else if( NGCGameDocument.Instance.LastSelectBatleMode == DefineNGCGamePlay.BATTLE_MODE_TYPE.CARD_BATTLE )
		{
			cashShop	= NGCDataMgr.Instance.DBNCashShopDic.Get( 4001 );
			msg = FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.Ruler_bless_Request_Gold );
			BSModalDlgMgr.root.ShowDlg( msg, BSModalDlgMgr.TYPE.OKCANCEL, BuyTowerBattleLeaderBuff, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
		}
	}
	
	
	
	/// <summary>
	/// The cost comes from the shop row, with RealCost cast to int. If CheckEnoughCostAndShowPopup
	/// returns false, no request is sent.
	/// </summary>
	private void BuyDefenseLeaderBuff()
	{
		DBCashShop cashShop	= NGCDataMgr.Instance.DBNCashShopDic.Get( 3001 );
		if( false == DefineNGCGamePlay.CheckEnoughCostAndShowPopup( new Cost() { CostType = (DefineNGCGamePlay.CostType)(cashShop.CostType), NeedCost = (int)(cashShop.RealCost) } ) )
		{
			return;		
		}
		
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebReqBuyDefenseLeaderBuff(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.DEFENSE_BUY_BUFF );
	}
	
	private void BuyTowerBattleLeaderBuff()
	{
		DBCashShop cashShop	= NGCDataMgr.Instance.DBNCashShopDic.Get( 4001 );
		if( false == DefineNGCGamePlay.CheckEnoughCostAndShowPopup( new Cost() { CostType = (DefineNGCGamePlay.CostType)(cashShop.CostType), NeedCost = (int)(cashShop.RealCost) } ) )
		{
			return;		
		}		
		
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebReqBuyTowerBattleLeaderBuff(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CARD_BT_BUY_BUFF );
	}
	
	
	
	
	private void BuyPVPLeaderBuff()
	{
		DBCashShop cashShop	= NGCDataMgr.Instance.DBNCashShopDic.Get( 2001 );
		if( false == DefineNGCGamePlay.CheckEnoughCostAndShowPopup( new Cost() { CostType = (DefineNGCGamePlay.CostType)(cashShop.CostType), NeedCost = (int)(cashShop.RealCost) } ) )
		{
			return;		
		}		
		
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebReqBuyPVPLeaderBuff(), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.PVP_BUY_BUFF );
	}

	private void BN_CharacterInfo()
	{
		// Asks for the leader's detail by UID, so buffData must already be set by getData.
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebFriendInfo( buffData.data.CharacterUID) , DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.FRIEND_DETAIL );
	}
}
