using UnityEngine;
using System;
using System.Collections.Generic;

[System.Serializable]
public class BSChaSkipFameOnAwake
{
	public bool m_IsOn;

	public float m_StartSkipFrameInFirstGenAttk;

	public int m_StartSkipAniCurve;

	public float m_EndSkipFrameInLastGenAttk;

	private float m_TotalFrameInFirstGenAttk;

	private float m_TotalFrameInLastGenAttk;



	public float TotalFrameInFirstGenAttk
	{
		get{ return this.m_TotalFrameInFirstGenAttk; }
		
	}

	public float TotalFrameInLastGenAttk
	{
		get{ return this.m_TotalFrameInLastGenAttk; }
	}


	public void Initialize(ComBSAnimation bsAni)
	{
		if( bsAni.GetAniClipInfo((int)DefineGamePlay.ANIMATION_PLAYER_ID.ATTACK_AWAKE_1) != null){
			this.m_TotalFrameInFirstGenAttk = bsAni.animationGameObject.animation[bsAni.GetAniClipInfo((int)DefineGamePlay.ANIMATION_PLAYER_ID.ATTACK_AWAKE_1).name].length *30.0f;
		}


		if( bsAni.GetAniClipInfo((int)DefineGamePlay.ANIMATION_PLAYER_ID.ATTACK_AWAKE_4) != null){
			this.m_TotalFrameInLastGenAttk = bsAni.animationGameObject.animation[bsAni.GetAniClipInfo((int)DefineGamePlay.ANIMATION_PLAYER_ID.ATTACK_AWAKE_4).name].length *30.0f;
		}

	}

}


[AddComponentMenu("BS/Object/ComBSCharacter")]
public class ComBSCharacter : ComBSUnit
{
	/// <summary>
	/// 캐릭터 클래스(전사 or 마법사).
	/// </summary>
	public DefineNGCGamePlay.CHARACTER_CLASS chaClass = DefineNGCGamePlay.CHARACTER_CLASS.NONE;

	/// <summary>
	/// 흡수했을 경우 진화 게이지가 날아가는 목표 GO
	/// </summary>
	public GameObject absorbGoalGO = null;


	public BSChaSkipFameOnAwake m_SkipFramOnAwke = new BSChaSkipFameOnAwake();


	/// <summary>
	/// 캐릭터 자원 기본 정보.
	/// </summary>
	private NGCResChaBaseInfo chaResBaseInfo = null;

	/// <summary>
	/// 진화 객체.
	/// </summary>
	private NGCChaAwake chaAwake = new NGCChaAwake();

	/// <summary>
	/// 메인 캐릭터 플레이어 여부.
	/// </summary>
	private bool isMainPlayer = false;

	/// <summary>
	/// (Setting 함수가 호출됬는지에 대한) 초기화 호출 여부.
	/// </summary>
	private bool isCallInitialize = false;

	/// <summary>
	/// 변경 취소자(LIFO(Last In First Out))
	/// </summary>
	private SolriRel.FLChangeRevertMgr changeRevertMgr = new SolriRel.FLChangeRevertMgr();

	/// <summary>
	/// BGM소리
	/// </summary>
	private ComBGMSound m_ComBGMSound;

	/// <summary>
	/// 현재 스킨메쉬.
	/// </summary>
	private SkinnedMeshRenderer curSR = null;

	/// <summary>
	/// 현재 진화 스킨메쉬.
	/// </summary>
	private SkinnedMeshRenderer curAwakeSR = null;

	/// <summary>
	/// 현재 장착돼 있는 무기(들) 스킨메쉬.
	/// </summary>
	private List<SkinnedMeshRenderer> curWeaponSRList = new List<SkinnedMeshRenderer>();

	/// <summary>
	/// 진화 무기 GO
	/// </summary>
	private GameObject awakeWeaponGO = null;

	/// <summary>
	/// 기본 무기 GO
	/// </summary>
	private GameObject weaponGO = null;

	/// <summary>
	/// 첫 공격 PAttack 랜덤값
	/// </summary>
	private float randPAttack = 0f;

	/// <summary>
	/// 첫 공격 MAttack 랜덤값
	/// </summary>
	private float randMAttack = 0f;

	/// <summary>
	/// 자동 사냥
	/// </summary>
	private ZENREROAutoHunt autoHunt = null;

	/// <summary>
	/// 경직 트리거.
	/// </summary>
	private NGCChaStiffTrigger m_StiffTrigger = null;

	/// <summary>
	/// 도망갈 데이터
	/// </summary>
	private NGCDataCharacterFlee dataFlee = null;

	/// <summary>
	/// PvP 이벤트 유저.
	/// </summary>
	private ComBSPvPCharater pvpCha = null;

	private DBCharacter dbCharacter;
	private DBLevel dbLevel;
	private NGCChaRePosByBug m_RePosByBug = null;
	public bool IsMainPlayer
	{
		get { return(isMainPlayer); }
		set { isMainPlayer = value; }
	}

	/// <summary>
	/// 진화 반환.
	/// </summary>
	/// <value>The cha awake.</value>
	public NGCChaAwake ChaAwake
	{
		get { return(chaAwake); }
	}

