/*
 * A single reusable modal message box that can take several requests while it is open. Each
 * ShowDlg that arrives while the box is open pushes the current OK and Cancel callbacks onto
 * prevFuncs and increments showDlgCnt, so the labels show the newest message while the older
 * callbacks wait. A button press runs the current callback, pops the previous pair back,
 * decrements the count and closes the box only when the count reaches zero, while CloseDlg drops
 * everything at once. Every overload ends in the string-content ShowDlg, which sets the button
 * layout by TYPE and activates the panel through BSModalDlgMgr.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class BSModalDlgPanel : UI_BaseEntity
{
    public GameObject obBN_Ok;
    public GameObject obBN_Cancel;

    public UILabel labelOk;
    public UILabel labelCancel;
    public UILabel labelContent;
    public UILabel labelTitle;
    public UIPanel panelMain = null;

    /// <summary>
    /// Also decides what the back button does in BN_BackBtn.
    /// </summary>
    private BSModalDlgMgr.TYPE eType = BSModalDlgMgr.TYPE.OK;

    private BSModalDlgMgr.DelegateFunc delFuncOk = null;
    private BSModalDlgMgr.DelegateFunc delFuncCancel = null;

    int showDlgCnt = 0;	// 동시에 1개이상 ShowDlg가 도착했을 때, 한번씩 에만 메시지 처리하고 끔
    /// <summary>
    /// Each element is a two-slot array, [ok, cancel], holding the callbacks of the message under
    /// the current one.
    /// </summary>
    private Stack<BSModalDlgMgr.DelegateFunc[]> prevFuncs = new Stack<BSModalDlgMgr.DelegateFunc[]>();

    /// <summary>
    /// Runs only when more than one message is stacked. Example: show A (count 1), then show B,
    /// which pushes A's pair (count 2). Pressing OK takes B's callback, restores A's pair, runs B's
    /// callback and drops the count to 1, so the box stays open with A's callbacks. Only callbacks
    /// are restored: the labels keep B's text.
    /// </summary>
    private void RestorePrevFuncs()
    {
        if (showDlgCnt > 1 && prevFuncs.Count > 0)
        {
            BSModalDlgMgr.DelegateFunc[] prev = prevFuncs.Pop();
            this.delFuncOk = prev[0];
            this.delFuncCancel = prev[1];
        }
    }

    /// <summary>
    /// Hides both buttons and both labels, so the panel starts blank until a ShowDlg call.
    /// </summary>
    public override void init()
    {
        base.init();

        this.Tag = "BSModalDlgPanel";
		obBN_Ok.SetActive(false);
        obBN_Cancel.SetActive(false);
        labelContent.gameObject.SetActive(false);
        labelTitle.gameObject.SetActive(false);
    }

    //안드로이드 폰 백 버튼 처리 루틴
    public void BN_BackBtn()
    {
        // An OK-only box treats back as OK, and an OKCANCEL box treats back as Cancel.
        if (this.eType == BSModalDlgMgr.TYPE.OK)
            BN_Ok();
        else
            BN_Cancel();
    }      

    public void ShowDlg(string strTitle, string strContent, BSModalDlgMgr.TYPE type = BSModalDlgMgr.TYPE.OK
        , BSModalDlgMgr.DelegateFunc funcOk = null, BSModalDlgMgr.DelegateFunc funcCancel = null, int text_ID_OK = 1005002, int text_ID_Cancel = 1005001)
    {
        // Only the titled overloads turn the title on. The content-only overloads leave it as it
        // was, and CloseDlg hides it.
        labelTitle.gameObject.SetActive(true);
        labelTitle.text = strTitle;
        ShowDlg(strContent, type, funcOk, funcCancel, text_ID_OK, text_ID_Cancel);
    }

    public void ShowDlg(int nTitleID, int nContentID, BSModalDlgMgr.TYPE type = BSModalDlgMgr.TYPE.OK
        , BSModalDlgMgr.DelegateFunc funcOk = null, BSModalDlgMgr.DelegateFunc funcCancel = null, int text_ID_OK = 1005002, int text_ID_Cancel = 1005001)
    {
        labelTitle.gameObject.SetActive(true);
        labelTitle.text = SolriRel.FLLocalizeMgr.Instance.Find(nTitleID);
        ShowDlg(nContentID, type, funcOk, funcCancel, text_ID_OK, text_ID_Cancel);
    }

    public void ShowDlg(int nContentID, BSModalDlgMgr.TYPE type = BSModalDlgMgr.TYPE.OK
        , BSModalDlgMgr.DelegateFunc funcOk = null, BSModalDlgMgr.DelegateFunc funcCancel = null, int text_ID_OK = 1005002, int text_ID_Cancel = 1005001)
    {
        ShowDlg(SolriRel.FLLocalizeMgr.Instance.Find(nContentID), type, funcOk, funcCancel, text_ID_OK, text_ID_Cancel);
    }

    public void ShowDlg(string strContent, BSModalDlgMgr.TYPE type = BSModalDlgMgr.TYPE.OK
        , BSModalDlgMgr.DelegateFunc funcOk = null, BSModalDlgMgr.DelegateFunc funcCancel = null, int text_ID_OK = 1005002, int text_ID_Cancel = 1005001)
    {
        labelContent.text = strContent;

        // The first message pushes nothing, so in a plain sequence of shows the stack holds one
        // pair fewer than showDlgCnt.
        if (showDlgCnt > 0)
            prevFuncs.Push(new BSModalDlgMgr.DelegateFunc[] { this.delFuncOk, this.delFuncCancel });
        this.delFuncOk = funcOk;
        this.delFuncCancel = funcCancel;
        // Overwritten on every show, so the back button follows the newest message's type.
        this.eType = type;

        ++showDlgCnt;

        // OK 버튼의 경우
        // TYPE.OK        - OK 버튼을 중앙에 배치.
        // TYPE.OKCANCEL - OK 버튼을 왼쪽에 배치후 Cancel 버튼을 오른쪽에 배치.
        switch (eType)
        {
            case BSModalDlgMgr.TYPE.OK:
                // Only the x position changes (0 when centred, 127 next to Cancel) and y is kept.
                // The Cancel button's position is never set here.
                obBN_Ok.transform.localPosition = new Vector3(0, obBN_Ok.transform.localPosition.y, 0);
                labelOk.text = SolriRel.FLLocalizeMgr.Instance.Find(text_ID_OK);
                obBN_Ok.SetActive(true);
                obBN_Cancel.SetActive(false);
                break;
            case BSModalDlgMgr.TYPE.OKCANCEL:
                obBN_Ok.transform.localPosition = new Vector3(127, obBN_Ok.transform.localPosition.y, 0);
                labelOk.text = SolriRel.FLLocalizeMgr.Instance.Find(text_ID_OK);
                obBN_Ok.SetActive(true);

                labelCancel.text = SolriRel.FLLocalizeMgr.Instance.Find(text_ID_Cancel);
                obBN_Cancel.SetActive(true);
                break;
        }

        labelContent.gameObject.SetActive(true);

        // Activation goes through the manager's tag lookup, which relies on the Tag set in init.
        BSModalDlgMgr.root.setActiveEntity(this.Tag, true);

        
    }

    /// <summary>
    /// 이 UI의 AutoTimeRoutine 코루틴이 반드시 실행되어진 후에, BN_Ok, BN_Cancel을 실행 할 것.
    /// 즉, ShowDlg_CheckAutoTime 함수가 실행된 후 BN_Ok 또는 BN_Cancel 함수를 실행하는 경우는 없도록 할 것.
    /// 먼저 BN_Ok 또는 BN_Cancel이 호출된 경우 AutoTimeRoutine 코루틴이 수행되지 않기 때문에 버그가 발생함.
    /// 버그로 인해 먼저 이 코루틴을 설정하도록 함.
    /// </summary>
    public void ShowDlg_CheckAutoTime(string title, int nContentID, BSModalDlgMgr.TYPE type = BSModalDlgMgr.TYPE.OK
            , BSModalDlgMgr.DelegateFunc funcOk = null, BSModalDlgMgr.DelegateFunc funcCancel = null, int text_ID_OK = 1005002, int text_ID_Cancel = 1005001)
    {
        labelTitle.gameObject.SetActive(true);
        labelTitle.text = title;
        ShowDlg(nContentID, type, funcOk, funcCancel, text_ID_OK, text_ID_Cancel);
        // Started by string name so that the StopCoroutine("AutoTimeRoutine") calls in BN_Ok,
        // BN_Cancel and CloseDlg can stop it.
        StartCoroutine("AutoTimeRoutine", nContentID);
    }

    IEnumerator AutoTimeRoutine(int nContentID)
    {
        while (true)
        {
            // Each pass reads the remaining time, writes it into the content text and waits one
            // second. After the time runs out, it still writes that last value and waits once more
            // before it ends.
            System.TimeSpan ts = NGCCharacterMgr.Instance.GetAutoStartRemainingTime();

            bool isStop = false;
            // A negative TimeSpan has all its components at zero or below, so both an expired time
            // and an exact zero stop the loop.
            if (ts.Days <= 0 && ts.Hours <= 0 && ts.Minutes <= 0 && ts.Seconds <= 0)
            {
                isStop = true;
            }

            labelContent.text = SolriRel.FLLocalizeMgr.Instance.Find(nContentID, DefineNGCGamePlay.TO_TEXT_TIME(ts));

            yield return new WaitForSeconds(1.0f);

            if (isStop)
                break;
        }
    }

    public void BN_Ok()
    {
        // The tutorial event fires on every OK press, whatever message is showing.
        if (TutorialMgr.Instance.IsReadyMgr)
        {
            TutorialMgr.Instance.recvEvent((int)DefineTutorial.ID_PLAY.IP_NET_FAIL_POP_OK, 0);
        }

        StopCoroutine("AutoTimeRoutine");

        // The callback is read before RestorePrevFuncs, because the restore overwrites delFuncOk
        // with the older pair.
        BSModalDlgMgr.DelegateFunc func = this.delFuncOk;
        RestorePrevFuncs();
        if (func != null)
        {
            // The callback runs before the count drops. If it calls ShowDlg at count 1, the count
            // goes to 2 and then back to 1, so the box stays open with the new message.
            func();
        }

        showDlgCnt--;
        if (showDlgCnt <= 0)
        {
            this.delFuncOk = null;
            CloseDlg();
        }
    }

    public void BN_Cancel()
    {
        if (TutorialMgr.Instance.IsReadyMgr)
        {
            TutorialMgr.Instance.recvEvent((int)DefineTutorial.ID_PLAY.IP_NET_FAIL_POP_CANCEL, 0);
        }

        StopCoroutine("AutoTimeRoutine");

        BSModalDlgMgr.DelegateFunc func = this.delFuncCancel;
        RestorePrevFuncs();
        if (func != null)
        {
            func();
        }
        showDlgCnt--;
        if (showDlgCnt <= 0)
        {
            this.delFuncCancel = null;
            CloseDlg();
        }
    }

    /// <summary>
    /// Full reset: stops the timer, clears both callbacks, the count and the stack, and deactivates
    /// the panel. Stacked callbacks are discarded without being called.
    /// </summary>
    public void CloseDlg()
    {
        StopCoroutine("AutoTimeRoutine");

        this.delFuncOk = null;
        this.delFuncCancel = null;

        showDlgCnt = 0;
        prevFuncs.Clear();

        BSModalDlgMgr.root.setActiveEntity(this.Tag, false);
        labelContent.gameObject.SetActive(false);
        labelTitle.gameObject.SetActive(false);
    }

    /// <summary>
    /// An OKCANCEL box with BuyCash on OK and no Cancel callback.
    /// </summary>
    public void ShowDlg_BuyCash()
    {
        ShowDlg((int)DefineBuiltInTextID.Shortage_Jewel, BSModalDlgMgr.TYPE.OKCANCEL, this.BuyCash, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    public void ShowDlg_BuyGold()
    {
        ShowDlg((int)DefineBuiltInTextID.Shortage_Gold, BSModalDlgMgr.TYPE.OKCANCEL, this.BuyGold, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }

    /// <summary>
    /// Opens the jewel shop only when LobbyMgr.root exists. Otherwise pressing OK just closes the
    /// box.
    /// </summary>
    public void BuyCash()
    {
        if (LobbyMgr.root != null)
        {
            LobbyMgr.root.BN_Shop_Jewel();
        }
    }

    public void BuyGold()
    {
        if (LobbyMgr.root != null)
        {
            LobbyMgr.root.BN_Shop_Gold();
        }
    }

    // 2001008 개발중
    public void ShowDlg_Developing()
    {
        ShowDlg(2001008, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel);
    }
}
