/*
 * Clear direction for boss stages. Start plays the boss cut scene, and Update returns true once
 * the cut scene reaches END. If PlayCutScene_SceneBoss returns false, cutCameraEnabled is cleared
 * and the next Update returns true at once.
 */
using UnityEngine;

public class ZENREROInGameDirGameClearBoss : ZENREROInGameDirGameClear
{
    bool cutCameraEnabled = true;
    
    public ZENREROInGameDirGameClearBoss() { }

    public override bool Initialize()
    {
        return true;
    }

    public override void Start()
    {
        cutCameraEnabled = true;
        if( FLComCutSceneGenMgr.root != null )
        {
            if( FLComCutSceneGenMgr.root.PlayCutScene_SceneBoss() == false )
            {
                cutCameraEnabled = false;
            }
        }
        else
        {
            cutCameraEnabled = false;
        }

        m_IsStart = true;
    }

    public override bool Update()
    {
        // If no cut scene manager exists, m_IsStart is cleared and Update keeps returning false.
        if( FLComCutSceneGenMgr.root == null )
            m_IsStart = false;
        
        // 보스 스테이지 클리어시, 컷신 종료 시점까지 대기
        if (m_IsStart)
        {
            if (FLComCutSceneGenMgr.root.CurState == FLComCutSceneGenMgr.STATE.END || cutCameraEnabled == false)
            {
                m_IsStart = false;

                return true;
            }
        }

        return false;
    }
}