	/// <summary>
	/// 진화 여부 반환.
	/// </summary>
	/// <value><c>true</c> if this instance is awake; otherwise, <c>false</c>.</value>
	public bool IsAwake
	{
		get { return(chaAwake.IsAwaking); }
	}
	
	/// <summary>
	/// 무기 on/off
	/// </summary>
	/// <param name="isVisible">If set to <c>true</c> is visible.</param>
	public void ShowWeapon(bool isVisible)
	{
	}

	/// <summary>
	/// 현재 스킨메쉬 반환.
	/// </summary>
	/// <value>The SR.</value>
	public SkinnedMeshRenderer BaseSR
	{
		get { return(curSR); }
	}

	/// <summary>
	/// 현재 진화 스킨메쉬 반환.
	/// </summary>
	/// <value>The SR.</value>
	public SkinnedMeshRenderer AwakeSR
	{
		get { return(curAwakeSR); }
	}

	/// <summary>
	/// 현재 캐릭터가 가지고 있는 무기 스킨메쉬 리스트 반환.
	/// </summary>
	/// <value>The weaponsr list.</value>
	public List<SkinnedMeshRenderer> WeaponSRList
	{
		get { return(curWeaponSRList); }
	}

	/// <summary>
	/// BGM Sound 객체 반환
	/// </summary>
	public ComBGMSound comBGMSound 
	{
		get { return m_ComBGMSound; }
	}


	/// <summary>
	/// 자동 사냥 반환.
	/// </summary>
	/// <value>The auto hunt.</value>
	public ZENREROAutoHunt AutoHunt
	{
		get { return(autoHunt); }
	}

	/// <summary>
	/// 경직 트리거 반환.
	/// </summary>
	public NGCChaStiffTrigger StiffTrigger
	{
		get { return(m_StiffTrigger); }
	}

	/// <summary>
	/// 무기 GO
	/// </summary>
	public GameObject WeaponGO
	{
		get { return weaponGO; }
	}

	/// <summary>
	/// 캐릭터 머리위에 hp ui
	/// </summary>
	public ComBSUIHudHP HudHP
	{
		get { return(hudHP); }
	}

	/// <summary>
	/// 도망갈 데이터 반환
	/// </summary>
	public NGCDataCharacterFlee DataFlee
	{
		get { return(dataFlee); }
	}

	/// <summary>
	/// PvP 이벤트 유저 설정.
	/// </summary>
	public ComBSPvPCharater PvPCha
	{
		get { return(pvpCha); }
		set { pvpCha = value; }
	}
	
	/// <summary>
	/// 캐릭터 속성정보 반환.
	/// </summary>
	/// <value>The db character.</value>
	public DBCharacter DBCharacter
	{
		get { return(dbCharacter); }
	}

	/// <summary>
	/// 레벨 정보 반환.
	/// </summary>
	/// <value>The db level.</value>
	public DBLevel DBLevel
	{
		get { return(dbLevel); }
	}

	public NGCChaRePosByBug RePosByBug
	{
		get { return m_RePosByBug; }
	}


	/// <summary>
	/// 셋팅.
	/// </summary>
	/// <returns><c>true</c>, if settings, <c>false</c> otherwise.</returns>
	/// <param name="chaResInfo">Cha res info.</param>
	public bool Initialize(NGCResChaBaseInfo chaResInfo, NGCUnitStatus unitStatus, DBCharacter dbCharacter, DBLevel dbLevel, int curBlood, int enchantCnt)
	{
		this.chaResBaseInfo = chaResInfo;

		this.unitStatus = unitStatus;
		this.dbCharacter = dbCharacter;
		this.dbLevel = dbLevel;
		this.rendereres = GetComponentsInChildren<Renderer>();
		unitStatus.SetUnit(this);
		unitStatus.DelOverlapPerAll();
		setCashBuffStatus();
		unitStatus.Refresh();

		this.curHitPoint = this.maxHitPoint = unitStatus.MaxHP;

		isCallInitialize = true;

		this.curSR = this.chaResBaseInfo.ArmorSR;
		this.curAwakeSR = this.chaResBaseInfo.ArmorAwakeSR;

		AddChangeRevert();

		// 자동 사냥
		autoHunt = new ZENREROAutoHunt();
		if(autoHunt.Initialize(this) == false){
			return(false);
		}

		// 경직
		m_StiffTrigger = new NGCChaStiffTrigger();
		m_StiffTrigger.Initalize(this);

		// 진화
		this.chaAwake.Initialize(this, curBlood);

		// 무기 설정
		if(this.chaResBaseInfo != null){
			this.weaponGO = this.chaResBaseInfo.WeaponGO;
			this.awakeWeaponGO = this.chaResBaseInfo.AwakeWeaponGO;

			this.awakeWeaponGO.SetActive(false);
		}

		foreach(NGCDataCharacterFlee flee in NGCDataMgr.Instance.DataVar.cha.fleeList){
			if(flee.chaClass == chaClass){
				dataFlee = flee;
			}
		}


		m_SkipFramOnAwke.Initialize(this.bsAnimation);


		// 머리위에 현재 속성 강화 이미지 붙임
		ComBSEnchantEffect enchantEffect = this.gameObject.GetComponent<ComBSEnchantEffect>();
		if(enchantEffect != null){
			enchantEffect.SetEnchantCnt(enchantCnt);
			enchantEffect.AttachEnchantEffect();
		}


		if(DefineNGCGamePlay.IS_PVP() == false){
			this.m_RePosByBug = new NGCChaRePosByBug(this);
		}

		return(true);
	}

