/*
 * On animation event id 0, lets the current PvP match, if one exists, show its result.
 */
using UnityEngine;

public class NGCUIEndAniEvent : MonoBehaviour {

    public void RMAAniEnd(int id)
    {
        if (id == 0)
        {
            if (null != NGCPvPMgr.Instance.InGame)
            { NGCPvPMgr.Instance.InGame.SetCanShowMatchResult(); }
        }
    }
}
