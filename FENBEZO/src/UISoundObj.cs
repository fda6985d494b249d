/*
 * Plays soundName through the lobby sound player on click, enable or disable, as the chosen Type
 * allows.
 */
using UnityEngine;

public class UISoundObj : MonoBehaviour 
{
	public enum Type
	{
		OnClick				= 0x00,
		OnEnable			= 0x01,
		OnDisable			= 0x02,
		/// <summary>
		/// The handlers compare Type by equality, so OnEnableAndDisable covers both enable and
		/// disable, and the values are not combined as flags.
		/// </summary>
		OnEnableAndDisable	= 0x03,
		OnEnableAndOnClick	= 0x04,
	}

	public Type type = Type.OnEnableAndDisable;
	public string soundName = "UI_Page_Chage_01";

	void OnClick()
	{
		if(string.IsNullOrEmpty(soundName) || (type != Type.OnClick && type != Type.OnEnableAndOnClick))
			return;
		
		ComLobbySound.root.Play_UI_Sound(soundName);
	}

	void OnEnable()
	{
		if(string.IsNullOrEmpty(soundName) || (type != Type.OnEnable && type != Type.OnEnableAndDisable && type != Type.OnEnableAndOnClick))
			return;
		
		ComLobbySound.root.Play_UI_Sound(soundName);
	}

	void OnDisable()
	{
		if(string.IsNullOrEmpty(soundName) || (type != Type.OnDisable && type != Type.OnEnableAndDisable))
			return;

		ComLobbySound.root.Play_UI_Sound(soundName);
	}
}
