using UnityEngine;

public class LobbyResource : MonoBehaviour
{
	public UIAtlas[] liatAtlas;
	/// <summary>
	/// 로비에서 사용되는 폰트.
	/// </summary>
	public UIFont[] liatFont;
	public Texture guildMask_Default;
}
