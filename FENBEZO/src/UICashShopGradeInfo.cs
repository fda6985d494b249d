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
        switch( NGCCharacterMgr.Instance.buyerGrade )
        {
            case 1:
                m_BuyerGrade.text   = SolriRel.FLLocalizeMgr.Instance.Find(212510013);
                m_GradeComment.text = SolriRel.FLLocalizeMgr.Instance.Find(212510022);
                break;
            case 2:
                m_BuyerGrade.text   = SolriRel.FLLocalizeMgr.Instance.Find(212510014);
                m_GradeComment.text = SolriRel.FLLocalizeMgr.Instance.Find(212510023);
                break;
            case 3:
                m_BuyerGrade.text   = SolriRel.FLLocalizeMgr.Instance.Find(212510015);
                m_GradeComment.text = SolriRel.FLLocalizeMgr.Instance.Find(212510023);
                break;
        }
    }

    private void ApplyGradePercent()
    {
        int gradePercent = NGCCharacterMgr.Instance.gradeRate;

        m_GradePercent.text    = string.Format("{0} %", gradePercent);
        m_GradePercentBar.fillAmount = gradePercent / 100.0f;
    }

    private void ApplyTotalBuyingAmount(long totalBuyingAmount)
    {
        UI_DigitSetting digit = m_TotalBuyingAmount.GetComponent<UI_DigitSetting>();

        if (digit != null)
        {
            m_TotalBuyingAmount.text = SolriRel.FLLocalizeMgr.Instance.Find(212510010, DefineNGCGamePlay.ShowWealth(totalBuyingAmount, digit.maxDigit, digit.isComma));
        }
    }

    private void ApplySectionBuyingAmount(long sectionBuyingAmount)
    {
        UI_DigitSetting digit = m_SectionBuyingAmount.GetComponent<UI_DigitSetting>();

        if (digit != null)
        {
            m_SectionBuyingAmount.text = SolriRel.FLLocalizeMgr.Instance.Find(212510012, DefineNGCGamePlay.ShowWealth(sectionBuyingAmount, digit.maxDigit, digit.isComma));
        }
    }

    private void ApplyMonthlyAmount(long monthlyBuyingAmount)
    {
        UI_DigitSetting digit = m_MonthlyBuyingAmount.GetComponent<UI_DigitSetting>();

        if (digit != null)
        {
            m_MonthlyBuyingAmount.text = SolriRel.FLLocalizeMgr.Instance.Find(212510011, DefineNGCGamePlay.ShowWealth(monthlyBuyingAmount, digit.maxDigit, digit.isComma));
        }
    }

    private void ApplyVIPStandardAmountText()
    {
        UI_DigitSetting digit = m_VIPStandardAmount.GetComponent<UI_DigitSetting>();

        if (digit != null)
        {
            int VIPStandardAmount = NGCDataMgr.Instance.DataVar.cashShopInfo.VIPStandardAmount;
            m_VIPStandardAmount.text = SolriRel.FLLocalizeMgr.Instance.Find(212510001, DefineNGCGamePlay.ShowWealth(VIPStandardAmount, digit.maxDigit, digit.isComma));
        }
    }

    private void ApplyVVIPStandardAmountText()
    {
        UI_DigitSetting digit = m_VVIPStandardAmount.GetComponent<UI_DigitSetting>();

        if (digit != null)
        {
            int VVIPStandardAmount = NGCDataMgr.Instance.DataVar.cashShopInfo.VVIPStandardAmount;
            m_VVIPStandardAmount.text = SolriRel.FLLocalizeMgr.Instance.Find(212510002, DefineNGCGamePlay.ShowWealth(VVIPStandardAmount, digit.maxDigit, digit.isComma));
        }
    }
}
