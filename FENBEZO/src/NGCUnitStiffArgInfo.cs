/*
 * Read-only bundle that NGCUnitStiff.Apply builds and passes to FSM ChangeState. It carries the
 * saved state id, camera-shake distance and time, stiffness time, skip-motion type and the
 * caller's extra args. All values are set once in the constructor and exposed only through
 * getters.
 */
using UnityEngine;

public class NGCUnitStiffArgInfo
{
    //-------------------- 필드 ------------------
    private int m_SaveStateID;
    private float m_CameraShakeDist;
    private float m_CameraShakeTime;
    private float m_StiffTime;

    /// <summary>
    /// Opaque caller data forwarded unchanged from Apply's args parameter; it may be null.
    /// </summary>
    private object m_Args;

    private DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE m_MotionType;

    //------------------ 프로퍼티 ------------------
    public int SaveStateID
    {
        get { return m_SaveStateID; }
    }

    public float CameraShakeDist
    {
        get { return m_CameraShakeDist; }
    }

    public float CameraShakeTime
    {
        get { return m_CameraShakeTime; }
    }

    public float StiffTime
    {
        get { return m_StiffTime; }
    }

    public DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE MotionType
    {
        get { return m_MotionType; }
    }

    public object Args
    {
        get { return m_Args; }
    }

    //------------------ 내부 메소드 -----------------
    public NGCUnitStiffArgInfo(int saveStateID, float cameraShakeDist, float cameraShakeTime, float stiffTime, DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE motionType, object args)
    {
        // Each argument is stored exactly as received, with no checks on range or sign.
        m_SaveStateID = saveStateID;
        m_CameraShakeDist = cameraShakeDist;
        m_CameraShakeTime = cameraShakeTime;
        m_StiffTime = stiffTime;

        m_MotionType = motionType;
        m_Args = args;
    }
}
