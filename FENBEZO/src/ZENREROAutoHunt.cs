/*
 * Drives an automatic-hunt mode for one player character. It steers the character's NavMeshAgent
 * and issues attack, skill, buff and awake inputs through BSControlMgr. Initialize must run first
 * to bind the character, its agent and the per-class tuning row. After that, the IsActive setter
 * switches the mode on and off, and the character's movement state machine calls the Enter, Exit
 * and Update hooks. Those hooks pick targets from the current spawn group, trigger points or
 * destroyable walls, move the agent toward them and attack once in range. Chase and attack
 * targets, throttling timestamps, a skill timer and a one-slot reserved input are shared by all
 * these calls.
 */
using System.Collections.Generic;
using UnityEngine;

// Unity의 네비게이션 에이젼트 기능을 활용하여 자동 사냥을 한다.
public class ZENREROAutoHunt
{
	/// <summary>
	/// ACTIVE_SKILL_1 and ACTIVE_SKILL_2 correspond to active skill link indices 0 and 1 in the
	/// InputActiveQuickDown calls below, and GEN_ATTACK corresponds to the general attack link.
	/// </summary>
	public enum INPUT_ACTION
	{
		NONE,
		AWAKE,
		BUFF,
		ACTIVE_SKILL_1,
		ACTIVE_SKILL_2,
		GEN_ATTACK
	};

	/// <summary>
	/// Stored beside the chase and attack objects. NOT_APPEAR_SPAWN_GO tags spawn-group elements
	/// from GetNextElemGOInSpawnGroup, and UpdateOnChase gives it the same range handling as
	/// MONSTER.
	/// </summary>
	public enum TARGET_TYPE
	{
		NONE,
		MONSTER,
		TRIGGER,
		OBJECT,
		NOT_APPEAR_SPAWN_GO
	};

	/// <summary>
	/// Upward world-space nudge applied to the character whenever the agent is switched off, both
	/// in the IsActive setter and in StopNavi(true).
	/// </summary>
	const float PROTECT_DROP_OFFSET_Y = 0.05f;

	/// <summary>
	/// Replaced in Initialize by the table's searchTime. UpdateOnIdle and UpdateOnChase run their
	/// search logic at most once per this interval.
	/// </summary>
	float m_SearchTimeInterval = 0.2f; // 캐릭터 검색 시간 간격(초)
	/// <summary>
	/// Replaced in Initialize by changeMonsterTime. Once m_ElapsedChangeMonsterTime reaches this
	/// value, idle and chase logic stop pursuing the current target and search again.
	/// </summary>
	float m_ChangeMonsterTime = 2f; // 몬스터 변경(강제 몬스터 변경) 시간(초)
	const float SEARCH_OFFSET_Y = 3.0f;

	/// <summary>
	/// Object the agent is steered toward; the object and its type are always changed together.
	/// </summary>
	GameObject m_ChaseGO;
	TARGET_TYPE m_ChaseType;
	/// <summary>
	/// Object last accepted by AttackMonster or AttackObject. ProcessReservedAction does nothing
	/// while it is null, and DeadMonster and DeadObject clear it.
	/// </summary>
	GameObject m_AttackGO;
	TARGET_TYPE m_AttackGOType;

	bool m_IsActive = false;

	/// <summary>
	/// Timestamp that limits the trigger-proximity check in UpdateOnChase to once every 0.2
	/// seconds.
	/// </summary>
	float m_CurChaseTriggerTime;

	/// <summary>
	/// Set only by Initialize. The IsActive setter and most other members dereference it without a
	/// null check, so Initialize must come first.
	/// </summary>
	ComBSCharacter m_Cha = null;

	float m_CurSearchTime; // 마지막 몬스터 검색 시간
	float m_ElapsedChangeMonsterTime; // 몬스터 변경(강제 몬스터 변경) 경과 시간(초)
	/// <summary>
	/// Example: with a last skill at 10.0 s and a table skillCoolTime of 3, AttackMonster considers
	/// active skills again from 13.0 s, unless m_IsActSkillAttacking is set.
	/// </summary>
	float m_SkillCoolTime; // 주력 스킬과 광역 스킬 공격을 구분하기 위해서 사용한다.

	/// <summary>
	/// The autoHuntInfoList row whose chaClass matches the character. It supplies the chase and
	/// attack distances, validSkilldDist, skillCoolTime and angularSpeed.
	/// </summary>
	ZENRERODataChaAutoHuntInfo m_dbChaAutoHuntInfo;
	ZENRERODataAutoHunt m_dbAutoHunt;

	/// <summary>
	/// Turned on and off through StopNavi and the IsActive setter, not only stopped. Destinations
	/// set while it is disabled are ignored.
	/// </summary>
	UnityEngine.NavMeshAgent m_naviAgent;

	float m_DefaultSpeed;
	float m_DefaultAngularSpeed;

	bool m_IsActSkillAttacking = false;
	/// <summary>
	/// While true, AttackMonster and AttackObject refuse to issue input, and AttackCancel leaves
	/// the attack input pressed. This keeps automatic attacks from overriding keys the player is
	/// holding.
	/// </summary>
	bool m_IsUserAttackKeyDowning = false;

	float m_AngularSpeed; // 회전 속도(/초)

	/// <summary>
	/// Single slot, so a newer reservation overwrites an older one. It is cleared when
	/// ProcessReservedAction consumes it and when the mode is switched on.
	/// </summary>
	INPUT_ACTION m_ReservedInputAction = INPUT_ACTION.NONE; // 다음 프레임에 실행될 액션

	/// <summary>
	/// When true, IsInAttackDist and AttackMonster subtract iceBossOffsetDist from every measured
	/// distance.
	/// </summary>
	bool m_IsVisibleIceBoss = false; // 아이스 보스가 등장했는가

	GameObject m_CurTriggerEventCollider = null;

	public ZENREROAutoHunt.INPUT_ACTION ReservedInputAction { get { return m_ReservedInputAction; } }
	public GameObject ChaseGO { get { return m_ChaseGO; } }
	public bool IsUserAttackKeyDowning { get { return m_IsUserAttackKeyDowning; } }
	public UnityEngine.NavMeshAgent NaviAgent { get { return m_naviAgent; } }
	public bool IsVisibleIceBoss { get { return m_IsVisibleIceBoss; } set { m_IsVisibleIceBoss = value; } }

	/// <summary>
	/// The setter runs its full branch even when the value is unchanged. Switching off drops both
	/// targets, disables the agent, resets the change timer and the skill timer, and releases
	/// attack input unless the player holds a key.
	/// </summary>
	public bool IsActive
	{
		get { return m_IsActive; }
		set
		{
			m_IsActive = value;
			if(m_IsActive)
			{
				m_naviAgent.enabled = true;
				m_ReservedInputAction = ZENREROAutoHunt.INPUT_ACTION.NONE;

				// The DODGE button receives the new flag only while there is no move input.
				if (!BSControlMgr.Instance.IsMove() && NGCUIInGamePanelPlay.root != null)
				{
					NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive(DefineTutorial.SKILL_BTN_LIST.DODGE, m_IsActive, true);
				}

				if (m_Cha.RePosByBug != null)
					m_Cha.RePosByBug.Resume();
			}
			else
			{
				if (NGCUIInGamePanelPlay.root != null)
				{
					NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive(DefineTutorial.SKILL_BTN_LIST.DODGE, m_IsActive, true);
				}

				SetAttackObject(null,TARGET_TYPE.NONE);
				SetChaseObject(null,TARGET_TYPE.NONE);
				m_naviAgent.enabled = false;
				m_ElapsedChangeMonsterTime = 0f;
				m_SkillCoolTime = Time.time;
				m_IsActSkillAttacking = false;
				// IsProectGravity is set around the lift and the state change, then reset to false
				// whether or not the state actually changed.
				m_Cha.transform.Translate(0f,PROTECT_DROP_OFFSET_Y,0f, Space.World);
				m_Cha.IsProectGravity = true;
				AttackCancel();
				// Only a chase state is forced to idle; attack, hit and other states are left to
				// the state machine.
				if(m_Cha.MyFsm.Fsm.CurState.TypeID == (int)FSM_MOVE.ON_CHASE )
				{
					m_Cha.MyFsm.Fsm.ChangeState((int)FSM_MOVE.ON_IDLE);
				}
				m_Cha.IsProectGravity = false;

				if (m_Cha.RePosByBug != null)
					m_Cha.RePosByBug.Stop();
			}
		}
	}

