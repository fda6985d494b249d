/*
 * Moves a player character in a fixed-angle view, where input is read relative to the camera yaw
 * captured once at initialization. Each input callback first lets the link-attack controller take
 * the frame. If it does not, pointer/touch movement is tried, then key/joystick movement. When
 * neither moves the character, a zero-displacement MoveAny runs and the character may fall back to
 * idle. Key input is snapped to eight directions whose rotations are precomputed from the camera
 * yaw, while pointer input uses a free direction vector. Movement writes the inherited targetQuat,
 * which UpdateRotate then applies. Initalize must run before any update, because the camera and
 * the direction table are set there.
 */
using static DefineGamePlay;
using SolriRel;
using UnityEngine;

public class BSControlQView : BSControl
{
    /// <summary>
    /// Eight directions in 45-degree steps clockwise from the camera's forward, used as indexes
    /// into defaultQuat. END is the element count, not a direction.
    /// </summary>
    private enum DIR
    {
        UP = 0,    
        UP_RIGHT,  
        RIGHT,     
        DOWN_RIGHT,
        DOWN,      
        DOWN_LEFT, 
        LEFT,      
        UP_LEFT,   
        END        
    }

    //================================
    // Member Variables
    //================================
    private float              viewAngle;
    /// <summary>
    /// Camera whose yaw is sampled once by SetAngle. It is not read again afterwards, so later
    /// camera turns do not change the direction table.
    /// </summary>
    private ComBSQViewCamera   camera;
    /// <summary>
    /// Sized by DIR.END (8) and filled by SetAngle. The entries follow DIR order, so DIR values
    /// index it directly.
    /// </summary>
    private Quaternion[]       defaultQuat = new Quaternion[(int)DIR.END];


    //================================
    // Init / End Function
    //================================

    public BSControlQView()
    {

    }

    /// <summary>
    /// Order matters: the camera must be stored before SetAngle, because SetAngle reads
    /// camera.transform.
    /// </summary>
    public void Initalize(BSControlMgr controlMgr, ComBSQViewCamera camera, ComBSCharacter bsCharacter, ComBSMainPlayer mainPlayer, Rect moveCtrlRect, Vector2 moveCtrlCenterPoint)
    {
        Initialize(controlMgr, bsCharacter, mainPlayer, moveCtrlRect, moveCtrlCenterPoint);
        this.camera = camera;
        SetAngle();
    }

    /// <summary>
    /// Pushes the character along its own facing, flattened to the x and z of transform.forward and
    /// scaled by speed and frame time. For example, facing 45 degrees with MoveSpeed 4 and
    /// deltaTime 0.02 gives about 0.057 on each axis.
    /// </summary>
    public override void OnUpdateMoveOnAttack()
    {
        bsCharacter.MoveAny(this.bsCharacter.transform.forward.x * bsCharacter.MoveSpeed * Time.deltaTime, bsCharacter.GetGravityValue(), this.bsCharacter.transform.forward.z * bsCharacter.MoveSpeed * Time.deltaTime, 0.0f, Space.World, false);
    }

    //================================
    // Other Function
    //================================

    private void SetAngle()
    {
        // Only the yaw is used. Pitch and roll of the camera play no part in movement.
        viewAngle = camera.transform.eulerAngles.y;

        float angle = viewAngle;

        // Example: a camera yaw of 30 gives UP 30, UP_RIGHT 75, RIGHT 120, DOWN_RIGHT 165, DOWN
        // 210, DOWN_LEFT 255, LEFT 300 and UP_LEFT 345.
        for(int i = 0; i < (int)DIR.END; i++)
        {
            defaultQuat[i] = Quaternion.Euler(0.0f, angle, 0.0f);
            angle += 45.0f;
        }

    }

    /// <summary>
    /// The state is chosen from the character's attach state alone: PUT leads to the put/lift idle
    /// state, LIFT to the put/lift move state, anything else to MOVE. The dir and quat arguments do
    /// not affect the choice here.
    /// </summary>
    protected override void SetMoveState(CONTROL_TPS_MOVE_DIR dir, Quaternion quat)
    {

        if(bsCharacter.ObjAttachState == BS_PLAYER_OBJECT_ATTACH_STATE.PUT)
        {
            myFSM.Fsm.ChangeState((int)PLAYER_STATE_TYPE.CHANGER_PUT_LIFT_IDLE);
        }
        else if(bsCharacter.ObjAttachState == BS_PLAYER_OBJECT_ATTACH_STATE.LIFT)
        {
            myFSM.Fsm.ChangeState((int)PLAYER_STATE_TYPE.CHANGED_PUT_LIFT_MOVE);
        }
        else
        {
            myFSM.Fsm.ChangeState((int)PLAYER_STATE_TYPE.MOVE);
        }




    }

