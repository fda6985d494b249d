/*
 * Edits the guild symbol, which is made of outline, background and core parts.
 * GetGuildSymbolImageVersion packs the three DB keys into one image version, and
 * GetGuildSymbolImageID unpacks them. Show unpacks the character's current version, loads DB
 * entries into three Order-sorted lists, refreshes the preview and fills a pooled sprite grid for
 * the tab in m_eShowSymbol. Tab, item and arrow buttons change the tab or one part's key, and each
 * part change goes through UpdateSelectSymbol. BN_Change asks for confirmation with Send_Change as
 * the callback, which checks the cost and rejects an unchanged version before sending the change
 * request.
 */
using System.Collections.Generic;
using SolriRel;
using UnityEngine;

public class UI_Guild_Symbol_Change : UI_ActionControl_Popup
{
    public UILabel m_laSymbol_OutLine;
    public UILabel m_laSymbol_BG;
    public UILabel m_laSymbol_Core;

    public UILabel m_laChangeCost;

    public UI_Guild_Symbol m_scSymbol;

    public UIScrollView m_scView;
    public GameObject m_prefabItem;

    int m_nSelectSymbol_Type;
    int m_nSelectSymbol_OutLine;
    int m_nSelectSymbol_BG;
    int m_nSelectSymbol_Core;

    /// <summary>
    /// The character's version when Show ran; BN_Reset restores it and Send_Change compares against
    /// it.
    /// </summary>
    int m_nGuildSymbolImageVersion;

    public DefineNGCGamePlay.GUILD_SYMBOL_TYPE m_eShowSymbol = DefineNGCGamePlay.GUILD_SYMBOL_TYPE.CORE;
    List<DBGuildSymbol> m_list_CORE = new List<DBGuildSymbol>();
    List<DBGuildSymbol> m_list_BG = new List<DBGuildSymbol>();
    List<DBGuildSymbol> m_list_OUTLINE = new List<DBGuildSymbol>();

    /// <summary>
    /// Pool of grid items cloned from m_prefabItem and reused across tabs.
    /// </summary>
    List<UISprite> m_listItem = new List<UISprite>();

    void addItem()
    {
        GameObject obj = Object.Instantiate(m_prefabItem) as GameObject;
        obj.transform.parent = m_prefabItem.transform.parent;
        obj.transform.localScale = m_prefabItem.transform.localScale;
        if (m_listItem.Count < 1)
        {
            obj.transform.localPosition = m_prefabItem.transform.localPosition;
        }
        else
        {
            // Grid of four columns 121.3 apart and rows 120 apart; the first item reuses the
            // prefab's position. Example: the sixth item (Count 5) is at column 1, row 1, which
            // gives x -60.7 and y 0.
            obj.transform.localPosition = new Vector3(-182.0f + ((m_listItem.Count % 4) * 121.3f), 120 - (m_listItem.Count / 4 * 120));
        }
        obj.name = m_listItem.Count.ToString();
        m_listItem.Add(obj.GetComponent<UISprite>());
        // New items start hidden; setlistShowSymbol activates only the ones it fills.
        obj.SetActive(false);
    }

    void setlistDBGuildSymbol()
    {
        m_list_CORE.Clear();
        m_list_BG.Clear();
        m_list_OUTLINE.Clear();
        foreach (DBGuildSymbol symbol in NGCDataMgr.Instance.DBNGuildSymbolDic.Dic.Values)
        {
            // Entries with a nonzero Visible value are left out of every list.
            if (symbol.Visible != 0)
                continue;
            if (symbol.SymbolType == (int)DefineNGCGamePlay.GUILD_SYMBOL_TYPE.CORE)
            {
                m_list_CORE.Add(symbol);
                continue;
            }
            if (symbol.SymbolType == (int)DefineNGCGamePlay.GUILD_SYMBOL_TYPE.BG)
            {
                m_list_BG.Add(symbol);
                continue;
            }
            if (symbol.SymbolType == (int)DefineNGCGamePlay.GUILD_SYMBOL_TYPE.OUTLINE)
            {
                m_list_OUTLINE.Add(symbol);
                continue;
            }
        }

        // Sorting by Order makes list index match grid position and lets the arrow buttons step by
        // Order.
        m_list_CORE.Sort(new NGCCompare_GuildSymbolDB());
        m_list_BG.Sort(new NGCCompare_GuildSymbolDB());
        m_list_OUTLINE.Sort(new NGCCompare_GuildSymbolDB());
    }

