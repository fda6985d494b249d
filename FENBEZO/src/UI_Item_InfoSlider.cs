/*
 * A popup for choosing how many of a held item to open; only random boxes are handled. Show
 * activates the slider layer, stores the item, moves the slider fully right and calls update.
 * update closes the popup and clears the selection when there is no item, the count is zero, or
 * the item is not a random box. showRandomBox computes the opening cap and uses it as the slider's
 * step count, and Change_Slider converts the slider position back into a count.
 */
using UnityEngine;

public class UI_Item_InfoSlider : MonoBehaviour
{
    //슬라이더 공통 정보
    private const int RB_OPEN_MAX_COUNT = 8;

    public GameObject m_RandomBox = null;
    public GameObject m_FameMedal = null;

    public GameObject m_SliderLayer = null;
    public UILabel m_MaxOpenCount = null;

    public UISlider m_Slider = null;

    public UILabel m_Explain = null;

    //슬라이더 UI
    public UISprite m_RBItemSprite = null;
    public UILabel m_RBItemCount = null;
    public UILabel m_RBItemName = null;
    public UILabel m_RBSelectItemCount = null;
    public UILabel m_RBOpenMaxCount = null;
    public UILabel m_RBEmptySlotCount = null;
    public UIImageButton m_RBOpenButton = null;

    public GameObject m_RBExplainOpen = null;
    public GameObject m_RBExplainInvalid = null;

    public UISprite m_FMItemSprite = null;
    public UILabel m_FMItemCount = null;
    public UILabel m_FMItemName = null;
    public UILabel m_FMSelectItemCount = null;

    //선택된 아이템
    private NGCItem m_SelectItem = null;
    /// <summary>
    /// Set to the cap by showRandomBox and then moved by Change_Slider. BN_Open_FameMedal formats
    /// it into its dialog text.
    /// </summary>
    private int m_SelectItemCount = 0;

    private void Awake()
    {
    }

    public void reset()
    {
        m_SelectItem = null;
        m_SelectItemCount = 0;
    }

    public void Show(NGCItem item_)
    {
        base.gameObject.SetActive(true);
        m_RandomBox.SetActive(false);
        m_FameMedal.SetActive(false);
        m_SliderLayer.SetActive(true);
        m_SelectItem = item_;
        // A value of 1 is the rightmost step, which matches the count showRandomBox sets to the
        // cap.
        m_Slider.value = 1f;
        update();
    }

    /// <summary>
    /// Every path except the random-box one calls reset and closes the popup.
    /// </summary>
    public void update()
    {
        if (m_SelectItem == null)
        {
            reset();
            BN_Close();
            return;
        }

        if (m_SelectItem.TakeCount == 0)
        {
            reset();
            BN_Close();
            return;
        }

        if (m_SelectItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX)
        {
            showRandomBox((NGCItemRandomBox)m_SelectItem);
        }
        else
        {
            reset();
            BN_Close();
        }
    }

