/*
 * Holds the widget references for one player slot, which NGCUIPvPLoadingMgr fills and updates by
 * slot index.
 */
using UnityEngine;

public class NGCUIPvPLoadingUser : MonoBehaviour
{
    public UILabel m_uiLabBlank;
    public UILabel m_uiLabLevel;
    public UISprite m_uiSpFaceName;
    public UILabel m_uiLabNickName;
    public NGCUIPvPLoadingLatency m_Latency = null;
    public UISprite m_UISpLatencyBG = null;
    public UISprite m_uiSpProgress;
    public UILabel m_uiLabProgress;
}
