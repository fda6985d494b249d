/// <summary>
/// A leader buff entry that names the owning character and the buff, with its end time kept in raw
/// form.
/// </summary>
public class NGCWCFWebLeaderBuffVo
{
	public string																	CharacterComment		{ get; set; }
	public string																	CharacterUID			{ get; set; }
	public string																	CharacterName			{ get; set; }
	public int																		GuildImageVersion		{ get; set; }
	public short																	Job						{ get; set; }

	public int																		BuffId					{ get; set; }
	
	public long																		BuffEndTime				{ get; set; }
	/// <summary>
	/// On each read, converts BuffEndTime from a Unix timestamp to DateTime ticks; the value is not
	/// cached.
	/// </summary>
	public long																		ConvertBuffEndTime
	{
		get
		{
			return ComBSTimeConverter.DateTimeTickFromUnixTimeStamp( this.BuffEndTime );
		}
	}
}
