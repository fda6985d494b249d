/// <summary>
/// Wraps one leader or guild buff record keyed by product. Constructors fill a
/// NGCWCFWebLeaderBuffVo from an id and end time or by copying another record. Update pulls data
/// and the active flag from another instance. UpdateEndTime recomputes the flag against the app's
/// base time and marks the cash-buff store for refresh. Two read-only properties turn productId
/// into a buff type and an option code.
/// </summary>
public class NGCBuffInfo {

	#region public
	public NGCWCFWebLeaderBuffVo	data;
	public int productId;
	public int guildLevel;
	#endregion

	#region private
	/// <summary>
	/// Set only by Update and UpdateEndTime, so it reads false after construction until one of them
	/// runs.
	/// </summary>
	bool	isActive;
	#endregion
	
	public NGCBuffInfo( int productId_, long endTime_, int id_ ) {
		data = new NGCWCFWebLeaderBuffVo();
		data.BuffId = id_;
		data.BuffEndTime = endTime_;
		productId = productId_;
	}

	public NGCBuffInfo( int productId_, long endTime_, int id_, long guildLevel_ ) {
		data = new NGCWCFWebLeaderBuffVo();
		data.BuffId = id_;
		data.BuffEndTime = endTime_;
		productId = productId_;
		guildLevel = (int)guildLevel_;
	}

	/// <summary>
	/// data is still null here, so CopyData creates the value object before copying into it.
	/// </summary>
	public NGCBuffInfo( int productId_, NGCWCFWebLeaderBuffVo data_ ) {
		CopyData( data_ );
		productId = productId_;
	}
	
	#region public MemberFuncion
	#region Property
	public bool IsActive {
		get {
			return isActive;
		}
	}
	#endregion

	public void CopyData( NGCWCFWebLeaderBuffVo data_ ) {
		if ( data == null ) {
			data = new NGCWCFWebLeaderBuffVo();
		}
		// BuffId and BuffEndTime are always copied; the character and guild fields only when the
		// source has a non-empty CharacterName, so an empty name keeps whatever values data
		// already held.
		data.BuffId = data_.BuffId;
		data.BuffEndTime = data_.BuffEndTime;

		//	Guild Buff Part
		if( !string.IsNullOrEmpty( data_.CharacterName ) ) {
			data.CharacterUID = data_.CharacterUID;
			data.CharacterName = data_.CharacterName;
			data.CharacterComment = data_.CharacterComment;
			data.GuildImageVersion = data_.GuildImageVersion;
			data.Job = data_.Job;
		}
	}

	/// <summary>
	/// 같은 상품의 정보인지 판별..
	/// </summary>
	public bool Contain( NGCBuffInfo info_ ) {
		// Matches on productId alone; BuffId and end time are not compared.
		if ( productId == info_.productId ) {
			return true;
		}
		return false;
	}

	public void Update( NGCBuffInfo info_ ) {
		CopyData( info_.data );	
		// The flag is taken as the other instance last computed it, not recomputed here.
		isActive = info_.IsActive;
	}

	public void UpdateEndTime() {
		//	Buff ID 가 0 : 아무런 효과가 없는 아이템이라 바로 탈출.
		if ( data.BuffId == 0 ) {
			return;
		}
		// Reached only for a nonzero BuffId, so a zero id leaves isActive unchanged and never sets
		// IsUpdate. A tick equal to the end time still counts as active.
		if ( ComNGCApp.root.BaseTime.Tick > data.ConvertBuffEndTime ) {
			isActive = false;
		}
		else {
			isActive = true;
		}
		NGCCharacterMgr.Instance.CashBuff.IsUpdate = true;
	}
	#endregion

	/// <summary>
	/// Gets the buff identifier.
	/// </summary>
	public DefineNGCGamePlay.InGameBuffType BuffId {

		get {
			DefineNGCGamePlay.InGameBuffType BuffId = DefineNGCGamePlay.InGameBuffType.NULL;			
			if ( data != null ) {
				// productId is cast to the enum and kept only when it is one of the four listed
				// types; any other product, or null data, yields NULL.
				DefineNGCGamePlay.InGameBuffType buffid = (DefineNGCGamePlay.InGameBuffType)productId;
				bool isFind = false;
				switch ( buffid ) {
				case DefineNGCGamePlay.InGameBuffType.LEADER_DEFENSE:
					isFind = true;
					break;
				case DefineNGCGamePlay.InGameBuffType.LEADER_PVP:
					isFind = true;
					break;
				case DefineNGCGamePlay.InGameBuffType.LEADER_TOWERBATTLE:
					isFind = true;
					break;
				case DefineNGCGamePlay.InGameBuffType.GUILD:
					isFind = true;
					break;
				}
				if( isFind ) {
					BuffId = buffid;
				}
			}			
			return BuffId;
		}
	}
	
	public int BuffOptionType {
		get {
			int BuffOptionType = -1;
			if ( data != null ) {
				DefineNGCGamePlay.InGameBuffType buffid = (DefineNGCGamePlay.InGameBuffType)productId;
				// Maps the same four product types to option codes: LEADER_DEFENSE 3, LEADER_PVP
				// 2, LEADER_TOWERBATTLE 4, GUILD 5. Any other productId, or null data, yields -1.
				switch ( buffid ) {
				case DefineNGCGamePlay.InGameBuffType.LEADER_DEFENSE:
					BuffOptionType = 3;
					break;
				case DefineNGCGamePlay.InGameBuffType.LEADER_PVP:
					BuffOptionType = 2;
					break;
				case DefineNGCGamePlay.InGameBuffType.LEADER_TOWERBATTLE:
					BuffOptionType = 4;
					break;
				case DefineNGCGamePlay.InGameBuffType.GUILD:
					BuffOptionType = 5;
					break;
				}
			}
			return BuffOptionType;
		}
	}
}
