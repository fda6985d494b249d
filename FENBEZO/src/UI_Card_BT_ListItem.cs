/*
 * Fills one list row with an item's icon, star grade, level and name. Unlike the card slots, it
 * shows the level as a bare number.
 */
using UnityEngine;
using SolriRel;

////////////////////////////////////////////////////////////////////////////////////////////////
//
// UI_Card_BT_ListItem.cs
//
//
////////////////////////////////////////////////////////////////////////////////////////////////
public class UI_Card_BT_ListItem : MonoBehaviour
{
    private NGCItemJinn m_Item;
    public UISprite m_spIcon;
    public UILabel m_laStarGrade;
    public UILabel m_laLv;
    public UILabel m_laName;
    public UILabel m_laBTSkill;
    public PsdLayerSpriteFont m_laTotalPoint;

    public void Show(NGCItemJinn item)
    {
        m_Item = item;

        m_spIcon.spriteName = m_Item.IconSpriteName_S;
        m_laStarGrade.text = m_Item.StarGrade.ToString();
        m_laLv.text = m_Item.Level.ToString();
        m_laName.text = m_Item.Name;
    }
}
