/*
 * Drives the PvP loading screen: per-player slots in m_uiUserInfos are indexed by slot number,
 * filled from BaseDataInfo records, then updated with latency and progress as values arrive.
 * SetValue sets the title, background and texts and marks which team the local player is on, while
 * SetRemainTime reveals the countdown label that Awake hides. The instance registers itself in the
 * static root and survives scene loads until destroyed.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGCUIPvPLoadingMgr : MonoBehaviour
{
    /// <summary>
    /// Describes one player slot; m_SlotIdx indexes m_uiUserInfos, and m_IsOn tells SetBaseData
    /// whether to fill the slot or show it as blank.
    /// </summary>
    public class BaseDataInfo
    {
        public int m_SlotIdx;
        public bool m_IsOn;
        public int m_Level;
        public string m_FaceName;
        public Texture m_GuildTex;
        public string m_NickName;

        public BaseDataInfo(int slotIdx, int level, string faceName, Texture guildTex, string nickName)
        {
            this.m_SlotIdx = slotIdx;
            this.m_Level = level;
            this.m_FaceName = faceName;
            this.m_GuildTex = guildTex;
            this.m_NickName = nickName;
            this.m_IsOn = true;
        }

        /// <summary>
        /// Empty-slot form: only the index is set and m_IsOn is false, so the other fields keep
        /// their defaults and are not read.
        /// </summary>
        public BaseDataInfo(int slotIdx)
        {
            this.m_SlotIdx = slotIdx;
            this.m_IsOn = false;
        }
    }
	
	public static NGCUIPvPLoadingMgr root = null;
	public Camera uiCamera;
    public NGCUIPvPLoadingUser[] m_uiUserInfos;

    public UITexture m_BG = null;
    public UILabel m_Title = null;
    public UILabel m_ModeText = null;
    public UILabel m_PvPText = null;

    public UISprite m_ATeamMine = null;
    public UISprite m_ATeamEnemy = null;
    public UISprite m_BTeamMine = null;
    public UISprite m_BTeamEnemy = null;
    public UILabel m_RemainTime = null;


	//---------------------------------------------------------------------------------------
	void Awake()
	{
		root = this;
	
        foreach (NGCUIPvPLoadingUser user in m_uiUserInfos)
        {
        }

        // Kept hidden until the first SetRemainTime call activates it.
        m_RemainTime.gameObject.SetActive(false);

		DontDestroyOnLoad(this);	// Awake is called before Start so even if Start is already called this object is mark as don't destroy.
	}
	
	//---------------------------------------------------------------------------------------
	void Start()
	{
	}

	//---------------------------------------------------------------------------------------
	void OnDestroy()
	{
		root = null;
	}

    public void SetValue(Texture bgTex, int title, int tip1, int tip2)
    {
        this.m_Title.text = SolriRel.FLLocalizeMgr.Instance.Find(title);
        this.m_BG.mainTexture = bgTex;
        this.m_ModeText.text = SolriRel.FLLocalizeMgr.Instance.Find(tip1);
        this.m_PvPText.text = SolriRel.FLLocalizeMgr.Instance.Find(tip2);

        // Only the local player's team pair is touched: for RED the A sprites switch to mine,
        // otherwise the B sprites; the other pair keeps its state.
        if (NGCPvPMgr.Instance.InGame.MyPlayerInfo.TeamElem.Team.TeamType == DefineNGCNetPvP.TEAM_TYPE.RED)
        {
            this.m_ATeamMine.gameObject.SetActive(true);
            this.m_ATeamEnemy.gameObject.SetActive(false);
        }
        else
        {
            this.m_BTeamMine.gameObject.SetActive(true);
            this.m_BTeamEnemy.gameObject.SetActive(false);
        }
    }
    public void SetLatency(List<uint> values)
    {
    }

    public void SetLatency(int slotIdx, uint val)
    {
        // slotIdx must be a valid index into m_uiUserInfos.
        this.m_uiUserInfos[slotIdx].m_Latency.SetLatency((int)val);
    }

    public void SetProgress(int slotIdx, uint val)
    {
        // Here val is a percentage: fillAmount gets val/100 while the label is clamped, so 150
        // gives a fill of 1.5 but the text 100%.
        this.m_uiUserInfos[slotIdx].m_uiSpProgress.fillAmount = val * 0.01f;
        this.m_uiUserInfos[slotIdx].m_uiLabProgress.text = Mathf.Clamp((int)val, 0, 100).ToString() + "%";
    }

    public void SetProgress(int slotIdx, float val)
    {
        // Here val is already a fraction; the label reads back the stored fillAmount, so 0.456
        // shows 45% because the cast truncates.
        this.m_uiUserInfos[slotIdx].m_uiSpProgress.fillAmount = val;
        this.m_uiUserInfos[slotIdx].m_uiLabProgress.text = Mathf.Clamp((int)(this.m_uiUserInfos[slotIdx].m_uiSpProgress.fillAmount * 100), 0, 100).ToString() + "%";
    }

    public void SetBaseData(List<BaseDataInfo> infos)
    {
        foreach (BaseDataInfo info in infos)
        {
            // Occupied slots start at the worst latency reading, maxPing, which the meter shows as
            // one red bar, with progress at 0% until updates arrive.
            if (info.m_IsOn)
            {                
                this.m_uiUserInfos[info.m_SlotIdx].m_uiLabBlank.gameObject.SetActive(false);
                this.m_uiUserInfos[info.m_SlotIdx].m_uiSpFaceName.spriteName = DefineNGCGamePlay.GET_FACE_INFO_NAME(info.m_FaceName);
                this.m_uiUserInfos[info.m_SlotIdx].m_uiLabLevel.text = "Lv." + info.m_Level.ToString();
                this.m_uiUserInfos[info.m_SlotIdx].m_uiLabNickName.text = info.m_NickName;
                this.m_uiUserInfos[info.m_SlotIdx].m_Latency.SetLatency(NGCDataMgr.Instance.DataVar.pvp.maxPing);
                this.m_uiUserInfos[info.m_SlotIdx].m_uiSpProgress.fillAmount = 0f;
                this.m_uiUserInfos[info.m_SlotIdx].m_uiLabProgress.text = "0%";
            }
            else
            {
                // Empty slots show only the blank label; every other widget of the slot, including
                // the latency meter and its background, is hidden.
                this.m_uiUserInfos[info.m_SlotIdx].m_uiLabBlank.gameObject.SetActive(true);
                this.m_uiUserInfos[info.m_SlotIdx].m_uiSpFaceName.gameObject.SetActive(false);
                this.m_uiUserInfos[info.m_SlotIdx].m_uiLabLevel.gameObject.SetActive(false);
                this.m_uiUserInfos[info.m_SlotIdx].m_uiLabNickName.gameObject.SetActive(false);
                this.m_uiUserInfos[info.m_SlotIdx].m_uiLabBlank.gameObject.SetActive(true);
                this.m_uiUserInfos[info.m_SlotIdx].m_uiSpProgress.gameObject.SetActive(false);
                this.m_uiUserInfos[info.m_SlotIdx].m_UISpLatencyBG.gameObject.SetActive(false);
                this.m_uiUserInfos[info.m_SlotIdx].m_uiLabProgress.gameObject.SetActive(false);
                this.m_uiUserInfos[info.m_SlotIdx].m_Latency.gameObject.SetActive(false);
            }
        }
    }

    public void SetRemainTime(string remainTime)
    {
        // A missing label makes the call do nothing.
        if (this.m_RemainTime != null)
        {
            if (!this.m_RemainTime.gameObject.activeSelf)
            {
                this.m_RemainTime.gameObject.SetActive(true);
            }

            this.m_RemainTime.text = remainTime;
        }
    }
}
