using System.Collections.Generic;
using UnityEngine;

// NGCDataMgr.Load が読むデータの一覧 (種類とデータを持つ GameObject)
[AddComponentMenu ("BS/SystemDataNG/ComNGCDBSystemUnitCollect")]
public class ComNGCDBSystemUnitCollect : MonoBehaviour
{
	public List<NGCDBSystemUnitCollectInfo> dataList = new List<NGCDBSystemUnitCollectInfo> ();
}
