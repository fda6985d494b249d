using UnityEngine;

// 연출 하나의 데이터 (PVP_Production_List 에 종류별로 등록)
public class PVP_Production_Prefab : MonoBehaviour
{
	public PVP_Production_Data data = new PVP_Production_Data();
}
