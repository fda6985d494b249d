using System.Collections.Generic;
using UnityEngine;
using SolriRel;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Abstract base for combat units built on ComBSObject. OnAwake gathers renderers, animation, FSM,
/// animation events, hit colliders and attack parts, adds a hit shader, and wires the helpers for
/// floor, promise effects, buffs and stiffness; any missing piece makes it return false. OnTick
/// then drives the pivot, floor, buffs and promise effects, restores HP outside PvP and checks for
/// falling. Other methods manage condition bits, renderer and collider visibility, tracked effects
/// and animation-curve root motion.
/// </summary>
public abstract class ComBSUnit : ComBSObject
{
    //--------------------- Field ----------------------
    //-------- Data -----------
    private ObscuredInt level;
    public DefineGamePlay.UNIT_SIZE_TYPE sizeType;

    //-------- Component -----------
    protected ComMyFSM comMyFsm;
    protected ComBSAnimation bsAnimation;
    protected BSAttackPartList attackPartList = new BSAttackPartList();
    protected DefineGamePlay.ATTACK_TYPE attackType;

    //-------- Etc -----------
    protected Vector3 movePrePosition;

    protected FLComPivot comPivot;

    /// <summary>
    /// The floor, promise and buff helpers exist from construction but are usable only after
    /// OnAwake has passed this unit to their Initialize.
    /// </summary>
    protected BSUnitFloor floor = new BSUnitFloor();

    protected float targetMidPoint = 0.0f;

    protected bool isFall = false;

    private bool isFlee;

    protected BSUnitEffectPromise effectPromise = new BSUnitEffectPromise();

    protected BSUnitBuff unitBuff = new BSUnitBuff();


    //--------- 인공지능 스테이트 --------
    protected NGCUnitStatus unitStatus;

    //---------- 뇌진탕 관련 ----------
    protected FENBEZO.MyBitMask conditionMask = new FENBEZO.MyBitMask();

    //--------- 타격 랙돌 ----------
    protected FLAniCurveProcess aniCurveProcess;

    //--------- 쉐이더 ---------
    protected ComBSShaderHit comBSShaderHit;

    //--------- Text ---------
    protected ComBSUIHudHitText hitText;
    protected ComBSUIHudHitText hitTextUI;// "hit 텍스트" 

    protected ComBSAnimationEventUnit animationEvent;

    private DefineGamePlay.BS_PLAYER_OBJECT_ATTACH_STATE objAttachState = DefineGamePlay.BS_PLAYER_OBJECT_ATTACH_STATE.NONE;


    /// <summary>
    /// Effects registered through AddEffect. ClearEffect destroys and forgets all of them;
    /// RMSDestroyEffect only forgets one.
    /// </summary>
    private List<FLComEffectProcessNor> haveEffectList = new List<FLComEffectProcessNor>();

    //---------- 콜리더 -----------
    private ComBSUnitHitCollider[] comHitColliders;

    private bool isCallSetObjectDragOnCompleteRotate = false;

    //---------- HP 회복 ------------
    private float curHPResotreElapsedTime = 0.0f;

    //--------- 렌더러 ----------
    protected Renderer[] rendereres;// "모든 자식들에게 부착된 다수 개의 랜더러 구성요소의 참조" 

    protected SkinnedMeshRenderer[] skinnedRendereres;

    public BSUnitEffectComInfo effectInfo = new BSUnitEffectComInfo();
    public BSUnitSoundComInfo soundInfo = new BSUnitSoundComInfo();
    //--------- 체력바 ----------
    protected ComBSUIHudHP hudHP;

    //--------- 뻣뻣해지는 것 적용 --------
    protected NGCUnitStiff m_Stiff;

    //-------------------------------------------- Property ------------------

    //---------- Data -----------

    public int Level
    {
        get { return level; }
        set
        {
            ComNGCAntiCheatMgr.ApplyNewCryptoKey(level, true);

            level = value;
        }
    }

    // ------------ 기타 -----------
    public Vector3 MovePrePosition
    {
        get { return movePrePosition; }
        set { movePrePosition = value; }
    }
    public float TargetMidPoint
    {
        get { return targetMidPoint; }
        set { targetMidPoint = value; }
    }

    public bool IsFlee
    {
        get { return isFlee; }
        set { isFlee = value; }
    }

    //--------- 인공지능 스테이트 --------
    public NGCUnitStatus UnitStatus
    {
        get { return unitStatus; }
    }

    public BSUnitBuff UnitBuff
    {
        get { return unitBuff; }
    }

    public FLComPivot ComPivot
    {
        get { return comPivot; }
    }

