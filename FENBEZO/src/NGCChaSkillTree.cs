/*
 * Builds the current character's skill links from the skill manager's DB list, sorts them by skill
 * type into fixed arrays indexed by each link's Order, and tracks two equipped active slots and
 * one equipped buff slot. Initialize or MakeSkillLink must run before any equip, query or cooldown
 * call, because the slot wrappers are created there. SetSkillUI must then bind the UI buttons
 * before cooldown state is read, and ClearOnPlay unbinds them. Class and level come from
 * NGCCharacterMgr.Instance.ChaInfo, so that must already be filled in.
 */
using UnityEngine;
using System.Collections.Generic;

	
	/// <summary>
	/// Pairs one equipped skill link with the cooldown button that shows it. IsCooltime asks the
	/// button directly, so a button must be bound first.
	/// </summary>
	public class NGCSelectedSkillLink
	{
		public enum STATE
		{
			NONE,
			COOL_TIME,
		}
		
		private BSSkillLink				m_SkillLink;
		private UICERCooltimeButton		m_UICoolTimeBtn;
		
		public BSSkillLink			SkillLink
		{
			get { return m_SkillLink; }
			set { m_SkillLink = value; }
		}
		public UICERCooltimeButton	UICoolTimeBtn
		{
			get { return m_UICoolTimeBtn; }
			set { m_UICoolTimeBtn = value; }	
		}
		public bool					IsCooltime
		{
			get { return m_UICoolTimeBtn.IsCoolTime(); }
		}
	}

	
	public class NGCChaSkillTree
	{
		public const int 						SKILL_ACTIVE_SLOT_COUNT = 2;
		public const int						SKILL_GENERAL_ATTACK_COUNT = 2;
		
		private List<BSSkillLink> 				allSkillLink = new List<BSSkillLink>();

		private BSSkillLink[] 					generalSkillLink = new BSSkillLink[SKILL_GENERAL_ATTACK_COUNT];		// 일반공격 스킬
		/// <summary>
		/// Indexed both by a link's Order and by SKILL_ACTIVE_TYPE cast to int, so both must stay
		/// below 6. The same holds for the buff array below.
		/// </summary>
		private BSSkillLink[]					activeSkillLink = new BSSkillLink[6];	// 액티브 스킬
		private BSSkillLink[]					buffSkillLink = new BSSkillLink[6];		// 버프 스킬
		private BSSkillLink[] 					passiveSkillLink = new BSSkillLink[1];	// 패시브 스킬
		
		// 현재 설정된 스킬
		private NGCSelectedSkillLink[]			selectActiveSkillLink = new NGCSelectedSkillLink[2];	// 선택된 스킬
		private NGCSelectedSkillLink			selectBuffSkillLink;
		
		private bool 							isInit = false;
		
		public NGCChaSkillTree()
		{
		}
		
		/// <summary> 초기화, 외부에서 호출할때는 꼭 한번은 초기화를 해줘야한다. </summary>
		public bool									Initialize(BSSkillMgr skillMgr)
		{
			// After one success, later calls return true without rebuilding. After a failure,
			// isInit stays false, so the next call tries again.
			if (isInit == false)
			{
				if (MakeSkillLink(skillMgr) == false)
				{
					return false;
				}
				isInit = true;
			}
			return true;
		}
		
		/// <summary> 보유중인 전체 스킬 </summary>
		public List<BSSkillLink> 					AllSkillLink 			{ get { return allSkillLink; } }

		/// <summary> 현재 선택된 버프 스킬 </summary>
		public BSSkillLink 							SelectBuffSkillLink 	{ get { return selectBuffSkillLink.SkillLink; } }
		/// <summary> 일반 스킬 </summary>
		public BSSkillLink[]						GeneralSkillLink		{ get { return generalSkillLink; } }
		/// <summary> 현재 선택된 액티브 스킬 </summary>
		public BSSkillLink[]						SelectActiveSkillLink	
		{ 
			get 
			{ 
				// Builds a fresh two-element array on each read, so changing the returned array
				// does not change the equipped slots.
				BSSkillLink[] skill = new BSSkillLink[2];
				skill[0] = selectActiveSkillLink[0].SkillLink;
				skill[1] = selectActiveSkillLink[1].SkillLink;
				return skill;
			} 
		}
		
		/// <summary>
		/// Skips the isInit guard, so calling this after Initialize appends the class's links to
		/// allSkillLink a second time.
		/// </summary>
		public bool MakeSkillLink()
		{
			return MakeSkillLink(BSSkillMgr.Instance);
		}

		/// <summary> 스킬 생성 </summary>
		bool MakeSkillLink(BSSkillMgr skillMgr)
		{
			// Recreating the wrappers drops any buttons bound earlier, so SetSkillUI has to be
			// called again afterwards.
			selectActiveSkillLink[0] = new NGCSelectedSkillLink();
			selectActiveSkillLink[1] = new NGCSelectedSkillLink();
			selectBuffSkillLink = new NGCSelectedSkillLink();

			int level = NGCCharacterMgr.Instance.ChaInfo.Level;
			DefineNGCGamePlay.CHARACTER_CLASS chaClass =  NGCCharacterMgr.Instance.ChaInfo.Class;


			foreach( BSDBSkillLink skillMainDB in skillMgr.DBSkillLinkList )
			{
				if( skillMainDB.Character_Class == chaClass )
				{
					BSSkillLink addSkillLink = new BSSkillLink();
					// Stops at the first link that fails to initialize. Links added before it
					// remain in allSkillLink and the typed arrays.
					if( !addSkillLink.Initialize( skillMgr, skillMainDB, level ) )
					{
						return false;
					}
					
					allSkillLink.Add( addSkillLink );
					Distribute( addSkillLink );
				}
			}
			
			return true;
		}
		
		// 스킬 분배
		private void Distribute(BSSkillLink sl)
		{
			// A later link with the same type and Order overwrites the earlier entry. Types other
			// than these four are kept only in allSkillLink.
			if (sl.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.ACTIVE)
			{
				activeSkillLink[sl.DBSkillLink.Order] = sl;
			}
			else if (sl.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.BUFF)
			{
				buffSkillLink[sl.DBSkillLink.Order] = sl;
			}
			else if (sl.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.GENERAL)
			{
				generalSkillLink[sl.DBSkillLink.Order] = sl;				
			}
			else if (sl.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.PASSIVE)
			{
				passiveSkillLink[sl.DBSkillLink.Order] = sl;				
			}
		}

		public bool				CanUseActiveSkill( DefineNGCGamePlay.SKILL_ACTIVE_TYPE type, int level )
		{
			// Needs an item at exactly the given level that is also learned. For example, a
			// learned level-3 item gives true for level 3 but false for level 2.
			foreach( BSSkillLinkItem skillItem in activeSkillLink[ (int)type ].LinkList )
			{
				if( skillItem.Level == level && skillItem.IsLearn == true )
				{
					return true;
				}
			}
			
			return false;
		}

		public bool				CanUseBuffSkill( DefineNGCGamePlay.SKILL_BUFF_TYPE type, int level )
		{
			foreach( BSSkillLinkItem skillItem in buffSkillLink[ (int)type ].LinkList )
			{
				if( skillItem.Level == level && skillItem.IsLearn == true )
				{
					return true;
				}
			}

			return false;
		}

		public bool				CanUsePassiveSkill( DefineNGCGamePlay.SKILL_PASSIVE_TYPE type, int level )
		{
			foreach( BSSkillLinkItem skillItem in passiveSkillLink[ (int)type ].LinkList )
			{
				if( skillItem.Level == level && skillItem.IsLearn == true )
				{
					return true;
				}
			}
			
			return false;
		}

		public void				EquipActiveSkill( DefineNGCGamePlay.SKILL_ACTIVE_TYPE type, int pos )
		{
			// Note) 슬롯 2개 고정
			int otherPos = (pos == 0 ? 1 : 0);
			
			// 현재 장착한 스킬이 다른곳에도 장착 되어 있는 경우
			if (selectActiveSkillLink[otherPos].SkillLink == activeSkillLink[(int)type])
			{
				// Swaps rather than duplicating. With slot 0 = A and slot 1 = B, equipping B at
				// position 0 moves A into slot 1 and then puts B in slot 0.
				selectActiveSkillLink[otherPos].SkillLink = selectActiveSkillLink[pos].SkillLink;
			}
			// 스킬 장착
			selectActiveSkillLink[pos].SkillLink = activeSkillLink[ (int)type ];
		}
		
		public void				EquipBuffSkill( DefineNGCGamePlay.SKILL_BUFF_TYPE type )
		{
			BSSkillLink link = buffSkillLink[ (int)type ];
			selectBuffSkillLink.SkillLink = link;	
		}
		
		public bool 			IsCoolTimeingOnActiveSkillLink(int pos)
		{
			return selectActiveSkillLink[pos].IsCooltime;
		}
		public bool				IsCoolTimeingOnActiveSkillLink(BSSkillLink skillLink)
		{
			// Checks only the two active slots, and returns false when the link is not equipped.
			foreach (NGCSelectedSkillLink slot in selectActiveSkillLink)
			{
				if (slot.SkillLink == skillLink)
				{
					return slot.IsCooltime;
				}
			}
			return false;
		}
		
		public bool 			IsCoolTimeingOnBuffSkillLink()
		{
			return selectBuffSkillLink.IsCooltime;
		}
		
		public BSSkillLink		GetSelectActiveSkillLink(int selPos)
		{
			return selectActiveSkillLink[selPos].SkillLink;
		}
		
		public BSSkillLink		GetActiveSkillLink(DefineNGCGamePlay.SKILL_ACTIVE_TYPE activeType)
		{
			return activeSkillLink[(int)activeType];
		}

		public BSSkillLink		GetActiveSkillLink(DefineNGCGamePlay.SKILL_BUFF_TYPE buffType)
		{
			return buffSkillLink[(int)buffType];
		}

		public BSSkillLink		GetActiveSkillLink(DefineNGCGamePlay.SKILL_PASSIVE_TYPE passiveType)
		{
			return passiveSkillLink[(int)passiveType];
		}
		
		public BSSkillLink		GetGeneralAttakLink(bool isAwake)
		{
			// Index 1 holds the awakened general attack, and index 0 holds the normal one.
			if (isAwake)
				return generalSkillLink[1];
			else 
				return generalSkillLink[0];
		}

		public BSSkillLink		GetSelectBuffSkillLink()
		{
			return selectBuffSkillLink.SkillLink;
		}

		public BSSkill			GetSelectBuffSkill()
		{
			// Assumes a buff link is equipped and that its last link item is set.
			return selectBuffSkillLink.SkillLink.LastSkillLinkItem.Skill;
		}

		// 스킬 레벨 상승, 레벨이 변했을 때마다 호출해줘야함
		public void LevelUp( int level, List< BSSkillLinkItem > newLearnSkill )
		{
			foreach (BSSkillLink link in allSkillLink)
			{
				link.LevelUp(level, newLearnSkill);
			}
		}
		
		/// <summary>  스킬 쿨타임의 시작 </summary>
		public void				SetCoolTimeToActive(BSSkillLink sl, int curAttkLinkLvl)
		{
			for (int i = 0; i < selectActiveSkillLink.Length; ++i)
			{
				// Only the first slot holding this link starts a cooldown. Its slot index selects
				// both the UI button and the cooldown length.
				if (selectActiveSkillLink[i].SkillLink == sl)
				{
						NGCUIInGamePanelPlay.root.PlaySkillCoolTime( i, GetSkillCoolTime( i, curAttkLinkLvl ) );
					break;
				}
			}
		}

		public void				SetCoolTimeToBuff()
		{
			NGCUIInGamePanelPlay.root.PlayBuffCoolTime( GetBuffCoolTime() );
		}
		
		public float			GetSkillCoolTime(int pos, int curAttkLinkLvl)
		{
			// Gives 0 when the equipped link has no last item or that item has no cooldown, so the
			// UI plays a zero-length cooldown.
			if( selectActiveSkillLink[pos].SkillLink.LastSkillLinkItem != null &&
			    selectActiveSkillLink[pos].SkillLink.LastSkillLinkItem.IsHaveCoolTime == true )
			{
				return selectActiveSkillLink[pos].SkillLink.LastSkillLinkItem.GetCoolTime( curAttkLinkLvl );
			}

			return 0f;
		}

		public float			GetBuffCoolTime()
		{
			// Unlike active skills, the buff cooldown is always asked for with 0 as its argument.
			return selectBuffSkillLink.SkillLink.LastSkillLinkItem.GetCoolTime( 0 );
		}

		/// <summary> 도주스킬 쿨타임 설정 </summary>
		public void				SetCoolTimeToFlee( DefineGamePlay.SKILL_LINK_TYPE linkType )
		{
		}

        /// <summary> UI버튼과 스킬링크 바인딩 </summary>
        public void SetSkillUI()
        {
            // Binds the play panel's two skill buttons and buff button to the slots in the same
            // order that PlaySkillCoolTime uses for its index.
            selectActiveSkillLink[0].UICoolTimeBtn = NGCUIInGamePanelPlay.root.skill1Btn;
            selectActiveSkillLink[1].UICoolTimeBtn = NGCUIInGamePanelPlay.root.skill2Btn;
            selectBuffSkillLink.UICoolTimeBtn = NGCUIInGamePanelPlay.root.buffBtn;
        }
        public void ClearOnPlay()
        {
            // After this, any IsCooltime check reads a null button until SetSkillUI binds the
            // buttons again.
            selectActiveSkillLink[0].UICoolTimeBtn = null;
            selectActiveSkillLink[1].UICoolTimeBtn = null;
            selectBuffSkillLink.UICoolTimeBtn = null;
        }

	}
