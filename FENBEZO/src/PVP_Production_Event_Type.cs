/// <summary>
/// Recovery is 0, Damage 1 and All 2, so an unset value is Recovery.
/// </summary>
public enum PVP_Production_Event_Type
{
    Recovery,
    Damage,
	All,
}
