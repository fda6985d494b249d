/*
 * Fills one reward row: a sprite name, a color prefix joined to the name localized from its ID,
 * the count as text, and a check mark that SetCheck can later toggle on its own.
 */
using UnityEngine;
using SolriRel;
using UnityEngine.SocialPlatforms;

public class NGCUIBtnRewardItem : MonoBehaviour
{
	public UISprite			imgItemCheck;
	public UISprite 		imgItemVal;
	public UILabel 			labelItemCountVal;
	public UILabel 			labelItemNameVal;
	
	public void SetValue(string imgName, string colorText, int itemNameID, int itemCnt, bool isCheck)
	{
		imgItemVal.spriteName = imgName;
		labelItemNameVal.text = colorText + FLLocalizeMgr.Instance.Find(itemNameID);
		labelItemCountVal.text = itemCnt.ToString();
		imgItemCheck.gameObject.SetActive( isCheck );
	}
	
	public void SetCheck(bool isCheck)
	{
		imgItemCheck.gameObject.SetActive( isCheck );
	}
}
