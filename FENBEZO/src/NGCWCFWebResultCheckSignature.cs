/// <summary>
/// Holds the fields of a check signature reply as public get/set properties with an empty
/// parameterless constructor, so an instance can be created and then filled one property at a time.
/// </summary>
public class NGCWCFWebResultCheckSignature
{
	public NGCWCFWebResultCheckSignature()
	{
		
	}

	/// <summary>
	/// A byte, so it holds 0 to 255.
	/// </summary>
	public byte	CharacterSlotCount	{ get; set; }
	public int	CompleteTutorials	{ get; set; }
	public int ErrorCode				{ get; set; }
	public int	Gold					{ get; set; }
	public int	Jewel					{ get; set; }
	public int	SpecialKey				{ get; set; }
	public long	UID						{ get; set; }
	public string	Sid					{ get; set; }
	/// <summary>
	/// A signed byte, so it holds -128 to 127.
	/// </summary>
	public sbyte 	Union				{ get; set; }
	
	public MapAutoRestartInfo[]	MapAutoRestart	{ get; set; }
	public int	WorldBossKey		{ get; set; }
	
	public int	MaxSummonItemSlotCount	{ get; set; }
	public int	CurrentSummonItemSlotCount	{ get; set; }
	public long	ServerTime	{ get; set; }
	public string	LastSelectedCharacterUID	{ get; set; }

	public NGCWCFWebAPICharacterVo[] Characters		{ get; set; }
	public NGCWebAPIGradeInfo[] GradeInfo { get; set; }

	public bool isEnvironmentOption { get; set; }
	public bool IsAttendance { get; set; }
	public bool ImmediatelyLoginChat { get; set; }
	public int PopupPackageGrade { get; set; }
	public bool IsMonthlyItemBuy { get; set; }

	public int[] RecommandQuest { get; set; }
	public string[]	ChampionNames { get; set; }
}
