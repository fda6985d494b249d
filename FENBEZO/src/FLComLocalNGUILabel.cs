/*
 * Base class for the label localizers: update accepts only a non-null label without a TrueType
 * font, and each subclass calls it before changing the label.
 */
using UnityEngine;
using SolriRel;

/// <summary>
/// For modify NGUI Object at runtime, Attatch Component to objects.. But it TextID is not used.
/// 런타임동안 NGUI 오브젝트를 수정하기 위한 방법, 객체에 컴포넌트를 Attatch. 하지만 TextID는 사용되지 않음.
/// </summary>
public class FLComLocalNGUILabel : MonoBehaviour 
{
	public virtual bool update(UILabel label = null)
	{
		if( label == null)
			return false;
		
		// FLLocalizeMgr only support AngleTypeFont
		// FLLocalizeMgr는 AngleTypeFont만 지원합니다.
		if( label.trueTypeFont != null )
			return false;

		return true;
	}
}
