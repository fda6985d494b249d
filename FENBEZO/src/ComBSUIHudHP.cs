/*
 * Drives a health bar by filling the first UISprite found under the followed HUD object with the
 * current-to-maximum ratio, then refreshing the follower when shown.
 */
using UnityEngine;



[AddComponentMenu( "BS/NGUI/HudHP" )]
public class ComBSUIHudHP : FLComNGUIHudOwner
{
	#region 傾
	UISprite	spriteHP;
	#endregion

	#region 扮寞脅
	protected override void OnInitialize()
    {
		spriteHP = uiFollow.GetComponentInChildren<UISprite>();
	}
	#endregion
	
	#region 扮寞脅
	public void SetHP( int curHP, int maxHP, bool isShow = true )
    {
		if ( spriteHP == null ) {
			return;
		}
		
		// A zero or negative maximum empties the bar instead of dividing by it; 30 of 120 gives
		// 0.25.
		if ( maxHP <= 0 ) {
			spriteHP.fillAmount = 0;
		}
		else {
			spriteHP.fillAmount = (float)curHP / (float)maxHP;
		}
		
		if ( uiFollow != null && isShow ) {
			uiFollow.SetValue();
		}
	}
	#endregion
}
