/*
 * Per-unit stiffness controller. SetStiffInfo arms camera-shake and stiffness settings (state
 * SET). Apply uses them once: it shakes the camera, moves the unit's FSM into a stiff state and
 * marks APPLY. EndStiff returns to NONE. Characters always go to state 29; other units go to state
 * 32 unless they are already in it, and may also push the main player into state 29. Nothing
 * happens in PvP.
 */
using UnityEngine;

public class NGCUnitStiff
{
    //--------------------- 필드 --------------
    private ComBSUnit m_Unit;

    private float m_CameraShakeDist;
    private float m_CameraShakeTime;
    private float m_StiffTime;

    private int m_SaveStateID;

    private bool m_IsAttacker;

    private DefineNGCGamePlay.STIFF_APPLY_TARGET_TYPE m_TargetType;
    private DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE m_MotionType;
    private DefineNGCGamePlay.STIFF_STATE_TYPE m_StiffStateType;

    //------------------ 프로퍼티 -------------
    public DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE MotionType
    {
        get { return m_MotionType; }
    }

    public DefineNGCGamePlay.STIFF_STATE_TYPE StiffStateType
    {
        get { return m_StiffStateType; }
    }

    public void Initialize(ComBSUnit unit)
    {
        m_Unit = unit;

        // Only ComBSCharacter units take the first branch in Apply.
        m_IsAttacker = m_Unit as ComBSCharacter != null;

        m_StiffStateType = DefineNGCGamePlay.STIFF_STATE_TYPE.NONE;
    }

    public void SetStiffInfo(float cameraShakeDist, float cameraShakeTime, float stiffTime, DefineNGCGamePlay.STIFF_APPLY_TARGET_TYPE targetType, DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE motionType)
    {
        if(DefineNGCGamePlay.IS_PVP() == true)
        {
            // In PvP the settings are not stored and the state stays as it was.
            return;
        }

        m_CameraShakeDist = cameraShakeDist;
        m_CameraShakeTime = cameraShakeTime;
        m_StiffTime = stiffTime;
        m_MotionType = motionType;

        // Arms the stored settings; Apply acts only in this SET state.
        m_StiffStateType = DefineNGCGamePlay.STIFF_STATE_TYPE.SET;

        m_TargetType = targetType;
    }

    public bool Apply(int stateID, object args = null)
    {
        if(DefineNGCGamePlay.IS_PVP() == true)
        {
            return false;
        }

        if (m_StiffStateType != DefineNGCGamePlay.STIFF_STATE_TYPE.SET)
        {
            return false;
        }

        // Saved so the FSM state entered next receives the state id the caller passed.
        m_SaveStateID = stateID;

        if (m_IsAttacker == true)
        {
            m_StiffStateType = DefineNGCGamePlay.STIFF_STATE_TYPE.APPLY;

            // 카메라 흔들기
            BSUtilGamePlay.CameraShakeWithoutRevertOriPos(m_CameraShakeTime, m_CameraShakeDist);

            m_Unit.MyFsm.Fsm.ChangeState(29, new NGCUnitStiffArgInfo(m_SaveStateID, m_CameraShakeDist, m_CameraShakeTime, m_StiffTime, m_MotionType, args));

            return true;
        }
        else
        {
            // A non-character already in state 32 is left alone and stays SET, so a later Apply
            // can still use the settings.
            if (m_Unit.MyFsm.Fsm.CurState.TypeID != 32)
            {
                m_StiffStateType = DefineNGCGamePlay.STIFF_STATE_TYPE.APPLY;

                // 카메라 흔들기
                BSUtilGamePlay.CameraShakeWithoutRevertOriPos(m_CameraShakeTime, m_CameraShakeDist);

                m_Unit.MyFsm.Fsm.ChangeState(32, new NGCUnitStiffArgInfo(m_SaveStateID, m_CameraShakeDist, m_CameraShakeTime, m_StiffTime, m_MotionType, args));

                // With SKIP_MOTION and a target type that includes the attack, the main player's
                // character is also sent to state 29, with 3 as its saved state id.
                if (m_MotionType == DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE.SKIP_MOTION)
                {
                    if ((m_TargetType == DefineNGCGamePlay.STIFF_APPLY_TARGET_TYPE.ATTACK) 
                        || (m_TargetType == DefineNGCGamePlay.STIFF_APPLY_TARGET_TYPE.ATTACK_AND_BE_ATTACKED))
                    {
                        ComBSMainPlayer.root.BSCharacter.MyFsm.Fsm.ChangeState(29, new NGCUnitStiffArgInfo(3, m_CameraShakeDist, m_CameraShakeTime, m_StiffTime, m_MotionType, args));
                    }
                }

                return true;
            }
        }

        return false;
    }

    public void EndStiff()
    {
        // Back to NONE, so Apply refuses until SetStiffInfo arms it again.
        m_StiffStateType = DefineNGCGamePlay.STIFF_STATE_TYPE.NONE;
    }
}
