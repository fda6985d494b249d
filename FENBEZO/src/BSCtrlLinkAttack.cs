

/// <summary>
/// 분석 : 스킬 체인 연계시키기 위해 정보 컨트롤, 스킬 버튼이 눌러져 있는 상태를 체크
/// 역활 : 체인 기술 연계 패턴 제어 (N-Hit 체인, 공격 예약된 것 체크, 캔슬 체인, 마지막 연계 후 스킬 쿨타임 체크)
/// 관계 : KeyEvent에 의해서 추가됨 -> BSPattern 에 넘김
/// </summary>
public class BSCtrlLinkAttack
{
	private const int LAST_COMBO = 3; // 최대값 확장을 위해 코드는 변경하지 않음

	int m_CurCombo;
	bool m_IsContinueAttack;
	bool m_IsAllowKey;
	ComBSCharacter m_BSCharacter;
	ComMyFSM m_MyFSM;
	BSPlayerSkill m_PlayerSkill;
	BSSkillLink m_InputSkillLink;
	BSSkillLink m_ApplySkillLink;

	bool m_IsAutoCombo;

	int m_KeepMaxCntForSameAttack;

	BSSkillLink m_NextSkill;
	// 입력 키 아니면 다음 스킬 사용 개념으로 넣지 않도록
	bool m_IsRealInput;

	ComboMaintenanceNoAttackState m_ComboMaintenanceNoAttackState;

	public BSCtrlLinkAttack()
	{
	}

	public BSSkillLink CurSkillLink
	{
		get { return m_ApplySkillLink; }
	}

	/// <summary>
	/// 확장된 Combo 수에서 현재 공격 스킬이 다음에 연계해야 할 스킬을 리턴
	/// </summary>
	public BSSkill NextSkillFromCurAppliedSkill
	{
		get {
			if( m_ApplySkillLink != null ) { // 공격을 하지 않았는데 증가하는 문제점이 있어 수정
				BSSkillLinkItem itemLink = m_ApplySkillLink.Find( m_CurCombo + 1, true );
				if( itemLink != null )
					return itemLink.Skill;
			}

			return null;
		}
	}

	public bool IsExistInputSkill
	{
		get { return m_InputSkillLink != null; }
	}

	public bool IsAutoCombo
	{
		get { return m_IsAutoCombo; }
		set { m_IsAutoCombo = value; }
	}

	public bool IsDoingCombo
	{
		get { return m_CurCombo > 0; }
	}

	public bool IsExistNextCombo
	{
		get { return m_NextSkill != null; }
	}

	public BSSkillLink NextSkill{
		get{ return m_NextSkill; }
	}

	public BSSkillLink CurSkill{
		get{ return m_ApplySkillLink; }
	}

	public bool IsRealInput
	{
		get { return m_IsRealInput; }
	}

	public ComboMaintenanceNoAttackState ComboMaintenanceNoAttackState
	{
		get { return m_ComboMaintenanceNoAttackState; }
	}

	public void Initialize( BSPlayerSkill playerSkill, ComBSCharacter bsCharacter, ComMyFSM myFSM )
	{
		m_PlayerSkill = playerSkill;
		m_BSCharacter = bsCharacter;
		m_MyFSM = myFSM;

		m_CurCombo = 0;
		m_IsContinueAttack = false;
		m_IsAllowKey = false;
		m_IsAutoCombo = false;

		m_IsRealInput = false;

		m_ComboMaintenanceNoAttackState = new ComboMaintenanceNoAttackState( this );
	}

	public void ClearKeepMaxCntForSameAttack()
	{
		m_KeepMaxCntForSameAttack = 0;
	}

	private void AddKeepMaxCntForSameAttack()
	{
		if( m_KeepMaxCntForSameAttack >= LAST_COMBO )
			return;

		m_KeepMaxCntForSameAttack++;
	}

	public bool IsMoreThreeAttkInSameSkill()
	{
		return m_KeepMaxCntForSameAttack >= LAST_COMBO;
	}

	/// <summary>
	/// 콤보 된 상태에서 같은 키가 들어왔음을 저장하여 체크할 때 사용하는 함수임
	/// </summary>
	public bool IsReservedNextAttack()
	{
		return m_IsContinueAttack;
	}

	/// <summary>
	/// 오토이동에서 true, false 하면서 0.4초 구간에서 다음 콤보가 연속되는 문제점 처리를 위해 추가됨
	/// 허용상태에 있으면 당장 실행되고 ( 키 입력 상태가 미리 정의되어 있어야 함 )
	/// </summary>
	public void AllowKeyOnAutoHunt( bool allow )
	{
		m_IsAllowKey = allow;
	}

