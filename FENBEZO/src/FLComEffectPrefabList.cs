using UnityEngine;
using System.Collections.Generic;
using SolriRel;

#if UNITY_WINRT
using FLEffectPrefabInfo = SolriRel.FLEffectPrefabInfo;
#endif

[AddComponentMenu("SolriRel/Effect/FLComEffectPrefabList")]
public class FLComEffectPrefabList : MonoBehaviour
{
	public List<FLEffectPrefabInfo> effectPrefabInfoList = new List<FLEffectPrefabInfo>();			//! 이펙트 정보 리스트
}
