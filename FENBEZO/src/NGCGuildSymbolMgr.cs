/*
 * Caches guild symbol textures keyed by guild UID and version, backed by Base64 text files under
 * the persistent data folder and by batched web requests. GetTexture and AddNeedSymbol return a
 * texture already in memory, decode a file from disk into the cache, or queue the guild UID on a
 * miss. sendRequest sends the whole queue as one request and marks it in flight. SetData takes the
 * reply, saves the files, fills the cache and then sends any UIDs queued in the meantime. The
 * cache holds at most ITEM_MAX_COUNT textures and evicts the least-fetched first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class NGCGuildSymbolMgr
{
    /// <summary>
    /// Set by sendRequest and cleared by SetData; while it is set, new misses only join the queue.
    /// </summary>
    bool m_isRequesting = false;
    public class GuildSymbolInfo
    {
        public string guildUID = string.Empty;
        public int version = 0;
    }
    /// <summary>
    /// Singleton created lazily by Instance.
    /// </summary>
    static NGCGuildSymbolMgr    instance;
    public class GuildSymbolData
    {
        public Texture  texture = null;
        public int      refCount = 0;
    }
    /// <summary>
    /// Caps both the cache size and how many entries one AddNeedSymbol call handles.
    /// </summary>
    readonly int    ITEM_MAX_COUNT = 50;

    /// <summary>
    /// Loaded textures keyed by getFileName.
    /// </summary>
    Dictionary<string, GuildSymbolData> m_dicData = new Dictionary<string, GuildSymbolData>();
    /// <summary>
    /// Guild UIDs waiting for the next request; sendRequest empties this list.
    /// </summary>
    List<string> m_listNeedGuildUID = new List<string>();
    /// <summary>
    /// Guild UIDs in the request now in flight; only the keys are checked, and SetData clears it.
    /// </summary>
    Dictionary<string, int> m_dicRequesting = new Dictionary<string, int>();

    /// <summary>
    /// A private constructor, so instances come only through Instance.
    /// </summary>
    NGCGuildSymbolMgr()
    {
    }
    static readonly string strSaveFolderName = "GuildSymbol";

    public string SelectFileFolderName
    {
        get
        {
            return "Bratevia";
        }
    }
    public static NGCGuildSymbolMgr Instance
    {
        get
        {
            if (instance == null) {
                instance = new NGCGuildSymbolMgr();
                // First access also creates the GuildSymbol folder that SetData later saves files
                // into.
                DirectoryInfo dirInfo = new DirectoryInfo(string.Format("{0}\\{1}", Application.persistentDataPath, strSaveFolderName));
                if (dirInfo.Exists == false) {
                    dirInfo.Create();
                }
            }
            return instance;
        }
    }
    string getFileName(string guildUID, int version)
    {
        // Key and file name, e.g. guild "g1" at version 3 gives "g1_3".
        return string.Format("{0}_{1}", guildUID, version);
    }
    string getFileFullPath(string guildUID, int version)
    {
        // Joins the parts with backslashes: persistentDataPath, GuildSymbol, then the key.
        return string.Format("{0}\\{1}\\{2}", Application.persistentDataPath, strSaveFolderName, getFileName(guildUID, version));
    }
    /// <summary>
    /// Evicts the entry with the lowest refCount and destroys its texture. The strict comparison
    /// keeps the first one enumerated on ties, and an empty cache leaves delKey empty so nothing is
    /// removed.
    /// </summary>
    void deleteOne()
    {
        GuildSymbolData     data = null;
        string              delKey = string.Empty;
        foreach (var item in m_dicData) {
            if (data == null || data.refCount > item.Value.refCount) {
                data = item.Value;
                delKey = item.Key;
            }
        }
        if (delKey != string.Empty) {
            UnityEngine.Object.Destroy(data.texture);
            m_dicData.Remove(delKey);
        }
    }
    void addData(string strData, string guildUID, int version)
    {
        // Empty data, an empty UID or version 0 adds nothing, so later lookups of that key miss.
        if (string.IsNullOrEmpty(strData) || string.IsNullOrEmpty(guildUID) || version == 0) {
            return;
        }
        // Evicting before the add keeps the count at or below ITEM_MAX_COUNT.
        while (m_dicData.Count >= ITEM_MAX_COUNT) {
            deleteOne();
        }
        byte[]      bytes = System.Convert.FromBase64String(strData);
        GuildSymbolData data = new GuildSymbolData();
        // LoadImage replaces the 1x1 texture's size and pixels with the decoded image.
        Texture2D   texture = new Texture2D(1, 1, TextureFormat.RGB24, false);
        texture.LoadImage(bytes);
        data.texture = texture;
        string      key = getFileName(guildUID, version);
        // An entry already stored under this key has its texture destroyed before it is replaced.
        if (m_dicData.ContainsKey(key)) {
            UnityEngine.Object.Destroy(m_dicData[key].texture);
            m_dicData.Remove(key);
        }
        m_dicData.Add(getFileName(guildUID, version), data);
    }
    void sendRequest()
    {
        // With an empty queue, no request goes out and the in-flight flag stays unchanged.
        if (m_listNeedGuildUID.Count < 1) {
            return;
        }
        m_isRequesting = true;
        // All queued UIDs go out together in one request; versions are not sent.
        NGCWCFWebMgr.Instance.Process(new NGCWCFWebGuild_SymbolList(m_listNeedGuildUID.ToArray()), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_SYMBOL_LIST);
        // Moves the sent UIDs into the in-flight set, skipping any already there.
        for (int i = 0; i < m_listNeedGuildUID.Count; i++) {
            if (!m_dicRequesting.ContainsKey(m_listNeedGuildUID[i])) {
                m_dicRequesting.Add(m_listNeedGuildUID[i], 0);
            }
        }
        // Clearing the queue lets later misses build the next batch.
        m_listNeedGuildUID.Clear();
    }
    /// <summary>
    /// Matches by UID alone, so a guild already queued or in flight is not added again for another
    /// version.
    /// </summary>
    bool haveRequestList(string guildUID)
    {
        if (m_dicRequesting.ContainsKey(guildUID)) {
            return true;
        }
        for (int i = 0; i < m_listNeedGuildUID.Count; i++) {
            if (m_listNeedGuildUID[i] == guildUID) {
                return true;
            }
        }
        return false;
    }

    public void AddNeedSymbol(string guildUID, int version)
    {
        GuildSymbolInfo info = new GuildSymbolInfo();
        info.guildUID = guildUID;
        info.version = version;

        AddNeedSymbol(info);
    }
    /// <summary>
    /// Wraps one info in an array so that all overloads share the array path.
    /// </summary>
    public void AddNeedSymbol(GuildSymbolInfo info)
    {
        GuildSymbolInfo[] temp = new GuildSymbolInfo[1]{info};

        AddNeedSymbol(temp);
    }
    /// <summary>
    /// A null array does nothing. Entries already cached are skipped, files on disk are decoded
    /// into the cache, and misses are queued; a request is sent at the end if none is in flight.
    /// </summary>
    public void AddNeedSymbol(GuildSymbolInfo[] infoArray)
    {
        if (infoArray == null) {
            return;
        }
        for (int i = 0; i < infoArray.Length; i++) {
            // Entries after the first ITEM_MAX_COUNT are ignored.
            if (i >= this.ITEM_MAX_COUNT) {
                break;
            }
            if (m_dicData.ContainsKey(getFileName(infoArray[i].guildUID, infoArray[i].version)) != false) {
                continue;
            }
            string  str = TextFileIO.Load(getFileFullPath(infoArray[i].guildUID, infoArray[i].version));
            // A missing or empty file counts as a miss; the reply's Version decides which file is
            // stored.
            if (string.IsNullOrEmpty(str)) {
                if (!haveRequestList(infoArray[i].guildUID)) {
                    m_listNeedGuildUID.Add(infoArray[i].guildUID);
                }
                continue;
            }
            addData(str, infoArray[i].guildUID, infoArray[i].version);
        }
        // sendRequest does nothing if every entry was found in memory or on disk.
        if (m_isRequesting == false) {
            sendRequest();
        }
    }
    /// <summary>
    /// Handles a symbol list reply; a null array skips the loop but still resets the request state.
    /// </summary>
    public void SetData(NGCWCFWebDataGuild_SymbolList[] images)
    {
        for (int i = 0; images != null && i < images.Length; i++) {
            // Removes older files for this guild; e.g. Version 3 deletes versions 2 and 1.
            if (images[i].Version > 1) {
                for (int j = images[i].Version - 1; j > 0; j--) {
                    TextFileIO.Delete(getFileFullPath(images[i].GuildUID, j));
                }
            }
            // A Version of 0 or below stores nothing, but the UID still leaves the in-flight set.
            if (images[i].Version > 0) {
                TextFileIO.Save(images[i].Data, getFileFullPath(images[i].GuildUID, images[i].Version));
                addData(images[i].Data, images[i].GuildUID, images[i].Version);
            }
            m_dicRequesting.Remove(images[i].GuildUID);
        }
        // Clearing the whole set also drops UIDs the reply left out, so they can be requested
        // again.
        m_dicRequesting.Clear();
        m_isRequesting = false;
        // UIDs queued while the request was in flight are sent now as the next batch.
        if (m_listNeedGuildUID.Count > 0) {
            sendRequest();
        }
    }
    /// <summary>
    /// Returns the cached texture, or null while its image is still loading from disk or on
    /// request; once SetData stores it, a later call finds it.
    /// </summary>
    public UnityEngine.Texture GetTexture(string guildUID, int version)
    {
        string key = getFileName(guildUID, version);
        if (m_dicData.ContainsKey(key) == false) {
            string str = TextFileIO.Load(getFileFullPath(guildUID, version));
            // Only null counts as missing here; an empty string reaches addData, which adds
            // nothing, so the check below returns null.
            if (str == null) {
                if (!haveRequestList(guildUID)) {
                    m_listNeedGuildUID.Add(guildUID);
                    // 通信中じゃなければ、通信開始
                    if (m_isRequesting == false) {
                        sendRequest();
                    }
                }
                return null;
            }
            addData(str, guildUID, version);
            if (m_dicData.ContainsKey(key) == false) {
                return null;
            }
        }
        // Each successful fetch raises refCount, so deleteOne keeps often-fetched textures longer.
        m_dicData[key].refCount++;
        return m_dicData[key].texture;
    }
}
