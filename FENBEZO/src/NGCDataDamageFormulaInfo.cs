using System;

[Serializable]
public class NGCDataDamageFormulaInfo
{
	public float DefenseAddFactor;
}
