/*
 * Replaces a label's bitmap font with the localization manager's current NGUI font whenever this
 * component is enabled or update is called. With no label given, it uses the UILabel on the same
 * object. A missing label, a TrueType label or a null manager font leaves the label unchanged.
 */
using UnityEngine;
using SolriRel;

/// <summary>
/// For modify NGUI Object at runtime, Attatch Component to objects.. But it TextID is not used.
/// 런타임동안 NGUI 오브젝트를 수정하기 위한 방법, 객체에 컴포넌트를 Attatch. 하지만 TextID는 사용되지 않음.
/// </summary>
[AddComponentMenu("SolriRel/Localize/FLComLocalNGUILabelFont")]
public class FLComLocalNGUILabelFont : FLComLocalNGUILabel 
{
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

		if( FLLocalizeMgr.Instance.NGUIFont != null)
			label.bitmapFont 	= FLLocalizeMgr.Instance.NGUIFont;
		
		return true;
	}
}