	/// <summary>
	/// Re-sends the current active flag to the DODGE button without changing any hunt state.
	/// </summary>
	public void GamePlay()
	{
		if (NGCUIInGamePanelPlay.root != null)
		{
			NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive(DefineTutorial.SKILL_BTN_LIST.DODGE, m_IsActive, true);
		}
	}

	/// <summary>
	/// Clears only the held-key flag; no input is released.
	/// </summary>
	public void CancelAttackInputAction()
	{
		m_IsUserAttackKeyDowning = false;
	}

	// inputAction : 공격 액션(normal or skill), isDown : down/up
	// 소프트키 조작 중에 입력되는 공격 또는 공격 중단 로직으로 이것이 후에 스킬을 사용하는데 영향을 끼침으로 반드시 소프트키 조작을 방해하지 않도록 해야함
	public void InputAction(ZENREROAutoHunt.INPUT_ACTION inputAction , bool isDown)
	{ 
		// Ignored while inactive. A skill key press or release also restarts the skill timer, so
		// automatic skills wait a full skillCoolTime after the player's last skill key. GEN_ATTACK
		// only updates the held flag, and other actions change nothing.
		if(m_IsActive)
		{
			if(inputAction == ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_1 || inputAction == ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_2 )
			{
				m_IsUserAttackKeyDowning = isDown;
				m_SkillCoolTime = Time.time;
			}
			else if(inputAction == ZENREROAutoHunt.INPUT_ACTION.GEN_ATTACK )
			{
				m_IsUserAttackKeyDowning = isDown;
			}
		}
	}

	/// <summary>
	/// Makes the same flag and timer updates as InputAction, then stores any action kind, including
	/// AWAKE and BUFF, for ProcessReservedAction. Nothing is stored while inactive.
	/// </summary>
	public void SetReservedInputAction(INPUT_ACTION inputAction, bool isDown)
	{
		if (m_IsActive)
		{
			if (inputAction == ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_1 || inputAction == ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_2)
			{
				m_IsUserAttackKeyDowning = isDown;
				m_SkillCoolTime = Time.time;
			}
			else if (inputAction == ZENREROAutoHunt.INPUT_ACTION.GEN_ATTACK)
			{
				m_IsUserAttackKeyDowning = isDown;
			}
			m_ReservedInputAction = inputAction;
		}
	}

	/// <summary>
	/// Acceleration is three times the move speed; for example, MoveSpeed 4 gives speed 4 and
	/// acceleration 12. Passing false zeroes both, so a leftover path cannot move the agent.
	/// </summary>
	public void SetMoveSpeed(bool isMove){
		if (isMove)
		{
			m_naviAgent.speed = m_Cha.MoveSpeed;
			m_naviAgent.acceleration = m_Cha.MoveSpeed * 3f;
		}
		else
		{
			m_naviAgent.speed = 0f;
			m_naviAgent.acceleration = 0f;
		}
	}

	/// <summary>
	/// These pair setters keep object and type in step; passing null with NONE clears the target.
	/// </summary>
	void SetChaseObject(GameObject chaseGO, TARGET_TYPE type)
	{
		m_ChaseGO = chaseGO;
		m_ChaseType = type;
	}

	void SetAttackObject(GameObject attackGO, TARGET_TYPE type)
	{
		m_AttackGO = attackGO;
		m_AttackGOType = type;
	}

	/// <summary>
	/// Clears the chase target only when it is the trigger just reached, so the next UpdateOnChase
	/// picks a new one. Unlike DeadMonster, this does not check the active flag.
	/// </summary>
	public void ArriveTriggerEvent(GameObject arriveTriGO)
	{
		if(arriveTriGO != null )
		{
			if(m_ChaseGO == arriveTriGO )
			{
				m_ChaseGO = null;
				m_ChaseType = TARGET_TYPE.NONE;
			}
		}
	}

	public void DeadMonster(GameObject deadMon)
	{
		if(m_IsActive )
		{
			if(m_ChaseGO == deadMon )
			{
				m_ChaseGO = null;
				m_ChaseType = TARGET_TYPE.NONE;
			}
			if(m_AttackGO == deadMon )
			{
				m_AttackGO = null;
				m_AttackGOType = TARGET_TYPE.NONE;
				// Releases the attack input so the chain aimed at the dead monster ends before any
				// retargeting.
				InputUp();
				// 만약에 OnAttack 상태 일 경우에는 공격 대상을 다시 지정한다.
				if(m_Cha.MyFsm.Fsm.CurState.TypeID == (int) FSM_MOVE.ON_ATTACK )
				{
                    // With auto combo on, the retarget radius grows by 100. For example, a
                    // monsterAttackDist of 3 searches within 103.
                    float range = 0f;
                    if (BSControlMgr.Instance.CtrlLinkAttack.IsAutoCombo)
                    {
                        range = 100f;
                    }
					// If no live monster lies within the radius, the attack target stays null with
					// type NONE.
					m_AttackGO = SearchTheMostNearMonster(m_dbChaAutoHuntInfo.monsterAttackDist + range);
					if(m_AttackGO != null )
					{
						m_AttackGOType = TARGET_TYPE.MONSTER;
					}
				}
			}
		}
	}

	/// <summary>
	/// Unlike DeadMonster, this has no active check and no retargeting.
	/// </summary>
	public void DeadObject(GameObject deadObj)
	{
		if(m_AttackGO == deadObj )
		{
			m_AttackGO = null;
			m_AttackGOType = TARGET_TYPE.NONE;
		}
	}

	/// <summary>
	/// Returns false if the character has no NavMeshAgent or no table row matches its class.
	/// Angular speed starts at zero; EnterOnChase raises it from the table, and ExitOnChase zeroes
	/// it again.
	/// </summary>
	public bool Initialize(ComBSCharacter cha)
	{
		m_Cha = cha;
		m_ChaseType = TARGET_TYPE.NONE;

		m_naviAgent = m_Cha.GetComponent<UnityEngine.NavMeshAgent>();
		if(m_naviAgent == null )
		{
			return false;
		}
		m_naviAgent.angularSpeed = 0f;

		m_dbAutoHunt = NGCDataMgr.Instance.DataVar.cha.autoHunt;
		// 직업별 데이터를 얻어온다.
		m_dbChaAutoHuntInfo = null;
		// The loop does not break, so if several rows share the class, the last one wins.
		foreach(ZENRERODataChaAutoHuntInfo chaInfo in m_dbAutoHunt.autoHuntInfoList )
		{
			if(chaInfo.chaClass == m_Cha.chaClass )
			{
				m_dbChaAutoHuntInfo = chaInfo;
			}
		}

		if(m_dbChaAutoHuntInfo == null )
		{
			return false;
		}

		m_SearchTimeInterval = m_dbAutoHunt.searchTime;
		m_ChangeMonsterTime = m_dbAutoHunt.changeMonsterTime;
		m_CurSearchTime = Time.time;
		SetMoveSpeed(true);

		// Going through the setter runs its deactivation branch, so the character's FSM must
		// already have a current state here.
		IsActive = false;
		m_IsVisibleIceBoss = false;
		
		return true;
	}

