using System;

// キャラクター選択の職業ごとの基本装備 (NGCDataVariable.cha.equipmentInfo)
[Serializable]
public class NGCDataBaseEquipmentInfo
{
	public NGCDataBaseEquipment[] baseEquipments;
	public int maxStandCount;

	// 職業の並び順 (見つからなければ -1)
	public static int GetIndexFromClass(DefineNGCGamePlay.CHARACTER_CLASS classID)
	{
		NGCDataBaseEquipment[] equipments = NGCDataMgr.Instance.DataVar.cha.equipmentInfo.baseEquipments;
		for (int i = 0; i < equipments.Length; ++i)
		{
			if (equipments[i].classID == classID)
			{
				return i;
			}
		}
		return -1;
	}

	public static DefineNGCGamePlay.CHARACTER_CLASS GetClassFromIndex(int index)
	{
		return NGCDataMgr.Instance.DataVar.cha.equipmentInfo.baseEquipments[index].classID;
	}

	// 見つからなければ null
	public static NGCDataBaseEquipment GetEquipmentInfo(DefineNGCGamePlay.CHARACTER_CLASS classID)
	{
		int index = GetIndexFromClass(classID);
		if (index < 0)
		{
			return null;
		}
		return NGCDataMgr.Instance.DataVar.cha.equipmentInfo.baseEquipments[index];
	}
}