	/// <summary>
	/// 다음에 연계할 연계 공격 예약 허용 체크
	/// </summary>
	public void InputAllowArea( bool isAllow )
	{
		m_IsAllowKey = isAllow;

		if( m_IsAllowKey && m_InputSkillLink != null && m_PlayerSkill.CoolTimeing( m_InputSkillLink ) == false )
			m_NextSkill = m_InputSkillLink;
	}

	/// <summary>
	/// 연계 공격 입력 Flag 설정
	/// </summary>
	public void InputDown( BSSkillLink skillLink, bool isRealInput = true )
	{
		if( isRealInput )
			m_IsRealInput = true;

		m_InputSkillLink = skillLink;

		if( m_MyFSM.Fsm.CurState.ID == (int)EBS.STATE_SKILL && m_IsAllowKey && m_NextSkill == null && m_PlayerSkill.CoolTimeing( m_InputSkillLink ) == false )
		{
			m_NextSkill = m_InputSkillLink;
		}
		else if( m_MyFSM.Fsm.CurState.ID == (int)EBS.STATE_IDLE || m_MyFSM.Fsm.CurState.ID == (int)EBS.STATE_MOVE || m_MyFSM.Fsm.CurState.ID == (int)EBS.STATE_ON_COMBO )
		{
			if( m_NextSkill != null && m_NextSkill == m_InputSkillLink && m_NextSkill.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.GENERAL )
			{
				NextOnAttack();
			}
			else
			{
				BSSkillLinkItem skillLinkItem = GetSkillCombo( m_InputSkillLink, 0 );
				
				if( skillLinkItem != null && m_PlayerSkill.UseSkill( skillLinkItem.Skill ) )
				{
					m_CurCombo = 0;
					m_IsAllowKey = false;
					ClearKeepMaxCntForSameAttack();

					m_ApplySkillLink = m_InputSkillLink;
					UIAutoComboDirection( m_ApplySkillLink, true );

					m_NextSkill = null;
				}
			}
		}
	}

	/// <summary>
	/// 연속 공격 입력 설정 해제 함수
	/// </summary>
	public void InputUp( BSSkillLink skillLink, bool isRealInput = true )
	{
		if( isRealInput )
			m_IsRealInput = false;

		if( IsAutoCombo == false || 
			( IsAutoCombo && m_InputSkillLink != null && m_InputSkillLink.DBSkillLink.Skill_Type != DefineNGCGamePlay.SKILL_TYPE.ACTIVE ) )
		m_InputSkillLink = null;
	}

	/// <summary>
	/// 연속 공격 입력 설정 해제 함수 (스킬 알 수 없음 형태)
	/// </summary>
	public void InputUp( bool isRealInput = true )
	{
		if( isRealInput )
			m_IsRealInput = false;

		if( IsAutoCombo == false || 
			( IsAutoCombo && m_InputSkillLink != null && m_InputSkillLink.DBSkillLink.Skill_Type != DefineNGCGamePlay.SKILL_TYPE.ACTIVE ) )
		m_InputSkillLink = null;
	}

