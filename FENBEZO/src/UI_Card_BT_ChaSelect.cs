/*
 * Character picker for card battle, with up to three slots. Show fills a row for each character
 * given, hides unused rows, preselects the character now being played and pushes a tutorial
 * location. The Select methods set a 1-based choice. BN_Select checks it, pops the tutorial
 * location and sends the chosen character's UID to the server.
 */
using UnityEngine;
using SolriRel;

////////////////////////////////////////////////////////////////////////////////////////////////
//
// UI_Card_BT_ChaSelect.cs
//
//
////////////////////////////////////////////////////////////////////////////////////////////////
public class UI_Card_BT_ChaSelect : MonoBehaviour
{
    public UnityEngine.GameObject[] m_objInfo;
    public UILabel[] m_laLv;
    public UILabel[] m_laName;
    public UISprite[] m_spClass;

    NGCWCFWebResultCardBTRankInfoChaListData[] m_Characters;
    /// <summary>
    /// Chosen slot, 1-based; 0 means nothing is chosen.
    /// </summary>
    int nSelect = 0;

    void OnDisable()
    {
        m_Characters = null;
    }

    public void Show(NGCWCFWebResultCardBTRankInfoChaListData[] characters)
    {
        m_Characters = characters;
        nSelect = 0;

        for (int i = 0; i < 3; i++)
        {
            if (characters.Length > i)
            {
                m_laName[i].text = characters[i].NickName;
                m_laLv[i].text = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Character_Level_Now, characters[i].Level.ToString());
                m_spClass[i].spriteName = DefineNGCGamePlay.GET_CLASS_ICON_NAME(characters[i].JobCode);
                m_objInfo[i].SetActive(true);

                // Preselects the row whose UID matches the current character, so its index 1
                // becomes nSelect 2.
                if (characters[i].UID == NGCCharacterMgr.Instance.ChaInfo.UID)
                {
                    nSelect = i + 1;
                }
            }
            else
            {
                m_objInfo[i].SetActive(false);
            }
        }

        gameObject.SetActive(true);

		// 튜토리얼 체크
		TutorialMgr.Instance.PushLocation( DefineTutorial.DATA_LOCATION.Lobby_Challenge_CardBT_SelChar, false );
    }

    #region [엔지킨 타임]
    //===============================================================================
    // 엔지킨 타임 
    //===============================================================================
    public void Select_1()
    {
        nSelect = 1;
    }

    public void Select_2()
    {
        nSelect = 2;
    }

    public void Select_3()
    {
        nSelect = 3;
    }

    /// <summary>
    /// These set the slot and submit it at once.
    /// </summary>
    public void NG_Select_1()
    {
        Select_1();
        BN_Select();
    }

    public void NG_Select_2()
    {
        Select_2();
        BN_Select();
    }

    public void NG_Select_3()
    {
        Select_3();
        BN_Select();
    }
    #endregion

    public void BN_Select()
    {
        // Rejects no choice and rows past the shown characters: with two characters, Select_3 sets
        // 3, which is above Length 2, so nothing is sent.
        if (nSelect < 1 || nSelect > m_Characters.Length)
            return;

		// Pops the tutorial location pushed by Show before the choice is sent.
		TutorialMgr.Instance.PopLocation();

		NGCWCFWebMgr.Instance.Process(new NGCWCFWebCardBTSetCha(m_Characters[nSelect - 1].UID), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CARD_BT_SET_CHA);
    }
}