    private void showRandomBox(NGCItemRandomBox item_)
    {
        m_RandomBox.SetActive(true);
        m_RBOpenButton.isEnabled = true;

        string txt = null;

        //가지고 있는 랜덤상자의 수량
        m_RBItemSprite.spriteName = item_.IconSpriteName_S;
        m_RBItemCount.text = item_.TakeCount.ToString();
        m_RBItemName.text = item_.Name;

        //취득가능한 상자의 최대수량
        txt = SolriRel.FLLocalizeMgr.Instance.Find(1251003);
        m_RBOpenMaxCount.text = string.Format(txt, RB_OPEN_MAX_COUNT);

        //보유슬롯칸 수
        txt = SolriRel.FLLocalizeMgr.Instance.Find(1251004);
        int emptySlotCount = NGCCharacterMgr.Instance.ChaInven.EmptySlotCount;
        m_RBEmptySlotCount.text = string.Format(txt, emptySlotCount);

        // // 가지고 있는 랜덤박스수가 "개봉가능 최대수량"과 "보유슬롯칸 수"보다 크거나 같으면
        // // 개봉가능 최대수량 = 8 , 보유슬롯칸수 >= 8   : 상한치 표시 = 8
        // // 개봉가능 최대수량 = 8 , 보유슬롯칸수 < 8    : 상한치 표시 = 보유슬롯칸수               
        // // 개봉가능 최대수량 < 8 , 보유슬롯칸수 >= 가지고 있는 랜덤박스   : 상한치 표시 = 가지고 있는 랜덤박스 
        // // 개봉가능 최대수량 < 8 , 보유슬롯칸수 < 가지고 있는 랜덤박스   : 상한치 표시 = 보유슬롯칸수
        if (item_.TakeCount  >= RB_OPEN_MAX_COUNT)
        {
            if (emptySlotCount >= RB_OPEN_MAX_COUNT)
            {
                m_MaxOpenCount.text = RB_OPEN_MAX_COUNT.ToString();
                m_SelectItemCount = RB_OPEN_MAX_COUNT;
            }
            else
            {
                m_MaxOpenCount.text = emptySlotCount.ToString();
                m_SelectItemCount = emptySlotCount;
            }
        }
        else
        {
            if (emptySlotCount >= item_.TakeCount )
            {
                m_MaxOpenCount.text = item_.TakeCount .ToString();
                m_SelectItemCount = item_.TakeCount;
            }
            else
            {
                m_MaxOpenCount.text = emptySlotCount.ToString();
                m_SelectItemCount = emptySlotCount;
            }
        }

        // With no empty slots the slider is hidden, the open button is disabled and the "invalid"
        // explanation replaces the "open" one.
        if (emptySlotCount <= 0)
        {
            // 슬라이더바 보이지 않도록
            m_SliderLayer.SetActive(false);
            m_SelectItemCount = emptySlotCount;

            //오픈 버튼 블락            
            m_RBOpenButton.isEnabled = false;            
            m_RBExplainOpen.SetActive(false);
            m_RBExplainInvalid.SetActive(true);
        }
        else
        {
            m_RBExplainOpen.SetActive(true);
            m_RBExplainInvalid.SetActive(false);
        }

        txt = "X {0}";
        m_RBSelectItemCount.text = string.Format(txt, m_SelectItemCount);

        //슬라이더 구간수(steps)를 선택상자 수량으로
        m_Slider.numberOfSteps = m_SelectItemCount;          
    }

    public void Change_Slider()
    {
        // The step size is 1/(steps-1). With 5 steps it is 0.25, so a value of 0.5 gives a ratio
        // of 2 and a count of 3. A value of 0 gives 1, and a value of 1 gives 5.
        float stepSize = 1f / (m_Slider.numberOfSteps - 1);
        float ratio = m_Slider.value / stepSize;
        m_SelectItemCount =(int)SolriRel.MyMath.Rounding(Mathf.Round(ratio), 0) + 1;

        string txt = "X {0}";
        if (m_SelectItem.ItemType == DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX)
        {
            m_RBSelectItemCount.text = string.Format(txt, m_SelectItemCount);
        }
    }

    private void BN_Open_RandomBox()
    {
    }

    private void BN_Open_FameMedal()
    {
        // The localized text gets the selected count, and the dialog's OK calls
        // confirmOpenFameMedal.
        string txt = SolriRel.FLLocalizeMgr.Instance.Find(1266001);
        txt = string.Format(txt, m_SelectItemCount);
        BSModalDlgMgr.root.ShowDlg(txt, BSModalDlgMgr.TYPE.OKCANCEL, new BSModalDlgMgr.DelegateFunc(confirmOpenFameMedal), null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    /// <summary>
    /// Only hides the popup. The selection stays until reset runs.
    /// </summary>
    private void BN_Close()
    {
        base.gameObject.SetActive(false);
    }

    public void confirmOpenFameMedal()
    {
    }
}
