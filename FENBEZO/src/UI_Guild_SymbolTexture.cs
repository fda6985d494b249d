/*
 * Asks the guild symbol manager for a texture by guild UID and version, retrying every half second
 * via Invoke until one is returned, then assigns it to m_texture.
 */
using UnityEngine;

public class UI_Guild_SymbolTexture : MonoBehaviour
{
    public string m_strGuildUID;
    public int m_nVersion;
    public UITexture m_texture;

    void SetTexture()
    {
        if (!string.IsNullOrEmpty(m_strGuildUID))
        {
            Texture tx = NGCGuildSymbolMgr.Instance.GetTexture(m_strGuildUID, m_nVersion);
            if (tx != null)
            {
                m_texture.mainTexture = tx;
            }
            else
            {
                Invoke("SetTexture", 0.5f);
            }
        }
    }

    public void Set(string strGuildUID, int nVersion)
    {
    }
}
