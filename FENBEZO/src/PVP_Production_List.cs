/*
 * A serializable list that pairs production list types with prefab data, kept on a component for
 * inspector editing.
 */
using UnityEngine;
using System.Collections.Generic;

// 프리팹시 필요한 리스트
[System.Serializable]
public class PVP_Production_Prefab_Info
{
	public PVP_Production_List_Type	id = PVP_Production_List_Type.NULL;
	public PVP_Production_Prefab	prefabData;
}

public class PVP_Production_List : MonoBehaviour 
{
	public List<PVP_Production_Prefab_Info> prefabList = new List<PVP_Production_Prefab_Info>();
}
