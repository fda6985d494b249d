/// <summary>
/// NULL is 0, so an unset value is neither MY nor ENEMY.
/// </summary>
public enum PVP_Production_Object_Type
{
	NULL,	//NULL
	MY,
	ENEMY,
}
