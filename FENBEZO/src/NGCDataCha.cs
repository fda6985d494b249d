using System;
using System.Collections.Generic;

[Serializable]
public class NGCDataCha
{
	public NGCDataChaSystem system = new NGCDataChaSystem();
	public NGCDataBaseEquipmentInfo equipmentInfo = new NGCDataBaseEquipmentInfo();
	public List<NGCDataCharacterFlee> fleeList = new List<NGCDataCharacterFlee>();
	public NGCDataCharaterRevival revival = new NGCDataCharaterRevival();
	public ZENRERODataAutoHunt autoHunt;
}
