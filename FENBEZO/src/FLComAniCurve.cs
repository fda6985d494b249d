using UnityEngine;
using System.Collections.Generic;
using SolriRel;

/// <summary>
/// 애니메이션 커브 시스템 데이터 (NGCDataMgr 의 _26_AniCurve 프리팹). FLAniCurveMgr.Initialize 가 읽는다.
/// </summary>
[AddComponentMenu("BS/SystemDataNG/Single/FLComAniCurve")]
public class FLComAniCurve : MonoBehaviour
{
	public List<FLAniCurveData> datas = new List<FLAniCurveData>();
}
