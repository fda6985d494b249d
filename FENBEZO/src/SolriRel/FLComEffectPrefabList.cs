/*
 * Registers effect prefabs by index. FLEffectPrefabList copies the entries of an
 * FLComEffectPrefabList component into a dictionary keyed by idx and returns them by lookup. An
 * index that was never added gives null.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


namespace SolriRel
{
	//--------------------------------------------------------------------------------
	//
	//! @brief	이펙트 정보
	//!

	[Serializable]
	public class FLEffectPrefabInfo
	{
		public int idx;							//! 번호
		public GameObject effectPrefab;			//! 이펙트 프리팹
	}
	


	//--------------------------------------------------------------------------------
	//
	//! @brief	이펙트 정보
	//!

	public class FLEffectPrefabList
	{
		Dictionary<int, FLEffectPrefabInfo> effectList = new Dictionary<int, FLEffectPrefabInfo>();				//! 이펙트 리스트
		
		

		//--------------------------------------------------------------------------------
		//
		//! @brief	Com 클래스를 이용한 초기화
		//

		public bool Initialize(FLComEffectPrefabList comEffectList)
		{
			// Stops at the first repeated idx and returns false, and the entries added before it
			// stay.
			foreach(FLEffectPrefabInfo info in comEffectList.effectPrefabInfoList)
			{
				if(Add(info) == false)
				{
					return false;
				}
			}
			
			return true;
		}



		//--------------------------------------------------------------------------------
		//
		//! @brief	효과 추가
		//!

		public bool Add(FLEffectPrefabInfo effectInfo)
		{
			// A duplicate is refused rather than replacing the stored entry, so the first prefab
			// for an index wins.
			if(effectList.ContainsKey(effectInfo.idx))
			{
				return false;
			}
			effectList.Add(effectInfo.idx, effectInfo);
			return true;
		}



		//--------------------------------------------------------------------------------
		//
		//! @brief	id 에 해당하는 이펙트 찾기
		//!

		public FLEffectPrefabInfo Find(int idx)
		{
			return effectList.ContainsKey(idx) ? effectList[idx] : null;
		}



		//--------------------------------------------------------------------------------
		//
		//! @brief	지우기
		//!

		public void Clear()
		{
			effectList.Clear();
		}
	}
}
