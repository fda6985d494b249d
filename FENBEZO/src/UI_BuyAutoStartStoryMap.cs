/*
 * Runs a popup for buying story-map auto-start time with jewels. Each UI_AutoStartItem loads one
 * cash-shop entry into a UI_AutoStartItemData. When an item is picked, it reports itself through
 * LobbyMgr to the popup's selectItem, which moves the check mark and stores the chosen data.
 * buyButton checks the jewel balance and the current auto-start cap before asking for
 * confirmation, and buyItem sends the purchase request with Close passed as the callback.
 */
using System;
using UnityEngine;
using SolriRel;
using FENBEZO;

[System.Serializable]
public class UI_AutoStartItemData
{
	public int id;
	public int show_value;
	public int buy_value;
	public int minute;

	/// <summary>
	/// A null entry leaves all four fields at zero.
	/// </summary>
	public UI_AutoStartItemData( DBCashShop data_ ){

		if( data_ != null ){

			id = data_.ID;
			minute = data_.SaleItemCnt;
			show_value = (int)data_.BaseCost;
			buy_value = (int)data_.RealCost;
		}
	}

	public int jewel{
		get{ return buy_value; }
	}

	public int Hour{
		// Gives whole hours by integer division, so 90 minutes gives 1.
		get{ return minute/60; }
	}
}

public class UI_AutoStartItem : MonoBehaviour{

	public UILabel m_Time;
	public UILabel m_Jewel;
	public GameObject m_CheckSign;
	public int index;
	public UI_AutoStartItemData m_Data;

	public void setData( int itemKey_ ){

		// m_Data is created only here, so calling selectItem before setData passes null.
		DBCashShop data = NGCDataMgr.Instance.DBNCashShopDic.Get( itemKey_ );
		m_Data = new UI_AutoStartItemData( data );

		m_Jewel.text = m_Data.jewel.ToString();
		if( m_Time != null ){
			m_Time.text = FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.AutoStart_Buy_Time_Hour, m_Data.Hour );
		}
		setCheckSign( false );
	}

	public void setCheckSign( bool isShow_ ){
		m_CheckSign.SetActive( isShow_);
	}

	public void selectItem(){
		LobbyMgr.root.UI_BattleMode.UI_BuyAutoStartStoryMap.selectItem( m_Data, index );
	}
}

public class UI_BuyAutoStartStoryMap : UI_ActionControl_Popup 
{
	const int ITEM_01 = 1001;
	const int ITEM_02 = 1002;
	const int ITEM_03 = 1003;

	public static UI_BuyAutoStartStoryMap root;
	public bool m_LogEnabled;
	public UI_AutoStartItemData m_SelectedData;
	public UI_AutoStartItem[] m_AutoStartItems;

	void Awake()
	{
		root = this;
	}

	void Start()
	{
		init();
	}

	/// <summary>
	/// Clears the selection, loads the three fixed shop keys into the three slots and selects the
	/// first slot. m_AutoStartItems therefore needs at least three entries.
	/// </summary>
	void init(){
		m_SelectedData = null;
		m_AutoStartItems[0].setData( ITEM_01 );
		m_AutoStartItems[1].setData( ITEM_02 );
		m_AutoStartItems[2].setData( ITEM_03 );
		m_AutoStartItems[0].selectItem();
	}

	public void show(){
		init();
		showPanel( true );
	}

	void showPanel( bool isShow_ ){
		gameObject.SetActive( isShow_ );
	}

	protected override void Close()
	{
		if( m_LogEnabled ){
			Log.Show ( "UI_AutoStartPopup.Close" );
		}
		showPanel( false );
	}

	void buyButton(){
		
		if( m_LogEnabled ){
			Log.Show ( "UI_AutoStartPopup.buyButton" );
		}

		// m_SelectedData must be set before this runs. If the player lacks jewels, the dialog
		// instead offers to open the jewel shop.
		if( NGCCharacterMgr.Instance.enoughJewel( m_SelectedData.jewel ) ){
			int hour;
			int minute;
			int second;
			// While auto-start time is active, a purchase is refused once the remaining ticks plus
			// the bought time reach the configured maximum. For example, with a 600-minute
			// maximum, 500 minutes left and 120 bought, the total is 620, so only an OK notice
			// appears. A total exactly equal to the maximum is refused too.
			if( NGCCharacterMgr.Instance.checkAutoStartRemainingTime( out hour, out minute, out second ) ){
				TimeSpan ts = NGCCharacterMgr.Instance.convertMinuteToTimeSpan( m_SelectedData.minute );
				if( NGCCharacterMgr.Instance.convertMinuteToTimeSpan( NGCDataMgr.Instance.DataVar.lobbyInfo.StroyMap_AutoStart_Max_Minute ).Ticks <=
				   ( NGCCharacterMgr.Instance.StoryMapRepeatEndTimeTick - ComNGCApp.root.BaseTime.Tick + ts.Ticks ) ){
					BSModalDlgMgr.root.modalPanel.ShowDlg_CheckAutoTime( FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.AutoStart_NoMore ), 210810010, BSModalDlgMgr.TYPE.OK, null, null );
				}else{
					BSModalDlgMgr.root.modalPanel.ShowDlg_CheckAutoTime( FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.AutoStart_Buy_Description, m_SelectedData.minute / 60 ), 210810010, BSModalDlgMgr.TYPE.OKCANCEL, new BSModalDlgMgr.DelegateFunc( buyItem ), null );
				}
			}else{
				BSModalDlgMgr.root.ShowDlg( FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.AutoStart_Buy_Description, m_SelectedData.minute / 60 ), BSModalDlgMgr.TYPE.OKCANCEL, new BSModalDlgMgr.DelegateFunc( buyItem ) );
			}
		}else{
			BSModalDlgMgr.root.ShowDlg( FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.Shortage_Jewel ), BSModalDlgMgr.TYPE.OKCANCEL, new BSModalDlgMgr.DelegateFunc( openShop ) );
		}
	}

	void openShop(){
		if( m_LogEnabled ){
			Log.Show ( "UI_AutoStartPopup.openShop" );
		}

		LobbyMgr.root.BN_Shop_Jewel();
	}

	void buyItem(){
		if( m_LogEnabled ){
			Log.Show ( "UI_AutoStartPopup.buyItem" );
		}

		// Close is passed into the request instead of being called here.
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebReqBuyAutoStartScenarioMap( m_SelectedData.id, Close ), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.BUY_AUTOSTART_SCENARIO_MAP );
	}

	public void selectItem( UI_AutoStartItemData data_, int index_ )
	{
		if( m_LogEnabled ){
			Log.Show ( "UI_AutoStartPopup.selectItem" );
		}

		m_AutoStartItems[0].setCheckSign( false );
		m_AutoStartItems[1].setCheckSign( false );
		m_AutoStartItems[2].setCheckSign( false );

		// index_ must be 0..2. Every slot is cleared first so that only one check mark shows.
		m_AutoStartItems[index_].setCheckSign( true );
		m_SelectedData = data_;
	}
}
