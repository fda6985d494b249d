/*
 * Moves the player in a third-person camera mode: every move path steps the character forward in
 * its own space, and steering comes only from rotating it. Each move path builds a base yaw,
 * toward the look target when the camera keeps one, otherwise from the camera toward the
 * character. An input offset angle is added to that base to form targetQuat. curQuat caches the
 * last offset, so targetQuat is rewritten only when the input direction changes. A flee rotation,
 * armed by SetRotateAfterFleeAtIdle, turns the character toward the look target during idle before
 * normal input resumes.
 */
using static DefineGamePlay;
using SolriRel;
using UnityEngine;

public class BSControlTPS : BSControl
{
    //================================
    // Member Variables
    //================================
    private bool                 isRotateFleeAtTPS;
    /// <summary>
    /// Last input offset rotation, relative to the base yaw, starting at identity. While the same
    /// direction stays held, targetQuat is not rewritten, even if the camera or the target moves.
    /// </summary>
    private Quaternion           curQuat = Quaternion.identity;
    /// <summary>
    /// Set by SetLookTarget. Read when camera.IsKeepLookTarget is true and by
    /// SetRotateAfterFleeAtIdle.
    /// </summary>
    private Transform            lookTarget;
    private ComBSTPSViewCamera   camera;

    /// <summary>
    /// Returns null until Initalize has stored a camera.
    /// </summary>
    public ComBSTPSViewCamera TPSViewCamera
    {
        get { return camera; }
    }


    //================================
    // Init / End Function
    //================================

    public BSControlTPS()
    {

    }

    /// <summary>
    /// No angle table is built here. Base angles are read from live transforms on each movement
    /// call.
    /// </summary>
    public void Initalize(BSControlMgr controlMgr, ComBSTPSViewCamera camera, ComBSCharacter bsCharacter, ComBSMainPlayer mainPlayer, Rect moveCtrlRect, Vector2 moveCtrlCenterPoint)
    {
        Initialize(controlMgr, bsCharacter, mainPlayer, moveCtrlRect, moveCtrlCenterPoint);
        this.camera = camera;
    }

    /// <summary>
    /// Steps straight ahead in the character's own space. For example, MoveSpeed 6 and deltaTime
    /// 0.016 give 0.096 along local z.
    /// </summary>
    public override void OnUpdateMoveOnAttack()
    {
        bsCharacter.MoveAny(0.0f, bsCharacter.GetGravityValue(), bsCharacter.MoveSpeed * Time.deltaTime, 0.0f, Space.Self, false);
    }


    //================================
    // Set Function
    //================================
    public void SetLookTarget(Transform lookTarget)
    {
        this.lookTarget = lookTarget;
    }

    //================================
    // Other Function
    //================================

    protected override void SetMoveState(CONTROL_TPS_MOVE_DIR dir, Quaternion quat)
    {
        // Attach state decides the state as in the other control modes. Only the MOVE state
        // receives dir, along with two flags. quat is not used.
        if(bsCharacter.ObjAttachState == BS_PLAYER_OBJECT_ATTACH_STATE.PUT)
        {
            myFSM.Fsm.ChangeState((int)PLAYER_STATE_TYPE.CHANGER_PUT_LIFT_IDLE);
        }
        else
            if(bsCharacter.ObjAttachState == BS_PLAYER_OBJECT_ATTACH_STATE.LIFT)
        {
            myFSM.Fsm.ChangeState((int)PLAYER_STATE_TYPE.CHANGED_PUT_LIFT_MOVE);
        }
        else
        {
            // dir is one of FRONT/BACK/LEFT/RIGHT, computed by one of the GetMoveDir overloads.
            myFSM.Fsm.ChangeState((int)PLAYER_STATE_TYPE.MOVE, dir, false, true);
        }


    }


