/*
 * Shows the two equipped active skills and the equipped buff skill, and lets the player swap them
 * through a six-button selection popup. SetPage reads the current choices from
 * NGCCharacterMgr.Instance.ChaSkillTree, pushes any changed types to the three slot buttons and
 * resets the pending selection. A slot button's BN_SetSkill_* call records in eSelect_Active which
 * slot opened the popup and fills the choice buttons. The pick comes back through Change_Active or
 * Change_BUFF, which equips it, closes the popup and calls SetPage again.
 */
using UnityEngine;

public class UI_PageSkill : MonoBehaviour 
{
	public GameObject obViewSkill;
	public GameObject obViewSelectSkill;
	public GameObject obSelectPopup;

	//일반 스킬1
	public UI_BN_Skill bnSlot_1;
	//일반 스킬2
	public UI_BN_Skill bnSlot_2;
	//버프스킬
	public UI_BN_Skill bnSlot_3;

	public UI_BN_Skill[] bnSelectSlot;


	/// <summary>
	/// Cached slot types; SetPage calls SetSkillType only on a button whose type has changed.
	/// </summary>
	DefineNGCGamePlay.SKILL_ACTIVE_TYPE eSlot_Active1; 
	DefineNGCGamePlay.SKILL_ACTIVE_TYPE eSlot_Active2; 
	DefineNGCGamePlay.SKILL_BUFF_TYPE eSlot_Buff; 


	/// <summary>
	/// Type held by the slot that opened the popup; END means no active slot is being edited.
	/// </summary>
	DefineNGCGamePlay.SKILL_ACTIVE_TYPE eSelect_Active;
	
	/// <summary>
	/// Public static handle, overwritten by each instance's Awake.
	/// </summary>
	static public UI_PageSkill root		= null;


	void Awake()
	{
		root		= this;

		// These END start values differ from any loaded type other than END, so the first SetPage
		// pushes all three types to their buttons.
		eSlot_Active1	= DefineNGCGamePlay.SKILL_ACTIVE_TYPE.END;
		eSlot_Active2	= DefineNGCGamePlay.SKILL_ACTIVE_TYPE.END;
		eSlot_Buff		= DefineNGCGamePlay.SKILL_BUFF_TYPE.END;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable()
	{
		SetPage();
	}

	void OnDisable()
	{
		if( obViewSkill )
		{
			obViewSkill.SetActive(false);
		}
	}

	void SetPage()
	{
		BSSkillLink link1 = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(0);
		// The link's Order is cast straight to the enum, so Order values must follow the enum's
		// order.
		DefineNGCGamePlay.SKILL_ACTIVE_TYPE eActive1 = (DefineNGCGamePlay.SKILL_ACTIVE_TYPE)(link1.DBSkillLink.Order);
		if( eSlot_Active1 != eActive1 )
		{
			eSlot_Active1 = eActive1;
			bnSlot_1.SetSkillType(eSlot_Active1);
		}

		BSSkillLink link2 = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(1);
		DefineNGCGamePlay.SKILL_ACTIVE_TYPE eActive2 = (DefineNGCGamePlay.SKILL_ACTIVE_TYPE)(link2.DBSkillLink.Order);
		if( eSlot_Active2 != eActive2 )
		{
			eSlot_Active2 = eActive2;
			bnSlot_2.SetSkillType(eSlot_Active2);
		}

		BSSkillLink link3 = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkillLink();
		DefineNGCGamePlay.SKILL_BUFF_TYPE eBuff = (DefineNGCGamePlay.SKILL_BUFF_TYPE)(link3.DBSkillLink.Order);
		if( eSlot_Buff != eBuff )
		{
			eSlot_Buff = eBuff;
			bnSlot_3.SetSkillType(eSlot_Buff);
		}

		eSelect_Active = DefineNGCGamePlay.SKILL_ACTIVE_TYPE.END;

		// Switching the view off and then on makes its components run OnDisable and OnEnable
		// again, even when it was already active.
		obViewSkill.SetActive(false);
		obViewSkill.SetActive(true);
	}

	public void Change_Active( DefineNGCGamePlay.SKILL_ACTIVE_TYPE eChange )
	{
		if( eSelect_Active == DefineNGCGamePlay.SKILL_ACTIVE_TYPE.END )
		{
			return;
		}

		// Slots are matched by type, so slot 0 is replaced when both slots hold the same type. A
		// type that matches neither slot equips nothing, but the popup still closes.
		if( eSlot_Active1 == eSelect_Active )
		{
			NGCCharacterMgr.Instance.ChaSkillTree.EquipActiveSkill(eChange, 0);
		}
		else if( eSlot_Active2 == eSelect_Active )
		{
			NGCCharacterMgr.Instance.ChaSkillTree.EquipActiveSkill(eChange, 1);
		}

		obViewSelectSkill.SetActive(false);
		obSelectPopup.SetActive(false);

		SetPage();

	}

	public void Change_BUFF( DefineNGCGamePlay.SKILL_BUFF_TYPE eChange )
	{
		NGCCharacterMgr.Instance.ChaSkillTree.EquipBuffSkill(eChange);
		
		obViewSelectSkill.SetActive(false);
		obSelectPopup.SetActive(false);
		
		SetPage();
	}

	/// <summary>
	/// ////////////////////////////
	/// SelectSlot
	/// </summary>
	public void BN_SetSkill_Active1()
	{
		eSelect_Active = eSlot_Active1;

		// Types 0 to 5 fill the choice buttons, so bnSelectSlot needs at least six entries.
		for( int i = 0; i < 6; ++i )
		{
			bnSelectSlot[i].SetSkillType( (DefineNGCGamePlay.SKILL_ACTIVE_TYPE)i );

		}
		
		ShowSelectPopup(true);

		// Off_Select runs after ShowSelectPopup has activated the popup, and clears every choice's
		// selected state.
		for( int i = 0; i < 6; ++i )
		{
			bnSelectSlot[i].Off_Select();
		}		
	}

	public void BN_SetSkill_Active2()
	{
		eSelect_Active = eSlot_Active2;
		
		for( int i = 0; i < 6; ++i )
		{
			bnSelectSlot[i].SetSkillType( (DefineNGCGamePlay.SKILL_ACTIVE_TYPE)i );
				
		}
		
		ShowSelectPopup(true);

		for( int i = 0; i < 6; ++i )
		{
			bnSelectSlot[i].Off_Select();
		}		
	}

	public void BN_SetSkill_Buff()
	{
		// END makes Change_Active return early while the buff choices are shown.
		eSelect_Active = DefineNGCGamePlay.SKILL_ACTIVE_TYPE.END;
		
		for( int i = 0; i < 6; ++i )
		{
			bnSelectSlot[i].SetSkillType( (DefineNGCGamePlay.SKILL_BUFF_TYPE)i );
	
		}
		
		ShowSelectPopup(true);
		
		for( int i = 0; i < 6; ++i )
		{
			bnSelectSlot[i].Off_Select();
		}		
	}

	public void BN_Close_SelectSkill()
	{
		ShowSelectPopup(false);
	}

	public void BN_Close_Option()
	{
	}

	void ShowSelectPopup( bool bShow )
	{
		// The skill view and the popup are shown in turn, never together.
		obViewSkill.SetActive( !bShow );

		obSelectPopup.SetActive( bShow );
		obViewSelectSkill.SetActive( bShow );
	}
}
