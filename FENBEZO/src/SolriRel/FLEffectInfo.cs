/*
 * Holds effect definitions keyed by idx. FLEffectList copies the entries of an FLComEffectList
 * component into a dictionary and answers lookups. FLEffectInfoCompare orders definitions by
 * ascending idx for sorting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


namespace SolriRel
{
	//--------------------------------------------------------------------------------
	//
	//! @brief	이펙트 정보
	//!

	[Serializable]
	public class FLEffectInfo
	{
		public int idx;							//! 번호
		public float scale = 1.0f;						//! 이펙트 크기
		public float damageOffsetY;				//! 데미지 오프셋 Y
		public bool createTarget;				//! 타겟 생성 여부
		public GameObject effectPrefab;			//! 이펙트 프리팹
		public string effectName;							//! 이펙트 프리팹 이름
	}


	//--------------------------------------------------------------------------------
	//
	//! @brief	이펙트 정보
	//!

	public class FLEffectList
	{
		Dictionary<int, FLEffectInfo> effectList = new Dictionary<int, FLEffectInfo>();				//! 이펙트 리스트
		public Dictionary<int, FLEffectInfo> Datas { get { return effectList; } }


		//--------------------------------------------------------------------------------
		//
		//! @brief	Com 클래스를 이용한 초기화
		//

		public bool Initialize(FLComEffectList comEffectList)
		{
			// Stops at the first repeated idx and returns false, and the entries before it stay
			// added. For example, indices 3, 5, 3 leave 3 and 5 stored.
			foreach (FLEffectInfo info in comEffectList.effectInfoList)
			{
				if (Add(info) == false)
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

		public bool Add(FLEffectInfo effectInfo)
		{
			// A repeated idx is refused and the definition already stored stays.
			if (effectList.ContainsKey(effectInfo.idx))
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

		public FLEffectInfo Find(int idx)
		{
			// Returns null for an unknown index, so callers must check the result.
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



	//--------------------------------------------------------------------------------
	//
	//! @brief	정렬하기
	//!

	public class FLEffectInfoCompare : IComparer<FLEffectInfo>
	{
		public int Compare(FLEffectInfo x, FLEffectInfo y)
		{
			// Comparing instead of subtracting keeps the sign correct even for extreme idx values.
			if (x.idx > y.idx)
			{
				return 1;
			}
			if (x.idx < y.idx)
			{
				return -1;
			}

			return 0;
		}
	}
}