    public BSUnitFloor Floor
    {
        get { return floor; }
    }

    public BSUnitEffectPromise EffectPromise
    {
        get { return effectPromise; }
    }

    //--------- Text ---------
    public ComBSUIHudHitText HitText
    {
        get { return hitText; }
    }

    //------ 상태제어 ------
    public FENBEZO.MyBitMask ConditionMask
    {
        get { return conditionMask; }
    }

    /** 오브젝트 부착 상태. */
    public DefineGamePlay.BS_PLAYER_OBJECT_ATTACH_STATE ObjAttachState
    {
        get { return objAttachState; }
        set { objAttachState = value; }
    }

    /** 컴포넌트 BSAnimation 접근제어자. */
    public ComBSAnimation BSAnimation
    {
        get { return bsAnimation; }
        set { bsAnimation = value; }
    }

    /** 컴포넌트 MyFsm 접근제어자. */
    public ComMyFSM MyFsm
    {
        get { return comMyFsm; }
    }

    /** 무기 정보. */
    public BSAttackPartList AttackPartList
    {
        get { return attackPartList; }
    }

    /** 데인저 라인 공격 유형. */
    public DefineGamePlay.ATTACK_TYPE AttackType
    {
        get { return attackType; }
        set { attackType = value; }
    }

    /** hit 콜라이더 컴포넌트 배열 접근제어자. */
    public ComBSUnitHitCollider[] ComHitColliders
    {
        get { return comHitColliders; }
        set { comHitColliders = value; }
    }
    //********************* hit UI 텍스트 *******************************

    public ComBSUIHudHitText HitTextUI
    {
        get { return hitTextUI; }
    }

    /** 아래로 떨어졌는지 여부 반환. */
    public bool IsFall
    {
        get { return isFall; }
    }

    //--------- 렌더러 ----------
    /** 렌더러 컴포넌트 배열 참조 반환. */
    public Renderer[] Rendereres
    {
        get { return rendereres; }
    }


    public bool IsKeepAnimation
    {
        get
        {
            // True only while a skill is active and its data sets Is_Keep_Animation to 1 or 2. Any
            // other value, or no current skill, gives false.
            return ((unitSkill.CurSkill != null)
                       &&
                    ((unitSkill.CurSkill.DBSkill.Is_Keep_Animation == 1)
                     || (unitSkill.CurSkill.DBSkill.Is_Keep_Animation == 2)));
        }
    }

    //--------- 뻣뻣해지는 것 적용 --------
    public NGCUnitStiff Stiff
    {
        get { return m_Stiff; }
    }

    public FLAniCurveProcess AniCurveProcess
    {
        get { return aniCurveProcess; }
    }

    // -------------------------------------------- 메소드 -----------------------
    // ----------------- 내부 메소드 -----------------

    /** 죽었을 때 호출. */
    protected override void OnDead()
    {
        base.OnDead();

        curHitStateGage = 0;
    }

    /** 게임 시작할 때 호출. */
    protected override bool OnStart()
    {
        if (!base.OnStart())
        {
            return false;
        }

        // The object's hit-text components are sorted into two slots by isUITarget. If there is
        // more than one of a kind, the last one found wins.
        ComBSUIHudHitText[] uiHitTextArray = GetComponents<ComBSUIHudHitText>();

        for (int i = 0; i < uiHitTextArray.Length; i++)
        {
            if (uiHitTextArray[i].isUITarget)
            {
                hitTextUI = uiHitTextArray[i];
            }
            else
            {
                hitText = uiHitTextArray[i];
            }
        }

        return true;
    }

