/*
 * Applies the localization manager's font and, for a real text ID, its text to the UILabel on this
 * object each time the component is enabled or update is called.
 */
using UnityEngine;
using SolriRel;

/// <summary>
/// For modify NGUI Object at runtime, Attatch Component to objects.
/// 런타임동안 NGUI 오브젝트를 수정하기 위한 방법, 객체에 컴포넌트를 Attatch.
/// </summary>
[AddComponentMenu("SolriRel/Localize/FLComLocalNGUILabelFontOrText")]
public class FLComLocalNGUILabelFontOrText : FLComLocalNGUILabel 
{
	private const int TEXT_ID_IS_NULL 		= -1;
	private const int TEXT_IS_SET_IN_THE_CODE 	= -2;
	
	/// <summary>
	/// Text ID
	/// TextID
	/// Use "TEXT_ID_IS_NULL" or "TEXT_IS_SET_IN_THE_CODE" is possible.
	/// </summary>
	public int textID = TEXT_ID_IS_NULL;	
	
	public bool changeFont = true;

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
		{
			// A TrueType label is still changed when textID is a real ID; only the values -1 and
			// -2 make it return here.
			if(textID == TEXT_ID_IS_NULL || textID == TEXT_IS_SET_IN_THE_CODE)
				return false;
		}
		
		if( FLLocalizeMgr.Instance.NGUIFont != null && this.changeFont)
			label.bitmapFont 	= FLLocalizeMgr.Instance.NGUIFont;
		
		if(textID != TEXT_ID_IS_NULL && textID != TEXT_IS_SET_IN_THE_CODE)
		{
			// Text load by text ID
			string s = FLLocalizeMgr.Instance.Find( textID );
			// When no text is found, the label keeps its current text, and the method still
			// returns true.
			if( s != null)
			{
				label.text			= s;		// set text
			}
		}
		
		return true;
	}
}