    void setlistShowSymbol()
    {
        // Hides the whole pool first so that items beyond the new tab's list do not linger.
        for (int i = 0; i < m_listItem.Count; i++)
        {
            m_listItem[i].gameObject.SetActive(false);
        }

        List<DBGuildSymbol> listDB;
        if (m_eShowSymbol == DefineNGCGamePlay.GUILD_SYMBOL_TYPE.CORE)
        {
            listDB = m_list_CORE;
        }
        else if (m_eShowSymbol == DefineNGCGamePlay.GUILD_SYMBOL_TYPE.BG)
        {
            listDB = m_list_BG;
        }
        else
        {
            listDB = m_list_OUTLINE;
        }

        // Grows the pool until it holds more items than the list has entries, so every index below
        // listDB.Count has an item.
        while (listDB.Count >= m_listItem.Count)
        {
            addItem();
        }

        for (int i = 0; i < listDB.Count; i++)
        {
            m_listItem[i].gameObject.SetActive(true);
            m_listItem[i].spriteName = listDB[i].Icon_Name;
            m_listItem[i].name = i.ToString();
            UISpriteData spriteData = m_listItem[i].GetAtlasSprite();
            m_listItem[i].width = spriteData.width;
            m_listItem[i].height = spriteData.height;
        }
    }

    public void UpdateSelectSymbol()
    {
        DBGuildSymbol db;
        // The preview is rebuilt from the three selected keys; each name comes from its key's DB
        // entry, and a key with no entry shows an empty label.
        int nSymbolVersion = DefineNGCGamePlay.GetGuildSymbolImageVersion(0, m_nSelectSymbol_OutLine, m_nSelectSymbol_BG, m_nSelectSymbol_Core);
        m_scSymbol.Show(nSymbolVersion);

        db = NGCDataMgr.Instance.DBNGuildSymbolDic.Get(m_nSelectSymbol_OutLine);
        if (db == null)
        {
            m_laSymbol_OutLine.text = string.Empty;
        }
        else
        {
            m_laSymbol_OutLine.text = FLLocalizeMgr.Instance.Find(db.SymbolName_Text_ID);
        }

        db = NGCDataMgr.Instance.DBNGuildSymbolDic.Get(m_nSelectSymbol_BG);
        if (db == null)
        {
            m_laSymbol_BG.text = string.Empty;
        }
        else
        {
            m_laSymbol_BG.text = FLLocalizeMgr.Instance.Find(db.SymbolName_Text_ID);
        }

        db = NGCDataMgr.Instance.DBNGuildSymbolDic.Get(m_nSelectSymbol_Core);
        if (db == null)
        {
            m_laSymbol_Core.text = string.Empty;
        }
        else
        {
            m_laSymbol_Core.text = FLLocalizeMgr.Instance.Find(db.SymbolName_Text_ID);
        }
    }

    public void Show()
    {
        m_nGuildSymbolImageVersion = NGCCharacterMgr.Instance.ChaInfo.GuildSymbolVersion;
        // Unpacks the current version into the four out fields so the editor starts from the
        // existing symbol.
        DefineNGCGamePlay.GetGuildSymbolImageID(m_nGuildSymbolImageVersion, out m_nSelectSymbol_Type, out m_nSelectSymbol_OutLine, out m_nSelectSymbol_BG, out m_nSelectSymbol_Core);
        DefineNGCGamePlay.ShowWealth(m_laChangeCost, (float)NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_SimbolChange_Cost.NeedCost);

        setlistDBGuildSymbol();
        UpdateSelectSymbol();
        setlistShowSymbol();
        // The prefab is hidden so that only its clones appear in the grid, with the first clone
        // taking its place.
        m_prefabItem.SetActive(false);
        m_scView.gameObject.SetActive(true);
        m_scView.ResetPosition();
        gameObject.SetActive(true);
    }

    public void BN_Reset()
    {
        DefineNGCGamePlay.GetGuildSymbolImageID(m_nGuildSymbolImageVersion, out m_nSelectSymbol_Type, out m_nSelectSymbol_OutLine, out m_nSelectSymbol_BG, out m_nSelectSymbol_Core);
        UpdateSelectSymbol();
    }

    public void BN_Tap(GameObject obj)
    {
        // Tab buttons must be named with the numeric GUILD_SYMBOL_TYPE value, because
        // Convert.ToInt32 throws on a non-numeric name.
        m_eShowSymbol = (DefineNGCGamePlay.GUILD_SYMBOL_TYPE)System.Convert.ToInt32(obj.name);
        setlistShowSymbol();
        m_scView.ResetPosition();
    }

    public void BN_Item(GameObject obj)
    {
        // The clicked object's parent carries the index name set in setlistShowSymbol, and that
        // index selects from the current tab's list.
        int nIndex = System.Convert.ToInt32(obj.transform.parent.name);
        if (m_eShowSymbol == DefineNGCGamePlay.GUILD_SYMBOL_TYPE.OUTLINE)
        {
            m_nSelectSymbol_OutLine = DefineNGCGamePlay.GetGuildSymbolDBKey(m_list_OUTLINE[nIndex]);
        }
        else if (m_eShowSymbol == DefineNGCGamePlay.GUILD_SYMBOL_TYPE.BG)
        {
            m_nSelectSymbol_BG = DefineNGCGamePlay.GetGuildSymbolDBKey(m_list_BG[nIndex]);
        }
        else
        {
            m_nSelectSymbol_Core = DefineNGCGamePlay.GetGuildSymbolDBKey(m_list_CORE[nIndex]);
        }
        UpdateSelectSymbol();
    }

