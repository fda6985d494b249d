/*
 * Implements the monster unit and drives its spawn, FSM states, damage, death, tint and special
 * skills. OnAwake finds the NavMeshAgent, adds a visibility checker to the skinned mesh and
 * prepares the HP HUD. OnSpawn takes a spawn element, while SpawnForTool works without one; both
 * run OnResetData, then play BGM, apply the shader and DB tint, and register with the chain group
 * and path guide. OnResetData loads DB data, skills, boss conditions and status, starts the FSM in
 * idle or wait, and then scales the model, creates special skills and hides moles. At runtime,
 * ticks update skills and boss conditions, and the hit, fall, death and collision hooks switch FSM
 * states.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


[AddComponentMenu("BS/Object/ComBSMonster")]
public class ComBSMonster : ComBSUnit
{
    // 몬스터 FSM 상태 ID (ChangeState(int) 에 그대로 넘기므로 int 상수; BS_MONSTER_GEN_FSM_STATE_TYPE_ID 참고)
    public class StateType
    {
        public const int STATE_DIE          = (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.DIE;
        public const int STATE_DISAPPEAR    = (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.DISAPPEAR;
        public const int STATE_DELAY        = (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.DELAY;
        public const int STATE_GUARD        = (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.GUARD;
        public const int STATE_OBSERVE      = (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.OBSERVE;
        public const int STATE_WAIT         = (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.WAIT_GAMECLEAR_PROC;
        public const int STATE_KEEP_DISTANCE = (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.BACKDOWN_MOVE;    // 거리 유지 = 뒤로 물러남 (추정)
        public const int STATE_DIE_CLEAR    = (int)DefineGamePlay.BS_MONSTER_GEN_FSM_STATE_TYPE_ID.END + 1;    // 몬스터 FSM 에 없는 상태: 값은 근거 없음
    }

    /// <summary>
    /// Compared in SetHideOnMole, where six mole types spawn invincible with their hit colliders
    /// turned off.
    /// </summary>
    public DefineGamePlay.MONSTER_TYPE      monTypeID;
    /// <summary>
    /// Its m_IsNotMove and m_IsNotAttack flags are cleared in OnSpawn. SpawnForTool reads
    /// m_IsNotMove to zero the move speed, and StopAIFromViewMons sets m_IsNotAttack.
    /// </summary>
    public NGCMonDataEtc                    monDataEtc;
    public BSChainInfo                      chainInfo;

    /// <summary>
    /// Lerp factor per second for UpdateRotateIdle. It is multiplied by Time.deltaTime, so at 0.8
    /// and 60 fps each frame closes about 1.3% of the remaining angle.
    /// </summary>
    public float rotateSpeedToEnemy = 0.8f;

    /// <summary>
    /// Read by SetSpecialSkill. DESCENT and DASH entries create one helper each, a repeated entry
    /// is ignored, and any other value has no effect.
    /// </summary>
    public List<DefineNGCGamePlay.MONSTER_SPECIAL_SKILL> useSpecSkillList = new List<DefineNGCGamePlay.MONSTER_SPECIAL_SKILL>();
    //////////////////////////////////////////////////////////////// Property
    #region Public Property
    public bool GameClearProc
    {
        get { return gameClearProc; }
        set { gameClearProc = value; }
    }

    public NGCDBMonster DBMonster
    {
        get { return dbMonster; }
        set { dbMonster = value; }
    }

    public NavMeshAgent NaviAgent
    {
        get { return naviAgent; }
        set { naviAgent = value; }
    }

    public ComBSUIHudHP HudHP{ get{ return hudHP; } }
    public ComBSCheckVisible CheckVisible{ get{ return checkVisible; } }
    public bool IsStageClearWhenDead{ get{ return isStageClearWhenDead; } }
    public NGCMonAI MonAI{ get{ return monAI; } }
    public NGCMonData MonData{ get{ return monData; } }
    public NGCMonsterSkill MonSkill{ get{ return monSkill; } }
    public NGCMonAIBossChangeCond BossChangeCond { get { return bossChangeCond; } }
    public float SpawnTime{ get{ return spawnTime; } set{ spawnTime = value; } }
    public Color OrginColor { get { return orginColor; } }
    public BSMonsterDescent SpecialSkillDescent { get { return specSkillDescent; } }
    public BSMonsterDash SpecialSkillkDash { get { return specSkillDash; } }

    #endregion
    //////////////////////////////////////////////////////////////// Protected, Private Variable
    #region Protected, Private Variable
    protected NGCDBMonster          dbMonster;
    protected NGCMonData            monData;
    protected NGCMonAI              monAI;
    protected NGCMonAIBossChangeCond bossChangeCond;
    
    /// <summary>
    /// This default instance is used only when there is no spawn element. OnResetData replaces it
    /// with the spawn element's prepared skill object when one exists.
    /// </summary>
    protected NGCMonsterSkill       monSkill = new NGCMonsterSkill();
    
    protected NavMeshAgent          naviAgent;
    protected ComBSCheckVisible     checkVisible;

    /// <summary>
    /// Copied from the spawn element on reset. In the tool path it is left as it was.
    /// </summary>
    protected bool                  isStageClearWhenDead;

    /// <summary>
    /// Set to -1 when the monster starts idle, or to Time.time when the DB SPAWN_OFF flag makes it
    /// start in the wait state.
    /// </summary>
    protected float                 spawnTime;

    private BSMonsterDescent        specSkillDescent;
    private BSMonsterDash           specSkillDash;

    /// <summary>
    /// changeColorDamping, isChangeColor and both colors are the state of the tint lerp run in
    /// Update. SetTargetColorMaterial sets them and OnResetData clears the flag.
    /// </summary>
    private float                   changeColorDamping;
    private bool                    isChangeColor;
    private Color                   targetColorToSkinnMat;
    private Color                   curColorToSkinnMat;

    /// <summary>
    /// The first skinned renderer's material color after SetOriginColorFromDB, including any RGB
    /// override from the DB.
    /// </summary>
    private Color                   orginColor;

    /// <summary>
    /// The localScale saved by ApplyScale just before the DB size rate replaces it. OnDespawn
    /// restores it.
    /// </summary>
    private Vector3                 curScale;

    public Vector3                  testMovePos;

    private bool                    gameClearProc;

    #endregion

    /// <summary>
    /// Monsters report that they can attack in every state. Stopping attacks goes through
    /// monDataEtc.m_IsNotAttack instead.
    /// </summary>
    public override bool CanAttack() // can Attack return true, do not can return false
    {
       return true;        
    }
    //////////////////////////////////////////////////////////////// Init mone-behaviour
    #region Protected Init, OnStart, Update
    protected override bool OnAwake()
	{
        bsOBType = DefineGamePlay.BS_OBJECT_TYPE.MONSTER;

        naviAgent = gameObject.GetComponent<NavMeshAgent>();
        if (naviAgent == null) return false;
        // A walkable mask of 1 sets only bit 0, which limits the agent to NavMesh area 0.
        naviAgent.walkableMask = 1;

        /// Set characheckver
        SkinnedMeshRenderer _smr = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
        if( _smr != null )
            checkVisible = _smr.gameObject.AddComponent<ComBSCheckVisible>();

        if (!base.OnAwake()) return false;

        // These effect checks come after base.OnAwake, so both must already be configured once the
        // base awake has run.
        if (effectInfo.createaAbsorbStandardGO == null) return false;
        if (effectInfo.dieEffectID <= 0) return false;


        // The HUD is looked up only if none is assigned yet. It is initialized with false, and
        // OnResetData later sets its visibility and HP.
        if (hudHP == null)
        {
            hudHP = gameObject.GetComponent<ComBSUIHudHP>();
            if (hudHP != null)
            {

                hudHP.Initialize(false);
            }
        }

        // With automatic play off, no default clip starts by itself, and animations play only when
        // the code starts them.
        bsAnimation.animationGameObject.animation.playAutomatically = false;

        GameClearProc = false;

        return true;
    }

    /// <summary>
    /// There are two data sources. A spawn element supplies the DB row, level, stage-clear flag,
    /// boss conditions and an already prepared skill object. Without one, skills and, for bosses,
    /// the boss change conditions are built from a dbMonster that must already be set. A failed
    /// init returns false before the base reset runs.
    /// </summary>
    protected override bool OnResetData()
    {   
        if (spawnElement != null)
        {
            dbMonster = spawnElement.MonInfo.dbMonster;
            
            Level = spawnElement.level;
            isStageClearWhenDead = spawnElement.isStageClearWhenDead;
            bossChangeCond = spawnElement.BossChangeCond;
            monSkill = spawnElement.MonSkill;
        }
        else
        {   // Tool
            // Skill inint
            if (!monSkill.InitializeInSpawn(dbMonster, BSSkillMgr.Instance)) return false;

            if (dbMonster.IS_BOSS)
            {
                bossChangeCond = new NGCMonAIBossChangeCond();
                if (!bossChangeCond.InitializeInSpawn(dbMonster, monSkill)) return false;
            }
        }

        // The skill object is bound to this unit and published as unitSkill, and a new AI is
        // created, all before base.OnResetData runs. Boss conditions get their owner only after
        // the base reset.
        monSkill.InitializeInComMon(this);
        unitSkill = monSkill;
        
        monAI = new NGCMonAI();
        monAI.Initialize(this);

        if (!base.OnResetData()) return false;

        if (bossChangeCond != null)
            bossChangeCond.InitializeInComMon(this);

        // The spawn element's status object replaces whatever status the base reset left.
        if (spawnElement != null)
            unitStatus = spawnElement.MonInfo.status;


        // With a spawn element, max HP always comes from the status. In the tool path it is only
        // filled when it is 0, so a preset value such as 500 is kept. Either way the monster then
        // starts at full HP.
        if (spawnElement != null || maxHitPoint == 0)
            maxHitPoint = unitStatus.MaxHP;

        curHitPoint = maxHitPoint;
        unitStatus.SetUnit(this);
        unitStatus.Refresh();

        // 코스튬 초기에 일시적인 버프 제거
        unitStatus.DelOverlapPerAll();

        // Resets the HUD for a new life: enabled but hidden, and filled to full HP without the
        // last argument's effect.
        if (hudHP != null)
        {
            hudHP.SetDisable(false);
            hudHP.SetVisible(false);
            hudHP.SetHP(CurHitPoint, maxHitPoint, false);
        }

        // The FSM is started here, before the first ChangeState call below.
        comMyFsm.StartFSM();

        // With SPAWN_OFF false the monster goes straight to idle and spawnTime is -1. With
        // SPAWN_OFF true it waits and records the spawn time, which boss conditions can check
        // through the SPAWN_TIME condition in OnTick.
        if (!dbMonster.SPAWN_OFF)
        {
            MyFsm.Fsm.ChangeState((int)DefineNGCGamePlay.BS_MFSM_TYPE.TYPE_STATE_IDLE, null, false, false);

            spawnTime = -1;
        }
        else
        {
            MyFsm.Fsm.ChangeState((int)DefineNGCGamePlay.BS_MFSM_TYPE.TYPE_STATE_WAIT, null, false, false);
            
            spawnTime = Time.time;
        }

        // Clears the death flag and stops any pending tint lerp.
        isDead = false;
        
        isChangeColor = false;

        // Saves the current scale, then applies SIZE_RATE on all three axes. A rate of 1.5 gives
        // (1.5, 1.5, 1.5) whatever the prefab's scale was.
        ApplyScale();

        SetSpecialSkill();

        SetHideOnMole();

        return true;
    }

    /// <summary>
    /// For the six Mon_Mole_A types, sets the INVINCIBLE condition and disables every hit collider.
    /// Any other type is left unchanged.
    /// </summary>
    public void SetHideOnMole()
    {
        if (monTypeID == DefineGamePlay.MONSTER_TYPE.Mon_Mole_A_01 ||
            monTypeID == DefineGamePlay.MONSTER_TYPE.Mon_Mole_A_02 ||
            monTypeID == DefineGamePlay.MONSTER_TYPE.Mon_Mole_A_03 ||
            monTypeID == DefineGamePlay.MONSTER_TYPE.Mon_Mole_A_04 ||
            monTypeID == DefineGamePlay.MONSTER_TYPE.Mon_Mole_A_05 ||
            monTypeID == DefineGamePlay.MONSTER_TYPE.Mon_Mole_A_06)
        {
            SetCondition(DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE);
            foreach (ComBSUnitHitCollider hitCollider in ComHitColliders)
            {
                hitCollider.collider.enabled = false;
            }
        }
    }

    /// <summary>
    /// A forward call overwrites curScale with the scale it finds at that moment, and a revert
    /// restores that saved value. Forward and revert calls therefore need to alternate to return to
    /// the prefab scale.
    /// </summary>
    private void ApplyScale(bool isRevert = false)
    {
        if (isRevert)
        {
            transform.localScale = curScale;
        }
        else
        {
            curScale = transform.localScale;
            transform.localScale = new Vector3(dbMonster.SIZE_RATE, dbMonster.SIZE_RATE, dbMonster.SIZE_RATE);
        }
    }

    /// <summary>
    /// The null checks create each helper once per component, so a later respawn keeps the existing
    /// DESCENT or DASH helper instead of building a new one.
    /// </summary>
    private void SetSpecialSkill()
    {
        foreach (var item in useSpecSkillList)
        {
            if (item == DefineNGCGamePlay.MONSTER_SPECIAL_SKILL.DESCENT && specSkillDescent == null)
            {
                specSkillDescent = new BSMonsterDescent();
                specSkillDescent.Initialize(this);
                
            }
            else if(item == DefineNGCGamePlay.MONSTER_SPECIAL_SKILL.DASH && specSkillDash == null)
            {
                specSkillDash = new BSMonsterDash();
                specSkillDash.Initialize(this);
            }
        }
    }

    #endregion
    //////////////////////////////////////////////////////////////// Override
    #region Override
    protected override void OnBeAttacked(ComBSObject attker)
    {
        MonAI.ResetBackMVCoolTimeInHit();

        base.OnBeAttacked(attker);

        comBSShaderHit.enabled = true;
    }
    
    /// <summary>
    /// Each HP change forces an update of the boss change conditions. For boss monsters it also
    /// pushes the current and max HP to the boss gauge.
    /// </summary>
    protected override void OnChangeHP(int changeHP)
	{
        if (bossChangeCond != null)
		{
            bossChangeCond.UpdateForce();
        }

        // 보스몬스터면 보스 HUD에 게이지 표시.
        if (dbMonster.IS_BOSS)
           NGCUIInGamePanelPlay.root.SetBossHP(curHitPoint, maxHitPoint);
    }

    /// <summary>
    /// isFall is set even for a unit that is already dead. A living unit is switched to the air-die
    /// state and then killed through OnDead.
    /// </summary>
    protected override void OnFall()
    {
        isFall = true;

        // 현재 상태가 죽은상태가 아니면서, 낙하 
        if (!IsDead)
        {
            comMyFsm.Fsm.ChangeState((int)DefineNGCGamePlay.BS_MFSM_TYPE.TYPE_STATE_AIR_DIE);
            OnDead(); // 죽음
        }
    }

    /// <summary>
    /// When the unit hits the NavMesh while moving up, an attack is cut to wait and groggy is cut
    /// to groggy end. Any other state is left alone.
    /// </summary>
    protected override void OnCollideNavWhenMoveUp()
    {
        if (comMyFsm.Fsm.CurState.TypeID == (int)DefineNGCGamePlay.BS_MFSM_TYPE.TYPE_STATE_ATTACK)
            comMyFsm.Fsm.ChangeState((int)DefineNGCGamePlay.BS_MFSM_TYPE.TYPE_STATE_WAIT);
        else if (comMyFsm.Fsm.CurState.TypeID == (int)DefineNGCGamePlay.BS_MFSM_TYPE.TYPE_STATE_GROGGY)
            comMyFsm.Fsm.ChangeState((int)DefineNGCGamePlay.BS_MFSM_TYPE.TYPE_STATE_GROGGY_END);
    }

    /// <summary>
    /// In world-boss mode a boss skips normal death and only enters the game-clear die state.
    /// Otherwise a die motion is chosen unless the current attack skill keeps its animation until
    /// the end, and then base.OnDead runs and the HUD shows zero. Any boss death makes the main
    /// player invincible.
    /// </summary>
    protected override void OnDead()
	{
        if (NGCGameDocument.Instance.PlayMode != NGCGameDocument.PLAY_MODE.WORLD_BOSS || !DBMonster.IS_BOSS)
        {
            bool keep = false;

            // keep is true only while attacking with a current skill whose Is_Keep_Animation is
            // DIE_UNTIL_ANIMATION_END. In that case no die state is set here.
            if (comMyFsm.Fsm.CurState.TypeID == (int)DefineNGCGamePlay.BS_MFSM_TYPE.TYPE_STATE_ATTACK)
            {
                if (unitSkill.CurSkill != null &&
                    unitSkill.CurSkill.DBSkill.Is_Keep_Animation == (int)DefineNGCGamePlay.KEEP_ANIMATION_TYPE.DIE_UNTIL_ANIMATION_END)
                {
                    keep = true;
                }
            }

            if (!keep)
            {
                // The motion type comes from the DB, but a death from damage over time always uses
                // the animation-only motion. Types other than the two handled below change no
                // state here.
                DefineGamePlay.BS_MONSTER_DIE_MOTION_TYPE deadMotionType = (DefineGamePlay.BS_MONSTER_DIE_MOTION_TYPE)DBMonster.DIE_MOTION_TYPE;
                if (IsDeadByDotDmg)
                    deadMotionType = DefineGamePlay.BS_MONSTER_DIE_MOTION_TYPE.DIE_ONLY_ANIMATION;

                switch (deadMotionType)
                {
                    case DefineGamePlay.BS_MONSTER_DIE_MOTION_TYPE.DIE_ONLY_ANIMATION:
                        // The body collider is disabled only when the state change succeeds.
                        if (comMyFsm.Fsm.ChangeState((int)DefineNGCGamePlay.BS_MFSM_TYPE.TYPE_STATE_AIR_DIE))
                        {
                            collider.enabled = false;
                        }
                        break;
                    case DefineGamePlay.BS_MONSTER_DIE_MOTION_TYPE.DIE_TO_USE_ANICURVE:
                        {
                            // The direction points from the main player to this monster and is
                            // normalized before it goes into the state arguments together with
                            // 100601.
                            Vector3 dir = transform.position - ComBSMainPlayer.root.transform.position;
                            dir.Normalize();

                            var args = new BSStateDieToUseAnicurveArgs(dir, 100601);
                            if (comMyFsm.Fsm.ChangeState((int)DefineGamePlay.BS_MFSM_TYPE.TYPE_STATE_DIE_TO_USE_ANICURVE, args, false, false))
                            {
                                collider.enabled = false;
                            }
                        }
                        break;
                }
            }
            
            base.OnDead();

            if (hudHP != null)
            hudHP.SetHP(0, maxHitPoint, true);

            // In the tool path (no spawn element) the hit text HUD is destroyed and its reference
            // cleared.
            if (spawnElement == null && hitText != null)
            {
                hitText.HudText.Destory();
                hitText = null;
            }
        }
        else
        {
            comMyFsm.Fsm.ChangeState((int)DefineNGCGamePlay.BS_MFSM_TYPE.TYPE_STATE_GAMECLEAR_DIE);
        }

        if (DBMonster.IS_BOSS)
            ComBSMainPlayer.root.BSCharacter.SetCondition(DefineGamePlay.UNIT_CONDITION_TYPE.INVINCIBLE);
    }

    /// <summary>
    /// Runs the base tick first, then lets the boss conditions check the spawn-time condition, then
    /// advances the monster's skills by the elapsed time.
    /// </summary>
    protected override void OnTick( float elapsedTime, object args )
    {
        base.OnTick( elapsedTime, args );

        // 스폰후 시간이 지난 됐는지 체크 후 상태 전환
        if( bossChangeCond != null )
            bossChangeCond.Update( elapsedTime, false, NGCMonAIBossChangeElem.CHECK_CONDITION_TYPE.SPAWN_TIME );

        monSkill.Update( elapsedTime );
    }

    // ver3.8 몬스터 HP 회복 공식 변경
    protected override int CalcRestoreHP()
    {
        // The result is GAIN_CON times (1 + status restore rate) times (1 + buff rate). If the
        // rate helpers return 0.2 and 0.5, a GAIN_CON of 10 gives 10 × 1.2 × 1.5 = 18. The cast
        // truncates toward zero.
        int restoreHP = dbMonster.GAIN_CON;

        int result = (int)((float)restoreHP * (1 + unitStatus.Status.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.RESTORE_LIFE_PER_SECOND_PER)) * (1 + unitStatus.RestoreLifeBuffMultipleToRate));

        return result;
    }

    #endregion
    //////////////////////////////////////////////////////////////// Unity Life cycle
    #region MonoBehaviour
	private void Awake()
	{
        // A failed OnAwake is reported as a fatal client error carrying this GameObject, and the
        // method returns.
        if (!OnAwake())
        {
            NGCErrorCodeMgr.Instance.ProcessClientFatalError( (int)DefineError.ERROR_NO.ON_AWAKE_MONSTER, this.gameObject );
            return;
        }
	}

    private void Start()
    {
        // Unity's Start only forwards to OnStart.
        OnStart();
    }

    private void Update()
    {
        // Each frame moves the tint by a factor of damping × deltaTime. With damping 5 at 60 fps
        // that closes about 8% of the remaining gap per frame, and a factor of 1 or more jumps
        // straight to the target. The lerp stops once the colors compare equal.
        if (isChangeColor)
        {
            curColorToSkinnMat = Color.Lerp( curColorToSkinnMat, targetColorToSkinnMat, changeColorDamping * Time.deltaTime );
            SetColorMaterial( curColorToSkinnMat );

            if( curColorToSkinnMat == targetColorToSkinnMat )
            {
                isChangeColor = false;
            }
        }
    }

    public void UpdateRotateIdle()
    {
        // Requires enemy to be set. The monster turns toward it gradually, using
        // rotateSpeedToEnemy as the per-second lerp factor.
        Quaternion quater = SolriRel.MyMath.GetLookQuaternionFromObjectToOjbect(transform,enemy.transform);
        transform.rotation = Quaternion.Lerp(transform.rotation, quater, rotateSpeedToEnemy * Time.deltaTime);
    }

    /// <summary>
    /// After the base computes MoveSpeed, the NavMeshAgent's speed and acceleration are both set to
    /// it. The method returns true whatever the base returned.
    /// </summary>
    public override bool SetMoveSpeedNormalize(float val, bool changeAniSpeed)
    {
        base.SetMoveSpeedNormalize(val, changeAniSpeed);

        naviAgent.speed         = MoveSpeed;
        naviAgent.acceleration  = MoveSpeed;

        return true;
    }

    public void SetStateIdle()
    {
        MyFsm.Fsm.ChangeState( (int)DefineGamePlay.BS_MFSM_TYPE.TYPE_STATE_IDLE );
    }
    
    /// <summary>
    /// Each call scans the tagged GameObjects, which Unity returns only when active, and skips any
    /// that lack this component.
    /// </summary>
    public static List<ComBSMonster> GetMonsters()
    {
        GameObject[] arrMonster = GameObject.FindGameObjectsWithTag(DefineSystem.TAG_MONSTER);
        List<ComBSMonster> listMonster = new List<ComBSMonster>();

        foreach (GameObject obj in arrMonster)
        {
            ComBSMonster comMonster = obj.GetComponent<ComBSMonster>();
            if (comMonster != null)
            {
                listMonster.Add(comMonster);
            }
        }
        return listMonster;
    }

    /// <summary>
    /// Without a spawn element the HUD is destroyed and the reference cleared. With one it is only
    /// disabled, and OnResetData re-enables it on the next reset.
    /// </summary>
    public void DestoryHudHP()
    {
        if (spawnElement == null)
        {
            if (hudHP != null)
            {
                hudHP.Destroy();
                hudHP = null;
            }
        }
        else
        {
            if (hudHP != null)
                hudHP.SetDisable(true);
        }
    }

    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // Forwards every controller hit to the current FSM state. The dash helper is told about a
        // wall only while it is in DASH progress and the hit object is on the WALL or TRAP_WALL
        // layer.
        MyFsm.Fsm.CurState.TriggerEnter(hit.collider);

        if (specSkillDash != null)
        {
            if (hit.gameObject.layer == (int)DefineGamePlay.BS_LAYER.WALL ||
                hit.gameObject.layer == (int)DefineGamePlay.BS_LAYER.TRAP_WALL)
            {
                if (specSkillDash.ProgressType == BSMonsterDash.PROGRESS_TYPE.DASH)
                {
                    specSkillDash.ColliderWall();
                }
            }
        }
    }

    #endregion
    //////////////////////////////////////////////////////////////// Public Interface
    #region Public Interface
    protected void OnSpawn(object obj)
    {
        spawnElement = (BSComSpawnElement)obj;

        monDataEtc.m_IsNotMove      = false;
        monDataEtc.m_IsNotAttack    = false;

        OnResetData();

        ComBSCharacter bsCha = ComBSMainPlayer.root.BSCharacter;
        if (dbMonster.MONSTER_BGM_ID > 0)
        {
            bsCha.comBGMSound.PlayGameSound(dbMonster.MONSTER_BGM_ID);
        }

        if (dbMonster.IS_BOSS)
        {
            NGCDBMonsterBoss dbMonsterBoss = dbMonster as NGCDBMonsterBoss;
            if (dbMonsterBoss != null)
                NGCUIInGamePanelPlay.root.ShowBoss( SolriRel.FLLocalizeMgr.Instance.Find( dbMonsterBoss.NAME_TEXT_ID ), curHitPoint, maxHitPoint, dbMonsterBoss.HP_LAYER, dbMonsterBoss.SPAWN_NOTICE );
        }

        ApplyShader();
            
        SetOriginColorFromDB();

        // Chain
        BSMonsterChainGroupMgr.Instance.AddChain( dbMonster.CHAIN_GROUP, dbMonster.CHANI_MATERIAL_ID, this.gameObject );

        // Guide
        PathGuideMgr.Instance.AddPoint( this.gameObject );
    }

    /// <summary>
    /// Restores the scale saved at reset. In defense mode every despawn adds one kill.
    /// </summary>
    public void OnDespawn()
    {
        ApplyScale(true);

        if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.DEFENSE)
        {
            NGCInGameDefenseModeMgr.Instance.AddKillCount();
        }
    }

    /// <summary>
    /// Follows the same order as OnSpawn but with no spawn element and no boss panel, so
    /// OnResetData takes the tool path. It also applies the not-move flag by setting the speed to
    /// zero.
    /// </summary>
    public void SpawnForTool()
    {
        OnResetData();

        ComBSCharacter bsCha = ComBSMainPlayer.root.BSCharacter;
        if (dbMonster.MONSTER_BGM_ID > 0)
        {
            bsCha.comBGMSound.PlayGameSound(dbMonster.MONSTER_BGM_ID);
        }

        ApplyShader();

        SetOriginColorFromDB();

        if (monDataEtc.m_IsNotMove)
            SetMoveSpeedNormalize(0.0f);

        // Chain
        BSMonsterChainGroupMgr.Instance.AddChain(dbMonster.CHAIN_GROUP, dbMonster.CHANI_MATERIAL_ID, this.gameObject);

        // Guide
        PathGuideMgr.Instance.AddPoint(this.gameObject);
    }

    /// <summary>
    /// Reads the first skinned renderer's color. With IS_APPLY_RGB it writes the DB RGB while
    /// keeping the existing alpha, then re-reads the result as the origin color.
    /// </summary>
    private void SetOriginColorFromDB()
    {
        // DB에 설정된 색상이 있으면 갱신.
        orginColor = GetColorMaterial();
        if (dbMonster.IS_APPLY_RGB)
        {
            SetColorMaterial(new Color(dbMonster.RGB.r, dbMonster.RGB.g, dbMonster.RGB.b, orginColor.a));
            orginColor = GetColorMaterial();
        }
    }

    public override bool Attack(ComBSObject dest, BSSkill bsSkill)
    {
        // A character takes the computed damage: HP change first, then the hit reaction, then the
        // HUD text. A defense tower gets a hit reaction with 0 damage. Other types are ignored,
        // and the method always returns true.
        if (dest.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
        {
            var comUnit = dest as ComBSUnit;
            if (comUnit != null)
            {
                int iOutDamage = 0;

				// ver3.6 몬스터 공격시 데미지 계산
			    CalcDamage(comUnit, bsSkill, 0.0f, ref iOutDamage);
                dest.ChangeHitPoint( -iOutDamage, false );

                dest.BeAttacked(iOutDamage, this);

			    NGCUIInGamePanelPlay.CreateHudTextOwnDmg(comUnit, iOutDamage);
            }
        }
        else if (dest.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.DEFENSE_TOWER)
        {
            var comDefTowerObj = dest as ComBSDefenseTowerObject;
            comDefTowerObj.BeAttacked(0, this);
        }

        return true;
    }

    /// <summary>
    /// Only a character target gets a value, so outDamage is left untouched for any other target.
    /// Defense is the default-status defense plus the equipment values from NGCCharacterMgr, scaled
    /// by buff rates. Attack is the monster's stat plus its totem stat, scaled by the skill's
    /// ATTK_POWER_RATE. Each attack is reduced by defense, varied randomly by D_RANGE, and floored
    /// at 1.
    /// </summary>
    public void CalcDamage(ComBSObject dest, BSSkill bsSkill, float dotRate, ref int outDamage)
    {
        ComBSUnit destUnit = dest as ComBSUnit; 

        if (destUnit != null && destUnit.BSOBType == DefineGamePlay.BS_OBJECT_TYPE.CHARCTER)
        {
            NGCStatus defStatus = destUnit.UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT);
            NGCStatus cashBuffStatus = destUnit.UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.CASH_BUFF);

            // 캐릭터가 가진 방어력
            float FinalDefense = defStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_DEFENSE);
            float FinalMDefense = defStatus.GetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_DEFENSE);

            // Walks every equip type from ARMOR up to WEAPON inclusive and skips empty slots.
            for (int i = (int)DefineNGCGamePlay.EQUIP_TYPE.ARMOR; i <= (int)DefineNGCGamePlay.EQUIP_TYPE.WEAPON; ++i)
            {
                // 장비 방어력
                NGCItemEquip item = NGCCharacterMgr.Instance.ChaEquip.GetEquipItem((DefineNGCGamePlay.EQUIP_TYPE)i);
                if (item == null) continue;

                FinalDefense += item.PDefense;
                FinalMDefense += item.MDefense;
            }

            // 방어력 변경 버프(토템, 속성석, 소셜 게시물 공유 등)에 의한 증감량
            float defenceAddRate = destUnit.UnitStatus.DefenceBuffMultipleToRate;

            // 캐시 버프에 의한 변경분
            float cashDefenseAddRate = cashBuffStatus.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.CASH_BUFF_DEFENSE_PER);

            // A defense buff rate of 0.1 and a cash rate of 0.2 give a factor of 1.3 on both
            // defenses.
            float FinalAddRate = (1.0f + defenceAddRate + cashDefenseAddRate);

            FinalDefense *= FinalAddRate;
            FinalMDefense *= FinalAddRate;

            NGCStatus status = UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.DEFAULT);
            // 몬스터의 물리 공격력
            float monsterPAttack = status.GetValue(DefineNGCGamePlay.STATUS_TYPE.PHYSICAL_ATTACK)
                + status.GetValue(DefineNGCGamePlay.STATUS_TYPE.TOTEM_P_ATTACK);
            // 몬스터의 마법 공격력
            float monsterMAttack = status.GetValue(DefineNGCGamePlay.STATUS_TYPE.MAGICAL_ATTACK)
                + status.GetValue(DefineNGCGamePlay.STATUS_TYPE.TOTEM_M_ATTACK);

            // ver3.8 몬스터 스킬 테이블의 ATTK_POWER_RATE(공격력 비율) 컬럼값을 연동시킨다(예 : 1, 0.85) 
            NGCMonsterSkillData monSkillData = monSkill.GetSkillData(bsSkill.DBSkill.ID);
            float attkPowerRate = 1.0f;
            // Without monster skill data for this skill ID, the rate stays 1 and the attacks are
            // used unchanged.
            if (monSkillData != null)
            {
                attkPowerRate = monSkillData.DBMonSkill.ATTK_POWER_RATE;
                monsterPAttack *= attkPowerRate;    // 몬스터가 가진 물리공격력에 비율을 곱해준다
                monsterMAttack *= attkPowerRate;    // 몬스터가 가진 마법공격력에 비율을 곱해준다
            }

			// 캐릭터 방어력에 의한 데미지적용된 몬스터 물리 공격력
            float realPDamage = monsterPAttack * (1 - FinalDefense / (FinalDefense + NGCDataMgr.Instance.DataVar.damageFormulaInfo.DefenseAddFactor));  
			// 캐릭터 방어력에 의한 데미지적용된 몬스터 마법 공격력
            float realMDamage = monsterMAttack * (1 - FinalMDefense / (FinalMDefense + NGCDataMgr.Instance.DataVar.damageFormulaInfo.DefenseAddFactor));

            float damage = (realPDamage + realMDamage);
            // D_RANGE is a fraction of the damage. For 100 damage, 0.1 gives a range of 90 to 110.
            float minRange = damage - (damage * dbMonster.D_RANGE);
            float maxRange = damage + (damage * dbMonster.D_RANGE);

            // Unity's float Random.Range picks a value between the min and max inclusive.
            damage = UnityEngine.Random.Range(minRange, maxRange);

            if (dotRate <= 0.0f)
            {
                // 1 : 깎인 값의 정수부분이라도 적용
                outDamage = (int)System.Math.Max(1, damage);
            }
            else
            {
                // 1 : 깎인 값의 정수부분이라도 적용
                outDamage = (int)System.Math.Max(1, damage);
            }

        }
    }

    /// <summary>
    /// Applies only to the BUMP_SPEC_SELF_RIM shader type. SHADER_ARG_1 is an index into
    /// rimInfoList, and the rim component is added only when rimInfoList holds more entries than
    /// that index.
    /// </summary>
    private void ApplyShader()
    {
        // Bump Spec Mask Self Illum Rim
        if (dbMonster.SHADER_TYPE == DefineNGCGamePlay.SHADER_TYPE.BUMP_SPEC_SELF_RIM)
        {
            int useRimProfileIdx = dbMonster.SHADER_ARG_1;
            if (rimInfoList.Count > useRimProfileIdx)
            {
                ComBSShaderRim rim = gameObject.AddComponent<ComBSShaderRim>();
                if (rim != null)
                {
                    rim.Initailize(this);
                }
            }
        }
    }

    /// <summary>
    /// Starts the lerp run by Update from curColor toward color at the given damping.
    /// </summary>
    public void SetTargetColorMaterial( Color color, Color curColor, float damping )
    {
        targetColorToSkinnMat = color;
        curColorToSkinnMat = curColor;
        changeColorDamping = damping;
        isChangeColor = true;
    }

    public void SetColorMaterial(Color color)
    {
        // Only the first skinned renderer is changed. In Unity, reading .material gives that
        // renderer its own material instance.
        skinnedRendereres[0].material.color = color;
    }

    public Color GetColorMaterial()
    {
        return skinnedRendereres[0].material.color;
    }

    /// <summary>
    /// Sets the same color on every renderer in rendereres, unlike the single-renderer setter
    /// above.
    /// </summary>
    public void SetColorMaterials( Color color )
    {
        foreach( var renderer in rendereres )
        {
            renderer.material.color = color;
        }
    }

    public void SetColorMaterials(List<Color> colorList)
    {
        // colorList is read by renderer index, so it needs at least as many entries as rendereres,
        // in the same order, such as the list GetColorMaterials returns.
        for (int i = 0; i < rendereres.Length; ++i)
        {
            rendereres[i].material.color = colorList[i];
        }
    }
    
    public List<Color> GetColorMaterials()
    {
        List<Color> listRes = new List<Color>();

        foreach (var renderer in rendereres)
        {
            listRes.Add(renderer.material.color);
        }

        return listRes;
    }

    public void SetSpecialAttackDescent(BSSkill bsSkill, int downAnicurveID, int downAniID, float followSpeed, float followTime, float targetOffsetDistance)
    {
        // This does nothing unless DESCENT was listed in useSpecSkillList when the skills were
        // set.
        if(specSkillDescent != null)
            specSkillDescent.Start(bsSkill, downAnicurveID, downAniID, followSpeed, followTime, targetOffsetDistance);
    }

    public void SetSpecialAttackDash(BSSkill bsSkill, int dashAnimationID , int endAnimationID, int effectID)
    {
        // This does nothing unless DASH was listed in useSpecSkillList when the skills were set.
        if (specSkillDash != null)
            specSkillDash.Start(bsSkill, dashAnimationID, endAnimationID, effectID);
    }

    public static void StopAIFromViewMons()
    {
        // For every tagged monster: block attacks, zero the agent's speed and acceleration, stop
        // the agent, force the wait state, then stop the FSM. A disabled agent is enabled just
        // long enough to call Stop and then disabled again.
        GameObject[] _arrMons = GameObject.FindGameObjectsWithTag(DefineSystem.TAG_MONSTER);
        foreach( var mons in _arrMons )
        {
            ComBSMonster _monster = mons.GetComponent<ComBSMonster>();
            if( _monster != null )
            {
                _monster.monDataEtc.m_IsNotAttack = true;
                _monster.NaviAgent.acceleration = 0;
                _monster.NaviAgent.speed = 0;
                if( _monster.NaviAgent.enabled == true ) 
                    _monster.NaviAgent.Stop();
                else
                {
                    _monster.NaviAgent.enabled = true;
                    _monster.NaviAgent.Stop();
                    _monster.NaviAgent.enabled = false;
                }

                // The wait state is entered before the FSM is stopped, so every monster halts in
                // that state.
                _monster.MyFsm.Fsm.ChangeState( (int)DefineGamePlay.BS_MFSM_TYPE.TYPE_STATE_WAIT, null, false, true );
                _monster.MyFsm.Fsm.Stop();
            }
        }
    }

    #endregion
    //////////////////////////////////////////////////////////////// Script Anation
    #region Animation
    private void RMSAttackArea(DefineGamePlay.ATTACK_PART_TYPE attackType)
    {
        // These three handlers forward attack area, start and end to attackPartList.
        attackPartList.AttackArea(attackType);
    }

    private void RMSAttackStart(DefineGamePlay.ATTACK_PART_TYPE attackType)
    {
        attackPartList.AttackStart(attackType);
    }

    private void RMSAttackEnd()
    {
        attackPartList.AttackEnd();
    }
    #endregion
}
//////////////////////////////////////////////////////////////// struct
#region struct
[Serializable]
public class BSDisappearDissolveInfo
{
    /// <summary>
    /// Dissolve settings for the disappear effect. They hold data only.
    /// </summary>
    public float dissStartAmount;
    public float dissIlluminate;
    public Color dissColor;
    public Vector4 dissColorAnimate;
}

/// <summary>
/// Rim shader settings. ApplyShader checks the DB index against rimInfoList, which suggests these
/// values are selected by that index.
/// </summary>
[Serializable]
public class BSRimInfo
{
    public Color mainColor;
    public Color rimColor;
    public Vector4 rimFactor;
    public float rimAmountSpeed;
    public float rimAmountScale;
    /// <summary>
    /// Bias starts at 1 unless it is set elsewhere.
    /// </summary>
    public float rimAmountBias = 1.0f;
}

/// <summary>
/// Holds only a reference to the GameObject used as the fire start.
/// </summary>
[Serializable]
public class BSFireInfo
{
    public GameObject fireStartGO;
}
#endregion