    /// <summary>
    /// Short-circuit matters because the input readers move the character as a side effect. They
    /// run only when control is not blocked, and keys are read only if pointer input did not move.
    /// Any failing case stops the character and, when allowed, switches to idle.
    /// </summary>
    private bool UpdateMoveInput(bool isChangeState, bool isRotate = true)
    {
        if(controlMgr.ControlActionBitMask.TestAny((int)ControlActionHold.HOLD_TYPE.NOT_CONTROL)
            || (controlMgr.IsMoveWhenAttack == false && myFSM.Fsm.CurState.ID == (int)PLAYER_STATE_TYPE.ATTACK)
            || ((UpdateMoveMouseAndTouch(isChangeState, isRotate) == false && UpdateMoveKeyAndJoyInput(isChangeState, isRotate) == false)))
        {
            // Zero local displacement, with gravity still applied.
            bsCharacter.MoveAny(0.0f, bsCharacter.GetGravityValue(), 0.0f, 0.0f, Space.Self, false);

            if (isChangeState)
            {
                SetIdleState();
            }

            return false;
        }

        return true;
    }

    private bool UpdateMoveMouseAndTouch(bool isChangeState, bool isRotate)
    {
        bool isMove = false;
        if (controlMgr.CtrlMovePoint.IsMove)
        {
            MoveByDirection(isChangeState, controlMgr.CtrlMovePoint.MovePosition, isRotate);
            isMove = true;
        }
        return isMove;
    }
    /// <summary>
    /// The base quat aims at the look target or runs from the camera to the character. The offset
    /// comes from the input direction. Example: base yaw 30 plus a rightward offset of 90 gives
    /// targetQuat yaw 120. With isRotate false, quat stays identity and goes to SetMoveState.
    /// </summary>
    private void MoveByDirection(bool isChangeState, Vector2 inputPosition, bool isRotate)
    {
        Vector2 direction = controlMgr.CtrlMovePoint.GetDirection(inputPosition);
        bsCharacter.MovePrePosition = bsCharacter.transform.position;

        Quaternion quat = Quaternion.identity;
        if (isRotate)
        {
            if (camera.IsKeepLookTarget)
            {
                quat = MyMath.GetLookQuaternionFromObjectToOjbect(bsCharacter.transform, lookTarget);
            }
            else
            {
                quat = MyMath.GetLookQuaternionFromObjectToOjbect(camera.transform, bsCharacter.transform);
            }

            

            // This local shadows the field. The comparison below is against the cached offset in
            // this.curQuat.
            Quaternion curQuat = MyMath.GetLookQuaternionByDirection(direction, 0.0f);
            if (curQuat != this.curQuat)
            {
                this.curQuat = curQuat;

                // Only the yaw is summed. Pitch and roll come from the base rotation.
                quat = Quaternion.Euler(quat.eulerAngles.x, quat.eulerAngles.y + curQuat.eulerAngles.y, quat.eulerAngles.z);



                targetQuat = quat;
            }
        }

        // The step is always forward in local space, so the direction of travel depends entirely
        // on the character's rotation.
        bsCharacter.MoveAny(0.0f, bsCharacter.GetGravityValue(), bsCharacter.MoveSpeed * Time.deltaTime, 0.0f, Space.Self, false);

        if (isChangeState)
        {
            // Classifies the raw input direction by angle sector, not by the final rotation.
            SetMoveState(GetMoveDir(direction), quat);
        }
    }

