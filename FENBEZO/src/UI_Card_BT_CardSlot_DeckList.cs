/*
 * Deck-list card slot that draws its card through a lobby icon created on first use instead of the
 * base labels. It shows a numbered slot sprite as its mask, opens the set-deck card info when the
 * icon is clicked, and turns up/down flags into icon markers.
 */
using UnityEngine;

using SolriRel;

public class UI_Card_BT_CardSlot_DeckList : UI_Card_BT_CardSlot
{
    //Card slot image name take by index_setting
    private const string SLOT_NUM_IMG_NAME = "card_{0}";

    /// <summary>
    /// Created from the lobby icon prefab on the first Show and reused afterwards; its depth is set
    /// only at creation.
    /// </summary>
    private NGCUIIcon icon;
    public UISprite spSlotNum;

    public override void ShowMask(int nShowIndex)
    {
        if (null != spSlotNum)
        {
            // SLOT_NUM_IMG_NAME turns index 2 into the sprite name card_2.
            spSlotNum.spriteName = string.Format(SLOT_NUM_IMG_NAME, nShowIndex);
            spSlotNum.gameObject.SetActive(true);
        }
        if (null != m_objMask)
        {
            m_objMask.SetActive(true);
        }
    }

    public override void HideMask()
    {
        if (null != m_objMask)
        {
            m_objMask.SetActive(false);
        }
        if (null != spSlotNum)
        {
            spSlotNum.gameObject.SetActive(false);
        }
    }

    public override void Show(NGCItemJinn item, int depth)
    {
        m_Item = item;
        if (icon == null)
        {
            icon = GameObject.Instantiate(LobbyMgr.root.preUIICon) as NGCUIIcon;
            icon.transform.parent = transform;
            icon.transform.localPosition = Vector3.zero;
            icon.transform.localScale = Vector3.one;

            icon.SetDepth(depth);
        }

        // A click opens the set-deck card info for whatever item the slot holds at that moment.
        icon.init(m_Item, OpenJinnWindow, false);

        gameObject.SetActive(true);
    }

    private void OpenJinnWindow(object arg)
    {
		LobbyMgr.root.UI_BattleMode.UI_Card_BT.UI_SetDeck.BN_Info_Card(m_Item);
    }

    /// <summary>
    /// Ignored before the first Show; flags other than 1, -1 and 0 change nothing.
    /// </summary>
    public override void SetUpDown(int flag)
    {
        if (null == icon)
        {
            return;
        }

        if (0 == flag)
        {
            icon.OffUpDown();
        }
        else if (-1 == flag)
        {
            icon.IsUp(false);
        }
        else if (1 == flag)
        {
            icon.IsUp(true);
        }
    }
}
