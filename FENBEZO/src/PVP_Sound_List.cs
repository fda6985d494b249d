using UnityEngine;
using System.Collections.Generic;

// PvP (카드 배틀) 사운드 목록: NGCDataMgr.Make_30_PvPSound 가 읽는다.
public class PVP_Sound_List : MonoBehaviour
{
	public List<PVP_Sound_Data> soundList = new List<PVP_Sound_Data>();
}
