/*
 * Moves a remotely controlled character smoothly toward positions received from the network. Each
 * Recv call records the current position as the start, the received position as the target and the
 * received rotation, and picks a blend rate from the gap between this message's timestamp and the
 * previous one. LateUpdate then lerps between start and target at that rate, and slerps rotation
 * toward the last received rotation while a PvP game is running. A small move-type state machine
 * (GEN, STOP_MOVE, FLEE_START, FLEE_MOVE, FLEE_END) decides which character FSM state to enter
 * once the character is within m_ChangeIdleDist of the target. Start must run before any Recv
 * call, because every Recv call uses the cached ComBSCharacter.
 */
using FENBEZO;

public class ComBSPvPRecvMove : UnityEngine.MonoBehaviour
{
    public enum MOVE_TYPE
    {
        GEN,
        STOP_MOVE,
        FLEE_START,
        FLEE_MOVE,
        FLEE_END,
    }

    /// <summary>
    /// Multiplier on 1/gap for GEN and STOP_MOVE messages in CalcCurMoveDamping; a 0.5 s gap gives
    /// 2 × 0.8 = 1.6, so the lerp completes in 0.625 s.
    /// </summary>
    public float m_AdvMoveDamping = 0.8f;

    /// <summary>
    /// Multiplier on 1/gap while the move type is FLEE_START or FLEE_MOVE.
    /// </summary>
    public float m_AdvDashDamping = 3.0f;

    /// <summary>
    /// Multiplier on 1/gap while the move type is FLEE_END.
    /// </summary>
    public float m_AdvDashStopDamping = 5.0f;

    /// <summary>
    /// Blend rate for the first RecvMove, when no previous timestamp exists yet.
    /// </summary>
    public float m_SpringMoveDamping = 0.8f;

    /// <summary>
    /// Blend rate for the first stop, dash start or dash end message, when no previous timestamp
    /// exists yet.
    /// </summary>
    public float m_SpringStopDamping = 2.0f;

    public float m_SpringDashDamping = 2.0f;

    /// <summary>
    /// Distance to the target below which a flee or stop lerp counts as arrived and triggers the
    /// FSM state change in LateUpdate.
    /// </summary>
    public float m_ChangeIdleDist = 0.03f;

    /// <summary>
    /// Blend rate used when two messages arrive within m_ForceTime of each other, in place of
    /// 1/gap.
    /// </summary>
    public float m_ForceSpringStopDamping = 3.0f;

    public float m_ForceTime = 0.1f;

    private float m_CurMoveDamping;

    private float m_SpringRotDamping;

    /// <summary>
    /// Timestamp of the last message. It stays negative until the first message, which makes that
    /// message use a fixed rate instead of a gap.
    /// </summary>
    private float m_CurTime = -1.0f;

    private UnityEngine.Vector3 m_From;

    private UnityEngine.Vector3 m_To;

    private UnityEngine.Quaternion m_TargetQuat;

    private bool m_IsMove;

    /// <summary>
    /// Seconds since the current lerp began. The lerp fraction is this value times
    /// m_CurMoveDamping, clamped to 0..1.
    /// </summary>
    private float m_ElaspedTime;

    private ComBSCharacter m_BSCharacter;

    private ComBSPvPRecvMove.MOVE_TYPE m_MoveType;

    /// <summary>
    /// Set when a move or stop arrives during FLEE_END. The running dash-end lerp then keeps its
    /// start and target, and the new position is only stored in m_IsDashEndPos.
    /// </summary>
    private bool m_IsDashEnd;

    private UnityEngine.Vector3 m_IsDashEndPos = UnityEngine.Vector3.zero;

    private void Start()
    {
        this.m_SpringRotDamping = NGCDataMgr.Instance.ControlData.qviewControlData.rotateSpeed;
        this.m_CurMoveDamping = this.m_SpringMoveDamping;
        this.m_BSCharacter = base.gameObject.GetComponent<ComBSCharacter>();
    }

