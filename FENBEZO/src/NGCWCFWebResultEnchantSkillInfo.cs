public class NGCWCFWebResultEnchantSkillInfo
{
	#region Public Properties

	public int		ErrorCode		{ get; set; }
	public NGCWCFWebAIPEnchantSkillInfoVo[]	EnchantSkillList	{ get; set; }

	#endregion
}
