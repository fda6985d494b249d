using System;

[Serializable]
public class NGCDataBaseEquipment
{
	public DefineNGCGamePlay.CHARACTER_CLASS classID;
	public bool isOpen;
	public int nameTextID;
	public int descriptionTextID;
	public int[] infoDescriptionTextID;
	public int armorID;
	public int weaponID;
	public float paraA;
	public float paraB;
	public float paraC;
}
