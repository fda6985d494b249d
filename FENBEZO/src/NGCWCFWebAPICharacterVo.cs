/// <summary>
/// Character data returned by the web API, with progression, equipment strings, jinn and quick-slot
/// entries, fame, and bought and remaining skill points.
/// </summary>
public class NGCWCFWebAPICharacterVo
{
	public class JinnItem
	{
		public byte		Key		{ get; set; }
		public string	Value	{ get; set; }
	}

	public int								LastEnterScenarioMapIdx		{ get; set; }
	public string							ArmorItems					{ get; set; }
	public string							WeaponItems					{ get; set; }
	/// <summary>
	/// Jinn entries pair a byte key with a string value, while quick slots pair a byte key with an
	/// int.
	/// </summary>
	public JinnItem[]						JinnItems					{ get; set; }
	public NGCWCFWebAPIQuickSlotVo[]		QuickSlot					{ get; set; }
	public string							Comment						{ get; set; }
	public int								Exp							{ get; set; }
	public long								Fame						{ get; set; }
	public string							CharacterUID				{ get; set; }
	public short							Job							{ get; set; }
	public short							Level						{ get; set; }
	public string							Name						{ get; set; }
	public short							BuySkillPoint				{ get; set; }
	public short							RemainSkillPoint			{ get; set; }
}
