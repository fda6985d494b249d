using System;

[Serializable]
public class NGCDataJinnPvPInfo
{
	public float AttributeCoefficient_Upper;
	public float AttributeCoefficient_Inferior;
	public float DamageRandomRange;
}