    /// <summary>
    /// Raw axis values are scaled by GetMoveDistance, but MoveAny below does not use them. Only
    /// their signs reach GetMoveRotation and GetMoveDir, and the scaling keeps those signs while
    /// MoveSpeed and deltaTime are positive.
    /// </summary>
    private bool UpdateMoveKeyAndJoyInput(bool isChangeState, bool isRotate)
    {
        float sideMoveDis  = 0.0f;
        float frontMoveDis = 0.0f;

        GetKeyValue(ref frontMoveDis, ref sideMoveDis);


        if (frontMoveDis == 0.0f && sideMoveDis == 0.0f)
        {
            return false;
        }

        GetMoveDistance(ref frontMoveDis, ref sideMoveDis);

        bsCharacter.MovePrePosition = bsCharacter.transform.position;

        Quaternion quat = Quaternion.identity;
        if (isRotate)
        {
            if (camera.IsKeepLookTarget)
            {
                quat = MyMath.GetLookQuaternionFromObjectToOjbect(bsCharacter.transform, lookTarget);
            }
            else
            {
                quat = MyMath.GetLookQuaternionFromObjectToOjbect(camera.transform, bsCharacter.transform);
            }

            // Offset yaw from the input signs. For example, front positive with side negative
            // gives -45.
            Quaternion quat2 = GetMoveRotation(frontMoveDis, sideMoveDis);
            if (quat2 != this.curQuat)
            {
                this.curQuat = quat2;

                // Example: base yaw 200 with offset -45 gives 155.
                quat = Quaternion.Euler(quat.eulerAngles.x, quat.eulerAngles.y + quat2.eulerAngles.y, quat.eulerAngles.z);



                targetQuat = quat;
            }
        }

        bsCharacter.MoveAny(0.0f, bsCharacter.GetGravityValue(), bsCharacter.MoveSpeed * Time.deltaTime, 0.0f, Space.Self, false);

        if (isChangeState)
        {
            // The float overload classifies by the signs of the two axes.
            SetMoveState(GetMoveDir(frontMoveDis, sideMoveDis), quat);
        }

        return true;
    }