	/// <summary>
	/// 캐시 버프 스테이터스
	/// </summary>
	private void setCashBuffStatus()
	{
		if(this.isMainPlayer == false){
			return;
		}

		NGCCashBuffData[] buffList = NGCCharacterMgr.Instance.CashBuff.getCashBuffDataList();
		NGCStatus statusCashBuff = unitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.CASH_BUFF);
		if(buffList != null){
			for(int i = 0; i < buffList.Length; i++){
				// 아자일 버프는 끄고 테스트(2014.08.18)
				if(buffList[i].IngamePlayBuffID == 6){
					continue;
				}

				if(buffList[i].isSelected || buffList[i].isGlobalSelected){
					statusCashBuff.SetValue(buffList[i].type, buffList[i].val);
				}
			}
		}
	}

	/// <summary>
	/// 변경 초기화
	/// </summary>
	private void AddChangeRevert()
	{
		this.changeRevertMgr.Add(new NGCChangeRevertRevival(new NGCArgsCRRevivalOrigin(this), new NGCArgsCRRevivalChange(NGCDataMgr.Instance.DataVar.cha.revival.intensity, NGCDataMgr.Instance.DataVar.cha.revival.alphaColor)));
	}

	#region MonoBehaviour

	/// @cond private

	/// <summary>
	/// Raises the awake event.
	/// </summary>
	protected override bool OnAwake()
	{
		base.bsOBType = DefineGamePlay.BS_OBJECT_TYPE.CHARCTER;

		base.OnAwake();

		// 캐릭터 죽음, 부활 때 참조하는 오브젝트 없으면 FATAL ERROR
		if(absorbGoalGO == null){
			return(false);
		}

		if(OnResetData() == false){
			return(false);
		}

		this.m_ComBGMSound = base.gameObject.GetComponent<ComBGMSound>();

		this.unitSkill = CreateSkill();
		if(this.unitSkill == null){
			return(false);
		}

		// pvp 일때는 캐릭터 머리 ui 만들어지지 않음
		if(DefineNGCGamePlay.IS_PVP() == false){
			if(hudHP == null){
				hudHP = base.gameObject.GetComponent<ComBSUIHudHP>();
				if(hudHP != null){
					hudHP.Initialize(false);
				}
			}
		}

		return(true);
	}

	/// <summary>
	/// Raises the reset data event.s
	/// </summary>
	protected override bool OnResetData()
	{
		if(base.OnResetData() == false){
			return(false);
		}

		if(hudHP != null)
		{
			hudHP.SetDisable(false);
			hudHP.SetHP(this.CurHitPoint, this.maxHitPoint, false);
		}

		return(true);
	}

	/// <summary>
	/// Raises the start event.
	/// </summary>
	protected override bool OnStart()
	{
		base.OnStart();

		if(hitTextUI != null)
		{
			GameObject target = ComBSSceneDataMgr.root.ChaHitTextPosGO;
			hitTextUI.target = target.transform;
		}

		return(true);
	}

	/// <summary>
	/// HP 변할 때 불림.
	/// </summary>
	/// <param name="changeHP">Change HP.</param>
	protected override void OnChangeHP(int changeHP)
	{
		// 플레이어에게 보임
		if(NGCUIInGamePanelPlay.root != null){
			NGCUIInGamePanelPlay.root.SetPlayerHP(this.curHitPoint, this.maxHitPoint);
		}
	}

	/// <summary>
	/// HP 조절하는 함수
	/// </summary>
	/// <param name="hp">체력값</param>
	/// <returns>제한함수를 거친 체력값</returns>
	protected override int OnCheckHP(int hp)
	{
		if(NGCInGameStoryModeMgr.Instance.SelectedMap != null && NGCInGameStoryModeMgr.Instance.SelectedMap.MapType == DefineNGCGamePlay.MAP_TYPE.TUTORIAL && hp <= 0){
			return(1);
		}

		return(hp);
	}


	#endregion

	#region Protected, Private Method

	/// <summary>
	/// 스킬 생성.
	/// </summary>
	/// <returns>The skill.</returns>
	protected BSUnitSkill CreateSkill()
	{
		BSPlayerSkill bsPlayerSkill = new BSPlayerSkill();
		if(bsPlayerSkill.Initialize(this, BSSkillMgr.Instance, Level) == false){
			return(null);
		}

		return(bsPlayerSkill);
	}
	
	protected override void OnBeAttacked(ComBSObject attker)
	{
		base.OnBeAttacked(attker);
	}

	protected override void OnCollideNavWhenMoveUp()
	{
		if(comMyFsm.Fsm.CurState.TypeID == (int)DefineGamePlay.CHARACTER_FSM_STATE.MOVE_UP)
		{
			comMyFsm.Fsm.ChangeState(DefineGamePlay.CHARACTER_FSM_STATE.IDLE);
		}
		else if(comMyFsm.Fsm.CurState.TypeID == (int)DefineGamePlay.CHARACTER_FSM_STATE.A_MOVE_UP)
		{
			comMyFsm.Fsm.ChangeState(DefineGamePlay.CHARACTER_FSM_STATE.A_RUN_BWD);
		}
	}

	
	protected override void OnDead()
	{
		if(NGCInGameStoryModeMgr.Instance.InGame.IsStageClear == false){
			base.OnDead();

			if(hudHP != null)
			{
				hudHP.SetHP(0, this.maxHitPoint, true);
			}

			this.UnitBuff.ResetData();
			comMyFsm.Fsm.ChangeState (DefineGamePlay.CHARACTER_FSM_STATE.DEAD);
		}else{
			// 스태이지 클리어하면 캐릭터 hp 1로 조절 (안그러면 부활 UI 떠서 이상함)
			curHitPoint = 1;
		}
	}
	
	protected override void OnFall()
	{
		if(FLComTriggerMgr.root.CurTrigger == null || FLComTriggerMgr.root.CurTrigger.playerSpawnGO == null)
		{
			GameObject target = GameObject.FindGameObjectWithTag(DefineSystem.TAG_RespwanPoint);
			this.transform.position = target.transform.position;
			
			BSControlMgr.Instance.ChangeQViewCameraView();
		}
		else
		{
			this.transform.position = FLComTriggerMgr.root.CurTrigger.playerSpawnGO.transform.position;
		}
	}
	
	protected override void OnTick(float elapsedTime, object args)
	{
		if(this.isCallInitialize == false){
			return;
		}

		base.OnTick(elapsedTime, args);

		if(chaAwake.Update(elapsedTime)){
			SetAwake(false);
		}
	}
	
	protected override int UpdateRestoreHP(float elapsedTime)
	{
		if(m_RePosByBug != null){
			m_RePosByBug.UpdateTick();
		}

		int restore = base.UpdateRestoreHP(elapsedTime);
		if(restore > 0){
			NGCUIInGamePanelPlay.CreateHudTextOwnRestoreHP(this, restore);
		}

		return(restore);
	}
	
	protected override int CalcRestoreHP()
	{
		int restore = dbLevel.Gain_Con;

		NGCStatus statusCashBuff = unitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.CASH_BUFF);
		float cashBuffRate = statusCashBuff.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.RESTORE_LIFE_PER_SECOND_PER);

		NGCStatus statusAwake = UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.AWAKE);
		int restoreFinal = (int)(restore * (1f + unitStatus.Status.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.RESTORE_LIFE_PER_SECOND_PER)) * (1 + unitStatus.RestoreLifeBuffMultipleToRate + cashBuffRate + statusAwake.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.RESTORE_LIFE_PER_SECOND_PER)));

		return(restoreFinal);
	}
	
	public override bool SetMoveSpeedNormalize(float val, bool changeAniSpeed)
	{
		base.SetMoveSpeedNormalize(val, changeAniSpeed);
		
		// 자동 사냥 이동 스핏도 바꾼다.
		if(autoHunt != null)
			autoHunt.SetMoveSpeed(true);
		
		return(true);
	}

	protected override void OnNotGround()
	{
		if(autoHunt != null && autoHunt.NaviAgent.enabled == true){
			NavMeshHit hit;

			// FindClosestEdge()는 Navigation Agent가 메시 위에 없으면 false를 리턴한다.
			if(autoHunt.NaviAgent.FindClosestEdge(out hit) == false){
				transform.position = m_PrePos;
			}
		}
	}

	/// <summary>
	/// 보이기, 안보이기
	/// </summary>
	/// <param name="isShow">If set to <c>true</c> is show.</param>
	public override void Disappear(bool isShow)
	{
		base.Disappear(isShow);
	}
	#endregion

	#region 유니티 MonoBehaviour Functions

	/// <summary>
	/// Raises the awake event.
	/// </summary>
	void Awake()
	{
		if(OnAwake() == false){
			NGCErrorCodeMgr.Instance.ProcessClientFatalError((int)DefineError.ERROR_NO.ON_AWAKE_CHARACTER, gameObject);
		}
	}

	/// <summary>
	/// Raises the start
	/// </summary>
	void Start()
	{
		OnStart();
	}
	
	/// <summary>
	/// Raises the update event.
	/// </summary>
	void Update()
	{
		changeRevertMgr.Update(Time.deltaTime);

		float curPercent = (float)curHitPoint / (float)maxHitPoint;
		if(curPercent <= NGCDataMgr.Instance.DataVar.inGame.hpDangerPoint){
			if(NGCUIInGamePanelPlay.root != null){
				NGCUIInGamePanelPlay.root.ShowHPDanger(true);
			}
		}else{
			if(NGCUIInGamePanelPlay.root != null){
				NGCUIInGamePanelPlay.root.ShowHPDanger(false);
			}
		}
	}

	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if(hit.gameObject.layer == 19 || hit.gameObject.layer == 31 || hit.gameObject.layer == 21)
		{
			MyFsm.Fsm.TriggerEnter(hit.collider);
		}
	}

	private void OnDestroy()
	{
	}

	#endregion


	/// <summary>
	/// 진화 여부 설정
	/// </summary>
	/// <param name="isAwake">True 진화, false 진화 해제</param>
	public bool SetAwake(bool isAwake)
	{
		bool returnVal = false;

		if(DefineNGCGamePlay.IS_PVP())
		{
			// 상대방이 각성을 하면..
			if(isAwake)
			{
				MyFsm.Fsm.ChangeState(DefineGamePlay.CHARACTER_FSM_STATE.AWAKE, (int)DefineNGCGamePlay.SKILL_ACTIVE_ID.AWAKE_GEN_ATTACK01, false, false);
			}
			
			SetAwakeWithoutFsm(isAwake, true, false);
		}
		else
		{
			if(isAwake)
			{
				// 진화 가능 상태이면 진화
				if(MyFsm.Fsm.CheckChangeState(DefineGamePlay.CHARACTER_FSM_STATE.AWAKE)){
					SetAwakeWithoutFsm(isAwake, true, false);
					returnVal = true;
				}
			}
			else
			{
				SetAwakeWithoutFsm(isAwake, true, false);
				returnVal = true;
			}
		}

		return(returnVal);
	}


	/// <summary>
	/// 진화 여부 설정 (Fsm 상태 변경 무시.)
	/// </summary>
	/// <param name="isAwake">True 진화, false 진화 해제</param>
	public void SetAwakeWithoutFsm(bool isAwake, bool isConsumeGage, bool isKeepAwake = false)
	{
		if(DefineNGCGamePlay.IS_PVP() && DefineNGCGamePlay.IS_MAIN_PLAYER(this) == false)
		{
			if(DBCharacter.Class == DefineNGCGamePlay.CHARACTER_CLASS.WARRIOR)
			{
				effectPromise.ShowDarkEffect(isAwake);
			}

			ChangeAwakeMesh(isAwake);
			ChangeWeaponOnAwake(isAwake);
		}
		else
		{
			// 각성을 하면 링크 공격 종료!
			BSControlMgr.Instance.CtrlLinkAttack.End();

			if(DBCharacter.Class == DefineNGCGamePlay.CHARACTER_CLASS.WARRIOR)
			{
				effectPromise.ShowDarkEffect(isAwake);
			}

			if(isAwake){
				if(DefineNGCGamePlay.IS_PVP() || isKeepAwake){
					ChangeAwakeMesh(true);
					ChangeWeaponOnAwake(true);
				}

				chaAwake.Start(isKeepAwake);
				BSAnimation.OnCharAwake();
				NGCUIInGamePanelPlay.root.ShowAwakeBtn(false);

				// Tutorial
				if(TutorialMgr.Instance.IsReadyMgr){
					TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_MSG.FINISH_SHAPE_CHANGE, 0);
				}
			}
			else{
				ChangeAwakeMesh(false);
				ChangeWeaponOnAwake(false);
				chaAwake.End(isConsumeGage);
				BSAnimation.OffCharAwake();
			}
		}
	}

	/// <summary>
	/// 각성 메쉬 변경
	/// </summary>
	public void ChangeAwakeMesh(bool isAwake)
	{
		curAwakeSR.gameObject.SetActive(isAwake);
		curSR.gameObject.SetActive(!isAwake);
	}

	/// <summary>
	/// 각성 무기 변경
	/// </summary>
	public void ChangeWeaponOnAwake(bool isAwake)
	{
		awakeWeaponGO.SetActive(isAwake);
		weaponGO.SetActive(!isAwake);

		if(chaClass == DefineNGCGamePlay.CHARACTER_CLASS.WARRIOR){
			if(isAwake){
				ComBSAttackPart comAttackPart = awakeWeaponGO.GetComponent<ComBSAttackPart>();
				attackPartList.ChangeAttackPart(comAttackPart);
			}else{
				ComBSAttackPart comAttackPart = weaponGO.GetComponent<ComBSAttackPart>();
				attackPartList.ChangeAttackPart(comAttackPart);
			}
		}
	}

	/// <summary>
	/// 타겟의 회전값을 이동 타겟 방향으로 세팅
	/// </summary>
	public bool SetAutoTargetRotate()
	{
		GameObject obj = BSUtilGamePlay.GetAutoTargetEnemy(UnitSkill.CurSkill);
		if(obj == null)
			return(false);

		transform.rotation = SolriRel.MyMath.GetLookQuaternionFromObjectToOjbect(transform, obj.transform);
		BSControlMgr.Instance.SetTargetQuat(transform.rotation);

		return(true);
	}

	#region 진화 Animation 실행 함수
	/// <summary>
	/// 부활함수
	/// </summary>
	public void Revival()
	{
		if(DefineNGCGamePlay.IS_PVP()){
			MyFsm.Fsm.ChangeState(DefineGamePlay.CHARACTER_FSM_STATE.REVIVAL);
			isDead = false;
			NGCUIInGamePanelPlay.root.ResetCoolTimeAll();
			unitBuff.ResetData();

			BSControlMgr.Instance.CtrlLinkAttack.Reset();

			if(IsAwake){
				SetAwakeWithoutFsm(false, true, false);
			}

			// 변경 취소자에 부활 추가
			NGCDataCharaterRevival data = NGCDataMgr.Instance.DataVar.cha.revival;
			this.changeRevertMgr.AddWithTime(typeof(NGCChangeRevertRevival), new SolriRel.FLChangeRevertTimeFade(data.changeTime, data.revertTime, data.stayTime, SolriRel.FLChangeRevertTimeFade.FADE_TYPE.FADE_IN_OUT_IN, data.loopCount));
		}else{
			unitSkill.UseSkill(DefineNGCGamePlay.REVIVAL_SKILL_ID);
		}
	}

	public void RevivalProc()
	{
		MyFsm.Fsm.ChangeState(DefineGamePlay.CHARACTER_FSM_STATE.REVIVAL);
		isDead = false;

		// 부활 바로함
		ChangeHitPoint(this.maxHitPoint, false, 0);

		NGCUIInGamePanelPlay.root.ResetCoolTimeAll();
		unitBuff.ResetData();

		BSControlMgr.Instance.CtrlLinkAttack.Reset();

		if(IsAwake){
			SetAwakeWithoutFsm(false, true, false);
		}

		// 변경 취소자에 부활 추가
		NGCDataCharaterRevival data = NGCDataMgr.Instance.DataVar.cha.revival;
		this.changeRevertMgr.AddWithTime(typeof(NGCChangeRevertRevival), new SolriRel.FLChangeRevertTimeFade(data.changeTime, data.revertTime, data.stayTime, SolriRel.FLChangeRevertTimeFade.FADE_TYPE.FADE_IN_OUT_IN, data.loopCount));
	}

	#endregion

