using UnityEngine;
using System.Collections.Generic;
using System;

public class NGCChaInventorySummon
{
	public enum SUMMON_PROCESS_STATUS
	{
		SUMMON_PROCESS_STATUS_NORMAL			= 0,
		SUMMON_PROCESS_STATUS_CANCELED			= SUMMON_PROCESS_STATUS_NORMAL + 1,
		SUMMON_PROCESS_STATUS_COMPLETE			= SUMMON_PROCESS_STATUS_NORMAL + 2,
		SUMMON_PROCESS_STATUS_TIME_EXPIRED		= SUMMON_PROCESS_STATUS_NORMAL + 3,
		SUMMON_PROCESS_STATUS_PROCESSED			= SUMMON_PROCESS_STATUS_NORMAL + 4,
		SUMMON_PROCESS_STATUS_WAIT				= SUMMON_PROCESS_STATUS_NORMAL + 5,	// 값은 근거 없음
	}

	private int     					m_nOpenSlotCount = 0;					// 열린 슬롯 개수  // "열린 슬롯 개수 > 보유 아이템 개수" 또는 "열린 슬롯 개수 < 보유 아이템 개수"가 정상적인 상황이 됨
	private int							m_nTakeSlotCount = 0;					// 차지하고 있는 슬롯 개수 //
	private bool						m_isInit = false;						// 한번이라도 초기화를 했는지 여부
	private System.Collections.Generic.List<NGCItemSummon>       		m_list = new System.Collections.Generic.List<NGCItemSummon>();	// 인벤토리에 있는 아이템 리스트
	private bool						m_isNewItem = false;	// 보유 목록에 새롭게 추가된 항목이 있음
	private bool						m_isNewTrsut = false;	// 접수 완료 후, 목록 선택한 항목이 있음
	private bool						m_isNewCooperation = false;	// 협력중 -> 협력완료(완료 or 긴급 처리), 목록 선택한 항목이 있음
	private int							m_nConsignmentCount = 0;	// 접수된 의뢰 카운트
	
	/// <summary> 지나간 시간출현 소환서를 삭제한다. </summary>
	private void		deleteTimeOutSummon()
	{
		System.Collections.Generic.List<NGCItemSummon> checkList = new System.Collections.Generic.List<NGCItemSummon>();
		for ( int i = 0 ; i < m_list.Count ; ++i )
		{
			if ( m_list[i].SUMMON_TYPE != DefineNGCGamePlay.ITEM_SUMMON_TYPE.PRIVATE )
			{
				TimeSpan time = m_list[ i ].ExpireTime - ComNGCApp.root.BaseTime.DateTime;
				if ( time.TotalSeconds <= 0)
				{
					checkList.Add( m_list[ i ] );
				}
			}
		}
		int size = checkList.Count;
		for ( int i = 0 ; i < size ; ++i )
		{
			DeleteItem( checkList[ i ] );
		}
		checkList.Clear();
	}
	
	public void				setSimpleData( int nOpenSlotCount, int nTakeSlotCount )
	{
		m_nOpenSlotCount = nOpenSlotCount;
		m_nTakeSlotCount = nTakeSlotCount;
	}
	
	/// <summary> 비우고 리턴 </summary>
	public void				Clear()
	{
		m_list.Clear();
	}
	
	public bool setOpenSlotCount(int openSlotCountFromServer_)
	{
		m_nOpenSlotCount = openSlotCountFromServer_;
		return true;
	}
	
	/// <summary> 소환수 ID로 목록 항목 검색 </summary>
	public NGCItemSummon		FindItem_ID( int nID )
	{
		int size = m_list.Count;
		for ( int i = 0 ; i < size ; ++i )
		{
			if (m_list[i].ID == nID)
			{
				return m_list[i];
			}
		}
		return null;
	}
	
