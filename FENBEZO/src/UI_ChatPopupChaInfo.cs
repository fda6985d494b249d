/**
 * @file   UI_ChatPopupChaInfo.cs
 * @brief  コミュニケーションポップアップのキャラクター情報画面
 */

using UnityEngine;


public class UI_ChatPopupChaInfo : MonoBehaviour {
	public void show()
	{
		gameObject.SetActive(true);
	}
	
	public void hide()
	{
		gameObject.SetActive(false);
	}
}
