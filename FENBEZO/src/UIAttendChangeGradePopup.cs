/*
 * Popup that reports a buyer grade change. Show maps the previous grade and the character
 * manager's current buyerGrade to a sprite and a localized name each, picks an up or down title,
 * fills the explain label with both names, and activates the object. Close, an override of the
 * popup base, runs the end callback stored by Show and then hides the object, so that callback is
 * how the caller learns the popup was dismissed.
 */
using UnityEngine;
using static DefineNGCGamePlay;

public class UIAttendChangeGradePopup : UI_ActionControl_Popup 
{
    public UISprite m_spPrev;
    public UISprite m_spNow;

    public UILabel m_laTitle;
    public UILabel m_laExplain;

    /// <summary>
    /// Replaced on each Show and invoked on Close; when it is null, Close only hides the popup.
    /// </summary>
    FUNC_DEFAULT m_funcEnd = null;

    //--------------------------------------------------
    //--------------------------------------------------
    public void Show( int prev, FUNC_DEFAULT funcEnd )
    {
        m_funcEnd = funcEnd;

        string prevName;
        // Grade 1 is normal and 2 is VIP; any other value, including 0 or a negative number, falls
        // through to VVIP.
        if( prev == 1 )
        {
            m_spPrev.spriteName = "buy_grade_normal";
            prevName = SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.CashShop_payment_Nomal/*일반*/ );
        }
        else if( prev == 2 )
        {
            m_spPrev.spriteName = "buy_grade_vip";
            prevName = SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.CashShop_payment_Vip/*VIP*/ );
        }
        else
        {
            m_spPrev.spriteName = "buy_grade_vvip";
            prevName = SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.CashShop_payment_Vvip/*VVIP*/ );
        }

        string nextName;
        if( NGCCharacterMgr.Instance.buyerGrade == 1 )
        {
            m_spNow.spriteName = "buy_grade_normal";
            nextName = SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.CashShop_payment_Nomal/*일반*/ );
        }
        else if( NGCCharacterMgr.Instance.buyerGrade == 2 )
        {
            m_spNow.spriteName = "buy_grade_vip";
            nextName = SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.CashShop_payment_Vip/*VIP*/ );
        }
        else
        {
            m_spNow.spriteName = "buy_grade_vvip";
            nextName = SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.CashShop_payment_Vvip/*VVIP*/ );
        }

        // Equal grades count as a down change: prev 2 with buyerGrade 2 gives the Down title.
        if( prev < NGCCharacterMgr.Instance.buyerGrade )
        {
            m_laTitle.text = SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.AttendBoard_AccountGrade_Up );
        }
        else
        {
            m_laTitle.text = SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.AttendBoard_AccountGrade_Down );
        }
        m_laExplain.text = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.AttendBoard_AccountGrade_Change/*[789c00]{0} >> {1}[-] */, prevName, nextName );

        // Runs after the sprite names change so each sprite resizes to its new image.
        m_spPrev.MakePixelPerfect();
        m_spNow.MakePixelPerfect();

        gameObject.SetActive( true );
    }

    protected override void Close()
    {
        if( m_funcEnd != null )
        {
            m_funcEnd();
        }
        gameObject.SetActive( false );
    }
}
