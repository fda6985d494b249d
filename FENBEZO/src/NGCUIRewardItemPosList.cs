using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 보상아이템 등장시 위치를 수량에 따라 셋팅
/// </summary>
public class NGCUIRewardItemPosList : MonoBehaviour 
{
	public Transform[] posList;
	private Dictionary<int, int[]> posIdxList = new Dictionary<int, int[]>();

	private bool IsReady {get{ return posIdxList.Count > 0 ? true : false; }}

	/// <summary>
	/// 인덱스 데이터 셋팅
	/// </summary>
	private void SetIndexData()
	{
		posIdxList.Add(1, new int[]			{ 4});
		posIdxList.Add(2, new int[]			{ 3,5});
		posIdxList.Add(3, new int[]			{ 2,4,6});
		posIdxList.Add(4, new int[]			{ 1,3,5,7});
		posIdxList.Add(5, new int[]			{ 0,2,4,6,8});
	}

	/// <summary>
	/// 포지션 반환
	/// </summary>
	/// <param name="itemCnt"> 보상 아이템 수량 </param>
	/// <returns></returns>
	public Vector3[] GetPosition(int itemCnt)
	{
		if(!IsReady)
		{
			SetIndexData();
		}

		if(!posIdxList.ContainsKey(itemCnt))
			return null;

		List<Vector3> posVecList = new List<Vector3>();
		int[] idx = posIdxList[itemCnt];
		for(int i=0;i<idx.Length;i++)
		{
			posVecList.Add(posList[idx[i]].localPosition);
		}

		return posVecList.ToArray();
	}
}