	// 버프이용이나 각성이용
	bool DoExtraAction()
	{
		// The second option is tried only when the first fails. Example: if isAwakeBeforeBuff is
		// true and awake is not available, DoAwake returns false and the UseBuff result is
		// returned.
		if(m_dbAutoHunt.isAwakeBeforeBuff )
		{
			if(!DoAwake())
			{
				return UseBuff();
			}
			else
				return true;
		}
		else
		{
			if(!UseBuff())
			{
				return DoAwake();
			}
			else
				return true;
		}
	}

	bool CanUseExtraAction()
	{
		// While auto combo is running an active-type skill link, no extra action is allowed.
		// Otherwise the result is true if either awake or buff is available; the configured order
		// does not change the outcome.
		if(BSControlMgr.Instance.CtrlLinkAttack.IsAutoCombo )
		{
			BSSkillLink skillLink = BSControlMgr.Instance.CtrlLinkAttack.CurSkillLink;
			if(skillLink != null && skillLink.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.ACTIVE )
			{
				return false;
			}
		}
		if(m_dbAutoHunt.isAwakeBeforeBuff )
		{
			if (!CanDoAwake())
			{
				return CanUseBuff();
			}
			else
				return true;
		}
		else
		{
			if (!CanUseBuff())
			{
				return CanDoAwake();
			}
			else
				return true;
		}
	}

	bool CanDoAwake()
	{
		return ( m_Cha.ChaAwake.State == NGCChaAwake.STATE.CAN_AWAKE );
	}

	bool CanUseBuff()
	{
		return !NGCCharacterMgr.Instance.ChaSkillTree.IsCoolTimeingOnBuffSkillLink();
	}

	bool DoAwake()
	{
		if(m_Cha.ChaAwake.State == NGCChaAwake.STATE.CAN_AWAKE )
		{
			// The awake state is read from m_Cha, but the awake request goes to the main player's
			// character through ComBSMainPlayer.
			return ComBSMainPlayer.root.BSCharacter.SetAwake(true);
		}
		return false;
	}

	bool UseBuff()
	{
		return BSControlMgr.Instance.InputBuffQuickDown();
	}

	// 이단 벽 오브젝트를 찾는다. (이동 잠금 오브젝트)
	GameObject FindDestroyObjectInAttkDist()
	{
		// The reach is the Attk_Max_Dist of the general attack link's first item, awake or not.
		// The first tagged wall within that reach that is not dead is returned, which may not be
		// the nearest one. Returns null when the link item is missing.
		BSSkillLinkItem skillLinkItem = NGCCharacterMgr.Instance.ChaSkillTree.GetGeneralAttakLink(m_Cha.IsAwake).Find(
				0, false);
		if(skillLinkItem != null )
		{
			float maxAttkDist = skillLinkItem.Skill.DBSkill.Attk_Max_Dist;
			GameObject[] objs = GameObject.FindGameObjectsWithTag(DefineSystem.TAG_UI_Destroy_Wall);
			foreach(GameObject obj in objs )
			{
				float dist = Vector3.Distance(m_Cha.transform.position, obj.transform.position);
				if(dist < maxAttkDist )
				{
					ComBSGameObject objCom = obj.GetComponent<ComBSGameObject>();
					if(!objCom.IsDead )
						return obj;
				}
			}
		}
		return null;
	}

	GameObject FindTargetTriggerEvent()
	{
		if(FLComTriggerMgr.root != null )
		{
			return FLComTriggerMgr.root.GetNextTriggerEventCollidrGO();
		}
		return null;
	}

	// 타겟과의 거리가 몬스터 추적거리 보다 짧으냐?
	bool IsInChaseDist(GameObject monGO)
	{
		// The comparison is inclusive: a target exactly at monsterChaseDist counts as in range.
		return Vector3.Distance(m_Cha.transform.position,monGO.transform.position) <= m_dbChaAutoHuntInfo.monsterChaseDist;
	}

	// 타겟과의 거리가 몬스터 공격 범위 보다 짧으냐?
	bool IsInAttackDist(GameObject monGO)
	{
		// Example for the ice boss case: a distance of 8, an offset of 5 and a monsterAttackDist
		// of 3 give 3 ≤ 3, so the target counts as in range.
		if (m_IsVisibleIceBoss)
		{
			// 아이스 보스일 경우
			return (Vector3.Distance(m_Cha.transform.position, monGO.transform.position) - m_dbAutoHunt.iceBossOffsetDist) <= m_dbChaAutoHuntInfo.monsterAttackDist;
		}
		else
		{
			return Vector3.Distance(m_Cha.transform.position, monGO.transform.position) <= m_dbChaAutoHuntInfo.monsterAttackDist;
		}
	}

	bool IsExistMonsterInSpawn()
	{
		return FLComSpawnMgr.root.IsExistSpawnObject();
	}

	// 스폰객체들 중에서 tr 에 기준에서 가장 가까운 적립된 객체를 얻어온다.
	GameObject GetNearestLiveElemInCurSpawnGroup(Transform tr)
	{
		return FLComSpawnMgr.root.GetNearLiveSpawnObject(tr);
	}

	// 주위 지정된 거리 이내에서 가장 가까운 몬스터 리턴
	GameObject SearchTheMostNearMonster(float inDist)
	{
		// Scans the active elements of the current spawn group, skipping empty and dead ones, and
		// keeps the nearest. The inDist limit is applied only afterward. Example: if the nearest
		// is at 12 and inDist is 10, null is returned. Also returns null when there is no spawn
		// group.
		if(FLComSpawnMgr.root.CurSpawnGroup != null )
		{
			FLComSpawnElement retActiveElement = null;
			float nearestDist = 1000000f;
			float curDist = 0;
			foreach(FLComSpawnElement element in FLComSpawnMgr.root.CurSpawnGroup.ActiveElements )
			{
				if(element.SpawnGO != null )
				{
					ComBSMonster mon = element.SpawnGO.GetComponent<ComBSMonster>();
					if(!mon.IsDead)
					{
						curDist = Vector3.Distance(m_Cha.transform.position,element.SpawnGO.transform.position);
						if(curDist < nearestDist )
						{
							nearestDist = curDist;
							retActiveElement = element;
						}	
					}
				}
			}

			if(retActiveElement != null )
			{
				if(Vector3.Distance(m_Cha.transform.position, retActiveElement.SpawnGO.transform.position) <= inDist)
				{
					return retActiveElement.SpawnGO;
				}
			}
		}
		return null;
	}

	public bool IsComboAttacking()
	{
		return BSControlMgr.Instance.CtrlLinkAttack.IsDoingCombo;
	}

