/*
 * Fills one opponent row in the match list with win/loss marks, name and three attribute icons.
 * Tapping it records that opponent as the selected enemy, opens the deck screen and advances the
 * matching tutorial step.
 */
using UnityEngine;
using SolriRel;

////////////////////////////////////////////////////////////////////////////////////////////////
//
// UI_Card_BT_MatchInfo.cs
//
//
////////////////////////////////////////////////////////////////////////////////////////////////
public class UI_Card_BT_MatchInfo : MonoBehaviour
{
    private NGCWCFWebDataCardBTMatchList m_Info;
    public GameObject m_objWin;
    public GameObject m_objLose;
    public GameObject m_objMask;
    public UILabel m_laName;

    public UISprite m_spAttribute_1;
    public UISprite m_spAttribute_2;
    public UISprite m_spAttribute_3;
    public GameObject[] m_objEmpty;

    public void Show(NGCWCFWebDataCardBTMatchList info)
    {
        m_Info = info;

        // Status 1 shows the win mark and 2 the loss mark, and any nonzero status also shows the
        // mask.
        m_objWin.SetActive(m_Info.status == 1);
        m_objLose.SetActive(m_Info.status == 2);
        m_objMask.SetActive((m_Info.status == 0) ? (false) : (true));

        m_laName.text = m_Info.Name;
        m_spAttribute_1.spriteName = DefineNGCGamePlay.JINN_ATTRIBUTE_ICON_NAME(m_Info.property_1);
        m_spAttribute_2.spriteName = DefineNGCGamePlay.JINN_ATTRIBUTE_ICON_NAME(m_Info.property_2);
        m_spAttribute_3.spriteName = DefineNGCGamePlay.JINN_ATTRIBUTE_ICON_NAME(m_Info.property_3);

        // A property of 0 shows the empty marker for that position.
        m_objEmpty[0].SetActive(m_Info.property_1 == 0);
        m_objEmpty[1].SetActive(m_Info.property_2 == 0);
        m_objEmpty[2].SetActive(m_Info.property_3 == 0);

        gameObject.SetActive(true);
    }

    public void BN_Item()
    {
        // UI_Card_BT_CardDeck.compareDeckWithEnemyAttribute reads SelEnemy to mark each slot up or
        // down.
        NGCCardBTMgr.Instance.SelEnemy = m_Info;
        LobbyMgr.root.UI_BattleMode.UI_Card_BT.UI_SetDeck.Show(NGCCardBTMgr.Instance.SelDeck);

        if (TutorialMgr.Instance.IsMatchPlayingTutorialID((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_CARDBT_SELECT_BATTLE))
        {
            TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_ID.TYPE3_OPEN_CARDBT_SELECT_BATTLE, 0);
        }
    }
}
