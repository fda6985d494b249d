/*
 * Defense-deck card slot that draws its item through a lobby icon created once on first Show and
 * reused afterwards.
 */
using UnityEngine;

using SolriRel;

public class UI_Card_BT_CardSlot_DefDeck : UI_Card_BT_CardSlot
{
    private NGCUIIcon icon;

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
        // Unlike the deck-list slot, no click callback is passed to the icon.
        icon.init(m_Item, null, false);
        gameObject.SetActive(true);

    }
    private void OpenJinnWindow(object arg)
    {
		LobbyMgr.root.UI_BattleMode.UI_Card_BT.BN_SetDeck();
    }
}
