/*
 * Holds references to one PvP result character slot's on and off roots, portrait, background and
 * labels, with no behaviour of its own.
 */
using UnityEngine;

public class NGCUIPvPResultChaInfo : MonoBehaviour {

	public GameObject m_OnRoot;
	public GameObject m_OffRoot;

	public UISprite m_uiSpFace;
	public UISprite m_uiSBG;
	
	public UILabel m_uiLabNickName;
	public UILabel m_uiLabLevel;
	public UILabel m_uiLabWonPoint;
    public UILabel m_uiLabDisconnect;

}
