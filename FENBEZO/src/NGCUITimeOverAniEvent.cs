/*
 * Animation-end hook that tells the current PvP match to run its end UI.
 */
using UnityEngine;

public class NGCUITimeOverAniEvent : MonoBehaviour {
    public void RMAAniEnd()
    {
        NGCPvPMgr.Instance.InGame.TaskEndUI();
    }
}
