/*
 * Fills a panel with the player's buyer grade and purchase totals. Apply sets the grade name and
 * comment, then the grade percent text and bar. It then writes the three purchase amounts passed
 * in, followed by the VIP and VVIP thresholds read from NGCDataMgr. Each amount label is written
 * only when it carries a UI_DigitSetting, whose maxDigit and isComma shape the number before it is
 * placed into a localized text. EnableGradeInfo and DisableGradeInfo show and hide the whole
 * panel, and OnExit hides it.
 */
using UnityEngine;

public class UICashShopGradeInfo : MonoBehaviour
{
    // 유저 구매 등급 정보 UI
    public UILabel              m_BuyerGrade;          // 구매 등급 이름

    public UILabel              m_GradeComment;        // 구매 등급 코멘트

    public UILabel              m_TotalBuyingAmount;   // 총 구매 금액

    public UILabel              m_SectionBuyingAmount; // 직전 구간 구매 금액

    public UILabel              m_MonthlyBuyingAmount; // 현재 달 구매 금액

    public UILabel              m_VIPStandardAmount;   // VIP 달성 가격

    public UILabel              m_VVIPStandardAmount;  // VVIP 달성 가격

    public UILabel              m_GradePercent;        // 등급 % 수치

    public UISprite             m_GradePercentBar;     // 등급 % UI

    public void EnableGradeInfo()
    {
        gameObject.SetActive(true);
    }

    public void DisableGradeInfo()
    {
        gameObject.SetActive(false);
    }

    public void OnExit()
    {
        DisableGradeInfo();
    }

    public void Apply(long totalBuyingAmount, long sectionBuyingAmount, long monthlyBuyingAmount)
    {
        ApplyBuyerGrade();

        ApplyGradePercent();

        ApplyTotalBuyingAmount(totalBuyingAmount);

        ApplySectionBuyingAmount(sectionBuyingAmount);

        ApplyMonthlyAmount(monthlyBuyingAmount);

        ApplyVIPStandardAmountText();

        ApplyVVIPStandardAmountText();
    }

    private void ApplyBuyerGrade()
    {
        // Grades 1 to 3 each set a name and a comment, with grades 2 and 3 sharing the same
        // comment text. Any other value leaves both labels as they were.
        switch( NGCCharacterMgr.Instance.buyerGrade )
        {
            case 1:
                m_BuyerGrade.text   = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CashShop_payment_Nomal);
                m_GradeComment.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CashShop_AccountGrade_Percent_Vip);
                break;
            case 2:
                m_BuyerGrade.text   = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CashShop_payment_Vip);
                m_GradeComment.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CashShop_AccountGrade_Percent_VVip);
                break;
            case 3:
                m_BuyerGrade.text   = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CashShop_payment_Vvip);
                m_GradeComment.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.CashShop_AccountGrade_Percent_VVip);
                break;
        }
    }

    private void ApplyGradePercent()
    {
        // Read fresh on each Apply, so calling Apply again picks up a changed rate.
        int gradePercent = NGCCharacterMgr.Instance.gradeRate;

        m_GradePercent.text    = string.Format("{0} %", gradePercent);
        // gradeRate is taken as a percent, e.g. 45 gives "45 %" and a bar filled to 0.45.
        m_GradePercentBar.fillAmount = gradePercent / 100.0f;
    }

    private void ApplyTotalBuyingAmount(long totalBuyingAmount)
    {
        // Without a UI_DigitSetting on the label, this amount is not written.
        UI_DigitSetting digit = m_TotalBuyingAmount.GetComponent<UI_DigitSetting>();

        if (digit != null)
        {
            // The formatted amount is passed as the argument of the localized total text.
            m_TotalBuyingAmount.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CashShop_payment_Total, DefineNGCGamePlay.ShowWealth(totalBuyingAmount, digit.maxDigit, digit.isComma));
        }
    }

    private void ApplySectionBuyingAmount(long sectionBuyingAmount)
    {
        UI_DigitSetting digit = m_SectionBuyingAmount.GetComponent<UI_DigitSetting>();

        if (digit != null)
        {
            // Same pattern as the total, with a different text ID.
            m_SectionBuyingAmount.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CashShop_payment_ThreeMonth, DefineNGCGamePlay.ShowWealth(sectionBuyingAmount, digit.maxDigit, digit.isComma));
        }
    }

    private void ApplyMonthlyAmount(long monthlyBuyingAmount)
    {
        UI_DigitSetting digit = m_MonthlyBuyingAmount.GetComponent<UI_DigitSetting>();

        if (digit != null)
        {
            m_MonthlyBuyingAmount.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CashShop_payment_month, DefineNGCGamePlay.ShowWealth(monthlyBuyingAmount, digit.maxDigit, digit.isComma));
        }
    }

    private void ApplyVIPStandardAmountText()
    {
        UI_DigitSetting digit = m_VIPStandardAmount.GetComponent<UI_DigitSetting>();

        if (digit != null)
        {
            // The thresholds are ints read from the shared cash shop info, not passed in like the
            // purchase amounts.
            int VIPStandardAmount = NGCDataMgr.Instance.DataVar.cashShopInfo.VIPStandardAmount;
            m_VIPStandardAmount.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CashShop_VipHold_MinCost_Won, DefineNGCGamePlay.ShowWealth(VIPStandardAmount, digit.maxDigit, digit.isComma));
        }
    }

    private void ApplyVVIPStandardAmountText()
    {
        UI_DigitSetting digit = m_VVIPStandardAmount.GetComponent<UI_DigitSetting>();

        if (digit != null)
        {
            // Same as the VIP line, with the VVIP threshold and its own text.
            int VVIPStandardAmount = NGCDataMgr.Instance.DataVar.cashShopInfo.VVIPStandardAmount;
            m_VVIPStandardAmount.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CashShop_VVipHold_MinCost_Won, DefineNGCGamePlay.ShowWealth(VVIPStandardAmount, digit.maxDigit, digit.isComma));
        }
    }
}
