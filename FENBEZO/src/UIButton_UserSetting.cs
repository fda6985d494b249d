/*
 * On Awake, unless UseSetting is off, copies the four button state colors from the loaded
 * user-setting data onto the sibling UIButton.
 */
using UnityEngine;

/// <summary>
/// UIButton에다 이 스크립트를 붙이면 Awake 타이밍에
/// global option에서 등록 해둔 텍스쳐로 설정한다.
/// </summary>
public class UIButton_UserSetting : MonoBehaviour {

	public bool UseSetting = true;

	void Awake () {
		if (!UseSetting)
			return;

		UIButton button = gameObject.GetComponent<UIButton>();
		if (button != null && 
			NGCDataMgr.Instance.IsInit &&
			NGCDataMgr.Instance.DataVar != null)
		{
			button.defaultColor = NGCDataMgr.Instance.DataVar.nguiUserSetting.Btn_Normal;
			button.hover = NGCDataMgr.Instance.DataVar.nguiUserSetting.Btn_Hover;
			button.pressed = NGCDataMgr.Instance.DataVar.nguiUserSetting.Btn_Pressed;
			button.disabledColor = NGCDataMgr.Instance.DataVar.nguiUserSetting.Btn_Disabled;
			
			// The UpdateColor arguments follow isEnabled, so a disabled button is refreshed with
			// the new disabled color.
			if (!button.isEnabled)
			{
				button.UpdateColor(false, true);
			}
			else
			{
				button.UpdateColor(true, false);
			}
		}
	}
}