    /** 객체 초기화시 자신 컴포넌트 장착. */
    protected override bool OnAwake()
    {
        if (!base.OnAwake())
        {
            return false;
        }

        // 자식을 포함한 모든 랜더러 참조 가져옴.
        rendereres = gameObject.GetComponentsInChildren<Renderer>();

        skinnedRendereres = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();

        // 애니메이션 초기화
        bsAnimation = gameObject.GetComponent<ComBSAnimation>();
        if (bsAnimation == null)
        {
            return false;
        }



        // FSM 초기화
        if (comMyFsm == null)
        {
            comMyFsm = gameObject.GetComponent<ComMyFSM>();
            if (comMyFsm == null)
            {
                return false;
            }

            if (bsOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
            {
                if (!comMyFsm.Initialize(NGCDataMgr.Instance.FsmPlayer))
                {
                    return false;
                }
            }
            else
            {
                if (!comMyFsm.Initialize(NGCDataMgr.Instance.FsmMonster))
                {
                    return false;
                }
            }
        }


        // Animation Evnet 초기화
        animationEvent = gameObject.GetComponentInChildren<ComBSAnimationEventUnit>();
        if (animationEvent == null)
        {
            return false;
        }
        animationEvent.Initialize(this);

        // Hit Collider 초기화
        comHitColliders = gameObject.GetComponentsInChildren<ComBSUnitHitCollider>();
        // At least one hit collider is required, and each one is given this unit before the attack
        // parts are set up.
        if (comHitColliders == null || comHitColliders.Length <= 0)
        {
            return false;
        }
        foreach (ComBSUnitHitCollider hitCollider in comHitColliders)
        {
            hitCollider.Initialize(this);
        }

        // 공격 Part 초기화
        if (!attackPartList.Initialize(this))
        {
            return false;
        }

        // ShaderHit 초기화
        comBSShaderHit = gameObject.AddComponent<ComBSShaderHit>();
        if (comBSShaderHit == null)
        {
            return false;
        }

        if (!comBSShaderHit.Initialize(NGCDataMgr.Instance.DataVar.shader.beAttackedMaxAlphaIntensity,
                                       NGCDataMgr.Instance.DataVar.shader.beAttackedAlphaTime))
        {
            return false;
        }

        // The pivot is fetched before the helpers that store or use it are initialized.
        comPivot = GetComponent<FLComPivot>();

        floor.Initialize(this);

        effectPromise.Initialize(this, comPivot);

        unitBuff.Initialize(this);

        m_Stiff = new NGCUnitStiff();
        m_Stiff.Initialize(this);

        conditionMask.Clear();

        // 충돌 무시
        foreach (ComBSUnitHitCollider iter in comHitColliders)
        {
            // Stops each of the unit's hit colliders from colliding with its own character
            // controller.
            Physics.IgnoreCollision(iter.collider, charaController);
        }

        return true;
    }

    /** 객체 초기화시 자신 컴포넌트 장착. */
    protected override bool OnResetData()
    {
        if (!base.OnResetData())
        {
            return false;
        }

        // ----------- 추락 관련 ----------
        isFall = false;

        // ----------- 디버프 초기화 --------
        unitBuff.ResetData();

        // --------- 프라미스 효과 ---------
        effectPromise.ResetData();

        // --------- 이펙트 컴포넌트 초기화 ---------
        comPivot.ResetData();

        // Reset turns shadow casting and receiving back on for every renderer gathered in OnAwake.
        foreach (Renderer iter in rendereres)
        {
            iter.castShadows = true;
            iter.receiveShadows = true;
        }

        return true;
    }

    /** 프레임 흐름을 처리. */
    protected override void OnTick(float elapsedTime, object args)
    {
        base.OnTick(elapsedTime, args);

        // Per-tick order: base object, pivot, floor, buffs and promise effects, then HP restore
        // and the fall check.
        comPivot.UpdateTick(elapsedTime, args);

        floor.Update(elapsedTime);

        unitBuff.UpdateTick(elapsedTime);

        effectPromise.UpdateTick(elapsedTime);

        if (DefineNGCGamePlay.IS_PVP() == false)
        {
            // Passive HP restore runs only outside PvP.
            UpdateRestoreHP(elapsedTime);
        }

        UpdateFall();
    }

    protected virtual void OnFall()
    {
        // OnFall only sets the flag, and subclasses may override it. The flag is cleared again in
        // OnResetData.
        isFall = true;
    }

    protected virtual int UpdateRestoreHP(float elapsedTime)
    {
        // Returns AddHitPoint's result when HP was restored, otherwise -1. Example: ticks of 0.4
        // reach 1.2 on the third call, and the timer resets to 0, dropping the extra 0.2. The
        // amount from CalcRestoreHP is added only if the unit is hurt and the amount is positive.
        if (!IsDead)
        {
            curHPResotreElapsedTime += elapsedTime;
            if (curHPResotreElapsedTime >= 1.0f)
            {
                curHPResotreElapsedTime = 0.0f;

                if (curHitPoint < maxHitPoint)
                {
                    int restoreHP = CalcRestoreHP();
                    if (restoreHP > 0)
                    {
                        return AddHitPoint(restoreHP);
                    }
                }
            }
        }

        return -1;
    }

    protected virtual int CalcRestoreHP()
    {
        // The base amount is 0, so a unit restores nothing unless a subclass overrides this.
        return 0;
    }

    /** 자신이 공격받으면 호출. */
    protected override void OnBeAttacked(ComBSObject attker)
    {
        //피해소리 재생
        if (m_ComGameSound != null)
        {
            m_ComGameSound.PlayGameSound(soundInfo.attackedSoundIdx);
        }
        else
        {
            // A unit without its own sound component plays its hurt sound through the main
            // player's character.
            ComBSCharacter comBSChar = ComBSMainPlayer.root.BSCharacter;

            comBSChar.comGameSound.PlayGameSound(soundInfo.attackedSoundIdx);
        }

        // Refreshes the HP bar after the hit, if one is attached.
        if (hudHP != null)
        {
            hudHP.SetHP(curHitPoint, maxHitPoint);
        }
    }

    // ----------------- 외부 인터페이스 메소드 -----------------
    /** 공격할 수 있는 상태인지 여부 반환. */
    public virtual bool CanAttack()
    {
        return true;
    }

    /** 이동 속도 배수(일반화) 설정 */
    public override bool SetMoveSpeedNormalize(float val, bool changeAniSpeed)
    {
        if (base.SetMoveSpeedNormalize(val, changeAniSpeed))
        {
            // Animation speed follows the move multiplier only when the base accepted the value
            // and the caller asked for it.
            if (changeAniSpeed)
            {
                bsAnimation.ChangeAniSpeed(DefineGamePlay.ANIMATION_TYPE.MOVE, MoveSpeedNormalize);
            }

            return true;
        }

        return false;
    }

    /** 이동 전 위치로 근 */
    public void SetMovePrePostion()
    {
        transform.position = movePrePosition;
    }

    /** 아래로 떨어졌는지 확인. */

    public bool UpdateFall()
    {
        // At a height of -50 or below the unit counts as fallen. This check runs every tick, so
        // OnFall is called again on each tick the unit stays below.
        if (transform.position.y <= -50.0f)
        {
            OnFall();
            return true;
        }

        return false;
    }

    /** 스턴 발생시 호출. */
    public void CreateStunEffect()
    {
        effectPromise.ShowStunEffect(true);
    }

    /** 스턴 종료 시 호출. */
    public void EndStun()
    {
        effectPromise.ShowStunEffect(false);
    }

    /** 불바닥 생성 */
    public void CreateFloorCoveredWithOilPaper(
        BSSkill bsSkill,
        int effectID,
        float totalTime,
        float createCyclicTime,
        float colliderCyclicTime)
    {
        // Ignored while the floor is still running from an earlier call.
        floor.Start(bsSkill, effectID, totalTime, createCyclicTime, colliderCyclicTime);
    }

    /** 지정한 애니메이션 커브 값으로 계산한 루트 모션 적용. */
    public void SetAniCurveFromCurSkill(BSSkill bsSkill)
    {
        int aniCurveID = bsSkill.DBSkill.AniCurve_ID;

        FLAniCurveData aniCurveData = FLAniCurveMgr.Instance.Find(aniCurveID);

        // A curve id with no data clears any running curve process.
        if (aniCurveData != null)
        {
            aniCurveProcess = new FLAniCurveProcess(aniCurveData, true);
        }
        else
        {
            aniCurveProcess = null;
        }
    }

    public void SetAniCurve(int aniCurveID)
    {
        FLAniCurveData aniCurveData = FLAniCurveMgr.Instance.Find(aniCurveID);

        if (aniCurveData != null)
        {
            aniCurveProcess = new FLAniCurveProcess(aniCurveData, true);
        }
        else
        {
            aniCurveProcess = null;
        }
    }

    /** 애니메이션 커브 값으로 계산한 루트 모션 체크해서 적용. */
    public bool UpdateAniCurve()
    {
        // The curve advances with Time.deltaTime. While its update returns true, the flags pick
        // the motion: both flags move by curve Y and Z, Z alone uses the gravity value for Y, Y
        // alone moves only vertically, and neither flag moves nothing but still returns true.
        // Returns false when the update returns false or no curve is set.
        if (aniCurveProcess != null)
        {
            float followZ = 0;
            float followY = 0;
            if (aniCurveProcess.Update(Time.deltaTime, ref followZ, ref followY))
            {
                if (aniCurveProcess.CurveData.isUseaniCurveFleeY
                    && aniCurveProcess.CurveData.isUseaniCurveFleeZ)
                {
                    MoveAny(0, followY, followZ, 0, Space.Self, false);
                }
                else if (aniCurveProcess.CurveData.isUseaniCurveFleeZ)
                {
                    MoveAny(0, GetGravityValue(), followZ, 0, Space.Self, false);
                }
                else if (aniCurveProcess.CurveData.isUseaniCurveFleeY)
                {
                    MoveAny(0, followY, 0, 0, Space.Self, false);
                }

                return true;
            }

            return false;
        }

        return false;
    }

    /** 제어 상태 설정. */
    public void SetCondition(DefineGamePlay.UNIT_CONDITION_TYPE conditionType)
    {
        // Bits are indexed by the enum's integer value.
        conditionMask.SetBit((int)conditionType);
    }

    /** 제어 상태 해제. */
    public void ClearCondition(DefineGamePlay.UNIT_CONDITION_TYPE conditionType)
    {
        conditionMask.ClearBit((int)conditionType);
    }

    /** 제어 상태 모두 해제. */
    public void ClearCondition()
    {
        conditionMask.Clear();
    }

    /** 제어 상태 확인. */
    public bool CheckCondition(DefineGamePlay.UNIT_CONDITION_TYPE conditionType)
    {
        return conditionMask.TestBit((int)conditionType);
    }

    /** 제어 상태 확인. */
    public bool CheckCondition(DefineGamePlay.UNIT_CONDITION_MASK_TYPE conditionType)
    {
        // Mask overload: returns true if any bit of the given mask is set.
        return conditionMask.TestAny((int)conditionType);
    }

    public bool CheckConditionInvincible()
    {
        if (CheckCondition(DefineGamePlay.UNIT_CONDITION_MASK_TYPE.INVINCIBLE))
        {
            return true;
        }

        return false;
    }

    public bool CheckDead()
    {
        // Calls OnDead every time it finds HP at or below zero, including repeated calls after
        // death.
        if (CurHitPoint <= 0)
        {
            OnDead();
            return true;
        }

        return false;
    }
    /** 보여지거나 안보여지게 함. */
    public override void Disappear(bool isShow)
    {
        // In story mode, hiding is refused once the stage is cleared, so units stay visible;
        // showing still goes through.
        if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY)
        {
            if (!isShow)
            {
                if (NGCInGameStoryModeMgr.Instance.IsStageClear)
                {
                    return;
                }
            }
        }

        // Only renderers whose own game object is active are toggled, while hit colliders are
        // toggled in every case.
        for (int i = 0; i < rendereres.Length; i++)
        {
            if (rendereres[i].gameObject.activeSelf)
            {
                rendereres[i].enabled = isShow;
            }
        }

        foreach (ComBSUnitHitCollider iter in comHitColliders)
        {
            iter.collider.enabled = isShow;
        }
    }

