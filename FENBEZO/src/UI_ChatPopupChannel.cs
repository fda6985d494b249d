/**
 * @file   UI_ChatPopupChannel.cs
 * @brief  コミュニケーションポップアップのチャンネル画面
 */

using UnityEngine;


public class UI_ChatPopupChannel : MonoBehaviour {
	public void show()
	{
		// Until NGCChatMgr is ready, the channel view stays hidden, even though UI_ChatPopup has
		// already activated itself.
		if(!NGCChatMgr.Instance.IsReady) {
			return;
		}

		gameObject.SetActive(true);
	    UI_Chat.root.m_ChatPopupChannelScrollView.show();
	}
	
	public void hide()
	{
		gameObject.SetActive(false);
		UI_Chat.root.m_ChatPopupChannelScrollView.hide();
	}
}
