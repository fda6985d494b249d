/*
 * Orders enterable-room list objects. A later DeleteTime comes first, then rooms created by the
 * current character, then bosses with a higher summed M_DEFENSE and P_DEFENSE. The result is 0
 * only when all three tie. Each object must carry a UIEnterableBossElement whose worldBossInfo is
 * set.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIEnterableRoomComparer : IComparer<GameObject>
{
	public int Compare(GameObject l_obj, GameObject r_obj)
	{
		string UID = NGCCharacterMgr.Instance.ChaInfo.UID;
		
		UIEnterableBossElement l_elem = l_obj.GetComponent<UIEnterableBossElement>();
		NGCDBMonster l_db = UIWorldBossMode.GetBossDB(l_elem.worldBossInfo.MapID);
		// The flag is 1 when the room's creator UID equals the logged-in character's UID.
		int l_isMachPrevDay = (l_elem.worldBossInfo.CharacterUID == UID) ? 1 : 0;

		UIEnterableBossElement r_elem = r_obj.GetComponent<UIEnterableBossElement>();
		NGCDBMonster r_db = UIWorldBossMode.GetBossDB(r_elem.worldBossInfo.MapID);
		int r_isMachPrevDay = (r_elem.worldBossInfo.CharacterUID == UID) ? 1 : 0;
		
		//만료시간순으로 정렬하고 그 다음 내가만든방이면 우선 배치 그 다음 보스 급수순
		if(l_elem.worldBossInfo.DeleteTime < r_elem.worldBossInfo.DeleteTime)
		{
			// Returning 1 when the left room expires sooner puts it after the other, so the order
			// is descending at every level.
			return 1;
		}
		else if(l_elem.worldBossInfo.DeleteTime > r_elem.worldBossInfo.DeleteTime)
		{
			return -1;
		}
		else 
		{
			if(l_isMachPrevDay < r_isMachPrevDay)
			{
				return 1;
			}
			else if(l_isMachPrevDay > r_isMachPrevDay)
			{
				return -1;
			}
			else 
			{
				if((l_db.M_DEFENSE + l_db.P_DEFENSE) < (r_db.M_DEFENSE + r_db.P_DEFENSE))
				{
					return 1;
				}
				else if((l_db.M_DEFENSE + l_db.P_DEFENSE) > (r_db.M_DEFENSE + r_db.P_DEFENSE))
				{
					return -1;
				}
				else
				{
					return 0;
				}				
			}
			
		}
	}
}
