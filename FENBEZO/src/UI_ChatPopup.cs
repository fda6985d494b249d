/**
 * @file   UI_ChatPopup.cs
 * @brief  コミュニケーションのポップアップ画面
 */

using UnityEngine;


/// <summary>
/// A popup container holding the channel picker and the character info subviews. show_ methods open
/// one of them, and hide closes both.
/// </summary>
public class UI_ChatPopup : UI_BaseEntity {
	public UI_ChatPopupChannel m_ChatPopupChannel;
	public UI_ChatPopupChaInfo m_ChatPopupChaInfo;
	
	public override void init()
	{
		base.init();
		Tag = typeof(UI_ChatPopup).Name;
	}
    
	public override void update()
	{
		base.update();
	}
	
	public override void release()
	{
	    base.release();
	}

	public override void reset()
	{
	    base.reset();
	}
	//--------------------------------------------------------------------------

	public void show_Channel()
	{
		// The container is activated before the subview. The channel subview may still refuse to
		// appear if the chat manager is not ready.
		setActive(true);
		
		m_ChatPopupChannel.show();
	}
	
	public void show_ChaInfo()
	{
		setActive(true);
		
		m_ChatPopupChaInfo.show();
	}
	
	public void hide()
	{
		// Both subviews are hidden regardless of which one was opened.
		setActive(false);
		
		m_ChatPopupChannel.hide();
		m_ChatPopupChaInfo.hide();
	}
}
