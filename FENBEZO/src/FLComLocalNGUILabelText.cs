/*
 * Sets a label's font and text from the localization manager by textID whenever the component is
 * enabled or update is called.
 */
using UnityEngine;
using SolriRel;

/// <summary>
/// For modify NGUI Object at runtime, Attatch Component to objects.
/// 런타임동안 NGUI 오브젝트를 수정하기 위한 방법, 객체에 컴포넌트를 Attatch.
/// </summary>
[AddComponentMenu("SolriRel/Localize/FLComLocalNGUILabelText")]
public class FLComLocalNGUILabelText : FLComLocalNGUILabel 
{
	/// <summary>
	/// Text ID
	/// TextID
	/// </summary>
	public int textID;
	
	private void OnEnable()
	{
		UILabel label = this.gameObject.GetComponent< UILabel >();
		if( label != null )
		{
			update( label );
		}
	}

	public override bool update( UILabel label = null )
	{
		if( label == null)
		{
			label = this.gameObject.GetComponent< UILabel >();
			if( label == null)
				return false;	
		}

		if( !base.update( label ) )
			return false;
	
		// Text load by text ID
		string s = FLLocalizeMgr.Instance.Find( textID );
		// The font changes only when text is found; if Find returns text for textID -1, the label
		// takes the font but keeps its own text.
		if( s != null)
		{
			label.bitmapFont 		= FLLocalizeMgr.Instance.NGUIFont;
			if( textID != -1 )
			{
				label.text			= s;		// set text
			}
		}
		
		return true;
	}
}
