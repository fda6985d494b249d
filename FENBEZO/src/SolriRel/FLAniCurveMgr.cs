using UnityEngine;
using System.Collections.Generic;

namespace SolriRel
{
	/// <summary>
	/// 애니메이션 커브 데이터 관리 (시스템 데이터 프리팹의 FLComAniCurve 에서 읽는다).
	/// </summary>
	public class FLAniCurveMgr
	{
		// Singleton
		private static volatile FLAniCurveMgr instance;
		
		private Dictionary<int, FLAniCurveData> dataDic = new Dictionary<int, FLAniCurveData>();
		
		private FLAniCurveMgr() {}
		
		public static FLAniCurveMgr Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new FLAniCurveMgr();
				}
				
				return instance;
			}
		}
		
		//-----------------------------------------------------------
		// 초기화 : 같은 id 는 처음 것만 쓴다.
		//-----------------------------------------------------------
		public bool Initialize(GameObject go)
		{
			if (go == null)
			{
				return false;
			}
			
			FLComAniCurve com = go.GetComponent<FLComAniCurve>();
			if (com == null)
			{
				return false;
			}
			
			foreach (FLAniCurveData data in com.datas)
			{
				if (data == null || dataDic.ContainsKey(data.id))
				{
					continue;
				}
				
				dataDic.Add(data.id, data);
			}
			
			return true;
		}
		
		public void Clear()
		{
			dataDic.Clear();
		}
		
		public FLAniCurveData Find(int id)
		{
			FLAniCurveData data = null;
			dataDic.TryGetValue(id, out data);
			return data;
		}
	}
}
