/// <summary>
/// Reply of a skill point purchase: error code, points bought, points remaining, gold.
/// </summary>
public class NGCWCFWebResultBuySkillPoint
{
	#region Public Properties

	public int		ErrorCode		{ get; set; }
	public short	BuySkillPoint	{ get; set; }
	public short	RemainSkillPoint	{ get; set; }
	public long		Gold				{ get; set; }

	#endregion
}