	/// <summary>
	/// 후딜레시 Combo Skill 사용
	/// </summary>
	public bool Update()
	{
		if( m_InputSkillLink != null && m_IsRealInput )
		{
			if( m_MyFSM.Fsm.CurState.ID == (int)EBS.STATE_IDLE || m_MyFSM.Fsm.CurState.ID == (int)EBS.STATE_MOVE || m_MyFSM.Fsm.CurState.ID == (int)EBS.STATE_ON_COMBO )
			{
				if( m_NextSkill != null && m_NextSkill.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.GENERAL )
				{
					return NextOnAttack();
				}
				else
				{
					BSSkillLinkItem skillLinkItem = GetSkillCombo( m_InputSkillLink, 0 );

					
					if( skillLinkItem != null && m_PlayerSkill.UseSkill( skillLinkItem.Skill ) )
					{
						m_CurCombo = 0;
						m_IsAllowKey = false;
						ClearKeepMaxCntForSameAttack();
						m_ApplySkillLink = m_InputSkillLink;
						UIAutoComboDirection( m_ApplySkillLink, true );

						m_NextSkill = null;

						return true;
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// 다음 콤보 입력이 될 수 있음을 UI 버튼으로 방향을 나타내줌
	/// 조이스틱개념으로 작업하려면 버튼 +방향 조합으로
	/// </summary>
	private void UIAutoComboDirection( BSSkillLink sl, bool isShow )
	{
		if( isShow )
		{
			if( m_ApplySkillLink != null && m_ApplySkillLink.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.ACTIVE )
			{
				if( m_ApplySkillLink == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink( 0 ) )
				{
					for( int inc = 0; inc < NGCUIInGamePanelPlay.root.activeSkillCombo_1.Length; inc++ )
					{
						NGCUIInGamePanelPlay.root.activeSkillCombo_1[inc].SetActive( inc <= m_CurCombo );
					}
				}
				else
				{
					for( int inc = 0; inc < NGCUIInGamePanelPlay.root.activeSkillCombo_2.Length; inc++ )
					{
						NGCUIInGamePanelPlay.root.activeSkillCombo_2[inc].SetActive( inc <= m_CurCombo );
					}
				}
			}
		}
		else
		{
			// 자동 연계 아이콘 OFF
			for( int inc = 0; inc < NGCUIInGamePanelPlay.root.activeSkillCombo_2.Length ; inc++ )
			{
				NGCUIInGamePanelPlay.root.activeSkillCombo_1[inc].SetActive( false );
				NGCUIInGamePanelPlay.root.activeSkillCombo_2[inc].SetActive( false );
			}
		}

		// Show가 되어 있는 상태에서 조건에 맞게 끔만 보주어야 함
		if( isShow && m_IsAutoCombo )
		{
			if( sl == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink( 0 ) || sl == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink( 1 ) )
			{
				for( int inc = 0; inc < 6; inc++ )
				{
					if( inc == 0 )
						continue;

					NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive( (DefineTutorial.SKILL_BTN_LIST)inc, true ); // 버튼 클릭 불가 상태로
				}

				if( sl == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink( 0 ) ) {
					NGCUIInGamePanelPlay.root.activeAutoSkill[0].Reset();
					NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive(  DefineTutorial.SKILL_BTN_LIST.SKILL1, false ); // 버튼 클릭 가능 상태로
				}else {
					NGCUIInGamePanelPlay.root.activeAutoSkill[1].Reset();
					NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive(  DefineTutorial.SKILL_BTN_LIST.SKILL2, false ); // 버튼 클릭 가능 상태로
				}
			}
		}
		else
		{
			// 자동 연계 아이콘 OFF
			for( int inc = 0; inc < 6; inc++ )
			{
				if( inc == 0 )
					continue;
				
				NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive( (DefineTutorial.SKILL_BTN_LIST)inc, false ); // 버튼 클릭 가능 상태로
			}

			NGCUIInGamePanelPlay.root.activeAutoSkill[0].gameObject.SetActive( false );
			NGCUIInGamePanelPlay.root.activeAutoSkill[1].gameObject.SetActive( false );
		}
	}

	/// <summary>
	/// 다음번 콤보가 연계되는 순서일 경우 찾아줌
	/// </summary>
	private BSSkillLinkItem GetSkillCombo( BSSkillLink skillLink, int inc )
	{
		if( skillLink.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.GENERAL )
		{
			return skillLink.Find( inc, true );
		}
		else
		{
			BSSkillLinkItem skillLinkItem = skillLink.Find( inc, true );
			if( skillLinkItem != null )
			{
				if( NGCCharacterMgr.Instance.ChaSkillTree.IsCoolTimeingOnActiveSkillLink( skillLink ) == false )
				{
					return skillLinkItem;
				}
			}
		}

		return null;
	}

	/// <summary>
	/// 연계 공격을 실제 Skill에 적용하는 곳
	/// 연계 공격 타입, 
	/// </summary>
	public bool NextOnAttack()
	{
		m_IsAllowKey = false;

		// 오토 콤보 연계 공격
		if( IsAutoCombo && m_ApplySkillLink != null && m_ApplySkillLink.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.ACTIVE )
		{
			if( m_CurCombo >= LAST_COMBO )
			{
				EndSkill( m_ApplySkillLink );
				m_ApplySkillLink = null;
				m_NextSkill = null;
				
				return false;
			}
			else
			{
				BSSkillLinkItem skillLinkItem = GetSkillCombo( m_ApplySkillLink, m_CurCombo + 1 );
				if( skillLinkItem != null )
				{
					if( m_PlayerSkill.UseSkill( skillLinkItem.Skill ) )
					{
						m_CurCombo++;

						m_NextSkill = null;
						// 기존 스킬 숨김 처리
						if( m_ApplySkillLink == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink( 0 ) )
						{
							for( int inc = 0; inc < NGCUIInGamePanelPlay.root.activeSkillCombo_1.Length; inc++)
							{
								NGCUIInGamePanelPlay.root.activeSkillCombo_1[inc].SetActive( inc <= m_CurCombo );
							}
						}
						else
						{
							for( int inc = 0; inc < NGCUIInGamePanelPlay.root.activeSkillCombo_2.Length; inc++)
							{
								NGCUIInGamePanelPlay.root.activeSkillCombo_2[inc].SetActive( inc <= m_CurCombo );
							}
						}

						return true;
					}
				}
			}
		}
		
		// 연계 공격 플래그가 예약 되지 않았을 경우
		if( m_NextSkill == null && m_ApplySkillLink != null )
		{
			EndSkill( m_ApplySkillLink );
		}
		else if( m_NextSkill != null ) // 연계 공격 입력이 있으면
		{
			if( m_ApplySkillLink != m_NextSkill ) // 마지막 스킬과 입력된 스킬과 다름
			{
				ClearKeepMaxCntForSameAttack();
				EndSkill( m_ApplySkillLink );
				m_CurCombo = -1;
			}
			else
			{
				AddKeepMaxCntForSameAttack();
			}

			if( m_CurCombo >= LAST_COMBO )
			{
				// 현재 입력된 스킬이 쿨타임이 있으면
				if( m_NextSkill.HaveCoolTime() )
				{
					EndSkill( m_NextSkill );
					m_ApplySkillLink = null;
					m_NextSkill = null;
					m_InputSkillLink = null;	
					return false;
				}
				
				m_CurCombo = -1; // 따라서 첫번째 스킬을 사용한 상태가 됨.
			}

			BSSkillLinkItem skillLinkItem = GetSkillCombo( m_NextSkill, m_CurCombo + 1 );
			if( skillLinkItem != null )
			{
				if( m_PlayerSkill.UseSkill( skillLinkItem.Skill ))
				{
					m_CurCombo++;
					m_IsAllowKey = false;
					m_ApplySkillLink = m_NextSkill;
					m_NextSkill = null;

					UIAutoComboDirection( m_ApplySkillLink, true );

					return true;
				}				
			}

			// 쿨 타임이 있는 값이 들어 왔다가 사라질 경우 마지막 콤보 값설정
			// 공격 값을 소비시킴
			if( m_NextSkill.HaveCoolTime() )
			{
				m_InputSkillLink = null;
			}

			EndSkill( m_NextSkill );
			m_ApplySkillLink = null;
			m_NextSkill = null;
		}

		return false;
	}

	/// <summary>
	/// Cool Time 이 있는 스킬의 경우 마지막 연결 공격에 쿨타임이 설정된다.
	/// </summary>
	public bool EndSkill( BSSkillLink skillLink )
	{
		if( skillLink != null && skillLink.HaveCoolTime() )
		{
			if( m_CurCombo == -1 )
			{
				// 한번도 공격을 하지 안았음으로 쿨타임을 돌리지 않는다.
			}
			else
			{
				SetCoolTime( skillLink, m_CurCombo );
			}

			UIAutoComboDirection( skillLink, false );

			m_CurCombo = -1; // 쿨타임이 들어가면 처음으로

			return true;
		}

		return false;
	}

	public void SetCoolTime( BSSkillLink skillLink, int inc )
	{
		if( ComBSMainPlayer.root.BSCharacter.AutoHunt.IsActive )
		{
			ComBSMainPlayer.root.BSCharacter.AutoHunt.CancelAttackInputAction();
		}

		NGCCharacterMgr.Instance.ChaSkillTree.SetCoolTimeToActive( skillLink, inc );
	}

	public void End()
	{
		if( m_ApplySkillLink != null )
		{
			EndSkill( m_ApplySkillLink );
		}

		m_ApplySkillLink = null;
		m_InputSkillLink = null;
		m_CurCombo = 0;
	}

	public void EndNotAttack()
	{
		if( m_ApplySkillLink != null ) {
			EndSkill( m_ApplySkillLink );
		}

		if( m_NextSkill == null ) {
			m_ApplySkillLink = null;
        }

		if( m_InputSkillLink != null && m_InputSkillLink.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.ACTIVE )
		{
			m_CurCombo = -1; // 콤보를 리셋하기 위해
		}
	}

	public void ResetCoolTimeAll()
	{
		NGCUIInGamePanelPlay.root.ResetCoolTimeAll();
	}
	
	public void Reset()
	{
		m_CurCombo = 0;
		m_IsContinueAttack = false;
		m_IsAllowKey = false;
		m_ApplySkillLink = null;
		m_InputSkillLink = null;


	}
}