	/// <summary>
	/// Snaps the rotation instantly, unlike the Lerp in UpdateRotateWhenMoveAttackOnAttack. The
	/// rotation is pushed to BSControlMgr even without a target, so the control's target quaternion
	/// always matches the current facing.
	/// </summary>
	public void LookAtAttackTarget()
	{
		if (m_AttackGO != null)
		{
			m_Cha.transform.rotation = SolriRel.MyMath.GetLookQuaternionFromObjectToOjbect(m_Cha.transform, m_AttackGO.transform);
		}

        BSControlMgr.Instance.SetTargetQuat(m_Cha.transform.rotation);
	}

	// 원격공격이 가능한 오브젝트가 있는지 검색한다. 그리고 공격을 시도한다. (이단틀 오브젝트)
	public bool SetAttackTargetObject()
	{
		// AttackObject records the wall as the attack target itself; this method repeats that only
		// after AttackObject succeeds.
		GameObject destroyObject = FindDestroyObjectInAttkDist();
		if(destroyObject != null )
		{
			bool retBool = AttackObject(destroyObject);
			if(retBool )
			{
				m_AttackGO = destroyObject;
				m_AttackGOType = TARGET_TYPE.OBJECT; 
				return true;
			}
		}
		return false;
	}

	public bool CanAttack()
	{
		return (m_AttackGO != null && IsInAttackDist(m_AttackGO));
	}

	// 공격명령, 사용자가 버튼 다운 중이면 공격하지 않는다.
	// return : attack 범위 내에 존재하는가
	public bool AttackMonster(GameObject monGO)
	{
        // Returns false at once while the player holds a key. First, when a skill chain is running
        // or the skill timer has elapsed, it continues the running active link, falls back to the
        // other active link, or starts one chosen by SelectActiveSkill. If no skill fires, it
        // continues or starts the general attack link. The extra 100 of auto-combo range applies
        // only to the skill distance checks.
        float range = 0f;
        if (BSControlMgr.Instance.CtrlLinkAttack.IsAutoCombo)
        {
            range = 100f;
        }

        if (m_IsUserAttackKeyDowning )
			return false;

		bool retVal = false;
		
		float dist = Vector3.Distance(m_Cha.transform.position, monGO.transform.position);
		if (m_IsVisibleIceBoss)
		{
			// 아이스 보스일 경우
			dist -= m_dbAutoHunt.iceBossOffsetDist;
		}

		// roolBackInd holds the other active link, used as the backup when the running link's next
		// skill cannot fire.
		int roolBackInd = -1;
		int actOn = -1;
		bool normalAttackAdapt = true; // 본 공격 능력이 가능하냐?

		// Example: with m_SkillCoolTime at 10, skillCoolTime 3 and the time at 12.5, skills are
		// skipped unless a chain is in progress.
		if(m_IsActSkillAttacking || (m_SkillCoolTime + m_dbChaAutoHuntInfo.skillCoolTime <= Time.time ))
		{
			// 광역기 사용 조건을 만족하는구나
			if(BSControlMgr.Instance.CtrlLinkAttack.CurSkillLink != null )
			{
				if(BSControlMgr.Instance.CtrlLinkAttack.CurSkillLink == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(0))
				{
					roolBackInd = 1;
					actOn = 0;
				}
				else if(BSControlMgr.Instance.CtrlLinkAttack.CurSkillLink == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(1))
				{
					roolBackInd = 0;
					actOn = 1;
				}

				if(actOn >= 0 )
				{
					// 첫 스킬부터 연결 스킬이 발동중이다.(백업 으로도 처리해야한다)  	InputActiveQuickDown : 즉시 발동 스킬
					BSSkill nexSkill = BSControlMgr.Instance.CtrlLinkAttack.NextSkillFromCurAppliedSkill; // 다음에 사용할 스킬
					// The allowed distance is the next skill's Attk_Max_Dist plus validSkilldDist
					// plus range. For example, 2 + 1 + 0 accepts targets within 3.
					if( nexSkill != null && dist <= (nexSkill.DBSkill.Attk_Max_Dist + m_dbChaAutoHuntInfo.validSkilldDist + range) )
					{
						if(BSControlMgr.Instance.InputActiveQuickDown(actOn,false) )  // 사용할  스킬 순서
						{
							normalAttackAdapt = false;
							retVal = true;
							m_SkillCoolTime = Time.time;
							// Once the skill just issued is the link's last item, the chain is
							// over. The flag is cleared so the next skill has to wait for the
							// timer again.
							if(BSControlMgr.Instance.CtrlLinkAttack.CurSkillLink.LastSkillLinkItem.Skill == nexSkill )
							{
								m_IsActSkillAttacking = false;
							}
							else
							{
								m_IsActSkillAttacking = true;
							}
						}
					}
					// 백업 즉시 발동 스킬
					if(normalAttackAdapt && !NGCCharacterMgr.Instance.ChaSkillTree.IsCoolTimeingOnActiveSkillLink(roolBackInd) )
					{
						BSSkillLinkItem skillLinkItem = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(roolBackInd).Find(
							0, true);
						if(skillLinkItem != null && dist <= (skillLinkItem.Skill.DBSkill.Attk_Max_Dist + 
						                                     m_dbChaAutoHuntInfo.validSkilldDist + range) )
						{
							if(BSControlMgr.Instance.InputActiveQuickDown(roolBackInd,false) )  // 사용할 스킬 순서
							{
								retVal = true;
								m_SkillCoolTime = Time.time;
								m_IsActSkillAttacking = true;
							}
						}
					}
				}
			}

			// actOn stays -1 when there is no current link, or the current link is neither active
			// skill.
			if(actOn == -1) // 선택된 스킬이 없다. 스킬 발동 시작이거나, 일반 공격을 하고 있다.
			{
				// 발동 가능한 스킬 선택
				int actSkill = SelectActiveSkill();
				if( actSkill != -1 && !NGCCharacterMgr.Instance.ChaSkillTree.IsCoolTimeingOnActiveSkillLink(actSkill) )
				{
					BSSkillLinkItem skillLinkItem = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(actSkill).Find(
						0, true);
					if(skillLinkItem != null && dist <= (skillLinkItem.Skill.DBSkill.Attk_Max_Dist + 
					                                     m_dbChaAutoHuntInfo.validSkilldDist + range) )
					{
						if(BSControlMgr.Instance.InputActiveQuickDown(actSkill,false) )  // 사용할 스킬 순서
						{
							retVal = true;
							m_SkillCoolTime = Time.time;
							m_IsActSkillAttacking = true;
						}
					}
				}
			}
		}

		// No skill was issued, so normalAttackAdapt is still true here. The normal attack checks
		// leave out the auto-combo range.
		if(!retVal )
		{
			if(BSControlMgr.Instance.CtrlLinkAttack.CurSkillLink == NGCCharacterMgr.Instance.ChaSkillTree.GetGeneralAttakLink(m_Cha.IsAwake))
			{
				// 첫 스킬부터 연결 스킬이 발동중이다.(일반 공격 스킬로 지정된 연결)
				BSSkill nexSkill = BSControlMgr.Instance.CtrlLinkAttack.NextSkillFromCurAppliedSkill; // 다음에 사용할 스킬
				if( nexSkill != null && dist <= (nexSkill.DBSkill.Attk_Max_Dist + m_dbChaAutoHuntInfo.validSkilldDist) )
				{
					BSControlMgr.Instance.InputNormalAttackDown(false);
					normalAttackAdapt = false;
					retVal = true;
					m_IsActSkillAttacking = false;
				}
			}

			if(normalAttackAdapt)
			{
				// 별도의 스킬이 진행중인 것이 없다.
				BSSkillLink skillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetGeneralAttakLink(m_Cha.IsAwake);
				BSSkillLinkItem skillLinkItem = skillLink.Find( 0, false);
				if(dist <= (skillLinkItem.Skill.DBSkill.Attk_Max_Dist + m_dbChaAutoHuntInfo.validSkilldDist) )
				{
					BSControlMgr.Instance.InputNormalAttackDown(false);
					retVal = true;
					m_IsActSkillAttacking = false;
				}
			}
		}

		// A true result means an input was actually issued this call.
		if(retVal )
		{
			m_AttackGO = monGO;
			m_AttackGOType = TARGET_TYPE.MONSTER; 
			return true;
		}
		return false;
	}

