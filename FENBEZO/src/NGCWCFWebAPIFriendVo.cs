/// <summary>
/// One friend entry from the web API, with fame, level, last logout time, guild image version and a
/// new-entry flag.
/// </summary>
public class NGCWCFWebAPIFriendVo
{
	public string							CharacterUID				{ get; set; }
	public long								Fame						{ get; set; }
	public long								LastLogoutTime				{ get; set; }
	public int								Level						{ get; set; }
	public string							Name						{ get; set; }

	public string							GuildUID					{ get; set; }
	public int								GuildImageVersion			{ get; set; }

	public bool								IsNew						{ get; set; }
}
