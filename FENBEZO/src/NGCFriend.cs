public class NGCFriend
{
	/// <summary>
	/// 친구 리스트
	/// </summary>
	private System.Collections.Generic.List<NGCFriendData> m_List;

	/// <summary>
	///  새로운 친구 존재 여부
	/// </summary>
	private bool	m_isNew = false;

	public NGCFriend()
	{
		
	}
	/// <summary>
	/// 친구 리스트 배열 반환
	/// </summary>
	public NGCFriendData[] Array
	{
		get
		{
			return IsSetting ? m_List.ToArray() : null;
		}
	}
	public int			   Count
	{
		get
		{
			return m_List != null ? m_List.Count : 0;
		}
	}
	/// <summary>
	/// 친구 세팅 여부
	/// </summary>
	public bool IsSetting
	{
		get 
		{ 
			return m_List != null; 
		}
	}
	/// <summary>
	/// 새로운 친구 존재 여부 설정
	/// </summary>
	public bool IsNew 
	{
		get
		{
			if( null != m_List )
			{
				for( int i = 0; i < m_List.Count; ++i )
				{
					if( m_List[i].isNew == true )
						return true;
				}
			}
			else
				return m_isNew;

			return false;
		}
		set
		{
			if( value == true )
				m_isNew = true;
			else
			{
				if( null != m_List )
				{
					for( int i = 0; i < m_List.Count; ++i )
						m_List[i].isNew = false;
				}
				else
					m_isNew= false;
			}
				
		}
	}

	public void setList( NGCWCFWebAPIFriendVo[] fl )
	{
		m_List = new System.Collections.Generic.List<NGCFriendData>();

		if( fl == null || fl.Length == 0 )return;

		for(int i = 0; i < fl.Length; i++) {
			NGCFriendData fData = new NGCFriendData(fl[i]); 
			m_List.Add(fData);
		}
	}

	public void Clear()
	{
		if( m_List != null )
			m_List.Clear();
		m_List = null;
	}

	public void Add( NGCFriendData friend )
	{
		if( m_List == null )return;

		// 일치하는 UID가 존재하는 경우 추가는 하지 않고 리턴한다.
		for (int i = 0; i < m_List.Count; i++)
		{
			if (m_List[i].UID == friend.UID) return;
		}
		m_List.Add (friend);
	}

	public void Delete( string UID )
	{
		if( m_List == null )return;

		for(int i = 0; i < m_List.Count; i++) 
		{
			if(m_List[i].UID == UID) 
			{
				m_List.RemoveAt (i);
				break;
			}
		}	
	}

	public void Delete( NGCFriendData vo )
	{
		if( m_List == null )return;
		m_List.Remove (vo);
	}

	public NGCFriendData Get( string UID )
	{
		if( m_List == null )return null;

		for(int i = 0; i < m_List.Count; i++)
		{
			if(m_List[i].UID == UID) return m_List[i];
		}

		return null;
	}

	public bool IsHave( string UID )
	{
		return Get( UID ) == null ? false : true;
	}

	/// <summary>
	/// 선물 주고 받기 이용 제한 카운트 다운
	/// </summary>
	/// <param name="UID"> 유저 UID </param>
	/// <returns> 카운트 다운 시간 </returns>
	public string GetUseWaitTime( string UID )
	{
		return string.Empty;
	}
}
