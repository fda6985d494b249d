/*
 * Displays one PvP player slot. SetBaseInfo derives the normal, gray and awakened face sprite
 * names from one face name, stores the team side, then shows the slot either as dropped or as
 * live. SetEmptyInfo blanks the slot instead. Later calls move the slot between live, respawning
 * (gray face and revival timer) and disconnected views, with the name colour chosen by team.
 */
using UnityEngine;

public class NGCUIPvPUserInfos : MonoBehaviour {

    private string m_OriginFaceName;
    private string m_AwakeFaceName;
    private string m_OriginFaceGrayName;

    private bool m_IsMyTeam;

    private int m_SlotIdx;
    public int SlotIdx
    {
        get { return m_SlotIdx; }
        set { m_SlotIdx = value; }
    }

	public UISprite m_uiSpFace;
	public UISprite m_uiSpHP;
	public UISprite m_uiSpAwakeGuage;
	
	public UILabel m_uiLabName;
	public UILabel m_uiLabLvl;
    public UILabel m_RespawnTime;
    public GameObject m_RevivalGO;
    public GameObject m_DisconnectGO;

    /// <summary>
    /// The face names used here come from SetBaseInfo or SetEmptyInfo, which must run first.
    /// </summary>
    public void SetChangeFace(bool isAwkae)
    {
        if (isAwkae)
        {
            m_uiSpFace.spriteName = m_AwakeFaceName;
        }
        else
        {
            m_uiSpFace.spriteName = m_OriginFaceName;
        }
    }

	public void SetHP(float hpAmount)
    {
        m_uiSpHP.fillAmount = hpAmount;
    }

    public void StartRespawnTime(bool isShow, bool isConnect)
    {
		// The respawn view is shown only while connected; any other call restores the live view
		// and shows the disconnect marker when isConnect is false.
		if (isShow && isConnect)
	    {
	        m_uiSpHP.gameObject.SetActive(false);
	        m_uiLabName.color = NGCDataMgr.Instance.DataVar.pvp.ui.grayNickNameColor;

	        m_uiSpFace.spriteName = m_OriginFaceGrayName;

	        m_RevivalGO.gameObject.SetActive(true);
            m_DisconnectGO.gameObject.SetActive(false);
        }
        else
        {
            m_uiSpHP.gameObject.SetActive(true);
			m_RevivalGO.gameObject.SetActive(false);
			
            m_DisconnectGO.gameObject.SetActive(!isConnect);

            if (m_IsMyTeam)
            {
                m_uiLabName.color = NGCDataMgr.Instance.DataVar.pvp.ui.myNickNameColor;
            }
            else
            {
            	m_uiLabName.color = NGCDataMgr.Instance.DataVar.pvp.ui.enemyNickNameColor;
            }

            m_uiSpFace.spriteName = m_OriginFaceName;
        }
    }

    public void SetRespawnTime(int sec)
    {
        // The respawn label may be left unassigned, and then the call does nothing.
        if (null != m_RespawnTime)
        {
            m_RespawnTime.text = sec.ToString();
        }
    }
    
    public void SetAwakeAmount(float amount)
    {
    	// Same guard for the optional awakening gauge.
    	if (null != m_uiSpAwakeGuage)
    	{
    		m_uiSpAwakeGuage.fillAmount = amount;
    	}
    }
    
    public void DropPlayer()
    {
		m_uiSpHP.gameObject.SetActive(false);
        
        m_RevivalGO.gameObject.SetActive(false);
		
        m_uiLabName.color = NGCDataMgr.Instance.DataVar.pvp.ui.grayNickNameColor;
        m_uiSpFace.spriteName = m_OriginFaceGrayName;

        m_RevivalGO.gameObject.SetActive(false);
		
        m_DisconnectGO.gameObject.SetActive(true);
    }

	public void SetBaseInfo(string faceName, float hpAmount, string nickName, int level, bool isMyTeam, bool isConnect)
    {
		// The three names are cached so later state changes can swap sprites without the original
		// face name.
		m_OriginFaceName = DefineNGCNetPvP.GET_PVP_FACE_NAME(faceName);
		m_OriginFaceGrayName = DefineNGCNetPvP.GET_PVP_FACE_GRAY_NAME(faceName);
		m_AwakeFaceName = DefineNGCNetPvP.GET_PVP_AWAKE_FACE_NAME(faceName);

        m_uiSpHP.fillAmount = hpAmount;
        m_uiLabName.text = nickName;
        m_uiLabLvl.text = level.ToString();
        m_IsMyTeam = isMyTeam;
        // A disconnected player goes straight to the dropped view. Otherwise the live view is
        // applied after m_IsMyTeam is set, because that view picks the name colour from it.
        if (!isConnect)
		{
			DropPlayer();
		}
		else
		{
			StartRespawnTime(false, isConnect);
		}
    }
    
    public void SetEmptyInfo()
    {
    	// All three names point to the empty face, so later face or state changes keep showing it.
    	m_OriginFaceName = DefineNGCNetPvP.GET_PVP_EMPTY_FACE_NAME();
		m_OriginFaceGrayName = DefineNGCNetPvP.GET_PVP_EMPTY_FACE_NAME();
		m_AwakeFaceName = DefineNGCNetPvP.GET_PVP_EMPTY_FACE_NAME();
		
		m_uiSpHP.fillAmount = 0.0f;
		m_uiSpFace.spriteName = m_OriginFaceGrayName;
		m_uiLabName.gameObject.SetActive(false);
		m_uiLabLvl.gameObject.SetActive(false);

		m_RevivalGO.gameObject.SetActive(false);
		
		m_DisconnectGO.gameObject.SetActive(false);
    }
}