	// 사용할 스킬 선택 : return 선택된 스킬 인덱스, 스킬 없으면 : -1
	int SelectActiveSkill()
	{
		// Collects the active links that are off cooldown. Random.Range(0,2) on ints excludes the
		// maximum, so when both are ready, each index is picked with equal chance. Returns -1 when
		// both are cooling down.
		List<int> selectableSkillIndList = new List<int>();

		if(!NGCCharacterMgr.Instance.ChaSkillTree.IsCoolTimeingOnActiveSkillLink(0 ) )
		{
			selectableSkillIndList.Add(0);
		}
		if(!NGCCharacterMgr.Instance.ChaSkillTree.IsCoolTimeingOnActiveSkillLink(1 ) )
		{
			selectableSkillIndList.Add(1);
		}

		if(selectableSkillIndList.Count > 0 )
		{
			if(selectableSkillIndList.Count == 1 )
			{
				return selectableSkillIndList[0];
			}
			else if(selectableSkillIndList.Count == 2 )
			{
				return selectableSkillIndList[Random.Range(0,2)];
			}
		}
		return -1;
	}
	// 공격 종료
	public void InputUp()
	{
		// Releases the attack input unconditionally, unlike AttackCancel, which respects a held
		// key.
		BSControlMgr.Instance.CtrlLinkAttack.InputUp(false);
	}

	/// <summary>
	/// Releases the automatic attack input only when the player is not holding an attack key.
	/// </summary>
	void AttackCancel()
	{
		// 사용자 인풋
		if(!m_IsUserAttackKeyDowning)
		{
			BSControlMgr.Instance.CtrlLinkAttack.InputUp(false);
		}
	}

	// 원거리 공격 시도
	public bool AttackObject(GameObject objGO)
	{
		// Works like the normal-attack half of AttackMonster, but uses vaildObjestAttakDist,
		// passes true to InputNormalAttackDown, ignores the ice boss offset and never uses skills.
		if (m_IsUserAttackKeyDowning)
			return false;

		bool retVal = false;

		float dist = Vector3.Distance(m_Cha.transform.position, objGO.transform.position);
		bool normalAttackAdapt = true; // 본 공격 능력이 가능하냐?

		if (BSControlMgr.Instance.CtrlLinkAttack.CurSkillLink == NGCCharacterMgr.Instance.ChaSkillTree.GetGeneralAttakLink(m_Cha.IsAwake))
		{
			// 첫 스킬부터 연결 스킬이 발동중이다.(일반 공격 스킬로 지정된 연결)
			BSSkill nexSkill = BSControlMgr.Instance.CtrlLinkAttack.NextSkillFromCurAppliedSkill; // 다음에 사용할 스킬
			if (nexSkill != null && dist <= (nexSkill.DBSkill.Attk_Max_Dist + m_dbAutoHunt.vaildObjestAttakDist))
			{
				BSControlMgr.Instance.InputNormalAttackDown(true);
				normalAttackAdapt = false;
				retVal = true;
				m_IsActSkillAttacking = false;
			}
		}

		if (normalAttackAdapt)
		{
			BSSkillLink skillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetGeneralAttakLink(m_Cha.IsAwake);
			BSSkillLinkItem skillLinkItem = skillLink.Find(0, false);
			if (dist <= (skillLinkItem.Skill.DBSkill.Attk_Max_Dist + m_dbAutoHunt.vaildObjestAttakDist))
			{
				BSControlMgr.Instance.InputNormalAttackDown(true);
				retVal = true;
				m_IsActSkillAttacking = false;
			}
		}
		
		if (retVal)
		{
			m_AttackGO = objGO;
			m_AttackGOType = TARGET_TYPE.OBJECT;
			return true;
		}
		return false;
	}

	public void ChangeChasekMonster(GameObject monGO)
	{
		// The ChangeState result is ignored here, whereas SearchMonsterOnIdle clears the chase
		// target when the change is refused.
		m_ChaseGO = monGO;
		m_ChaseType = TARGET_TYPE.MONSTER;
		m_Cha.MyFsm.Fsm.ChangeState((int) FSM_MOVE.ON_CHASE);
	}

	public void GoToTarget(GameObject monGO)
	{
		// Silently ignored while the agent is disabled. The destination is a snapshot of the
		// current position, so moving targets need repeated calls, as UpdateOnChase makes on each
		// search tick.
		if(m_naviAgent.enabled )
			m_naviAgent.destination = monGO.transform.position;
	}

	public void GoToAttackTargetOnAttack()
	{
		// With a target and no move input, the agent is re-enabled and follows the target.
		// StopNavi(false) acts only while active, hence the second enabled check. Otherwise the
		// agent is stopped and movement goes to CurControl.UpdateMoveOnAttack.
		if (m_AttackGO != null && !BSControlMgr.Instance.IsMove() )
		{
			if(!m_naviAgent.enabled )
			{
				StopNavi(false);
			}
			if(m_naviAgent.enabled)
				m_naviAgent.destination = m_AttackGO.transform.position;
		}
		else
		{
			// Stop
			if(m_naviAgent.enabled )
				StopNavi(true);
			BSControlMgr.Instance.CurControl.UpdateMoveOnAttack();
		}
	}

	public void GoToChaseTarget()
	{
		if(m_ChaseGO != null && m_naviAgent.enabled)
		{
			m_naviAgent.destination = m_ChaseGO.transform.position;
		}
	}

	/// <summary>
	/// A move input releases the automatic attack, unless the player is holding an attack key.
	/// </summary>
	public void KeyInputAtAttack()
	{
		if(!m_IsUserAttackKeyDowning && BSControlMgr.Instance.IsMove())
		{
			BSControlMgr.Instance.CtrlLinkAttack.InputUp(false);
		}
	}

