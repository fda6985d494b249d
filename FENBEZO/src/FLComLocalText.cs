using UnityEngine;
using System.Collections.Generic;
using SolriRel;

/// <summary>
/// SystemData_Text_* 프리팹에 붙은 로컬 텍스트 목록. FLLocalizeMgr 에 그룹 단위로 넘긴다.
/// </summary>
[AddComponentMenu("SolriRel/Localize/FLComLocalText")]
public class FLComLocalText : MonoBehaviour
{
	public List<FLDBLocalTextInfo> datas = new List<FLDBLocalTextInfo>();
}