    private void LateUpdate()
    {
        if (null == NGCPvPMgr.Instance.InGame)
        {
            return;
        }

        this.transform.rotation = UnityEngine.Quaternion.Slerp(this.transform.rotation, this.m_TargetQuat, NGCDataMgr.Instance.ControlData.qviewControlData.rotateSpeed);
        if (false == this.m_IsMove)
        {
            return;
        }

        this.m_ElaspedTime += UnityEngine.Time.deltaTime;
        // m_From is fixed for each message, so the motion is linear and reaches m_To when elapsed
        // time equals 1/rate; with rate 2, 0.25 s gives fraction 0.5, the midpoint.
        float num = UnityEngine.Mathf.Clamp01(this.m_ElaspedTime * this.m_CurMoveDamping);
        this.transform.position = UnityEngine.Vector3.Lerp(this.m_From, this.m_To, num);
        if (MOVE_TYPE.FLEE_START == this.m_MoveType)
        {
            // Arriving at the dash-start point halts the lerp, advances to FLEE_MOVE and makes
            // sure the FSM is in state 10.
            if (UnityEngine.Mathf.Abs(UnityEngine.Vector3.Distance(this.transform.position, this.m_To)) < this.m_ChangeIdleDist)
            {
                this.m_ElaspedTime = 0f;
                this.m_IsMove = false;
                this.m_MoveType = MOVE_TYPE.FLEE_MOVE;
                if (this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID != 10)
                {
                    this.m_BSCharacter.MyFsm.Fsm.ChangeState(10, null, false, false);
                }
            }
        }
        else if (MOVE_TYPE.FLEE_END == this.m_MoveType)
        {
            // Arriving at the dash-end point returns to GEN, clears the dash-end flag and switches
            // the FSM to state 1. m_IsMove stays false until the next message arrives.
            if (UnityEngine.Mathf.Abs(UnityEngine.Vector3.Distance(this.transform.position, this.m_To)) < this.m_ChangeIdleDist)
            {
                this.m_ElaspedTime = 0f;
                this.m_MoveType = MOVE_TYPE.GEN;
                this.m_IsMove = false;
                this.m_IsDashEnd = false;
                this.m_From = this.transform.position;
                this.m_To = this.m_IsDashEndPos;
                if (this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID != 1)
                {
                    this.m_BSCharacter.MyFsm.Fsm.ChangeState(1, null, false, false);
                }
            }
        }
        else if (MOVE_TYPE.STOP_MOVE == this.m_MoveType && UnityEngine.Mathf.Abs(UnityEngine.Vector3.Distance(this.transform.position, this.m_To)) < this.m_ChangeIdleDist)
        {
            // A stop lerp that reaches its target returns to GEN and switches the FSM to state 1.
            this.m_ElaspedTime = 0f;
            this.m_MoveType = MOVE_TYPE.GEN;
            this.m_IsMove = false;
            if (this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID != 1)
            {
                this.m_BSCharacter.MyFsm.Fsm.ChangeState(1, null, false, false);
            }
        }
    }

    public void RecvMove(UnityEngine.Vector3 pos, UnityEngine.Quaternion quat, float time)
    {
        // A move during FLEE_START promotes the type to FLEE_MOVE. During FLEE_MOVE or FLEE_END
        // the type is kept, and any other type becomes GEN.
        if (MOVE_TYPE.FLEE_START == this.m_MoveType)
        {
            this.m_MoveType = MOVE_TYPE.FLEE_MOVE;
            if (this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID != 10)
            {
                this.m_BSCharacter.MyFsm.Fsm.ChangeState(10, null, false, false);
            }
        }
        else if (MOVE_TYPE.FLEE_MOVE != this.m_MoveType && MOVE_TYPE.FLEE_END != this.m_MoveType)
        {
            this.m_MoveType = MOVE_TYPE.GEN;
        }

        if (MOVE_TYPE.FLEE_END == this.m_MoveType)
        {
            this.m_IsDashEnd = true;
        }

        // Switches to state 2 only when the FSM is not already in state 2, 3 or 10, so those
        // states are not interrupted by a move message.
        if (this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID != 2 && this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID != 3 && this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID != 10)
        {
            this.m_BSCharacter.MyFsm.Fsm.ChangeState(2, null, false, false);
        }

        this.m_IsMove = true;
        if (this.m_CurTime < 0f)
        {
            this.m_CurMoveDamping = this.m_SpringMoveDamping;
        }
        else
        {
            this.CalcCurMoveDamping(time);
        }

        // Stored after CalcCurMoveDamping, because that method measures the gap against the
        // previous timestamp.
        this.m_CurTime = time;
        if (this.m_IsDashEnd)
        {
            this.m_IsDashEndPos = pos;
        }
        else
        {
            this.m_ElaspedTime = 0f;
            this.m_From = this.transform.position;
            this.m_To = pos;
        }

        this.m_TargetQuat = quat;
    }