	// 지정된 타겟에 근접 하였을 때 상태
	// return : 그다음 상태 찾기를 체크한다.
	public bool UseSkillOnAttack()
	{
		// Returns true only when an attack was issued this call. With auto combo, a move input
		// interrupts only links that are not active skills; without it, any link is interrupted.
		if(BSControlMgr.Instance.IsAutoCombo)
		{
			BSSkillLink curSkillLink = BSControlMgr.Instance.CtrlLinkAttack.CurSkillLink;
			if(curSkillLink != null && curSkillLink.DBSkillLink.Skill_Type != DefineNGCGamePlay.SKILL_TYPE.ACTIVE )
			{
				if(!m_IsUserAttackKeyDowning && BSControlMgr.Instance.IsMove())
				{
					BSControlMgr.Instance.CtrlLinkAttack.InputUp(false);
					return false;
				}
			}
		}
		else if(!m_IsUserAttackKeyDowning && BSControlMgr.Instance.IsMove())
		{
			BSControlMgr.Instance.CtrlLinkAttack.InputUp(false);
			return false;
		}

		// 행동 가능 상황 :  공격타입 확인
		if( CheckOtherReservedInputAction() )
		{
			// A pending reservation for a different action returns false without calling
			// AttackCancel, so the current input stays pressed.
			return false;
		}

		if(m_AttackGOType == TARGET_TYPE.MONSTER )
		{
			// 거리는 적절 : 유효한 타겟 수행 시도
			if(IsInAttackDist(m_AttackGO))
			{
				// 일격기 연사중이다.(연계되는 기술)
				if(IsComboAttacking())
				{
					// 대미지 체크  // 그다음 상태 찾기 시도
					if(AttackMonster(m_AttackGO))
					{
						return true;
					}
				}
				else
				{
					// Outside a combo, an available buff or awake blocks the attack and falls
					// through to AttackCancel. The extra action itself is not performed here.
					if(!CanUseExtraAction())
					{
						if(AttackMonster(m_AttackGO))
						{
							return true;
						}	
					}
				}
			}
		}
		else if(m_AttackGOType == TARGET_TYPE.OBJECT)
		{
			if(AttackObject(m_AttackGO))
			{
				return true;
			}
		}
		
		// Reached when nothing was issued, including when the target is out of range or has type
		// NONE.
		AttackCancel();
		return false;
	}

	/// <summary>
	/// Does nothing while inactive. The start branch enables the agent and clears its path even if
	/// it is already running, so callers must set a destination afterward.
	/// </summary>
	public void StopNavi(bool isStop)
	{ 
		if(m_IsActive )
		{
			if(isStop)
			{
				if(m_naviAgent.enabled )
				{
					m_naviAgent.Stop(true);
					m_naviAgent.ResetPath();
					SetMoveSpeed(false);
					m_naviAgent.enabled = false;
					// 잠시 보정
					m_Cha.transform.Translate(0f,PROTECT_DROP_OFFSET_Y,0f,Space.World);
				}
			}
			else
			{
				// 추적 하였다.
				m_naviAgent.enabled = true;
				m_naviAgent.ResetPath();
				m_naviAgent.Resume();
				SetMoveSpeed(true);
			}
		}
	}

	/// <summary>
	/// The order matters: StopNavi(false) calls ResetPath, so the destination must be set after it,
	/// not before. A nonzero angular speed then lets the agent turn the character while chasing.
	/// </summary>
	public void EnterOnChase()
	{
		if(m_IsActive )
		{
			m_IsActSkillAttacking = false;
			StopNavi(false);
			GoToChaseTarget();
			m_naviAgent.angularSpeed = m_dbChaAutoHuntInfo.angularSpeed;

			if (NGCUIInGamePanelPlay.root != null)
			{
				NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive(DefineTutorial.SKILL_BTN_LIST.DODGE, false, true);
			}
		}
	}

	public void ExitOnChase()
	{
		// Angular speed and the chain flag are reset even while inactive; StopNavi itself skips
		// work when inactive.
		m_naviAgent.angularSpeed = 0f;
		m_IsActSkillAttacking = false;
		StopNavi(true);
		if (m_IsActive && NGCUIInGamePanelPlay.root != null)
		{
			NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive(DefineTutorial.SKILL_BTN_LIST.DODGE, true, true);
		}
	}

	/// <summary>
	/// Hit, pushed and move entries disable DODGE and their exits re-enable it, only while the hunt
	/// is active.
	/// </summary>
	public void EnterBePushed()
	{
		if (m_IsActive && NGCUIInGamePanelPlay.root != null)
		{
			NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive(DefineTutorial.SKILL_BTN_LIST.DODGE, false, true);
		}
	}

	public void ExitBePushed()
	{
		if (m_IsActive && NGCUIInGamePanelPlay.root != null)
		{
			NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive(DefineTutorial.SKILL_BTN_LIST.DODGE, true, true);
		}
	}

	public void EnterHit()
	{
		if (m_IsActive && NGCUIInGamePanelPlay.root != null)
		{
			NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive(DefineTutorial.SKILL_BTN_LIST.DODGE, false, true);
		}
	}

	public void ExitHit()
	{
		if (m_IsActive && NGCUIInGamePanelPlay.root != null)
		{
			NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive(DefineTutorial.SKILL_BTN_LIST.DODGE, true, true);
		}
	}

	public void EnterOnIdle()
	{
		if(m_IsActive )
		{
			StopNavi(true);
		}
	}

	public void EnterOnAttack()
	{
		if(m_IsActive )
		{
			// Only restarts the agent; the destination comes from GoToAttackTargetOnAttack.
			StopNavi(false);
		}
	}

	public void ExitOnAttack()
	{
		if(m_IsActive )
		{
			StopNavi(true);
		}
	}
	
	public void EnterOnMove()
	{
		if(m_IsActive )
		{
			m_IsActSkillAttacking = false;
			// Like EnterOnChase but without a destination. DODGE is disabled only when a move
			// input is present.
			StopNavi(false);

			if (BSControlMgr.Instance.IsMove() && NGCUIInGamePanelPlay.root != null)
			{
				NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive(DefineTutorial.SKILL_BTN_LIST.DODGE, false, true);
			}
		}
	}

	public void ExitOnMove()
	{
		if (m_IsActive && NGCUIInGamePanelPlay.root != null)
		{
			NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive(DefineTutorial.SKILL_BTN_LIST.DODGE, true, true);
		}
	}

	public void UpdateOnAttack(BSSkill useingSkill)
	{
		// Keeps counting the change timer during attacks so that, after the attack state ends,
		// idle logic can give up on a target pursued too long.
		m_ElapsedChangeMonsterTime += Time.deltaTime;

		if(BSControlMgr.Instance.IsMoveWhenAttack)
		{
			if( (useingSkill.SkillLink.DBSkillLink.Skill_Type) != DefineNGCGamePlay.SKILL_TYPE.ACTIVE )
			{
				UpdateRotateWhenMoveAttackOnAttack();
				GoToAttackTargetOnAttack();
			}
		}

	}

	public void UpdateRotateWhenMoveAttackOnAttack()
	{
		if(m_AttackGO != null )
		{
			Quaternion wantedQuater = SolriRel.MyMath.GetLookQuaternionFromObjectToOjbect(m_Cha.transform, m_AttackGO.transform);
			// The rotateSpeed factor is applied on each call, so facing eases toward the target.
			// For example, 0.2 closes 20% of the remaining turn per call.
			m_Cha.transform.rotation =  Quaternion.Lerp(m_Cha.transform.rotation, wantedQuater, 
			                                      BSControlMgr.Instance.ControlData.qviewControlData.rotateSpeed);
		}
	}

