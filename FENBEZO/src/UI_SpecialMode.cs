/*
 * A popup that lists special maps as UI_BNStageSpecial buttons. Show refreshes the map info,
 * clones the first button until there is one per map, fills each button and links it back to this
 * popup, then puts the cursor on the first button and shows its drop items. Buttons call back
 * SelectedItem, EnterItem and ShortageSpecialKey, and the OK button of EnterItem's dialog runs the
 * button's own callback. The tutorial location follows the popup and dialog as they open and
 * close. listBnStage needs at least one entry set in the inspector, since it serves as the clone
 * template.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_SpecialMode : UI_ActionControl_Popup
{
    public List<UI_BNStageSpecial> listBnStage;
    public UIScrollView scrollView;
    public GameObject objView;

    public UILabel labelSpecialKeyCount;
    public Transform selCursor;

    UI_SpecialModeDropItemInfo dropItemInfo;

    void AddItem()
    {
        // The clone is placed under the same parent as the template.
        UI_BNStageSpecial child = Instantiate(listBnStage[0]) as UI_BNStageSpecial;
        child.transform.parent = listBnStage[0].transform.parent;
        child.transform.localScale = Vector3.one;
        // Buttons are stacked 100 units apart, starting at 174; with three buttons already
        // present, the new one sits at 174 - 300 = -126.
        int yPos = 174 - listBnStage.Count * 100;
        child.transform.localPosition = new Vector3(listBnStage[0].transform.localPosition.x, yPos, 0f);

        listBnStage.Add(child);
    }

    void SetAutoPos()
    {
    }

    public void Show()
    {
        NGCMapMgr.Instance.SetSpecialMapInfo();
        dropItemInfo = GetComponent<UI_SpecialModeDropItemInfo>();

        labelSpecialKeyCount.text = DefineNGCGamePlay.ShowWealth(NGCCharacterMgr.Instance.SpecialKey, 4, true);

        for (int i = 0; i < listBnStage.Count; i++)
        {
            // All buttons are hidden first, so any left over from a longer list stay hidden; Show
            // reactivates each one in use.
            listBnStage[i].gameObject.SetActive(false);
        }

        while (listBnStage.Count < NGCMapMgr.Instance.SpecialMapList.Count)
        {
            AddItem();
        }

        for (int i = 0; i < NGCMapMgr.Instance.SpecialMapList.Count; i++)
        {
            listBnStage[i].Show(NGCMapMgr.Instance.SpecialMapList[i]);
            listBnStage[i].SetSpecialLobby(this);            
        }

        // The cursor always starts on the first button, even if there are no maps and that button
        // stays hidden.
        SetCursor(listBnStage[0]);

        // Scrolling is enabled only when there are more than four maps.
        scrollView.enabled = NGCMapMgr.Instance.SpecialMapList.Count > 4 ? true : false;

        gameObject.SetActive(true);

        SetAutoPos();

        TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Challenge_Special;
    }

    protected override void Close()
    {
        gameObject.SetActive(false);

        LobbyMgr.root.UI_BattleMode.BN_BackToLobby();
    }

    public void SelectedItem(UI_BNStageSpecial selectedItem)
    {
        SetCursor(selectedItem);
    }

    public void EnterItem(UI_BNStageSpecial selectedItem, BSModalDlgMgr.DelegateFunc funcOK)
    {
        // The localized prompt is formatted with the map's key cost.
        string str = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.SpecialDungeon_In, selectedItem.MapData.UseKeyNumber);

        BSModalDlgMgr.root.ShowDlg(str, BSModalDlgMgr.TYPE.OKCANCEL, funcOK, EnterCancel, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);

        TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Challenge_Special_Popup;
    }
    /// <summary>
    /// Cancelling puts the tutorial location back to the list screen.
    /// </summary>
    void EnterCancel()
    {
        TutorialMgr.Instance.Location = DefineTutorial.DATA_LOCATION.Lobby_Challenge_Special;
    }

    public void ShortageSpecialKey()
    {
        string str = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Shortage_SpecialKey);

        BSModalDlgMgr.root.ShowDlg(str, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    void SetCursor(UI_BNStageSpecial selectedItem)
    {
        selCursor.localPosition = selectedItem.transform.localPosition;
        dropItemInfo.Show(selectedItem.MapData);
    }

    void OnEnable()
    {
        // objView is shown and hidden together with the popup.
        if (!objView.activeInHierarchy)
            objView.SetActive(true);
    }

    void OnDisable()
    {
        if (objView != null)
            objView.SetActive(false);
    }
}