    /// <summary>
    /// Returns true only when pointer or key input moved the character this frame. The first branch
    /// handles two cases: the attack state forbids movement, or the action mask holds NOT_CONTROL.
    /// In either case horizontal motion stops and the method returns false without switching to
    /// idle, unlike the no-input branch below.
    /// </summary>
    private bool UpdateMoveInput(bool isChangeState, bool isAllowRotate)
    {
        if((controlMgr.IsMoveWhenAttack == false && myFSM.Fsm.CurState.ID == (int)PLAYER_STATE_TYPE.ATTACK)
            || controlMgr.ControlActionBitMask.TestAny((int)ControlActionHold.HOLD_TYPE.NOT_CONTROL))
        {
            bsCharacter.MoveAny(0.0f, bsCharacter.GetGravityValue(), 0.0f, viewAngle, Space.World, false);
            return false;
        }

        // Short-circuit order gives pointer/touch priority. Keys and joystick are read only when
        // no move point is active.
        if (!UpdateMoveMouseAndTouch(isChangeState, isAllowRotate)
         && !UpdateMoveKeyAndJoyInput(isChangeState, isAllowRotate))
        {
            // Zero x and z, while still passing the gravity value, so vertical motion continues
            // while standing.
            bsCharacter.MoveAny(0.0f, bsCharacter.GetGravityValue(), 0.0f, viewAngle, Space.World, false);

            if(isChangeState)
            {
                SetIdleState();
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// Reports true whenever the move point is active, even if the direction it yields is zero.
    /// </summary>
    private bool UpdateMoveMouseAndTouch(bool isChangeState, bool isAllowRotate)
    {
        bool isMove = false;
        if (controlMgr.CtrlMovePoint.IsMove)
        {
            MoveByDirection(isChangeState, isAllowRotate, controlMgr.CtrlMovePoint.MovePosition);
            isMove = true;
        }
        return isMove;
    }
    /// <summary>
    /// Rotation is updated only when allowed and the character is not in the PUT attach state.
    /// MovePrePosition is captured before MoveAny, so it holds the position from before this
    /// frame's step.
    /// </summary>
    private void MoveByDirection(bool isChangeState, bool isAllowRotate, Vector2 inputPosition)
    {
        Vector2 direction = controlMgr.CtrlMovePoint.GetDirection(inputPosition);

        if (isAllowRotate)
        {
            if (bsCharacter.ObjAttachState == BS_PLAYER_OBJECT_ATTACH_STATE.NONE || bsCharacter.ObjAttachState == BS_PLAYER_OBJECT_ATTACH_STATE.LIFT)
            {
                targetQuat = MyMath.GetLookQuaternionByDirection(direction, viewAngle);
            }
        }

        bsCharacter.MovePrePosition = bsCharacter.transform.position;

        // The 2D direction's x and y become world x and z, scaled by MoveSpeed and deltaTime. For
        // example, direction (0,1) with speed 5 and deltaTime 0.02 gives a z step of 0.1.
        bsCharacter.MoveAny(direction.x * bsCharacter.MoveSpeed * Time.deltaTime, bsCharacter.GetGravityValue(), direction.y * bsCharacter.MoveSpeed * Time.deltaTime, viewAngle, Space.World, false);

        if (isChangeState)
        {
            // SetMoveState here ignores dir, so NONE is passed.
            CONTROL_TPS_MOVE_DIR dir = CONTROL_TPS_MOVE_DIR.NONE;
            SetMoveState(dir, MyMath.GetLookQuaternionByDirection(direction, viewAngle));
        }
    }

    /// <summary>
    /// Raw axis values are read first. If both are exactly zero, the method returns false and
    /// nothing moves. Otherwise GetMoveDistance turns them into per-frame distances plus a snapped
    /// rotation from the camera table, which becomes targetQuat unless the character is in PUT.
    /// </summary>
    private bool UpdateMoveKeyAndJoyInput(bool isChangeState, bool isAllowRotate)
    {
        float       sideMoveDis  = 0.0f;
        float       frontMoveDis = 0.0f;
        Quaternion targetRotation = Quaternion.identity;

        GetKeyValue(ref frontMoveDis, ref sideMoveDis);

        // Exact comparison, so any nonzero axis value counts as input.
        if (frontMoveDis == 0.0f && sideMoveDis == 0.0f)
        {
            return false;
        }

        GetMoveDistance(ref frontMoveDis, ref sideMoveDis, ref targetRotation);

        if (isAllowRotate)
        {
            if (bsCharacter.ObjAttachState != BS_PLAYER_OBJECT_ATTACH_STATE.PUT)
            {
                targetQuat = targetRotation;
            }
        }

        bsCharacter.MovePrePosition = bsCharacter.transform.position;
        // sideMoveDis feeds world x and frontMoveDis feeds world z.
        bsCharacter.MoveAny(sideMoveDis, bsCharacter.GetGravityValue(), frontMoveDis, viewAngle, Space.World, false);


        if (isChangeState)
        {
            CONTROL_TPS_MOVE_DIR dir = CONTROL_TPS_MOVE_DIR.NONE;
            SetMoveState(dir, targetRotation);
        }

        return true;
    }

    /// <summary>
    /// Buckets the input by sign into eight cases. Diagonals replace both magnitudes with
    /// BASIC_DIAGONAL_KEY_VALUE, while straight directions keep the analog magnitude on their one
    /// axis. Example: front -0.5 and side 0.3 select DOWN_RIGHT and both axes use the constant, so
    /// the 0.5 and 0.3 are lost. When both are zero nothing is assigned; the caller returns before
    /// that case.
    /// </summary>
    private void GetMoveDistance(ref float frontMoveDis, ref float sideMoveDis, ref Quaternion targetRotation)
    {
        if (frontMoveDis < 0.0f) //6시 별표
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                targetRotation = defaultQuat[(int)DIR.DOWN_LEFT];

                // The constant replaces the input magnitude on both axes, so every diagonal key
                // press moves at the same speed.
                frontMoveDis = -BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
                sideMoveDis  = -BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
            }
            else if (sideMoveDis > 0.0f)
            {
                targetRotation = defaultQuat[(int)DIR.DOWN_RIGHT];
                frontMoveDis = -BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
                sideMoveDis = BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
            }
            else
            {
                targetRotation = defaultQuat[(int)DIR.DOWN];
                // Example: front -0.5 with MoveSpeed 4 and deltaTime 0.02 gives a step of -0.04.
                frontMoveDis = frontMoveDis * bsCharacter.MoveSpeed * Time.deltaTime;
            }
        }
        else if (frontMoveDis > 0.0f) //12시 별표
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                targetRotation = defaultQuat[(int)DIR.UP_LEFT];
                frontMoveDis = BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
                sideMoveDis = -BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
            }
            else if (sideMoveDis > 0.0f)
            {
                targetRotation = defaultQuat[(int)DIR.UP_RIGHT];
                frontMoveDis = BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
                sideMoveDis = BASIC_DIAGONAL_KEY_VALUE * bsCharacter.MoveSpeed * Time.deltaTime;
            }
            else
            {
                targetRotation = defaultQuat[(int)DIR.UP];
                frontMoveDis = frontMoveDis * bsCharacter.MoveSpeed * Time.deltaTime;
            }
        }
        else
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                targetRotation = defaultQuat[(int)DIR.LEFT];
                sideMoveDis = sideMoveDis * bsCharacter.MoveSpeed * Time.deltaTime;
            }
            else if (sideMoveDis > 0.0f)
            {
                targetRotation = defaultQuat[(int)DIR.RIGHT];
                sideMoveDis = sideMoveDis * bsCharacter.MoveSpeed * Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Sets targetQuat and moveDirection without moving the character. Pointer input is used if
    /// active, otherwise keys. Returns true if either produced a direction.
    /// </summary>
    public bool RotateFromCurMoveDirection()
    {
        if(controlMgr.CtrlMovePoint.IsMove)
        {
            moveDirection = controlMgr.CtrlMovePoint.GetDirection(controlMgr.CtrlMovePoint.MovePosition);
            targetQuat = MyMath.GetLookQuaternionByDirection(moveDirection, viewAngle);

            return true;
        }
        else
        {
            // Cleared before the keyboard path, which overwrites it whenever a key is held.
            moveDirection = Vector2.zero;
            if (RotateFromKeyboardMoveDirection() == true)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// moveDirection comes from the snapped rotation's forward vector, so it has unit length in
    /// world x/z. Example: a table yaw of 90 gives forward (1,0,0) and moveDirection (1,0).
    /// </summary>
    private bool RotateFromKeyboardMoveDirection()
    {
        float sideMoveDis  = 0.0f;
        float frontMoveDis = 0.0f;

        GetKeyValue(ref frontMoveDis, ref sideMoveDis);


        if (frontMoveDis != 0.0f || sideMoveDis != 0.0f)
        {
            Quaternion quat = GetMoveRotation(frontMoveDis, sideMoveDis);

            targetQuat = quat;
            Vector3 forward = quat * Vector3.forward;
            moveDirection = new Vector2(forward.x, forward.z);
            return true;
        }
        else
        {
            moveDirection = Vector2.zero;
        }

        return false;
    }

    /// <summary>
    /// Uses the same sign buckets as GetMoveDistance but returns only the rotation. Identity is
    /// returned only when both inputs are zero.
    /// </summary>
    private Quaternion GetMoveRotation(float frontMoveDis, float sideMoveDis)
    {
        if (frontMoveDis < 0.0f) //6시 별표
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                return defaultQuat[(int)DIR.DOWN_LEFT];
            }
            else if (sideMoveDis > 0.0f)
            {
                return defaultQuat[(int)DIR.DOWN_RIGHT];
            }
            else
            {
                return defaultQuat[(int)DIR.DOWN];
            }
        }
        else if (frontMoveDis > 0.0f) //12시 별표
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                return defaultQuat[(int)DIR.UP_LEFT];
            }
            else if (sideMoveDis > 0.0f)
            {
                return defaultQuat[(int)DIR.UP_RIGHT];
            }
            else
            {
                return defaultQuat[(int)DIR.UP];
            }
        }
        else
        {
            if (sideMoveDis < 0.0f) //9시 별표
            {
                return defaultQuat[(int)DIR.LEFT];
            }
            else if (sideMoveDis > 0.0f)
            {
                return defaultQuat[(int)DIR.RIGHT];
            }
        }

        return Quaternion.identity;
    }

    //================================
    // Key Update Function
    //================================

    public override void KeyInputAtIdle()
    {
        // Goes through the BSControlMgr singleton's link-attack controller, whereas KeyInputAtMove
        // uses the inherited ctrlLinkAttack. When it returns true, this frame's movement and
        // rotation are skipped.
        if (BSControlMgr.Instance.CtrlLinkAttack.Update() == true)
        {
            return;
        }

        // Movement runs before UpdateRotate, so the rotation step sees the targetQuat set this
        // frame.
        UpdateMoveInput(true, true);
        UpdateRotate();
    }

    /// <summary>
    /// Same sequence as idle. A true result from the link attack skips movement.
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
    /// Moves without changing state when attacking allows movement and input is present. Otherwise,
    /// an active move point can force the MOVE state. Rotation and the attack-move step run in
    /// every case.
    /// </summary>
    public override void KeyInputAtAtack()
    {
        if (controlMgr.IsMoveWhenAttack && controlMgr.IsMove())
        {
            // Rotation during the attack is allowed only if the current skill's Allow_Key mask
            // shares a bit with the MOVE action ID. A nonzero AND means allowed.
            if (((int)bsCharacter.UnitSkill.CurSkill.DBSkill.Allow_Key & (int)DefineGamePlay.CONTROL_TPS_ACTION_ID.MOVE) > 0)
            {
                UpdateMoveInput(false, true);
            }
            else
            {
                UpdateMoveInput(false, false);
            }
        }
        else if (controlMgr.IsChangeMoveStateWhenAttack && controlMgr.CtrlMovePoint.IsMove)
        {
            // Only the pointer move point triggers this state change; held keys do not.
            bsCharacter.MyFsm.Fsm.ChangeState((int)PLAYER_STATE_TYPE.MOVE, null, true, false);
        }

        UpdateRotate();

        UpdateMoveOnAttack();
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
