/// <summary>
/// Moves a remote character toward received positions in LateUpdate through a swappable per-frame
/// delegate. General and pulled moves use a linear lerp, and curve-based and dash moves lerp the
/// horizontal plane and height separately. Move status tracks START, MOVE and STOP_LERP. A start
/// that arrives during a stop lerp or a buff skill, and any later move or stop while one is
/// waiting, is parked in m_MoveStatusTypeOnOtherState and m_ToOnStopLerp, then replayed by
/// MoveStatusTypeOnOtherState. Gaps are measured with the local Time.time at receipt, and the long
/// time argument is not read. When the gap exceeds m_IgnoreLerpTime, the character snaps instead of
/// lerping, and m_IsRealMove gates every position update.
/// </summary>
public class ComBSPvPRecvMoveAdv : UnityEngine.MonoBehaviour
{
    public enum MOVE_STATUS_TYPE
    {
        NONE,
        START,
        STOP_LERP,
        STOP,
        MOVE,
    }

    public enum MOVE_SYNC_KEY_TYPE
    {
        GENERAL,
        ANICURVE,
        ANICURVE_DASH,
        BE_PULLED,
    }

    /// <summary>
    /// Blend rate for pulled moves, set when a pulled start arrives.
    /// </summary>
    public float m_MoveBePulledDamping = 3.0f;

    public float m_MoveBePulledSpeed = 2.0f;

    /// <summary>
    /// Blend rate for curve and dash starts. The first Move message replaces it with a rate derived
    /// from the gap.
    /// </summary>
    public float m_MoveAnicurveDamping = 4.0f;

    /// <summary>
    /// Blend rate for general starts and for replaying a parked message.
    /// </summary>
    public float m_MoveDamping = 3.0f;

    /// <summary>
    /// Stop rate used when a stop arrives within 0.05 s of the previous message.
    /// </summary>
    public float m_StopDamping = 4.0f;

    /// <summary>
    /// Gap above which Move and MoveStop snap to the received pose; a gap of 0.6 s against the
    /// default 0.5 teleports the character.
    /// </summary>
    public float m_IgnoreLerpTime = 0.5f;

    /// <summary>
    /// Distance to the target below which a stop lerp counts as finished.
    /// </summary>
    public float m_ChangeIdleDist = 0.02f;

    private float m_RotDamping;

    private float m_CurMoveDamping;

    /// <summary>
    /// Time.time of the last start, move or stop; -1 until the first. A Move before any start sees
    /// a gap of Time.time + 1, which exceeds the default m_IgnoreLerpTime and snaps.
    /// </summary>
    private float m_CurTime = -1f;

    private UnityEngine.Vector3 m_From;

    private UnityEngine.Vector3 m_To;

    private bool isReservationMove;

    private UnityEngine.Quaternion m_TargetQuat;

    private float m_ElaspedTime;

    /// <summary>
    /// Gap between the last two received messages, measured locally.
    /// </summary>
    private float m_DeltaTime;

    private bool m_IsRealMove;

    private ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE m_MoveStatusType;

    /// <summary>
    /// Selects which FSM state ChangeStateOnMove keeps during moves. The start handlers set it
    /// alongside the matching update delegate.
    /// </summary>
    private ComBSPvPRecvMoveAdv.MOVE_SYNC_KEY_TYPE m_MoveSyncKeyType;

    private float m_Speed;

    private SolriRel.FLAniCurveProcess m_AniCurveProcess;

    /// <summary>
    /// A waiting status to replay later, where NONE means nothing is parked. START, MOVE and STOP
    /// are the values used here.
    /// </summary>
    private ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE m_MoveStatusTypeOnOtherState;

    /// <summary>
    /// Target position of the parked message.
    /// </summary>
    private UnityEngine.Vector3 m_ToOnStopLerp;

    /// <summary>
    /// FSM state to enter once the stop lerp arrives, or -1 for none.
    /// </summary>
    private int m_SaveStateOnStopLerp = -1;

    /// <summary>
    /// Multiplier on curve-lerp progress; 2 makes the curve lerp finish in half the time.
    /// </summary>
    private int m_SpeedDampingForSync = 1;

    private ComBSCharacter m_BSCharacter;

    /// <summary>
    /// Per-frame position update chosen by the latest start message. It is null until the first
    /// start.
    /// </summary>
    private DelegateBaseFunc m_UpdateFunc;

