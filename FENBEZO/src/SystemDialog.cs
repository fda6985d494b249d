/*
 * Shows confirm or confirm/cancel dialogs through the modal system dialog manager, closes a native
 * Android dialog, and shows throttled Android toasts. A hidden receiver GameObject holds a single
 * SystemDialog component. That component keeps the latest confirm and cancel callbacks, and its
 * onResult maps a result string to one of them.
 */
using UnityEngine;
using System;

public class
SystemDialog : MonoBehaviour {
	/// <summary>
	/// Set by showDialog and cleared by dismissDialog, which does nothing while the flag is false.
	/// </summary>
	public static bool			openFlag = false;

	private static readonly string 	RECEIVER			= "SystemDialogReceiver";

	private readonly string 	RECEIVER_CBFUNC		= "onResult";

	private readonly string 	RESULT_CONFIRM		= "1";
	private readonly string 	RESULT_CANCEL		= "0";

    private static readonly float TOAST_ACTION_INTERVAL = 3f;

    private BSModalDlgMgr.DelegateFunc									cbConfirmFunc;
	private BSModalDlgMgr.DelegateFunc  								cbCancelFunc;
		
	private static GameObject receiver;
	private static SystemDialog instance;

    private static float toastStartTime = 0;

    private SystemDialog() {}

	/// <summary>
	/// Creates the receiver object with its component on first use, and looks the component up
	/// again if only the instance reference was lost.
	/// </summary>
	private static SystemDialog Instance
	{
		get
		{
			if(receiver == null)
			{
					receiver = new GameObject(RECEIVER);
					instance = receiver.AddComponent<SystemDialog>();
			}
			if(instance == null) {
				instance = receiver.GetComponent<SystemDialog>();
			}
			return instance;
		}
	}
	
	private static void
	initSystemDialog()
	{
        SystemDialog dialog =SystemDialog.Instance;
	}
	
	/*
	 * @brief message_를 출력하고, 이벤트에 따른 Callback을 제공한다.
	 * */
	public static void
	showDialog(	string message_,
                string confirm_,
                string cancel_,
				BSModalDlgMgr.DelegateFunc cbConfirmFunc_, 
				BSModalDlgMgr.DelegateFunc cbCancelFunc_)
	{
		openFlag = true;
		initSystemDialog();
        SystemDialog.Instance.cbConfirmFunc = cbConfirmFunc_;
        SystemDialog.Instance.cbCancelFunc = cbCancelFunc_;
        // An empty or null cancel label gives a one-button dialog with no cancel callback.
        if (string.IsNullOrEmpty(cancel_)) {
            BSModalSystemDlgMgr.root.ShowDlg(message_, BSModalDlgMgr.TYPE.OK, cbConfirmFunc_, null, confirm_, null);
        } else { 
            BSModalSystemDlgMgr.root.ShowDlg(message_, BSModalDlgMgr.TYPE.OKCANCEL, cbConfirmFunc_, cbCancelFunc_, confirm_, cancel_);
        }
	}

    public static bool
	dismissDialog() {
        if (!openFlag) {
            return false;
        }
        openFlag = false;
		using (AndroidJavaClass jc = new AndroidJavaClass("com.cyletix.bratevia.AndroidPlugin.SystemDialog")) {
			using (AndroidJavaObject obj = jc.CallStatic<AndroidJavaObject>("Instance")) {
				obj.Call("dismiss");
			}
		}
        return true;
	}

    public static void showToast(string message_)
    {
        // A toast is dropped if it comes within three seconds of the last shown one. For example,
        // after a toast at 10 s, one at 11.5 s is dropped and one at 13 s is shown. Dropped toasts
        // do not move the window.
        if (SystemDialog.toastStartTime == 0 || (Time.time - SystemDialog.toastStartTime) >= SystemDialog.TOAST_ACTION_INTERVAL)
        {
            SystemDialog.toastStartTime = Time.time;
        }
        else
        {
            return;
        }

        using (AndroidJavaClass jc = new AndroidJavaClass("com.cyletix.bratevia.AndroidPlugin.SystemDialog"))
        {
            using (AndroidJavaObject obj = jc.CallStatic<AndroidJavaObject>("Instance"))
            {
                obj.Call("showToast", message_);
            }
        }
    }
	
	/*
	 * @brief 결과 콜백
	 *
	 */
	public void
	onResult(string result_) 
	{
		// "1" runs the confirm callback, "0" runs the cancel callback, and any other string is
		// ignored.
		if(result_.Equals(RESULT_CONFIRM))
		{
			onResultConfirm();
		}
        else if (result_.Equals(RESULT_CANCEL))
		{
			onResultCancel();
		}
		else 
		{
			
		}
	}
	
	private void
	onResultConfirm()
	{
		if(cbConfirmFunc != null) {
			cbConfirmFunc();
		}
	}
	
	private void
	onResultCancel()
	{
		if(cbCancelFunc != null) {
			cbCancelFunc();
		}
	}
}