    /// <summary>
    /// When the FSM is in state 3 with a buff-skill animation, the character only goes to state 1
    /// and the position and rotation are ignored. Otherwise the message retargets like RecvMove but
    /// sets STOP_MOVE, so the switch to state 1 happens on arrival.
    /// </summary>
    public void RecvStopMove(UnityEngine.Vector3 pos, UnityEngine.Quaternion quat, float time)
    {
        if (3 == this.m_BSCharacter.MyFsm.Fsm.CurState.TypeID && DefineNGCGamePlay.IS_BUFF_SKILL(this.m_BSCharacter.BSAnimation))
        {
            this.m_BSCharacter.MyFsm.Fsm.ChangeState(1, null, false, false);
        }
        else
        {
            if (MOVE_TYPE.FLEE_END == this.m_MoveType)
            {
                this.m_IsDashEnd = true;
            }
            else
            {
                this.m_MoveType = MOVE_TYPE.STOP_MOVE;
            }

            this.m_IsMove = true;
            this.m_ElaspedTime = 0f;
            if (this.m_CurTime < 0f)
            {
                this.m_CurMoveDamping = this.m_SpringStopDamping;
            }
            else
            {
                this.CalcCurMoveDamping(time);
            }

            this.m_CurTime = time;
            if (this.m_IsDashEnd)
            {
                this.m_IsDashEndPos = pos;
            }
            else
            {
                this.m_ElaspedTime = 0f;
                this.m_From = this.transform.position;
                this.m_To = pos;
            }

            this.m_TargetQuat = quat;
        }
    }

    /// <summary>
    /// The move type is set to FLEE_START before CalcCurMoveDamping runs, so the dash multiplier
    /// applies to this message's rate. The switch to state 10 happens on arrival or on the next
    /// RecvMove.
    /// </summary>
    public void RecvDashStart(UnityEngine.Vector3 pos, UnityEngine.Quaternion quat, float time)
    {
        this.m_MoveType = MOVE_TYPE.FLEE_START;
        this.m_IsMove = true;
        this.m_ElaspedTime = 0f;
        if (this.m_CurTime < 0f)
        {
            this.m_CurMoveDamping = this.m_SpringStopDamping;
        }
        else
        {
            this.CalcCurMoveDamping(time);
        }

        this.m_CurTime = time;
        this.m_From = this.transform.position;
        this.m_To = pos;
        this.m_TargetQuat = quat;
    }

    /// <summary>
    /// Takes no rotation, so the character keeps turning toward the last received rotation.
    /// </summary>
    public void RecvDashEnd(UnityEngine.Vector3 pos, float time)
    {
        this.m_MoveType = MOVE_TYPE.FLEE_END;
        this.m_IsMove = true;
        this.m_ElaspedTime = 0f;
        if (this.m_CurTime < 0f)
        {
            this.m_CurMoveDamping = this.m_SpringStopDamping;
        }
        else
        {
            this.CalcCurMoveDamping(time);
        }

        this.m_CurTime = time;
        this.m_From = this.transform.position;
        this.m_To = pos;
    }

    /// <summary>
    /// Reads m_MoveType as the caller has already set it. Gap 0.05 with the default m_ForceTime of
    /// 0.1 gives 3. Gap 0.4 during FLEE_MOVE gives 2.5 × 3 = 7.5.
    /// </summary>
    private void CalcCurMoveDamping(float time)
    {
        float num = UnityEngine.Mathf.Abs(time - this.m_CurTime);
        if (num <= this.m_ForceTime)
        {
            this.m_CurMoveDamping = this.m_ForceSpringStopDamping;
            return;
        }

        // The gap is never negative, so this check only prevents division by zero when m_ForceTime
        // is set below zero. In that case the previous rate is kept.
        if (num > 0f)
        {
            this.m_CurMoveDamping = 1f / num;
            if (MOVE_TYPE.FLEE_START == this.m_MoveType || MOVE_TYPE.FLEE_MOVE == this.m_MoveType)
            {
                this.m_CurMoveDamping *= this.m_AdvDashDamping;
            }
            else if (MOVE_TYPE.FLEE_END == this.m_MoveType)
            {
                this.m_CurMoveDamping *= this.m_AdvDashStopDamping;
            }
            else
            {
                this.m_CurMoveDamping *= this.m_AdvMoveDamping;
            }
        }
    }
}
