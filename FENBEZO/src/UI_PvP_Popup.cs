/*
 * Runs one pop-up in two modes: a match invitation with a ten-second countdown, or matchmaking
 * status with a cancel button. The Show methods set m_eType before Show picks the child panel.
 * Update counts down only in INVITE, and the buttons send answers through
 * ComNGCNetIFLobbyChatRoot.root.
 */
using UnityEngine;
using SolriRel;

public class UI_PvP_Popup : MonoBehaviour
{
    public GameObject[] m_objType;

    public UILabel m_laInvite;
    public UILabel m_laMatch;
    public PsdLayerSpriteFont m_laCount;

    private enum TYPE { NONE, INVITE, SINGLE_MATCHING }
    private TYPE m_eType = TYPE.NONE;

    float m_fInviteTime = 0;
    // Update is called once per frame
    void Update()
    {
        if(m_eType == TYPE.INVITE)
        {
            m_fInviteTime -= Time.deltaTime;
            // The cast truncates toward zero, so 9.7 seconds left shows 9 and the final second
            // shows 0.
            m_laCount.text = ((int)m_fInviteTime).ToString();

            // A timeout answers as a rejection once only, because BN_Invite_Reject moves the type
            // out of INVITE.
            if(m_fInviteTime <= 0)
            {
                this.BN_Invite_Reject();
                m_eType = TYPE.NONE;
            }
        }
    }
    void Show()
    {
        // The child index is the enum value minus one: INVITE uses m_objType[0] and
        // SINGLE_MATCHING uses m_objType[1].
        for (int i = 0; i < m_objType.Length; i++)
            m_objType[i].SetActive(i == ((int)m_eType - 1));

        this.gameObject.SetActive(true);
    }

    public void ShowInvite(string strInviteUserName)
    {
        m_eType = TYPE.INVITE;
        m_laInvite.text = "Invite - " + strInviteUserName;
        m_fInviteTime = 10f;
        Show();
    }

    public void ShowSingleMatching(string strMatchCnt)
    {
        m_eType = TYPE.SINGLE_MATCHING;
        m_laMatch.text = strMatchCnt;
        Show();
    }

    public void BN_Invite_Agree()
    {
        ComNGCNetIFLobbyChatRoot.root.Send_FMRoomInviteAnswerReq(true);
        // This only stops the countdown; the pop-up stays visible until Close is called.
        m_eType = TYPE.NONE;
    }

    public void BN_Invite_Reject()
    {
        ComNGCNetIFLobbyChatRoot.root.Send_FMRoomInviteAnswerReq(false);
        m_eType = TYPE.NONE;
    }


    //대전매칭 취소하기.
    public void BN_SingleSearchCancel()
    {
        ComNGCNetIFLobbyChatRoot.root.Send_IMSearchingCancelReq();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
