/*
 * Switches the sprite name of the UISprite on the same object by selection state: the enabled name
 * when selected and the disabled name otherwise.
 */
using UnityEngine;

[AddComponentMenu("UI utility/UI_SelectButton/SpriteChange")]
public class UI_SelectionProcessSpriteChange : UI_SelectionProcess {
	
	public string m_DisabledSpriteName;
	public string m_EnabledSpriteName;
	
	UISprite m_Sprite;
	
	public override void process(bool selection_) 
	{
		base.process(selection_);
		
		// The sprite is fetched on the first call and reused afterwards.
		if(m_Sprite == null)
			m_Sprite = GetComponent<UISprite>();
		
		m_Sprite.spriteName = selection_? m_EnabledSpriteName : m_DisabledSpriteName;
	}
}