    /** 렌더러 하나 보여주거나 보여주지 않게 합니다. */
    public void ShowRenderer(int rendererPos, bool isShow)
    {
        // Toggles one renderer by index, but every hit collider follows isShow, not just one
        // linked to that renderer.
        if (rendereres.Length > 0 && rendererPos < rendereres.Length)
        {
            if (rendereres[rendererPos].gameObject.activeSelf)
            {
                rendereres[rendererPos].enabled = isShow;
            }
        }

        foreach (ComBSUnitHitCollider hitCollider in comHitColliders)
        {
            hitCollider.collider.enabled = isShow;
        }
    }

    private void RMSDestroyEffect(FLComEffectProcessNor effect)
    {
        // Removes only the first matching entry and does not destroy the effect.
        for (int i = 0; i < haveEffectList.Count; i++)
        {
            if (haveEffectList[i] == effect)
            {
                haveEffectList.RemoveAt(i);
                break;
            }
        }
    }

    // animationEvent와 연동됨
    private void RMSHideRenderer(int rendererPos)
    {
        ShowRenderer(rendererPos, false);
    }

    // animationEvent와 연동됨
    private void RMSShowRenderer(int rendererPos)
    {
        ShowRenderer(rendererPos, true);
    }

    public void ClearEffect()
    {
        foreach (FLComEffectProcessNor effect in haveEffectList)
        {
            // Null entries, including destroyed Unity objects, are skipped before the list is
            // emptied.
            if (effect != null)
            {
                effect.DestoryImmediately();
            }
        }

        haveEffectList.Clear();
    }

    public void AddEffect(FLComEffectProcessNor effect)
    {
        haveEffectList.Add(effect);
    }

    /** 이동 전 위치로 돌림. */
    public void RevetPrePosition()
    {
        // Restores m_PrePos from the base object, which is separate from the movePrePosition used
        // by SetMovePrePostion. The controller is disabled and re-enabled before the position is
        // written.
        charaController.enabled = false;
        charaController.enabled = true;
        transform.position = m_PrePos;
    }

    /** 이동 전 위치로 돌림 (y 좌표 제외) */
    public void RevetPrePositionXZ()
    {
        charaController.enabled = false;
        charaController.enabled = true;
        transform.position = new Vector3(m_PrePos.x, transform.position.y, m_PrePos.z);
    }
}
