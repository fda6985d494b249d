/*
 * A component that only holds an NGUI bitmap font reference assigned in the inspector, with no
 * behaviour of its own.
 */
using UnityEngine;
using SolriRel;

/// <summary>
/// For modify NGUI Object at runtime, Attatch Component to objects.. But it TextID is not used.
/// 런타임동안 NGUI 오브젝트를 수정하기 위한 방법, 객체에 컴포넌트를 Attatch. 하지만 TextID는 사용되지 않음.
/// </summary>
[AddComponentMenu("SolriRel/Localize/FLComLocalNGUI")]
public class FLComLocalNGUI : MonoBehaviour 
{
	public UIFont nguiFont;
}
