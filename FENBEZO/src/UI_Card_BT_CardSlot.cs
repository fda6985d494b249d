/*
 * Base card slot: it shows one item's icon, star grade, level, name, skill name and total point.
 * It also keeps an optional numbered mask that ShowMask and HideMask turn on and off. Subclasses
 * override Show, the mask methods and SetUpDown.
 */
using UnityEngine;

public class UI_Card_BT_CardSlot : MonoBehaviour
{
    // 진 정보
    protected NGCItemJinn m_Item;
    /// <summary>
    /// Null before Show and again after the slot is disabled; UI_Card_BT_CardDeck treats a null
    /// item as attribute 0.
    /// </summary>
    public NGCItemJinn Item { get { return m_Item; } }
    // 외형
    public UILabel m_laStarGrade;       // 집 성급
    public UILabel m_laLevel;           // 집 레벨
    public UILabel m_laName;            // 집 이름
    public UILabel m_laBTSkill;         // 브루트 스킬
    public UILabel m_laMaskIndex;       // 인덱스(~~~ 텍) (없을 시 null)
    public PsdLayerSpriteFont m_laTotalPoint;   // 종합 결과
    public UISprite m_spIcon;           // 진 이미지
    public GameObject m_objMask;        // (~~~ 텍) 마스크 이미지(이름에 상관없이 무조건 마스킹 하기 위함)

    /// <summary>
    /// A slot hidden by UI_Card_BT_CardDeck.update stops reporting its earlier card.
    /// </summary>
    private void OnDisable()
    {
        m_Item = null;
    }

    /// <summary>
    /// Does nothing unless both the index label and the mask object are assigned, whereas HideMask
    /// clears each one that exists.
    /// </summary>
    public virtual void ShowMask(int nShowIndex)
    {
        if (null == m_laMaskIndex || null == m_objMask)
        {
            return;
        }

        m_laMaskIndex.text = nShowIndex.ToString();
        m_objMask.SetActive(true);
    }

    public virtual void HideMask()
    {
        if (null != m_objMask)
        {
            m_objMask.SetActive(false);
        }
        if (null != m_laMaskIndex)
        {
            m_laMaskIndex.text = string.Empty;
        }
    }

    /// <summary>
    /// item must be non-null. The mask is reset so a reused slot never keeps an earlier mask index.
    /// </summary>
    public virtual void Show(NGCItemJinn item, int depth = 100)
    {
        m_Item = item;
        m_spIcon.spriteName = m_Item.IconSpriteName_S;
        m_laStarGrade.text = m_Item.StarGrade.ToString();
        m_laLevel.text = "Lv." + m_Item.Level.ToString();
        m_laName.text = m_Item.Name;
        m_laBTSkill.text = DefineNGCPvP.BT_SKILL_NAME(m_Item.BT_Skill_ID);

        m_laTotalPoint.text = m_Item.TotalPoint.ToString();

        if (null != m_objMask)
        {
            m_objMask.SetActive(false);
        }
        if (null != m_laMaskIndex)
        {
            m_laMaskIndex.text = string.Empty;
        }
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Empty in the base class; UI_Card_BT_CardSlot_DeckList maps 1, -1 and 0 onto its icon's
    /// up/down marker.
    /// </summary>
    public virtual void SetUpDown(int flag)
    {
    }
}
