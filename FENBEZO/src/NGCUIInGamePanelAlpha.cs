/*
 * Registers the static root when panel initialization runs and clears it on destroy.
 */
using UnityEngine;

[System.Serializable]
public class NGCUIInGamePanelAlpha : NGCUIInGamePanel
{
	public static NGCUIInGamePanelAlpha root;

	public override bool OnInitializeBeforeActive()
	{
		root = this;

		return true;
	}

	void OnDestroy()
	{
		root = null;
	}
}
