using System.Collections.Generic;

public class NGCChaInventory
{
	public enum Filter
	{
		WEARING,
		JINN,
		ETC,
		END,
	}
	
	public Filter SelFilter
	{
		set 
		{ 
			m_eFilter = value; 
		}
		
		get
		{
			return m_eFilter;
		}
	}
	
	private int     					m_nOpenSlotCount = 0;					// 열린 슬롯 개수
	private bool						m_isInit = false;						// 한번이라도 초기화를 했는지 여부
	private System.Collections.Generic.List<NGCItem>       		m_list = new System.Collections.Generic.List<NGCItem>();	// 인벤토리에 있는 아이템 리스트
	private Filter						m_eFilter = Filter.END;
	
	private bool						m_isNew = false;		// 현재 인벤토리에 새로운 아이템이 존재함
	
	public NGCChaInventory()
	{
		
	}

	public bool IsInit
	{
		get { return m_isInit; }
	}
	
	/// <summary>
	/// 최대 슬롯 개수 (현재 열려있는 슬롯 개수와 최대 슬롯 개수는 다를 수 있다)
	/// </summary>
	public int			MaxSlotCount
	{
		get 
		{ 
			return NGCDataMgr.Instance.DataVar.lobbyInfo.InventoryCntMax;
		}
	}
	
	/// <summary>
	/// 열린 인벤토리 슬롯 개수
	/// </summary>
	public int			OpenSlotCount
	{
		get 
		{ 
			return m_nOpenSlotCount; 
		}
	}
	
	/// <summary>
	/// 차지하고 있는 슬롯 개수
	/// </summary>
	public int 			TakeSlotCount
	{
		get 
		{ 
			return m_list.Count;
		}
	}
	
	/// <summary>
	/// 비어있는 슬롯 개수
	/// </summary>
	public int			EmptySlotCount
	{
		get 
		{ 
			return m_nOpenSlotCount - TakeSlotCount;  
		}
	}
	
	/// <summary>
	/// 리스트 비우기
	/// </summary>
	public void		Clear()
	{
		m_isInit = false;
		m_list.Clear();
	}
	
	public  bool										IsNew
	{
		get 
		{ 
			return m_isNew; 
		}
		
		set 
		{
			m_isNew = value; 
		}
	}

	public bool setOpenSlotCount(int openSlotCountFromServer_)
	{
		m_nOpenSlotCount = openSlotCountFromServer_;
		return true;
	}
	
	
	/// <summary>
	/// 아이템 검색
	/// </summary>
	public NGCItem		FindItem_ID( int nID )
	{
		for (int i = 0; i < m_list.Count;++i)
		{
			if (m_list[i].ID == nID)
			{
				return m_list[i];
			}
		}
		return null;
	}
	
	public NGCItem		FindItem_UID( string strUID )
	{
		for (int i = 0; i < m_list.Count;++i)
		{
			if (m_list[i].ItemUID == strUID)
			{
				return m_list[i];
			}
		}
		return null;
	}
	
