/*
 * Creates the guild symbol object under this transform on first use, taking it from the PvP result
 * panel in PvP and from the lobby otherwise. It then shows the given version at this sprite's
 * depth.
 */
using UnityEngine;

public class UI_Guild_Symbol : MonoBehaviour
{
    public Guild_Symbol symbol;
    public Vector3 scale;
	
    public void Show(int nVersion)
    {
        // Without the root for the current mode, nothing is created or shown.
        if ((!DefineNGCGamePlay.IS_PVP() && LobbyMgr.root == null) ||
            (DefineNGCGamePlay.IS_PVP() && NGCUIInGamePanelPvPResult.root == null))
        {
            return;
        }

        if (symbol == null)
        {
            if (DefineNGCGamePlay.IS_PVP())
            {
                symbol = NGCUIInGamePanelPvPResult.root.Instantiate_GuildSymbol(transform, scale);
            }
            else
            {
                symbol = LobbyMgr.root.Instantiate_GuildSymbol(transform);
            }
        }

        symbol.Show(nVersion, GetComponent<UISprite>().depth);
        gameObject.SetActive(true);
    }
}
