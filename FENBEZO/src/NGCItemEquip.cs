/// <summary>
/// Abstract base for equipment items. It adds level, fame and class requirements, enchant level,
/// combat stats, set IDs and an option list to the shared item fields. Stats are kept in
/// ObscuredFloat fields behind protected setters and exposed through read-only public getters. Stat
/// application, add-option parsing, locking, total point and option-change cost are left as
/// abstract hooks for subclasses. The public wrappers IsLock, AddOptions and AddOptionValues call
/// those hooks on every read.
/// </summary>
public abstract class NGCItemEquip : NGCItem
{
	protected int equip_Level;
	protected int equip_Fam;
	protected int equip_Class;
	protected int enchant;
	
	/// <summary>
	/// Each stat is held obscured in memory and defaults to 0 until a subclass assigns it through
	/// the matching protected property.
	/// </summary>
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat obs_hp = 0f;
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat obs_p_attack = 0f;
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat obs_m_attack = 0f;
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat obs_p_defense = 0f;
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat obs_m_defense = 0f;
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat obs_p_min_attack = 0f;
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat obs_p_max_attack = 0f;
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat obs_m_min_attack = 0f;
	private CodeStage.AntiCheat.ObscuredTypes.ObscuredFloat obs_m_max_attack = 0f;
	
	protected int totalPoint;
	
	// 투지 세트 아이템 ID 1~2
	protected int rewardSetID1;
	protected int rewardSetID2;
	
	/// <summary>
	/// Built by subclasses; NGCItemOption turns the add-option arrays into a list of status and
	/// value pairs.
	/// </summary>
	protected NGCItemOption option;
	protected int composeCost;
	
	// 생성자
	protected NGCItemEquip()
	{
	}
    #region properties

    //------------------------------------------------------------------------------
    public int Equip_Level
	{
		get{ return equip_Level; }
	}

    //------------------------------------------------------------------------------
    public int Equip_Fam
	{
		get{ return equip_Fam; }
	}

    //------------------------------------------------------------------------------
    public int Equip_Class
	{
		get{ return equip_Class; }
	}

    //------------------------------------------------------------------------------
    public int Enchant
	{
		get{ return enchant; }
	}
	
	protected float hp
	{
		get { return obs_hp; }
		set { 
				// Every stat setter re-keys the old obscured value through ComNGCAntiCheatMgr
				// before storing the new one. All stat writes should go through these properties
				// rather than the fields.
				ComNGCAntiCheatMgr.ApplyNewCryptoKey(obs_hp, true);
				obs_hp = value;
			}
	}
	protected float p_attack
	{
		get { return obs_p_attack; }
		set { 
				ComNGCAntiCheatMgr.ApplyNewCryptoKey(obs_p_attack, true);
				obs_p_attack = value;
			}
	}

	protected float m_attack
	{
		get { return obs_m_attack; }
		set { 
				ComNGCAntiCheatMgr.ApplyNewCryptoKey(obs_m_attack, true);
				obs_m_attack = value;
			}
	}
	protected float p_defense
	{
		get { return obs_p_defense; }
		set { 
				ComNGCAntiCheatMgr.ApplyNewCryptoKey(obs_p_defense, true);
				obs_p_defense = value;
			}
	}
	protected float m_defense
	{
		get { return obs_m_defense; }
		set { 
				ComNGCAntiCheatMgr.ApplyNewCryptoKey(obs_m_defense, true);
				obs_m_defense = value;
			}
	}
	
    //------------------------------------------------------------------------------
    public float HP
	{
		get{ return this.hp; }
	}

    //------------------------------------------------------------------------------
    public float PAttack
	{
		get{ return this.p_attack; }
	}

    //------------------------------------------------------------------------------
    public float MAttack
	{
		get{ return this.m_attack; }
	}

    //------------------------------------------------------------------------------
    public float PDefense
	{
		get{ return this.p_defense; }
	}

    //------------------------------------------------------------------------------
    public float MDefense
	{
		get{ return this.m_defense; }
	}
	