    public bool IsRealMove
    {
        get { return this.m_IsRealMove; }
        set { this.m_IsRealMove = value; }
    }

    private void Start()
    {
        this.m_RotDamping = NGCDataMgr.Instance.ControlData.qviewControlData.rotateSpeed;
        this.m_CurMoveDamping = this.m_MoveDamping;
        this.m_BSCharacter = base.gameObject.GetComponent<ComBSCharacter>();
        this.m_Speed = this.m_BSCharacter.MoveSpeed;
    }

    private void LateUpdate()
    {
        if (null == NGCPvPMgr.Instance.InGame)
        {
            return;
        }

        // Rotation keeps turning while in a PvP game even when m_IsRealMove is false. Only
        // position updates are gated by m_IsRealMove.
        this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, this.m_TargetQuat, NGCDataMgr.Instance.ControlData.qviewControlData.rotateSpeed);
        if (false == this.m_IsRealMove)
        {
            return;
        }

        if (null != this.m_UpdateFunc)
        {
            this.m_UpdateFunc();
        }
        // On arrival a saved state takes priority, then any parked message, then idle state 1. The
        // saved-state branch also restores the progress multiplier to 1.
        if (ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.STOP_LERP == this.m_MoveStatusType)
        {
            if (UnityEngine.Mathf.Abs(UnityEngine.Vector3.Distance(this.transform.position, this.m_To)) < this.m_ChangeIdleDist)
            {
                this.m_ElaspedTime = 0f;
                this.m_MoveStatusType = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.NONE;
                if (this.m_SaveStateOnStopLerp >= 0)
                {
                    this.m_BSCharacter.MyFsm.Fsm.ChangeState(this.m_SaveStateOnStopLerp, null, false, false);
                    this.m_SaveStateOnStopLerp = -1;
                    this.m_IsRealMove = false;
                    this.m_SpeedDampingForSync = 1;
                }
                else if (ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.NONE != this.m_MoveStatusTypeOnOtherState)
                {
                    this.MoveStatusTypeOnOtherState();
                }
                else if (this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID != 1)
                {
                    this.m_BSCharacter.MyFsm.Fsm.ChangeState(1, null, false, false);
                    this.m_IsRealMove = false;
                }
            }
        }
        else if (ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.NONE != this.m_MoveStatusType && ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.NONE != this.m_MoveStatusTypeOnOtherState)
        {
            // Outside a stop lerp, a parked message is replayed on the next frame in which
            // movement is active.
            this.MoveStatusTypeOnOtherState();
        }
    }

    /// <summary>
    /// A parked START or MOVE restarts a general linear lerp from the current position to the
    /// parked target in state 2. Only MOVE keeps m_IsRealMove on, so a parked START leaves the
    /// character still until a later message. A parked STOP goes to state 1. The parked status is
    /// always cleared.
    /// </summary>
    private void MoveStatusTypeOnOtherState()
    {
        if (ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.START == this.m_MoveStatusTypeOnOtherState || ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.MOVE == this.m_MoveStatusTypeOnOtherState)
        {
            this.m_BSCharacter.MyFsm.Fsm.ChangeState(2, null, false, false);
            this.m_MoveSyncKeyType = ComBSPvPRecvMoveAdv.MOVE_SYNC_KEY_TYPE.GENERAL;
            this.m_CurMoveDamping = this.m_MoveDamping;
            this.m_ElaspedTime = 0f;
            this.m_From = this.transform.position;
            this.m_To = this.m_ToOnStopLerp;
            this.m_UpdateFunc = new DelegateBaseFunc(this.UpdateFixedSpeed);
            if (ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.MOVE == this.m_MoveStatusTypeOnOtherState)
            {
                this.m_IsRealMove = true;
            }
            else
            {
                this.m_IsRealMove = false;
            }
        }
        else
        {
            this.m_BSCharacter.MyFsm.Fsm.ChangeState(1, null, false, false);
            this.m_IsRealMove = false;
        }

        this.m_MoveStatusTypeOnOtherState = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.NONE;
    }

    public void RecvMoveStartBePulled(UnityEngine.Vector3 pos, UnityEngine.Quaternion quat, long time)
    {
        // Clearing the parked status first prevents an earlier parked message from overriding this
        // pulled move.
        this.m_MoveStatusTypeOnOtherState = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.NONE;
        this.m_MoveStatusType = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.START;
        this.m_MoveSyncKeyType = ComBSPvPRecvMoveAdv.MOVE_SYNC_KEY_TYPE.BE_PULLED;
        this.m_CurMoveDamping = this.m_MoveBePulledDamping;
        this.m_UpdateFunc = new DelegateBaseFunc(this.UpdateBePulled);
        this.MoveStart(pos, quat, time);
    }

    public void RecvMoveStartGen(UnityEngine.Vector3 pos, UnityEngine.Quaternion quat, long time)
    {
        // During a stop lerp the start is parked and the status stays STOP_LERP, so the stop
        // finishes first.
        if (ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.STOP_LERP == this.m_MoveStatusType)
        {
            this.m_MoveStatusTypeOnOtherState = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.START;
            this.m_ToOnStopLerp = pos;
            return;
        }

        this.m_MoveStatusType = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.START;
        this.m_MoveSyncKeyType = ComBSPvPRecvMoveAdv.MOVE_SYNC_KEY_TYPE.GENERAL;
        this.m_CurMoveDamping = this.m_MoveDamping;
        // During a buff skill the status becomes START, but no lerp begins here. The position is
        // parked, and the current delegate and m_IsRealMove are left unchanged.
        if (this.KeepStateOnMoveStartGen())
        {
            this.m_MoveStatusTypeOnOtherState = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.START;
            this.m_ToOnStopLerp = pos;
        }
        else
        {
            this.m_MoveStatusTypeOnOtherState = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.NONE;
            this.m_UpdateFunc = new DelegateBaseFunc(this.UpdateFixedSpeed);
            // Leaves state 3 alone and otherwise enters state 2.
            if (this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID != 3)
            {
                this.m_BSCharacter.MyFsm.Fsm.ChangeState(2, null, false, false);
            }

            this.MoveStart(pos, quat, time);
        }
    }

    public void RecvMoveStartDash(UnityEngine.Vector3 pos, UnityEngine.Quaternion quat, long time, int anicurveID)
    {
        this.m_MoveSyncKeyType = ComBSPvPRecvMoveAdv.MOVE_SYNC_KEY_TYPE.ANICURVE_DASH;
        this.SetMoveStartAnicurveID(pos, quat, time, anicurveID);
    }

    public void RecvMoveStartAnicurveID(UnityEngine.Vector3 pos, UnityEngine.Quaternion quat, long time, int anicurveID)
    {
        this.m_MoveSyncKeyType = ComBSPvPRecvMoveAdv.MOVE_SYNC_KEY_TYPE.ANICURVE;
        this.SetMoveStartAnicurveID(pos, quat, time, anicurveID);
    }

    private void SetMoveStartAnicurveID(UnityEngine.Vector3 pos, UnityEngine.Quaternion quat, long time, int anicurveID)
    {
        this.m_MoveStatusTypeOnOtherState = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.NONE;
        this.m_MoveStatusType = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.START;
        this.m_CurMoveDamping = this.m_MoveAnicurveDamping;
        this.m_AniCurveProcess = this.GetAnicurveProcess(anicurveID);
        // An unknown curve ID snaps the character to the received pose and halts position updates.
        if (null == this.m_AniCurveProcess)
        {
            this.transform.position = pos;
            this.transform.rotation = quat;
            this.m_TargetQuat = quat;
            this.m_IsRealMove = false;
        }
        else
        {
            this.m_UpdateFunc = new DelegateBaseFunc(this.UpdateAnicurveSpeed);
            this.MoveStart(pos, quat, time);
        }
    }

    public void RecvMove(UnityEngine.Vector3 pos, UnityEngine.Quaternion quat, long time)
    {
        // Set before the parked check so LateUpdate keeps running and can replay the parked
        // message.
        this.m_IsRealMove = true;
        if (ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.NONE != this.m_MoveStatusTypeOnOtherState)
        {
            this.m_MoveStatusTypeOnOtherState = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.MOVE;
            this.m_ToOnStopLerp = pos;
        }
        else
        {
            this.m_MoveStatusType = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.MOVE;
            this.Move(pos, quat, time);
        }
    }

    public void RecvMoveStop(UnityEngine.Vector3 pos, UnityEngine.Quaternion quat, long time)
    {
        if (ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.NONE != this.m_MoveStatusTypeOnOtherState)
        {
            // Overwrites any parked start or move, so only the stop is replayed, toward this
            // position.
            this.m_MoveStatusTypeOnOtherState = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.STOP;
            this.m_ToOnStopLerp = pos;
        }
        else
        {
            this.m_MoveStatusType = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.STOP_LERP;
            this.MoveStop(pos, quat, time);
            // Must run after MoveStop, while the FSM is still in the state that the saved
            // follow-up state depends on.
            this.SetSaveStateOnStopLerp();
        }
    }

    /// <summary>
    /// Stops in place without applying any position and cancels any parked message.
    /// </summary>
    public void RecvStopRightNow()
    {
        this.m_MoveStatusTypeOnOtherState = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.NONE;
        this.m_MoveStatusType = ComBSPvPRecvMoveAdv.MOVE_STATUS_TYPE.STOP;
        this.m_IsRealMove = false;
        this.m_BSCharacter.MyFsm.Fsm.ChangeState(1, null, false, false);
    }

    /// <summary>
    /// Records Time.time as the reference for the next Move's gap. The position target and rotation
    /// are set, but the blend rate chosen by the caller is kept.
    /// </summary>
    public void MoveStart(UnityEngine.Vector3 pos, UnityEngine.Quaternion quat, long time)
    {
        this.m_IsRealMove = true;
        this.m_ElaspedTime = 0f;
        this.m_CurTime = UnityEngine.Time.time;
        this.m_From = this.transform.position;
        this.m_To = pos;
        this.m_TargetQuat = quat;
    }

    public void Move(UnityEngine.Vector3 pos, UnityEngine.Quaternion quat, long time)
    {
        this.ChangeStateOnMove();
        this.m_IsRealMove = true;
        this.m_ElaspedTime = 0f;
        if (ComBSPvPRecvMoveAdv.MOVE_SYNC_KEY_TYPE.GENERAL == this.m_MoveSyncKeyType)
        {
            this.m_ElaspedTime = 0f;
        }

        // A gap of 0.25 s gives rate 4, so the lerp ends about when the next message is due. Gaps
        // of 0.05 s or less use a fixed 5, which caps the rate.
        this.m_DeltaTime = UnityEngine.Time.time - this.m_CurTime;
        this.m_CurTime = UnityEngine.Time.time;
        if (this.m_DeltaTime > 0.05f)
        {
            this.m_CurMoveDamping = 1f / this.m_DeltaTime;
        }
        else
        {
            this.m_CurMoveDamping = 5f;
        }

        if (this.m_DeltaTime > this.m_IgnoreLerpTime)
        {
            this.transform.position = pos;
            this.transform.rotation = quat;
            this.m_TargetQuat = quat;
            this.m_IsRealMove = false;
        }
        else
        {
            this.m_From = this.transform.position;
            this.m_To = pos;
            this.m_TargetQuat = quat;
        }
    }

    /// <summary>
    /// Same gap logic as Move. A gap of 0.05 s or less falls back to m_StopDamping, and a snap also
    /// goes straight to state 1.
    /// </summary>
    public void MoveStop(UnityEngine.Vector3 pos, UnityEngine.Quaternion quat, long time)
    {
        this.m_IsRealMove = true;
        this.m_ElaspedTime = 0f;
        if (ComBSPvPRecvMoveAdv.MOVE_SYNC_KEY_TYPE.GENERAL == this.m_MoveSyncKeyType)
        {
            this.m_CurMoveDamping = this.m_StopDamping;
        }

        this.m_DeltaTime = UnityEngine.Time.time - this.m_CurTime;
        this.m_CurTime = UnityEngine.Time.time;
        if (this.m_DeltaTime > 0.05f)
        {
            this.m_CurMoveDamping = 1f / this.m_DeltaTime;
        }
        else
        {
            this.m_CurMoveDamping = this.m_StopDamping;
        }

        if (this.m_DeltaTime > this.m_IgnoreLerpTime)
        {
            this.transform.position = pos;
            this.transform.rotation = quat;
            this.m_TargetQuat = quat;
            this.m_IsRealMove = false;
            this.m_BSCharacter.MyFsm.Fsm.ChangeState(1, null, false, false);
        }
        else
        {
            this.m_From = this.transform.position;
            this.m_To = pos;
            this.m_TargetQuat = quat;
        }
    }

    private void UpdateBePulled()
    {
        this.m_ElaspedTime += UnityEngine.Time.deltaTime;
        float num = UnityEngine.Mathf.Clamp01(this.m_ElaspedTime * this.m_CurMoveDamping);
        this.transform.position = UnityEngine.Vector3.Lerp(this.m_From, this.m_To, num);
    }

    private void UpdateFixedSpeed()
    {
        this.m_ElaspedTime += UnityEngine.Time.deltaTime;
        float num = UnityEngine.Mathf.Clamp01(this.m_ElaspedTime * this.m_CurMoveDamping);
        this.transform.position = UnityEngine.Vector3.Lerp(this.m_From, this.m_To, num);
    }

    /// <summary>
    /// Horizontal and vertical positions use separate lerps with the same progress. With rate 4,
    /// multiplier 2 and 0.1 s elapsed, progress is 0.8.
    /// </summary>
    private void UpdateAnicurveSpeed()
    {
        float curveZ = 0f;
        float curveY = 0f;
        if (null != this.m_AniCurveProcess)
        {
            // Advances the curve process by one frame's time. A null process is skipped, and the
            // position lerp below still runs.
            this.m_AniCurveProcess.Update(UnityEngine.Time.deltaTime, ref curveZ, ref curveY);
        }

        float progressY = 0f;
        float progressXZ = 0f;
        this.m_ElaspedTime += UnityEngine.Time.deltaTime;
        progressY = this.m_ElaspedTime * this.m_CurMoveDamping * (float)this.m_SpeedDampingForSync;
        progressY = UnityEngine.Mathf.Clamp01(progressY);
        progressXZ = this.m_ElaspedTime * this.m_CurMoveDamping * (float)this.m_SpeedDampingForSync;
        progressXZ = UnityEngine.Mathf.Clamp01(progressXZ);
        UnityEngine.Vector2 vector = UnityEngine.Vector2.Lerp(new UnityEngine.Vector2(this.m_From.x, this.m_From.z), new UnityEngine.Vector2(this.m_To.x, this.m_To.z), progressXZ);
        float y = UnityEngine.Mathf.Lerp(this.m_From.y, this.m_To.y, progressY);
        this.transform.position = new UnityEngine.Vector3(vector.x, y, vector.y);
    }

    /// <summary>
    /// Returns null when the ID has no curve data. Each call builds a new process, so a new start
    /// restarts the curve from its beginning.
    /// </summary>
    private SolriRel.FLAniCurveProcess GetAnicurveProcess(int id)
    {
        SolriRel.FLAniCurveData flaniCurveData = SolriRel.FLAniCurveMgr.Instance.Find(id);
        SolriRel.FLAniCurveProcess result = null;
        if (null != flaniCurveData)
        {
            result = new SolriRel.FLAniCurveProcess(flaniCurveData, true);
        }

        return result;
    }

    private bool KeepStateOnMoveStartGen()
    {
        return DefineNGCGamePlay.IS_BUFF_SKILL(this.m_BSCharacter.BSAnimation);
    }

    /// <summary>
    /// ANICURVE and BE_PULLED moves leave the FSM state unchanged.
    /// </summary>
    private void ChangeStateOnMove()
    {
        if (ComBSPvPRecvMoveAdv.MOVE_SYNC_KEY_TYPE.ANICURVE_DASH == this.m_MoveSyncKeyType && this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID != 10)
        {
            this.m_BSCharacter.MyFsm.Fsm.ChangeState(10, null, false, false);
        }
        else if (ComBSPvPRecvMoveAdv.MOVE_SYNC_KEY_TYPE.GENERAL == this.m_MoveSyncKeyType && this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID != 2)
        {
            this.m_BSCharacter.MyFsm.Fsm.ChangeState(2, null, false, false);
        }
    }

    private void SetSaveStateOnStopLerp()
    {
        // Only states 31 and 24 schedule a follow-up state (32 and 26) and double the curve
        // progress. Other states leave both fields unchanged.
        if (this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID == 31)
        {
            this.m_SaveStateOnStopLerp = 32;
            this.m_SpeedDampingForSync = 2;
        }
        else if (this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID == 24)
        {
            this.m_SpeedDampingForSync = 2;
            this.m_SaveStateOnStopLerp = 26;
        }
    }
}