	/// <summary>
	/// Runs in three stages. It picks a chase target when there is none, redirects when standing on
	/// a chased trigger, then makes the throttled range and state decisions. If the first stage
	/// finds nothing, the type stays NONE and the final else returns the character to idle.
	/// </summary>
	public void UpdateOnChase()
	{
		m_ElapsedChangeMonsterTime += Time.deltaTime;

		if ( m_ChaseGO == null ) // 추격대상 없는 경우
		{
			if(IsExistMonsterInSpawn() ) // 적립된 스폰 객체가 존재하는가?
			{
				// 100M 이내에 몬스터가 있다면 검색 한다
				GameObject monGO = SearchTheMostNearMonster(100f);
				if(monGO != null )
				{
					SetChaseObject(monGO, TARGET_TYPE.MONSTER);
					GoToTarget(monGO);
					// A target already within attack range is attacked immediately, without
					// waiting for the search tick.
					if(IsInAttackDist(m_ChaseGO))
					{
						AttackMonster(m_ChaseGO);
					}
				}
			}
			else
			{
				GameObject trigGo = FindTargetTriggerEvent();
				if(trigGo != null)
				{
					// Distance is measured on the XZ plane only. Example: a trigger at (10,5,4)
					// and the character at (10.3,0,4.3) are about 0.42 apart, so the trigger
					// counts as reached.
					if(Vector2.Distance(new Vector2(trigGo.transform.position.x,trigGo.transform.position.z),
					                    new Vector2(m_Cha.transform.position.x,m_Cha.transform.position.z) )  < 0.5f )
					{
						// 다음 트리거
						GameObject nextTri = FLComTriggerMgr.root.GetNextElemGOInSpawnGroup();
						if(nextTri != null )
						{
							SetChaseObject(nextTri, TARGET_TYPE.NOT_APPEAR_SPAWN_GO);
							GoToTarget(nextTri);
						}
					}
					else
					{
						SetChaseObject(trigGo, TARGET_TYPE.TRIGGER);

						GoToTarget(trigGo);
					}
				}
				else
				{
					// 다음 스폰 객체
					GameObject spawnGO = FLComTriggerMgr.root.GetNextElemGOInSpawnGroup();
					if(spawnGO != null )
					{
						SetChaseObject(spawnGO, TARGET_TYPE.NOT_APPEAR_SPAWN_GO);
						GoToTarget(spawnGO);
					}
				}
			}
		}

		// 트리거 추적 중 트리거 지점에 극단적으로 가깝다면 다음 스폰 지점으로 이동한다.
		if( m_ChaseType == TARGET_TYPE.TRIGGER )
		{
			if(m_CurChaseTriggerTime + 0.2f <= Time.time )
			{
				m_CurChaseTriggerTime = Time.time;

				if(Vector2.Distance(new Vector2(m_ChaseGO.transform.position.x,m_ChaseGO.transform.position.z),
				                    new Vector2(m_Cha.transform.position.x,m_Cha.transform.position.z) )  < 0.5f )
				{
					// 다음 스폰 지점
					GameObject nextElemGO = FLComTriggerMgr.root.GetNextElemGOInSpawnGroup();
					if(nextElemGO != null )
					{
						// Only the agent is redirected; the chase target stays the trigger, so the
						// next search tick still runs the trigger branch.
						GoToTarget(nextElemGO);
					}
				}
			}
		}

		if(m_CurSearchTime + m_SearchTimeInterval <= Time.time)
		{
			// 쿨타임
			m_CurSearchTime = Time.time;
			// 추격대상이 몬스터인 경우
			if(m_ChaseType == TARGET_TYPE.MONSTER || m_ChaseType == TARGET_TYPE.NOT_APPEAR_SPAWN_GO)
			{
				if(IsInAttackDist(m_ChaseGO))
				{
					// 버프나 각성을 사용하고, 아니면 공격한다. 몬스터에 가까이 있으므로 범위 공격을 할지도 모른다.
					if(!DoExtraAction() && !AttackMonster(m_ChaseGO))
					{
						// 원거리 공격 시도
						if(!SetAttackTargetObject() && m_ElapsedChangeMonsterTime < m_ChangeMonsterTime)
						{
							// The character keeps closing in until the change timer runs out, then
							// goes idle, where a fresh search resets the timer.
							GoToTarget(m_ChaseGO);
						}
						else
						{
							m_Cha.MyFsm.Fsm.ChangeState((int) FSM_MOVE.ON_IDLE);
						}
					}
				}
				else // 스폰지점(미등장 적)이 추적 범위를 벗어 남
				{
					// 원거리 공격 시도
					if(!SetAttackTargetObject() && m_ElapsedChangeMonsterTime < m_ChangeMonsterTime)
					{
						GoToTarget(m_ChaseGO);
					}
					else
					{
						// 100M 이내에 몬스터가 있다면 검색 한다
						GameObject monGO = SearchTheMostNearMonster(100f);
						if(monGO != null )
						{
							SetChaseObject(monGO, TARGET_TYPE.MONSTER);
							GoToTarget(monGO);
						}
						else if(m_ChaseType == TARGET_TYPE.MONSTER)
						{
							m_Cha.MyFsm.Fsm.ChangeState((int) FSM_MOVE.ON_IDLE);
						}
					}
				}
			}
			else if( m_ChaseType == TARGET_TYPE.TRIGGER) // 트리거로 먼저 이동을 하였다
			{
				// Once the spawn group has monsters, the trigger is dropped for the nearest one
				// within 100. If none is that close, the character returns to idle.
				if(IsExistMonsterInSpawn() ) // 적립된 스폰 객체가 존재하는가?
				{
					// 100M 이내에 몬스터가 있다면 검색 한다
					GameObject monGO = SearchTheMostNearMonster(100f);
					if(monGO != null )
					{
						SetChaseObject(monGO, TARGET_TYPE.MONSTER);
						GoToTarget(monGO);
					}
					else
					{
						m_Cha.MyFsm.Fsm.ChangeState((int) FSM_MOVE.ON_IDLE);
					}
				}
				else
				{
					// 원거리 공격 시도
					if(!SetAttackTargetObject())
					{
						// 가까운 거리에 있을 때 다음 트리거 위치로 강제 이동
						if(Vector2.Distance(new Vector2(m_ChaseGO.transform.position.x,m_ChaseGO.transform.position.z),
						                    new Vector2(m_Cha.transform.position.x,m_Cha.transform.position.z) )  < 0.5f )
						{
							// 다음 트리거
							GameObject nextTri = FLComTriggerMgr.root.GetNextElemGOInSpawnGroup();
							if(nextTri != null )
							{
								GoToTarget(nextTri);
							}
						}
					}
				}
			}
			else 
			{
				m_Cha.MyFsm.Fsm.ChangeState((int) FSM_MOVE.ON_IDLE);
			}
		}

	}

	public void UpdateOnMove()
	{
	}

	/// <summary>
	/// Resets the change timer so each newly chosen target gets the full window. It searches only
	/// within monsterChaseDist, not 100. With no monsters spawned, it tries a wall, then chases the
	/// next trigger.
	/// </summary>
	void SearchMonsterOnIdle()
	{
		m_ElapsedChangeMonsterTime = 0f;
		
		if(IsExistMonsterInSpawn() ) // 적립된 스폰 객체가 존재하는가?
		{
			GameObject monGO = SearchTheMostNearMonster(m_dbChaAutoHuntInfo.monsterChaseDist);
			if(monGO != null )
			{
				// 공격거리 이내에 타겟이 있다면 즉시 공격한다.
				if(IsInAttackDist(monGO))
				{
					// 버프나 각성을 사용하고, 아니면 공격한다.
					if(!DoExtraAction() && !AttackMonster(monGO))
					{
						// 타겟 변경
						ChangeChasekMonster(monGO);
					}
				}
				else
				{
					// 타겟 변경
					ChangeChasekMonster(monGO);
				}
			}
		}
		else 
		{
			if(!SetAttackTargetObject()) // 이동 잠금 오브젝트
			{
				//패트롤 지점으로 이동
				GameObject trigGo = FindTargetTriggerEvent();
				if(trigGo != null)
				{
					// 타겟 변경
					SetChaseObject(trigGo, TARGET_TYPE.TRIGGER);
					
					bool getState = m_Cha.MyFsm.Fsm.ChangeState((int) FSM_MOVE.ON_CHASE);
					if(!getState)
					{
						// If the state machine refuses the chase state, the trigger target is
						// cleared so the next search starts fresh.
						SetChaseObject(null, TARGET_TYPE.NONE);
					}
				}
			}
		}
	}

