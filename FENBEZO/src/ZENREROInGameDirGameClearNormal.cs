/*
 * Normal-stage clear direction: slow motion with a camera zoom, driven by two animation curves
 * from the in-game clear data. Initialize must succeed first. It builds both curve processes and
 * caches the main camera, and returns false if either curve is missing. Start reads zoomInc and
 * the start time. Each Update advances both curves by real elapsed time.
 */
using UnityEngine;

using SolriRel;

public class ZENREROInGameDirGameClearNormal : ZENREROInGameDirGameClear
{
    float m_ZoomInc = 0.0f;

    float m_NowRealTime = 0.0f;

    FLAniCurveProcess m_AniCurveProcessTimeScale;
    FLAniCurveProcess m_AniCurveProcessZoom;

    bool m_IsInit = false;

    Camera m_MainCamera;
    
    public ZENREROInGameDirGameClearNormal() { }
    
    public override bool Initialize()
    {
        ZENREROInGameDirGameClearNormalData dirClearNormalData = NGCDataMgr.Instance.DataVar.inGame.dirClear;

        FLAniCurveData aniCurveData = FLAniCurveMgr.Instance.Find(dirClearNormalData.aniCurveIDTimeScale);
        if (aniCurveData == null)
            return false;

        m_AniCurveProcessTimeScale = new FLAniCurveProcess(aniCurveData, true);

        aniCurveData = FLAniCurveMgr.Instance.Find(dirClearNormalData.aniCurveIDZoom);
        if (aniCurveData == null)
            return false;

        m_AniCurveProcessZoom = new FLAniCurveProcess(aniCurveData, true);

        m_MainCamera = ComBSSceneDataMgr.root.MainCameraGO.camera;

        m_IsInit = true;

        return true;
    }

    public override void Start()
    {
        m_ZoomInc = NGCDataMgr.Instance.DataVar.inGame.dirClear.zoomInc;

        m_NowRealTime = Time.realtimeSinceStartup;

        m_IsStart = true;
    }

    public override bool Update()
    {
        if (m_IsStart)
        {
            float offsetValue = 0.0f;
            float offsetRate = 0.0f;
            // Real time is used because Time.timeScale is lowered below; a scaled step would
            // shrink along with it.
            float time = Time.realtimeSinceStartup - m_NowRealTime;
            m_NowRealTime = Time.realtimeSinceStartup;
            // 확대할때 카메라 무브포스 변경
            if (m_AniCurveProcessZoom.Update(time, ref offsetValue, ref offsetRate))
            {
                // For example, offsetValue 0.5 with zoomInc 2 narrows the field of view by 1 this
                // frame.
                m_MainCamera.fieldOfView -= offsetValue * m_ZoomInc;
            }

            // 암전의 반대 슬로우 모션!
            if( m_AniCurveProcessTimeScale.Update(time, ref offsetValue, ref offsetRate) )
            {
                Time.timeScale -= offsetValue;
            }
            else
            {
                // When the time-scale curve ends, timeScale is reset to 1 and Update returns true
                // once. The zoom curve's end is not checked.
                Time.timeScale = 1.0f;
                m_IsStart = false;

                return true;
            }
        }

        return false;
    }
}