    /// <summary>
    /// Diagonals use BASIC_DIAGONAL_KEY_VALUE on both axes. Straight directions keep their
    /// magnitude scaled by speed and frame time. In this class only the signs are read afterwards.
    /// </summary>
    private void GetMoveDistance(ref float frontMoveDis, ref float sideMoveDis)
    {
        if (frontMoveDis < 0.0f) //6시 별표
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                frontMoveDis = -BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
                sideMoveDis = -BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
            }
            else if (sideMoveDis > 0.0f)
            {
                frontMoveDis = -BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
                sideMoveDis = BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
            }
            else
            {
                frontMoveDis = frontMoveDis * bsCharacter.MoveSpeed * Time.deltaTime;
            }
        }
        else if (frontMoveDis > 0.0f) //12시 별표
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                frontMoveDis = BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
                sideMoveDis = -BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
            }
            else if (sideMoveDis > 0.0f)
            {
                frontMoveDis = BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
                sideMoveDis = BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
            }
            else
            {
                frontMoveDis = frontMoveDis * bsCharacter.MoveSpeed * Time.deltaTime;
            }
        }
        else
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                sideMoveDis = sideMoveDis * bsCharacter.MoveSpeed * Time.deltaTime;
            }
            else if (sideMoveDis > 0.0f)
            {
                sideMoveDis = sideMoveDis * bsCharacter.MoveSpeed * Time.deltaTime;
            }
        }

    }

    /// <summary>
    /// Does nothing when no camera has been stored.
    /// </summary>
    public void RotateLookTarget()
    {
        if (camera != null)
        {
            camera.RotateLookTarget();
        }
    }

    /// <summary>
    /// Only the pointer move point is consulted. When it is active the method returns true, even if
    /// the offset matched curQuat and targetQuat was left unchanged. When it is inactive,
    /// moveDirection is cleared and the method returns false.
    /// </summary>
    public bool RotateFromCurMoveDirection()
    {
        if (controlMgr.CtrlMovePoint.IsMove)
        {
            Quaternion quat = Quaternion.identity;
            if (camera.IsKeepLookTarget)
            {
                quat = MyMath.GetLookQuaternionFromObjectToOjbect(bsCharacter.transform, lookTarget);
            }
            else
            {
                quat = MyMath.GetLookQuaternionFromObjectToOjbect(camera.transform, bsCharacter.transform);
            }

            Vector2    direction = controlMgr.CtrlMovePoint.GetDirection(controlMgr.CtrlMovePoint.MovePosition);
            Quaternion quat2     = MyMath.GetLookQuaternionByDirection(direction, 0.0f);
            if (quat2 != this.curQuat)
            {
                this.curQuat = quat2;

                quat = Quaternion.Euler(quat.eulerAngles.x, quat.eulerAngles.y + quat2.eulerAngles.y, quat.eulerAngles.z);

                targetQuat = quat;
            }

            return true;
        }
        else
        {
            moveDirection = Vector2.zero;
        }

        return false;
    }

    /// <summary>
    /// Builds the same base-plus-offset rotation as key movement without moving the character.
    /// Returns true whenever either axis is nonzero.
    /// </summary>
    private bool RotateFromKeyboardMoveDirection()
    {
        float sideMoveDis  = 0.0f;
        float frontMoveDis = 0.0f;

        GetKeyValue(ref frontMoveDis, ref sideMoveDis);

        if(frontMoveDis != 0.0f || sideMoveDis != 0.0f)
        {


            Quaternion quat = Quaternion.identity;
            if (camera.IsKeepLookTarget)
            {
                quat = MyMath.GetLookQuaternionFromObjectToOjbect(bsCharacter.transform, lookTarget);
            }
            else
            {
                quat = MyMath.GetLookQuaternionFromObjectToOjbect(camera.transform, bsCharacter.transform);
            }

            Quaternion quat2 = GetMoveRotation(frontMoveDis, sideMoveDis);
            if (quat2 != this.curQuat)
            {
                this.curQuat = quat2;

                quat = Quaternion.Euler(quat.eulerAngles.x, quat.eulerAngles.y + quat2.eulerAngles.y, quat.eulerAngles.z);



                targetQuat = quat;
            }

            return true;
        }

        moveDirection = Vector2.zero;

        return false;
    }

    /// <summary>
    /// Fixed yaw offsets added to the base yaw. Forward is 0, forward diagonals ±45, sides ±90,
    /// back diagonals ±135 and straight back 180. Negative side input gives the negative angle.
    /// </summary>
    private Quaternion GetMoveRotation(float frontMoveDis, float sideMoveDis)
    {
        if (frontMoveDis < 0.0f) //6시 별표
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                return Quaternion.Euler(0.0f, -135.0f, 0.0f);
            }
            else if (sideMoveDis > 0.0f)
            {
                return Quaternion.Euler(0.0f, 135.0f, 0.0f);
            }
            else
            {
                return Quaternion.Euler(0.0f, 180.0f, 0.0f);
            }
        }
        else if (frontMoveDis > 0.0f) //12시 별표
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                return Quaternion.Euler(0.0f, -45.0f, 0.0f);
            }
            else if (sideMoveDis > 0.0f)
            {
                return Quaternion.Euler(0.0f, 45.0f, 0.0f);
            }
            else
            {
                return Quaternion.Euler(0.0f, 0.0f, 0.0f);
            }
        }
        else
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                return Quaternion.Euler(0.0f, -90.0f, 0.0f);
            }
            else if (sideMoveDis > 0.0f)
            {
                return Quaternion.Euler(0.0f, 90.0f, 0.0f);
            }
        }

        return Quaternion.identity;
    }

    /// <summary>
    /// Diagonals are classified by their side sign, so forward-left gives LEFT and back-right gives
    /// RIGHT. Front zero with side not negative falls through to RIGHT, including both zero, which
    /// the callers exclude.
    /// </summary>
    private CONTROL_TPS_MOVE_DIR GetMoveDir(float frontMoveDis, float sideMoveDis)
    {
        if (frontMoveDis < 0.0f) //6시 별표
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                return CONTROL_TPS_MOVE_DIR.LEFT;
            }
            else if (sideMoveDis > 0.0f)
            {
                return CONTROL_TPS_MOVE_DIR.RIGHT;
            }
            else
            {
                return CONTROL_TPS_MOVE_DIR.BACK;
            }
        }
        else if (frontMoveDis > 0.0f) //12시 별표
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                return CONTROL_TPS_MOVE_DIR.LEFT;
            }
            else if (sideMoveDis > 0.0f)
            {
                return CONTROL_TPS_MOVE_DIR.RIGHT;
            }
            else
            {
                return CONTROL_TPS_MOVE_DIR.FRONT;
            }
        }
        else
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                return CONTROL_TPS_MOVE_DIR.LEFT;
            }
        }

        return CONTROL_TPS_MOVE_DIR.RIGHT;
    }

    /// <summary>
    /// Atan2(x, z) measures degrees from forward, positive toward +x. [-30,30] gives FRONT,
    /// (30,150) RIGHT and (-150,-30) LEFT. Everything else, including exactly ±150, gives BACK.
    /// Examples: (1,1) is 45, so RIGHT; (0,-1) is 180, so BACK; (0,0) is 0, so FRONT.
    /// </summary>
    private CONTROL_TPS_MOVE_DIR GetMoveDir(Vector2 direction)
    {
        float x = direction.x;
        float z = direction.y;

        float angle = Mathf.Atan2(x, z) * Mathf.Rad2Deg;

        if (angle >= -30.0f && angle <= 30.0f)
        {
            return CONTROL_TPS_MOVE_DIR.FRONT;
        }
        else if (angle > 30.0f && angle < 150.0f)
        {
            return CONTROL_TPS_MOVE_DIR.RIGHT;
        }
        else if (angle < -30.0f && angle > -150.0f)
        {
            return CONTROL_TPS_MOVE_DIR.LEFT;
        }

        return CONTROL_TPS_MOVE_DIR.BACK;
    }

    /// <summary>
    /// Returns true when no flee rotation is pending or it has just finished within 1 degree,
    /// letting idle input continue. Returns false while still turning, which makes KeyInputAtIdle
    /// return early.
    /// </summary>
    private bool UpdateRotateAtFlee()
    {
        if (isRotateFleeAtTPS == false)
        {
            return true;
        }

        float angle = Quaternion.Angle(bsCharacter.transform.rotation, targetQuat);
        if (angle < 1.0f)
        {
            isRotateFleeAtTPS = false;

            return true;
        }
        else
        {
            // A constant fraction of the remaining gap closes on each call. For example, with a
            // factor of 0.2 a 90-degree gap shrinks to roughly 72 and then 57.6.
            bsCharacter.transform.rotation = Quaternion.Lerp(bsCharacter.transform.rotation, targetQuat, controlData.tpsControlData.rotateSpeeFleeAtTPS);
        }

        return false;
    }

    /// <summary>
    /// Aims targetQuat at lookTarget and arms the flee turn, which the next KeyInputAtIdle calls
    /// carry out.
    /// </summary>
    public void SetRotateAfterFleeAtIdle()
    {
        targetQuat = MyMath.GetLookQuaternionFromObjectToOjbect(bsCharacter.transform, lookTarget);

        isRotateFleeAtTPS  = true;
    }





    //================================
    // Key Update Function
    //================================

    public override void KeyInputAtIdle()
    {
        // The flee turn takes priority over the link attack and over movement until it completes.
        if(UpdateRotateAtFlee() == false)
        {
            return;
        }

        if(ctrlLinkAttack.Update())
        {
            return;
        }

        UpdateMoveInput(true, true);
        UpdateRotate();
    }

    /// <summary>
    /// Same order as idle, but without the flee-turn check.
    /// </summary>
    public override void KeyInputAtMove()
    {
        if(ctrlLinkAttack.Update())
        {
            return;
        }

        UpdateMoveInput(true, true);

        UpdateRotate();
    }

    /// <summary>
    /// Unlike the fixed-angle mode, the state change below is a separate check rather than an else
    /// branch. Both can happen in one frame. The attack-move step runs only when moving during
    /// attacks is allowed.
    /// </summary>
    public override void KeyInputAtAtack()
    {

        if (controlMgr.IsMoveWhenAttack && controlMgr.IsMove())
        {
            UpdateMoveInput(false, true);
        }

        if( controlMgr.IsChangeMoveStateWhenAttack && controlMgr.CtrlMovePoint.IsMove)
        {
            bsCharacter.MyFsm.Fsm.ChangeState((int)PLAYER_STATE_TYPE.MOVE, null, true, false);
        }


        UpdateRotate();

        if(controlMgr.IsMoveWhenAttack)
        {
            UpdateMoveOnAttack();
        }
    }

    /// <summary>
    /// No link-attack check and no state changes. Input only moves and rotates the character.
    /// </summary>
    public override void KeyInputAtBePulled()
    {
        UpdateMoveInput(false, true);
        UpdateRotate();
    }
}