	protected float p_min_attack
	{
		get { return obs_p_min_attack; }
		set { 
				ComNGCAntiCheatMgr.ApplyNewCryptoKey(obs_p_min_attack, true);
				obs_p_min_attack = value;
			}
	}

    //------------------------------------------------------------------------------
    protected float p_max_attack
	{
		get { return obs_p_max_attack; }
		set { 
				ComNGCAntiCheatMgr.ApplyNewCryptoKey(obs_p_max_attack, true);
				obs_p_max_attack = value;
			}
	}

    //------------------------------------------------------------------------------
    protected float m_min_attack
	{
		get { return obs_m_min_attack; }
		set { 
				ComNGCAntiCheatMgr.ApplyNewCryptoKey(obs_m_min_attack, true);
				obs_m_min_attack = value;
			}
	}

    //------------------------------------------------------------------------------
    protected float m_max_attack
	{
		get { return obs_m_max_attack; }
		set { 
				ComNGCAntiCheatMgr.ApplyNewCryptoKey(obs_m_max_attack, true);
				obs_m_max_attack = value;
			}
	}
	
    //------------------------------------------------------------------------------
    public float PMinAttack
	{
		get{ return this.p_min_attack; }
	}

    //------------------------------------------------------------------------------
    public float PMaxAttack
	{
		get{ return p_max_attack; }
	}

    //------------------------------------------------------------------------------
    public float MMinAttack
	{
		get{ return m_min_attack; }
	}

    //------------------------------------------------------------------------------
    public float MMaxAttack
	{
		get{ return m_max_attack; }
	}

    //------------------------------------------------------------------------------
    public bool IsLock
	{
		get{ return isLock(); }
	}

    //------------------------------------------------------------------------------
    public string Equip_Limit
	{
		// The limit text is built from both the level and the fame requirement via
		// DefineNGCGamePlay.ITEM_LIMIT.
		get{ return DefineNGCGamePlay.ITEM_LIMIT(equip_Level, equip_Fam); }
	}

    //------------------------------------------------------------------------------
    public int[] AddOptions
	{
		// Calls the abstract addOptions on each access, so repeated reads in a loop repeat that
		// call.
		get{ return addOptions(); }
	}

    //------------------------------------------------------------------------------
    public int[] AddOptionValues
	{
		get{ return addOptionValues(); }
	}

    //------------------------------------------------------------------------------
    public int TotalPoint
	{
		get{ return this.totalPoint; }
	}
	
    //------------------------------------------------------------------------------
    public int RewardSetID1
	{
		get{ return rewardSetID1; }
	}

    //------------------------------------------------------------------------------
    public int RewardSetID2
	{
		get{ return rewardSetID2; }
	}
	
    //------------------------------------------------------------------------------
    public int ComposeCost
	{
		get{ return composeCost; }
	}

    //------------------------------------------------------------------------------
    public NGCItemOption Option
	{
		get{ return option; }
	}
	
    #endregion //properties
	
	public abstract void ApplyStatus(NGCUnitStatus unitStatus, bool isApply);
	/// <summary>
	/// Shorthand that applies the stats; passing false to the abstract overload is the way to take
	/// them back out.
	/// </summary>
	public void ApplyStatus(NGCUnitStatus unitStatus) { ApplyStatus(unitStatus, true); }
	public abstract void SetAddOptions(NGCWCFWebAddOption[] array);
	protected abstract int[] addOptions();
	protected abstract int[] addOptionValues();
	
	// !! Cal Total Point!!!	
	public abstract void updateTotalPoint();
		
	protected abstract bool isLock();
	public abstract void SetLock(bool isLock);
	
	public abstract int GetOptionChangeCost();
	
	/// <summary>
	/// Does nothing by default; subclasses that react to enchant success or failure override it.
	/// </summary>
	public virtual void Set_EnchantResult(bool bSuccess)
	{
	}
	
	public virtual void ChangeMesh(DelegateResourceResultFunc rFunc)
	{
		// By default the callback runs at once with null, meaning no mesh; callers must handle a
		// null result.
		rFunc(null);
	}
}