	/// <summary>
	/// A reserved action handled this frame skips everything else, including the change timer. A
	/// move input suspends automatic searching. The current monster is kept while it is within
	/// chase distance and the change timer is under its limit.
	/// </summary>
	public void UpdateOnIdle()
	{
		if(ProcessReservedAction())
		{
			return;
		}

		m_ElapsedChangeMonsterTime += Time.deltaTime;

		if( BSControlMgr.Instance.IsMove() )
			return;
		
		if(m_CurSearchTime + m_SearchTimeInterval <= Time.time)
		{
			m_CurSearchTime = Time.time;
			
			// 몬스터가 존재하고.
			if(m_ChaseType == TARGET_TYPE.MONSTER)
			{
				// 추적 대상와의 거리가 공격 범위 이내에 있는가
				if(IsInAttackDist(m_ChaseGO))
				{
					// 버프나 각성을 사용하고, 아니면 공격한다.
					if(!DoExtraAction() && !AttackMonster(m_ChaseGO))
					{
						// 추적 대상가의 거리가 몬스터 추적 이내에 있고, 추적 변경시 시간이 도달하지 않은가
						if(IsInChaseDist(m_ChaseGO) && m_ElapsedChangeMonsterTime < m_ChangeMonsterTime)
						{
							ChangeChasekMonster(m_ChaseGO);
						}
						else
						{
							// 기존의 몬스터 검색 
							SearchMonsterOnIdle();
						}
					}
				}
				else if(IsInChaseDist(m_ChaseGO) && m_ElapsedChangeMonsterTime < m_ChangeMonsterTime)
				{
					ChangeChasekMonster(m_ChaseGO);
				}
				else
				{
					// 기존의 몬스터 검색 
					SearchMonsterOnIdle();
				}
			}
			else
			{
				// 기존의 몬스터 검색 
				SearchMonsterOnIdle();
			}
		}
	}



	/// <summary>
	/// Returns true when the reservation asks for something other than the link now running.
	/// Example: with link 0 running, ACTIVE_SKILL_1 gives false but ACTIVE_SKILL_2 or GEN_ATTACK
	/// gives true. AWAKE, BUFF and NONE always give false.
	/// </summary>
	public bool CheckOtherReservedInputAction()
	{
		int curUsingSkillLinkInd = -1;
		if(BSControlMgr.Instance.CtrlLinkAttack.CurSkillLink == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(
			0))
		{
			// 주력 스킬 사용중
			curUsingSkillLinkInd = 0;
		}
		else if(BSControlMgr.Instance.CtrlLinkAttack.CurSkillLink == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(
			1))
		{
			// 광역 스킬 사용중
			curUsingSkillLinkInd = 1;
		}

		if(curUsingSkillLinkInd == -1)
		{
			if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_1)
			{
				return true;
			}
			else if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_2)
			{
				return true;
			}
			else if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.GEN_ATTACK)
			{
				return true;
			}
		}
		else if(curUsingSkillLinkInd == 0)
		{
			if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_2)
				return true;
			else if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.GEN_ATTACK)
				return true;
		}
		else if(curUsingSkillLinkInd == 1)
		{
			if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_1)
				return true;
			else if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.GEN_ATTACK)
				return true;
		}

		return false;
	}

	// 공격 대상이 있을 때 예약된 액션 처리
	public bool ProcessReservedAction()
	{
		// Requires an attack target. Extra actions are checked before attacks. The reservation is
		// cleared only when one of them reports it handled; otherwise it waits for a later call.
		if(m_AttackGO == null )
		{
			return false;
		}

		// 버프나 각성을 사용
		if(ProcessReseredExtraAction())
		{
			m_ReservedInputAction = ZENREROAutoHunt.INPUT_ACTION.NONE;
			return true;
		}

		// 현재 스킬 및 공격 확인
		if(ProcessReseredAttack())
		{
			m_ReservedInputAction = ZENREROAutoHunt.INPUT_ACTION.NONE;
			return true;
		}
		return false;
	}

	/// <summary>
	/// Follows the same table as CheckOtherReservedInputAction. With no active link running,
	/// GEN_ATTACK is issued only when the general attack link is not already current. A refused
	/// skill input returns false and keeps the reservation.
	/// </summary>
	public bool ProcessReseredAttack()
	{
		int curUsingSkillLinkInd = -1;
		if(BSControlMgr.Instance.CtrlLinkAttack.CurSkillLink == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(
			0))
		{
			// 주력 스킬 사용중
			curUsingSkillLinkInd = 0;
		}
		else if(BSControlMgr.Instance.CtrlLinkAttack.CurSkillLink == NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(
			1))
		{
			// 광역 스킬 사용중
			curUsingSkillLinkInd = 1;
		}
		if(curUsingSkillLinkInd == -1)
		{
			if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_1)
			{
				if(BSControlMgr.Instance.InputActiveQuickDown(0,false) ) // 사용할 스킬 순서
				{
					m_SkillCoolTime = Time.time;
					m_IsActSkillAttacking = true;
					return true;
				}
			}
			else if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_2)
			{
				if(BSControlMgr.Instance.InputActiveQuickDown(1,false) )  // 사용할 스킬 순서
				{
					m_SkillCoolTime = Time.time;
					m_IsActSkillAttacking = true;
					return true;
				}
			}
			if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.GEN_ATTACK)
			{
				if(BSControlMgr.Instance.CtrlLinkAttack.CurSkillLink != NGCCharacterMgr.Instance.ChaSkillTree.GetGeneralAttakLink(m_Cha.IsAwake) )
				{
					BSControlMgr.Instance.InputNormalAttackDown(false);
					m_IsActSkillAttacking = false;
					return true;
				}
			}
		}
		else if(curUsingSkillLinkInd == 0)
		{
			if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_2)
			{
				if(BSControlMgr.Instance.InputActiveQuickDown(1,false) )  // 사용할 스킬 순서
				{
					m_SkillCoolTime = Time.time;
					m_IsActSkillAttacking = true;
					return true;
				}
			}
			else if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.GEN_ATTACK)
			{
				BSControlMgr.Instance.InputNormalAttackDown(false);
				m_IsActSkillAttacking = false;
				return true;
			}
		}
		else if(curUsingSkillLinkInd == 1)
		{
			if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_1)
			{
				// InputActiveQuickDown : 즉시 발동 스킬
				if(BSControlMgr.Instance.InputActiveQuickDown(0,false) )  // 사용할 스킬 순서
				{
					m_SkillCoolTime = Time.time;
					m_IsActSkillAttacking = true;
					return true;
				}
			}
			else if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.GEN_ATTACK)
			{
				BSControlMgr.Instance.InputNormalAttackDown(false);
				m_IsActSkillAttacking = false;
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Returns true even when DoAwake or UseBuff fails, so an AWAKE or BUFF reservation is consumed
	/// either way.
	/// </summary>
	public bool ProcessReseredExtraAction()
	{
		// AWAKE,  BUFF
		if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.AWAKE)
		{
			DoAwake();
			return true;
		}
		else if(m_ReservedInputAction == ZENREROAutoHunt.INPUT_ACTION.BUFF)
		{
			UseBuff();
			return true;
		}
		return false;
	}
}
