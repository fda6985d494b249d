using UnityEngine;
using System.Collections.Generic;
using SolriRel;

#if UNITY_WINRT
using FLEffectInfo = SolriRel.FLEffectInfo;
#endif

[AddComponentMenu("SolriRel/Effect/FLComEffectList")]
public class FLComEffectList : MonoBehaviour
{
	public List<FLEffectInfo> effectInfoList = new List<FLEffectInfo>();			//! 이펙트 정보 리스트


	//--------------------------------------------------------------------------------
	//
	//! @brief	정렬
	//!

	public void Sort()
	{
		effectInfoList.Sort(new FLEffectInfoCompare());
	}



	//--------------------------------------------------------------------------------

	public void ApplyRelease()
	{
		foreach (FLEffectInfo info in effectInfoList)
		{
			info.effectPrefab = null;
		}
	}
}
