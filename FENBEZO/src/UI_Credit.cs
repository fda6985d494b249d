/*
 * Credits panel that builds its text from consecutive localization IDs and scrolls it by advancing
 * a scroll bar. Show loads the background, sets the text and places two markers below it, the
 * second 110 units lower. It also sets a delay of m_fStartTime, which is the fade duration too.
 * Update waits out that delay, then scrolls while m_bUpdate is set; pressing pauses and releasing
 * resumes. BN_Close frees the background and hides the panel.
 */
using UnityEngine;

public class UI_Credit : MonoBehaviour
{

    
    public UILabel	m_laContent;
    public UIScrollBar	m_bar;
    public float	m_fMoveSpeed=1f;
    public UIScrollView	m_View;
    public TweenAlpha	m_twAlpha;
    public Transform	m_trCyletix;
    public Transform	m_trLast;
    public UITexture m_texBG;
    
    public float m_fStartTime;

    
    private bool	m_bUpdate;
    private float	m_fUpdateStartTime;

    private void Update()
    {
        if (this.m_fUpdateStartTime > 0f)
        {
            this.m_fUpdateStartTime -= Time.unscaledDeltaTime;
            return;
        }
        if (this.m_bUpdate)
        {
            // Unscaled time keeps the scroll moving at zero time scale; at speed 1 the bar gains
            // 0.05 per second.
            this.m_bar.value += Time.unscaledDeltaTime * 0.05f * this.m_fMoveSpeed;
        }
    }

    public void Show()
    {
		LobbyMgr.root.Texture_Loader_CreditBG.SetTexture("BG_CREDIT", this.m_texBG, null);
        this.m_twAlpha.duration = this.m_fStartTime;
        this.m_fUpdateStartTime = this.m_fStartTime;
        string str = SolriRel.FLLocalizeMgr.Instance.Find(NGCDataMgr.Instance.DataVar.lobbyInfo.CreditStartTextID);
        string str2 = string.Empty;
        int i = NGCDataMgr.Instance.DataVar.lobbyInfo.CreditStartTextID + 1;
        // Reads the IDs after the start ID until Find returns the ID's own digits, which ends the
        // list.
        for (str2 = SolriRel.FLLocalizeMgr.Instance.Find(i); str2 != i.ToString(); str2 = SolriRel.FLLocalizeMgr.Instance.Find(i))
        {
            str = string.Format("{0}\n{1}", str, str2);
            i++;
        }
        this.m_bUpdate = true;
        this.m_bar.value = 0f;
        this.m_laContent.text = str;
        this.m_trCyletix.localPosition = new Vector3(0f, -(this.m_laContent.transform.localPosition.y + this.m_laContent.height));
        this.m_trLast.localPosition = new Vector3(0f, -(this.m_laContent.transform.localPosition.y + this.m_laContent.height + 110));
        base.gameObject.SetActive(true);
    }

    public void OnPress()
    {
        this.m_bUpdate = false;
    }

    public void OnRelease()
    {
        this.m_bUpdate = true;
    }

    public void BN_Close()
    {
		LobbyMgr.root.Texture_Loader_CreditBG.ReleaseAll();
        this.m_laContent.text = string.Empty;
        base.gameObject.SetActive(false);
    }
}
