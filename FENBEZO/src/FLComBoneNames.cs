using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 스킨드 메쉬(무기)가 쓰는 본 이름 목록. 장착할 때 몸체의 같은 이름 본에 순서대로 연결한다.
/// </summary>
[AddComponentMenu("SolriRel/Resource/FLComBoneNames")]
public class FLComBoneNames : MonoBehaviour
{
	public List<string> names = new List<string>();
}