#region 유니티 애니메이션 이벤트 함수
	/// <summary>
	/// 땅 딛었을 때 불림, 유니티 RMSFootOnGround 함수 (Reserved Method Signatures.)
	/// </summary>
	private void RMSFootOnGround()
	{
		if(MyFsm.Fsm.CurState.ID == DefineGamePlay.CHARACTER_FSM_STATE.MOVE){
			SolriRel.FLEffectMgr.Instance.MakeEffect(27, gameObject, gameObject);
		}
	}
	
	/// <summary>
	/// 각성 메쉬 입히기. 유니티 RMSChangeAwakeMesh 함수 (Reserved Method Signatures.)
	/// </summary>
	private void RMSChangeAwakeMesh()
	{
		if(DefineNGCGamePlay.IS_PVP()){
			ChangeAwakeMesh(true);
			ChangeWeaponOnAwake(true);
		}else{
			if(this.chaAwake.IsAwaking == false)
				return;

			ChangeAwakeMesh(true);
			ChangeWeaponOnAwake(true);
		}
	}

	/// <summary>
	/// 각성 무기 입히기. 유니티 RMSChangeWeaponOnAwake 함수 (Reserved Method Signatures.)
	/// </summary>
	private void RMSChangeWeaponOnAwake()
	{
		if(DefineNGCGamePlay.IS_PVP()){
			ChangeWeaponOnAwake(true);
		}else{
			if(this.chaAwake.IsAwaking == false)
				return;

			ChangeWeaponOnAwake(true);
		}
	}

	public override bool Attack(ComBSObject dest, BSSkill bsSkill)
	{
		// PvP 데미지는 서버 데미지 받음
		if((ComNGCScenePvP.root != null) || (dest == null))
			return(false);

		if(dest.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER)
		{
			ComBSUnit unit = dest as ComBSUnit;
			if(unit != null)
			{
				int damage = 0;
				int criAbsorb = 0;
				bool isCri = false;

				ComBSMonster monster = unit as ComBSMonster;
				if(monster == null || monster.DBMonster == null)
					return false;

				// 몬스터에게 적(캐릭터) 설정
				if(monster.Enemy == null){
					monster.Enemy = this;
				}

				if(monster != null){
					switch(monster.DBMonster.DAMAGE_FORMULA_TYPE){
					case (int)DefineApp.MONSTER_DAMAGE_TYPE.FOLMULA:
						CalcDamage(unit, bsSkill, true, 0f, ref damage, ref criAbsorb, ref isCri);
						break;
					case (int)DefineApp.MONSTER_DAMAGE_TYPE.FIXED:
						CalcFixedDamage(unit, ref damage);
						break;
					}
				}

				// 크리 흡수
				if(criAbsorb > 0){
					ChangeHitPoint(criAbsorb, false, 0);
					NGCUIInGamePanelPlay.CreateHudTextCriAbsorbDmg(this, criAbsorb);
				}

				// 강직 트리거 실행
				m_StiffTrigger.Apply(bsSkill, unit);

				// 월드보스에게 준 데미지 저장하기
				if(NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.WORLD_BOSS && monster.DBMonster.IS_BOSS){
					NGCInGameWorldBossModeMgr.Instance.AccumDamgae(damage);
				}

				// 몬스터 데미지 주기
				unit.ChangeHitPoint(-damage, false, 0);

				// 대미지 UI
				if(unit.HitText != null)
				{
					if(isCri){
						NGCUIInGamePanelPlay.CreateHudTextEnemyCriDmg(unit, damage);
					}else{
						NGCUIInGamePanelPlay.CreateHudTextEnemyDmg(unit, damage);
					}
				}

				unit.BeAttacked(damage, this);
			}
		}
		else if(dest.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.GPOBJECT_BREAKABLE)
		{
			ComBSGameObject gpObj = dest as ComBSGameObject;
			if(gpObj == null)
				return false;

			gpObj.BeAttacked(0, this);
		}


		return true;
	}

	public void CalcDamage(ComBSObject dest, BSSkill bsSkill, bool isFirst, float dotRate, ref int outDamage, ref int outCriAbsorb, ref bool outIsCritical)
	{
		ComBSUnit unit = dest as ComBSUnit;
		if(unit != null && unit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER)
		{
			//////////////////////////////////////////
			//////////////////////////////////////////
			// 캐릭터 스스로의 공격력
			NGCStatus statusMe = UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT);
			NGCStatus statusCashBuff = UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.CASH_BUFF);
			NGCStatus statusAwake = UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.AWAKE);
			NGCStatus statusResult = UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.RESULT);
			float statusMePAttack = statusMe.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_ATTACK);
			float statusMeMAttack = statusMe.GetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_ATTACK);

			// 무기 공
			float pMax = 0f, pMin = 0f, mMax = 0f, mMin = 0f;
			NGCItemEquip weaponEquip = NGCCharacterMgr.Instance.ChaEquip.GetEquipItem(DefineNGCGamePlay.EQUIP_TYPE.WEAPON);
			if(weaponEquip != null){
				pMin = weaponEquip.PMinAttack;
				pMax = weaponEquip.PMaxAttack;
				mMin = weaponEquip.MMinAttack;
				mMax = weaponEquip.MMaxAttack;
			}

			// 진 공
			for(int i = (int)DefineNGCGamePlay.EQUIP_JINN_TYPE.FRIEND; i <= (int)DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2; i++){
				NGCItemJinn jinn = NGCCharacterMgr.Instance.ChaEquip.GetJinn((DefineNGCGamePlay.EQUIP_JINN_TYPE)i);
				if(jinn != null){
					statusMePAttack += jinn.PAttack;
					statusMeMAttack += jinn.MAttack;
				}
			}
			pMax += statusMePAttack;
			pMin += statusMePAttack;
			mMax += statusMeMAttack;
			mMin += statusMeMAttack;

			// 첫 연타만 BSDamage 클래스 실행해서 인스턴스 만들어지므로, 초기화한다. (매번 실행하면 부하임)
			if(isFirst){
				randPAttack = UnityEngine.Random.Range(pMin, pMax);
				randMAttack = UnityEngine.Random.Range(mMin, mMax);
			}

			// 스킬 데미지(절대값)
			int skillAttackAddFromJinn = 0;
			int skillAttackUpRate = 0;
			if(bsSkill.SkillLink != null && bsSkill.SkillLink.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.ACTIVE){ 
				for(int i = (int)DefineNGCGamePlay.EQUIP_JINN_TYPE.FRIEND; i <= (int)DefineNGCGamePlay.EQUIP_JINN_TYPE.SUB_2; i++){
					NGCItemJinn jinn = NGCCharacterMgr.Instance.ChaEquip.GetJinn((DefineNGCGamePlay.EQUIP_JINN_TYPE)i);
					if(jinn != null && bsSkill.SkillLink != null) {
						int jinnSkillLinkIncreaseRate = jinn.GetActiveValueFormOrder(bsSkill.SkillLink.DBSkillLink.Order);
						skillAttackAddFromJinn += jinnSkillLinkIncreaseRate;
					}
				}

				DBSkillPoint dbSkillPoint = NGCDataMgr.Instance.DBNSkillPointListB.Get(new DBSkillPoint(1, bsSkill.SkillLink.DBSkillLink.Order, bsSkill.SkillLink.EnchantLevel), new DBSkillPointComparer());
				skillAttackUpRate = dbSkillPoint != null ? dbSkillPoint.SkillUpRate : 0;
			}
			else{
				// 서버에서 SP 스킬레벨에 따른 공격력 계산법 모름, 일단 패시브 스킬은 실제 데미지 계산할 때 제외함 (20140421)
				skillAttackUpRate = 0;
			}

			// 스킬 추가치 여부 확인 + 최종 공격력 계산
			float skillAttackFinal = bsSkill.DBSkill.Attk_Power_Rate * (1 + (skillAttackAddFromJinn + skillAttackUpRate)/10000f);
			
			// 캐릭터 공격 비율
			// 각성에 들어갈 때 공격력 취하하지만, 0인 상태에서는 공격력 변경이 없음 (쿨타임을 이용하여 공격력 증가가 적용되지 않는 문제 수정.)
			float attackMBuffToRate = UnitStatus.AttackBuffMultipleToRate;
			float attackP_M_cashBuffToRate = statusCashBuff.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.CASH_BUFF_ATTACK_PER);
			float skillAttackFinalMulple = skillAttackFinal * (1 + attackMBuffToRate + attackP_M_cashBuffToRate);

			// 공식 - 공격랜덤치P * 스킬 공격력
			float Damage_p = randPAttack * skillAttackFinalMulple;
			float Damage_m = randMAttack * skillAttackFinalMulple;

			//////////////////////////////////////////
			//////////////////////////////////////////
			// 상대방 방어력
			NGCStatus statusE = unit.UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT);
			int pDefense = statusE.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_DEFENSE);
			int mDefense = statusE.GetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_DEFENSE);
			
			//////////////////////////////////////////
			//////////////////////////////////////////
			// 적용 전 데미지
			float Damage_p2 = Damage_p * (1f - pDefense / (pDefense + NGCDataMgr.Instance.DataVar.damageFormulaInfo.DefenseAddFactor));	// 변경된 공식(2013.11.13일)
			float Damage_m2 = Damage_m * (1f - mDefense / (mDefense + NGCDataMgr.Instance.DataVar.damageFormulaInfo.DefenseAddFactor));
			float damageFinal = Mathf.Max(1f, Damage_p2 + Damage_m2);

			//////////////////////////////////////////
			//////////////////////////////////////////
			// 크리티컬
			// 크리티컬 (비율, 확률)
			if(dotRate <= 0f)
			{
				float criMultipleToRate = UnitStatus.CriticalBuffMultipleToRate + statusResult.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_PER);
				float criProbToRate = UnitStatus.CriticalProbabilityBuffMultipleToRate + statusResult.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_PROBABILITY_PER) + 
										statusAwake.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_PROBABILITY_PER);
				
				// 크리티컬 화확률 상한선 제한.
				criProbToRate = Mathf.Min(criProbToRate, NGCCharacterMgr.Instance.ChaInfo.DBCharacter.LimitCriProb / 10000f);
				
				// 크리란지 확인한다.
				int randInt = UnityEngine.Random.Range(0, DefineGamePlay.PROBABILITY_STANDARD_VALUE);
				bool isCri = ((float)randInt <= criProbToRate * 10000f);
				if(isCri){
					outIsCritical = true;
					damageFinal *= criMultipleToRate;
					
					// 크리시 데미지 %적으로 흡수.
					float criAbsorb = statusResult.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.CRITICAL_ABSORB_LIFE_PER);

					// 크리티컬 흡수 상한선 제한.
					criAbsorb = Mathf.Min(criAbsorb, NGCCharacterMgr.Instance.ChaInfo.DBCharacter.LimitCriAbsorbLife / 10000f);

					outCriAbsorb = (int)(damageFinal * criAbsorb);
				}
				
				outDamage = (int)damageFinal;
			}
			else{
				outDamage = (int)damageFinal;
			}
		}
	}
	
	public void CalcFixedDamage(ComBSObject dest, ref int outDamage)
	{
		ComBSUnit unit = dest as ComBSUnit;
		if(unit != null && unit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.MONSTER){
			outDamage = 1;
		}
	}


	// 이동중이거나 멈춰있는 상태인가.
	public bool IsMoveOrIdleState()
	{
		if(comMyFsm.Fsm.CurState.ID == DefineGamePlay.CHARACTER_FSM_STATE.IDLE 
			|| comMyFsm.Fsm.CurState.ID == DefineGamePlay.CHARACTER_FSM_STATE.MOVE
			|| comMyFsm.Fsm.CurState.ID == DefineGamePlay.CHARACTER_FSM_STATE.STOP){
			return(true);
		}

		return(false);
	}
	#endregion


	#region 유니티 애니메이션 이벤트 함수

	// 공격 할 수 있는 상태 만들어줌
	private void RMSAttackArea(DefineGamePlay.ATTACK_PART_TYPE attackType)
	{
		if(isMainPlayer)
			attackPartList.AttackArea(attackType);
	}

	// 공격 시작
	private void RMSAttackStart(DefineGamePlay.ATTACK_PART_TYPE attackType)
	{
		if(isMainPlayer)
			attackPartList.AttackStart(attackType);
	}

	// 공격 끝
	private void RMSAttackEnd()
	{
		if(isMainPlayer)
			attackPartList.AttackEnd();
	}

	#endregion
}

public class ComBSCheckVisible : MonoBehaviour
{
	private bool isVisible = false;

	public bool IsVisible
	{
		get{ return(isVisible); }
	}


	private void OnBecameVisible()
	{
		isVisible = true;
	}

	private void OnBecameInvisible()
	{
		isVisible = false;
	}

}