	/// <summary>
	/// 아이템 삭제(입력받은 고유번호의 아이템 1개만 삭제)
	/// </summary>
	/// <param name="strUID">삭제할 아이템 고유번호</param>
	public bool 		DeleteItem( string strUID )
	{
		for (int i = 0; i < m_list.Count;++i)
		{
			if (m_list[i].ItemUID == strUID)
			{
				m_list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}

	public bool 		DeleteItem( NGCItem item )
	{
		for (int i = 0; i < m_list.Count;++i)
		{
			if (m_list[i].ItemUID == item.ItemUID)
			{
				m_list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}

	public void								DeleteItem( NGCItem item, int nDeleteCount )
	{
		for (int i = 0; i < m_list.Count;++i)
		{
			if (m_list[i].ItemUID == item.ItemUID )
			{
				m_list[i].AddTakeCont(-nDeleteCount);
				return ;
			}
		}
	}
	
	
	public void 		InsertItem(NGCItem item , bool isOverwrite = false)
	{
		if (item == null) return ;
		
		if( true == item.New )
		{
			m_isNew = true;
		}	
		
		if (isOverwrite == true)
		{
			// 무조건 덮어씌우기를 하는디
			NGCItem temp = FindItem_UID(item.ItemUID);
			// 아이템이 없다면 새로 넣어라
			if (temp == null)
			{
				InsertItem(item);
			}
			else
			{
				item.IsWithinInven = true;
				// 같은 아이템이 있다면 찾아서 갱신해라
				for(int i = 0; i < m_list.Count; ++i)
				{
					if (item.ItemUID == m_list[i].ItemUID)
					{
						m_list[i] = item;
						break;
					}
				}
			}
			return ;
		}
		
		if (true == item.IsOverlap)
		{
			for (int i = 0; i < m_list.Count; ++i)
			{
				if (item.ID == m_list[i].ID)
				{
					m_list[i].AddTakeCont(item.TakeCount);
					return;
				}
			}		
		}
		
		item.IsWithinInven = true;

		// 인벤토리가 꽉 차있다면. 더이상 넣지 않는다.
		if (m_nOpenSlotCount <= m_list.Count)
		{
			return ;
		}

		if (item.ItemType == DefineNGCGamePlay.ITEM_TYPE.JINN)
		{
			NGCGameDocument.Instance.CardDic.saveOpenCardKey(((NGCItemJinn)item).ItemUniqueNo);
		}

		m_list.Add(item);
	}
	
	
	public void CreateInventory(NGCItem[] item , int nOpenSlotCount)
	{
		if( item != null )
		{
			for( int i = 0; i < item.Length; ++i )
			{
				item[i].IsWithinInven = true;
				m_list.Add( item[i] );
			}
		}
		
		m_nOpenSlotCount = nOpenSlotCount;
		m_isInit = true;
	}
	
	/// <summary>
	/// 해당 idx의 아이템이 인벤토리에 존재한다면 true 리턴
	/// </summary>
	/// <param name="nIdx">아이템 고유 번호</param>
	/// <returns>true : 인벤토리에 존재함, false : 인벤토리에 존재하지 않음</returns>
	public bool			IsExist_Idx( string nIdx )
	{
		return (FindItem_UID(nIdx) == null ? false : true);
	}
	
	/// <summary>
	/// 해당 ID의 아이템이 인벤토리에 존재한다면 true 리턴
	/// </summary>
	/// <param name="nID">아이템 ID</param>
	/// <returns>true : 인벤토리에 존재함, false : 인벤토리에 존재하지 않음</returns>
	public bool			IsExist_ID( int nID )
	{
		return (FindItem_ID(nID) == null ? false : true);
	}
	
	/// <summary>
	/// 해당 type 아이템만 리턴합니다.
	/// </summary>
	/// <param name="itemType">아이템 타입</param>
	/// <returns>아이템 리스트</returns>
	public NGCItem[]		GetItems( DefineNGCGamePlay.ITEM_TYPE itemType )
	{
		
		System.Collections.Generic.List<NGCItem> retItem = new  System.Collections.Generic.List<NGCItem>() ;
		for (int i = 0; i < m_list.Count;++i)
		{
			if (itemType == m_list[i].ItemType)
				retItem.Add(m_list[i]);
		}
		
		return retItem.ToArray();
	}
	
	public NGCItem[]		GetItems( params DefineNGCGamePlay.ITEM_TYPE[] itemTypes )
	{
		System.Collections.Generic.List<NGCItem> retItem = new  System.Collections.Generic.List<NGCItem>() ;
		for (int i = 0; i < m_list.Count;++i)
		{
			for( int j = 0 ; j < itemTypes.Length ; ++j )
			{
				if( itemTypes[j] == m_list[i].ItemType )
				{
					retItem.Add( m_list[i] );
					break;
				}
			}
		}
		
		return retItem.ToArray();	
	}
	
	public NGCItem[]		GetAllItems()
	{
		NGCItem[] retItem = new NGCItem[m_list.Count];
		
		for (int i = 0; i < retItem.Length;++i)
		{
			retItem[i] = m_list[i];
		}
		
		return retItem;
	}

	public void OffCheckAllItems()
	{
		for ( int i = 0 ; i < m_list.Count ; ++i )
		{
			m_list[ i ].IsCheck = false;
		}
	}
}
