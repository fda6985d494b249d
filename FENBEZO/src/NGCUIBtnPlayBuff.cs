/*
 * Shows a buff notice. Play fills in the icon, the localized buff name and the formatted remaining
 * time, then shows the object and starts its animation, which Update keeps polling. SetValue
 * refreshes the texts for the last played buff, and End hides it.
 */
using UnityEngine;
using SolriRel;

[RequireComponent (typeof(Animation))]
public class NGCUIBtnPlayBuff : MonoBehaviour
{
    public UISprite imgbuff;
	public UILabel labBuffText;
	public UILabel labBuffTimeText;

    public NGUIAnimationInfo aniInfo;
    
    private DefineNGCGamePlay.BUFF_EFFECT_ID effectID;

    /// <summary>
    /// The clip is prepared on the required Animation and the object starts hidden, so the notice
    /// appears only after Play.
    /// </summary>
    void Awake()
    {
        aniInfo.Initialize(animation);
        gameObject.SetActive(false);
    }
    public void Play(DefineNGCGamePlay.BUFF_EFFECT_ID effectID, float time)
    {
        imgbuff.spriteName = DefineNGCGamePlay.BUFF_EFFECT_IMG_NAME(effectID);
        labBuffText.text = FLLocalizeMgr.Instance.Find(DefineLanguageID.BUFF_TEXT_ID(effectID));
        // Time is formatted with two decimals before being passed into localized text 213310003;
        // 3.5 becomes 3.50.
        labBuffTimeText.text = FLLocalizeMgr.Instance.Find(213310003,
                string.Format("{0:f2}", time)
            );
        this.effectID = effectID;
        gameObject.SetActive(true);
        aniInfo.Play();
    }
    public void SetValue(float time)
    {
        // Uses the effectID stored by Play, so it should follow at least one Play call.
        labBuffText.text = FLLocalizeMgr.Instance.Find(DefineLanguageID.BUFF_TEXT_ID(effectID));
        labBuffTimeText.text = FLLocalizeMgr.Instance.Find(213310003,
                string.Format("{0:f2}", time)
            );
    }
    public void End()
    {
        gameObject.SetActive(false);
    }
    void Update()
    {
        aniInfo.Update();
    }
    /// <summary>
    /// Hides the object only when the animation state is REWIND; other states leave it visible.
    /// </summary>
    public void CallBackBuffEnd()
    {
        if (aniInfo.PlayStateType == NGUIAnimationInfo.PLAY_STATE_TYPE.REWIND)
            gameObject.SetActive(false);
    }
}
