/*
 * Reports the local player's movement to the PvP network layer. Each start or stop method sends
 * one request and sets or clears the moving flag. While both the play and move flags are set,
 * LateUpdate periodically sends the current position and rotation.
 */
using FENBEZO;

public class ComBSPvPSendMove : UnityEngine.MonoBehaviour
{
    public const float SEND_DAMPING = 0.2f;

    private float m_CurElapsedTime;

    private bool m_IsPlay;

    private NGCPvPPlayerInfo m_PlayerInfo;

    private MyFSM m_FSM;

    private bool m_IsMove;

    /// <summary>
    /// Scales the send timer; a value of 2 sends about every 0.1 s instead of 0.2 s.
    /// </summary>
    private float m_SendSpped;

    public bool IsMove
    {
        get
        {
            return this.m_IsMove;
        }
        set
        {
            // Resetting the timer makes a newly toggled move wait a full interval before its first
            // periodic send.
            this.m_CurElapsedTime = 0f;
            this.m_IsMove = value;
        }
    }

    public float SendSpped
    {
        get
        {
            return this.m_SendSpped;
        }
        set
        {
            this.m_SendSpped = value;
        }
    }

    public void Initialize(NGCPvPPlayerInfo playerInfo)
    {
        this.m_PlayerInfo = playerInfo;
        this.m_FSM = ComBSMainPlayer.root.BSCharacter.MyFsm.Fsm;
        this.m_SendSpped = 1.0f;
    }

    private void LateUpdate()
    {
        if (this.m_IsPlay && this.m_IsMove)
        {
            this.m_CurElapsedTime += UnityEngine.Time.deltaTime * this.m_SendSpped;
            if (this.m_CurElapsedTime > 0.2f)
            {
                // Resetting to zero drops the leftover time, so each interval is rounded up to the
                // next whole frame.
                this.m_CurElapsedTime = 0f;
                ComNGCNetIFPvPRoot.root.SendMoveMoveReq(this.transform.position, this.transform.rotation);
            }
        }
    }

    public void MoveStartDash()
    {
        this.m_IsMove = true;
        this.m_CurElapsedTime = 0f;
        ComNGCNetIFPvPRoot.root.SendMoveStartDashReq(this.transform.position, this.transform.rotation);
    }

    public void MoveStartGen()
    {
        this.m_IsMove = true;
        this.m_CurElapsedTime = 0f;
        ComNGCNetIFPvPRoot.root.SendMoveStartGenReq(this.transform.position, this.transform.rotation);
    }

    public void MoveStartAnicurve(int anicurveID)
    {
        this.m_IsMove = true;
        this.m_CurElapsedTime = 0f;
        ComNGCNetIFPvPRoot.root.SendMoveStartAnicurveReq(this.transform.position, this.transform.rotation, anicurveID);
    }

    public void MoveStartBePulled()
    {
        this.m_IsMove = true;
        this.m_CurElapsedTime = 0f;
        ComNGCNetIFPvPRoot.root.SendMoveStartBePulledReq(this.transform.position, this.transform.rotation);
    }

    /// <summary>
    /// Sends a final stop and ends periodic sending, since the move flag is cleared.
    /// </summary>
    public void MoveStop()
    {
        this.m_IsMove = false;
        this.m_CurElapsedTime = 0f;
        ComNGCNetIFPvPRoot.root.SendMoveStopReq(this.transform.position, this.transform.rotation);
    }

    /// <summary>
    /// Sends no position, so the receiver stops wherever its character currently is.
    /// </summary>
    public void MoveStopRightNow()
    {
        this.m_IsMove = false;
        this.m_CurElapsedTime = 0f;
        ComNGCNetIFPvPRoot.root.SendMoveStopRightNowReq();
    }

    /// <summary>
    /// m_IsPlay starts false, so no periodic sends happen until Play(true) is called.
    /// </summary>
    public void Play(bool isPlay)
    {
        this.m_IsPlay = isPlay;
    }
}