    public void BN_Change()
    {
        BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Guild_Symbol_Change_Request, BSModalDlgMgr.TYPE.OKCANCEL, Send_Change);
    }

    public void Send_Change()
    {
        // The cost check runs before the unchanged-version check, so a player who cannot pay sees
        // the cost popup even for an unchanged symbol.
        if (!DefineNGCGamePlay.CheckEnoughCostAndShowPopup(NGCDataMgr.Instance.DataVar.lobbyInfo.Guild_SimbolChange_Cost))
            return;

        int nSymbolVersion = DefineNGCGamePlay.GetGuildSymbolImageVersion(0, m_nSelectSymbol_OutLine, m_nSelectSymbol_BG, m_nSelectSymbol_Core);
        if (nSymbolVersion == m_nGuildSymbolImageVersion)
        {
            BSModalDlgMgr.root.ShowDlg(3111369, BSModalDlgMgr.TYPE.OK);
            return;
        }

        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_SymbolChange(nSymbolVersion), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_SYMBOL_CHANGE);
    }

    /// <summary>
    /// Steps to the entry with the next lower Order. It wraps to the last entry when the current
    /// key has no DB entry or already has the lowest Order. The list must be non-empty because
    /// list[0] is read. Example with Orders 1, 3, 7 and current 7: scanning from the end, 3 is the
    /// first lower Order.
    /// </summary>
    public void BN_Arrow_L(ref int nSelectSymbolOrder, List<DBGuildSymbol> list)
    {
        DBGuildSymbol db = NGCDataMgr.Instance.DBNGuildSymbolDic.Get(nSelectSymbolOrder);
        if (db == null || db.Order <= list[0].Order)
        {
            nSelectSymbolOrder = DefineNGCGamePlay.GetGuildSymbolDBKey(list[list.Count - 1]);
            UpdateSelectSymbol();
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (list[list.Count - 1 - i].Order < db.Order)
            {
                nSelectSymbolOrder = DefineNGCGamePlay.GetGuildSymbolDBKey(list[list.Count - 1 - i]);
                UpdateSelectSymbol();
                return;
            }
        }
    }

    /// <summary>
    /// Mirror of BN_Arrow_L that takes the next higher Order and wraps to the first entry; with
    /// Orders 1, 3, 7 and current 3 it picks 7, and from 7 it wraps to 1.
    /// </summary>
    public void BN_Arrow_R(ref int nSelectSymbolOrder, List<DBGuildSymbol> list)
    {
        DBGuildSymbol db = NGCDataMgr.Instance.DBNGuildSymbolDic.Get(nSelectSymbolOrder);
        if (db == null || db.Order >= list[list.Count - 1].Order)
        {
            nSelectSymbolOrder = DefineNGCGamePlay.GetGuildSymbolDBKey(list[0]);
            UpdateSelectSymbol();
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Order > db.Order)
            {
                nSelectSymbolOrder = DefineNGCGamePlay.GetGuildSymbolDBKey(list[i]);
                UpdateSelectSymbol();
                return;
            }
        }
    }

    public void BN_Arrow_Core_L()
    {
        BN_Arrow_L(ref m_nSelectSymbol_Core, m_list_CORE);
    }

    public void BN_Arrow_Core_R()
    {
        BN_Arrow_R(ref m_nSelectSymbol_Core, m_list_CORE);
    }

    public void BN_Arrow_BG_L()
    {
        BN_Arrow_L(ref m_nSelectSymbol_BG, m_list_BG);
    }

    public void BN_Arrow_BG_R()
    {
        BN_Arrow_R(ref m_nSelectSymbol_BG, m_list_BG);
    }

    public void BN_Arrow_OutLine_L()
    {
        BN_Arrow_L(ref m_nSelectSymbol_OutLine, m_list_OUTLINE);
    }

    public void BN_Arrow_OutLine_R()
    {
        BN_Arrow_R(ref m_nSelectSymbol_OutLine, m_list_OUTLINE);
    }

    protected override void Close()
    {
        // The lists are rebuilt by the next Show; the item pool is kept.
        m_list_CORE.Clear();
        m_list_BG.Clear();
        m_list_OUTLINE.Clear();

        m_scView.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}

public class NGCCompare_GuildSymbolDB : IComparer<DBGuildSymbol>
{
    /// <summary>
    /// Orders entries by ascending Order and returns 0 for ties; List.Sort is unstable, so entries
    /// with equal Order may come out in any order.
    /// </summary>
    public int Compare(DBGuildSymbol x, DBGuildSymbol y)
    {
        if (x.Order < y.Order)
        {
            return -1;
        }
        else if (x.Order > y.Order)
        {
            return 1;
        }
        return 0;
    }
}
