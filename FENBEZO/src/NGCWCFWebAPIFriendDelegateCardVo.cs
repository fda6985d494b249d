/// <summary>
/// A friend's delegate card: the friend's UID, name, item string and card cool time.
/// </summary>
public class NGCWCFWebAPIFriendDelegateCardVo
{
	public string							FriendCharacterUID			{ get; set; }
	public string							Item						{ get; set; }
	public long								CardCoolTime				{ get; set; }
	public string							Name						{ get; set; }
}
