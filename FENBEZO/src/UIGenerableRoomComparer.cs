/*
 * Sorts creatable-boss list objects in ascending order by the summed M_DEFENSE and P_DEFENSE of
 * each map's boss record, returning 0 on a tie. Each object must carry a UIGenerableBossElement.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGenerableRoomComparer : IComparer<GameObject>
{
	public int Compare(GameObject l_obj, GameObject r_obj)
	{		
		UIGenerableBossElement l_elem = l_obj.GetComponent<UIGenerableBossElement>();
		NGCMap l_map = NGCMapMgr.Instance.GetMap(l_elem.mapID);
		NGCDBMonster l_db = UIWorldBossMode.GetBossDB(l_elem.mapID);
		
		UIGenerableBossElement r_elem = r_obj.GetComponent<UIGenerableBossElement>();
		NGCMap r_map = NGCMapMgr.Instance.GetMap(r_elem.mapID);
		NGCDBMonster r_db = UIWorldBossMode.GetBossDB(r_elem.mapID);

		//급수순
		if((l_db.M_DEFENSE + l_db.P_DEFENSE) < (r_db.M_DEFENSE + r_db.P_DEFENSE))
		{
			return -1;
		}
		else if((l_db.M_DEFENSE + l_db.P_DEFENSE) > (r_db.M_DEFENSE + r_db.P_DEFENSE))
		{
			return 1;
		}
		else
		{
			return 0;
		}
	}
}