	/// <summary> 소환수 Unique ID로 목록 항목 검색 </summary>
	public NGCItemSummon		FindItem_UID( string strUID )
	{
		int size = m_list.Count;
		for ( int i = 0 ; i < size ; ++i )
		{
			if (m_list[i].ItemUID == strUID)
			{
				return m_list[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// 목록 항목 삭제(입력받은 고유번호의 아이템 1개만 삭제)
	/// </summary>
	/// <param name="strUID">삭제할 아이템 고유번호</param>
	public bool 		DeleteItem( string strUID )
	{
		int size = m_list.Count;
		for ( int i = 0 ; i < size ; ++i )
		{
			if (m_list[i].ItemUID == strUID)
			{
				m_list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}
	
	/// <summary> 목록 항목 삭제 </summary>
	public bool 		DeleteItem( NGCItemSummon item )
	{
		int size = m_list.Count;
		for ( int i = 0 ; i < size ; ++i )
		{
			if (m_list[i].ItemUID == item.ItemUID)
			{
				m_list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}
	
	/// <summary> 목록 항목 추가 </summary>
	public void 		InsertItem(NGCItemSummon item)
	{
		if (item == null) return ;
		
		if( true == item.New )
		{
			m_isNewItem = true;
		}
		
		if( m_isInit == false )
		{
			m_nTakeSlotCount ++;
			if ( m_nTakeSlotCount > m_nOpenSlotCount )
				m_nTakeSlotCount = m_nOpenSlotCount;
			return;
		}
		
		item.IsWithinInven = true;
		
		// 인벤토리가 꽉 차있다면. 더이상 넣지 않는다.
		if ( m_nOpenSlotCount <= m_list.Count )
		{
			return ;
		}

		m_list.Add(item);
	}
	
	/// <summary> 목록 항목 추가 </summary>
	public void 		InsertItem(NGCItemSummon[] item)
	{
		if (item == null) return ;
		
		int size = item.Length;
		for ( int i = 0 ; i < size ; ++i )
			InsertItem( item[ i ] );
	}
	
	/// <summary> 서버에서 받은 데이터로 목록을 구성한다 </summary>
	public void			CreateInventory(NGCItemSummon[] item , int nOpenSlotCount)
	{
		m_list.Clear();
		if( item != null )
		{
			int size = item.Length;
			for ( int i = 0 ; i < size ; ++i )
			{
				item[i].IsWithinInven = true;
				m_list.Add( item[i] );
			}
		}
		
		m_nOpenSlotCount = nOpenSlotCount;
		m_isInit = true;
	}
	
	/// <summary> Key로 Find </summary>
	public bool			IsExist_UID( string strUID )
	{
		return FindItem_UID( strUID ) != null;
	}
	
	/// <summary> ID로 Find </summary>
	public bool			IsExist_ID( int nID )
	{
		return FindItem_ID( nID ) != null;
	}
	
	/// <summary> 모든 항목 배열 리턴 (ToArray) </summary>
	public NGCItemSummon[]		GetAllItems()
	{
		return m_list.ToArray();
	}

	/// <summary> 모든 항목의 New 상태 해제 </summary>
	public void OffItemNew()
	{
		int size = m_list.Count;
		for ( int i = 0 ; i < size ; ++i )
		{
			m_list[ i ].New = false;
		}
		m_isNewItem = false;
	}

	/// <summary> 모든 항목의 체크 상태 해제 </summary>
	public void OffCheckAllItems()
	{
		int size = m_list.Count;
		for ( int i = 0 ; i < size ; ++i )
		{
			m_list[ i ].IsCheck = false;
		}
		
	}


	public bool							IsInit
	{
		get { return m_isInit; }
	}
	
	/// <summary> 최대 슬롯 개수 (현재 열려있는 슬롯 개수와 최대 슬롯 개수는 다를 수 있다) </summary>
	public int							MaxSlotCount
	{
		get	{	return NGCDataMgr.Instance.DataVar.lobbyInfo.SummonInventoryCntMax;	}
	}
	
	/// <summary> 열린 인벤토리 슬롯 개수 </summary>
	public int							OpenSlotCount
	{
		get	{	return m_nOpenSlotCount;	}
	}
	
	/// <summary> 차지하고 있는 슬롯 개수 </summary>
	public int 							TakeSlotCount
	{
		get	{	return m_isInit ? m_list.Count : m_nTakeSlotCount;	}
	}
	
	/// <summary> 비어있는 슬롯 개수 </summary>
	public int							EmptySlotCount
	{
		get {	return m_nOpenSlotCount - TakeSlotCount;  	}
	}
	
	/// <summary> 접수된 의뢰 카운트 </summary>
	public int							ConsignmentCount
	{
		get { return m_nConsignmentCount; }
		set { m_nConsignmentCount = value; }
	}
	
	/// <summary> New 상태 항목이 있나? </summary>
	public bool							IsNew
	{
		get { return m_isNewItem || m_isNewTrsut || m_isNewCooperation; }
	}
	public bool							IsNewItem
	{
		get { return m_isNewItem; }
		set { m_isNewItem = value; }
	}
	public bool							IsNewTrsut
	{
		get { return m_isNewTrsut; }
		set { m_isNewTrsut = value; }
	}
	public bool							IsNewCooperation
	{
		get { return m_isNewCooperation; }
		set { m_isNewCooperation = value; }
	}
}
