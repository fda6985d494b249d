/*
 * Moves m_SrcObj toward m_DestObj after key 1 is pressed and halts it on key 2. Pressing 1
 * captures the distances and the start time for the chosen mode. Update then runs either a
 * fixed-speed step or a curve-driven step that scales elapsed time by FLAniCurveProcess output.
 * The movement step runs before the key check, so a new run first moves on the following frame.
 */
using UnityEngine;
using SolriRel;

public class TestComMoveSync : MonoBehaviour
{
    public float                m_Speed;
    public bool                 m_IsFixedSpeed;

    public FLAniCurveData       m_AniCurveData;
    public GameObject           m_SrcObj;
    public GameObject           m_DestObj;

    private FLAniCurveProcess   m_AniCurveProcess;
    
    /// <summary>
    /// In fixed mode this is the 3D distance, and in curve mode the horizontal XZ distance;
    /// m_DistY, the vertical gap, is only set in curve mode.
    /// </summary>
    float   m_DistY;
    float   m_DistX;

    float   m_StartTime;
    bool    m_IsStop;

    void Start()
    {
        m_IsStop = true;
    }

    private void UpdateFixedSpeed()
    {
        if(m_IsStop == true)
            return;
            
        // With speed 2 and distance 10, the fraction after 1s is 0.2. Because Lerp starts from the
        // current position, each frame closes that share of the remaining gap, and once the
        // fraction reaches 1 after 5s (Lerp clamps it) the object sits on the target.
        float fracComplete = (Time.time - m_StartTime) * m_Speed;
        float fracCompleteX = fracComplete / m_DistX;

        m_SrcObj.transform.position = Vector3.Lerp(
            m_SrcObj.transform.position,
            m_DestObj.transform.position, 
            fracCompleteX);
    }

    private void UpdateAnicurveSpeed()
    {
        if(m_IsStop == true || m_AniCurveProcess == null)
            return;
            
        float customX = 0.0f;
        float customY = 0.0f;

        if(m_AniCurveProcess != null)
        {
            // The curve process is advanced by this frame's delta and writes its outputs into
            // customX and customY.
            m_AniCurveProcess.Update(Time.deltaTime, ref customX, ref customY);
        }

        float fracCompleteX = 0.0f;
        float fracCompleteY = 0.0f;
        float dTime = Time.time - m_StartTime;

        /// - X-axis
        fracCompleteX = (Time.time - m_StartTime) * m_Speed;
        // When the flag is set, the fraction is scaled by the absolute value of customY; a zero
        // output leaves it unscaled rather than zeroing it.
        if(m_AniCurveProcess.CurveData.isUseaniCurveFleeY == true)
        {
            customY = Mathf.Abs(customY);
            if(customY != 0)
            {
                fracCompleteX *= customY;
            }
        }

        /// - Z-axis (NGUI에서는 YZ plane)
        fracCompleteY = (Time.time - m_StartTime) * m_Speed;
        if(m_AniCurveProcess.CurveData.isUseaniCurveFleeZ == true)
        {
            customX = Mathf.Abs(customX);
            if(customX != 0)
            {
                fracCompleteY *= customX;
            }
        }

        // Names cross here: fracCompleteY over the horizontal distance drives XZ, and
        // fracCompleteX over the vertical gap drives Y.
        float distYZ = fracCompleteY / m_DistX;
        float distX = fracCompleteX / m_DistY;

        // Vector2 x and y carry world x and z, and they are rebuilt into a Vector3 with the
        // separately lerped height.
        Vector2 rotYZ = Vector2.Lerp(
            new Vector2(m_SrcObj.transform.position.x, m_SrcObj.transform.position.z),
            new Vector2(m_DestObj.transform.position.x, m_DestObj.transform.position.z), 
            distYZ);

        float calcY = Mathf.Lerp(m_SrcObj.transform.position.y, m_DestObj.transform.position.y, distX);
        m_SrcObj.transform.position = new Vector3(rotYZ.x, calcY, rotYZ.y);
    }

	// Update is called once per frame
	void Update ()
    {
        if(m_IsFixedSpeed == true)
        {
            UpdateFixedSpeed();
        }
        else
        {
            UpdateAnicurveSpeed();
        }

        if(Input.GetKeyDown("1") == true)
        {
            if(m_IsFixedSpeed == true)
            {
                m_DistX = Vector3.Distance(m_SrcObj.transform.position, m_DestObj.transform.position);
            }
            else
            {
                // A new process instance replaces the previous one on each press. Start time and
                // m_IsStop are reset in both modes.
                m_AniCurveProcess = GetAnicurveProcess();
                if(m_AniCurveProcess != null)
                {
                    m_DistX = Vector2.Distance(
                    new Vector2(m_SrcObj.transform.position.x, m_SrcObj.transform.position.z), 
                    new Vector2(m_DestObj.transform.position.x, m_DestObj.transform.position.z));

                    m_DistY = Mathf.Abs(m_DestObj.transform.position.y - m_SrcObj.transform.position.y);
                }
            }

            m_StartTime = Time.time;
            m_IsStop = false;
        }
        else if(Input.GetKeyDown("2") == true)
        {
            m_IsStop = true;
        }
	}

    private FLAniCurveProcess GetAnicurveProcess()
    {
        FLAniCurveProcess aniProcess = new FLAniCurveProcess(m_AniCurveData, true);
        return aniProcess;           
    }
}
