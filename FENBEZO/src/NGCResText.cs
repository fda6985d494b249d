/*
 * Loads the interface font, localized text groups and banned-word lists from asset bundles, using
 * coroutines run on NGCResMgr's MonoBehaviour, and hands the results to SolriRel's localize and
 * ban-word managers. Each public Load method does nothing while NGCResMgr.IsDownloading is set,
 * and each coroutine sets that flag itself, so a request made during another load is dropped
 * rather than queued. Every coroutine follows the same path: load a prefab bundle, look it up by
 * name, take one component from its root GameObject, pass the data on, then report to the callback
 * through CallResultFunc with an error string or null. The font bundle stays in m_assetFont until
 * UnloadFont, while text and ban-word bundles are unloaded as soon as their data has been handed
 * over.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NGCResText
{
    /// <summary>
    /// Font component taken from the loaded prefab and also given to FLLocalizeMgr.NGUIFont;
    /// UnloadFont clears both references together.
    /// </summary>
    UIFont           m_uiFont   ;
    /// <summary>
    /// Bundle the current font came from. UnloadFont releases anything only when this is non-null.
    /// </summary>
    SolriRel.FLAssetBundleInfo m_assetFont;

    public NGCResText()
    {
    }

    public UIFont Font { get { return m_uiFont; } }
    public void LoadFont(string path, string name, DelegateResourceResultFunc func)
    {
        if(NGCResMgr.Instance.IsDownloading == true) return;
        NGCResMgr.Instance.Mono.StartCoroutine(LoadIEFont(path, name, func));
    }

    public void LoadText(int textGroupID, string path, string name, DelegateResourceResultFunc func)
    {
        if(NGCResMgr.Instance.IsDownloading == true) return;
        NGCResMgr.Instance.Mono.StartCoroutine(LoadIEText(textGroupID, path, name, func));
    }

    public void LoadBanText(string path, string name, DelegateResourceResultFunc func)
    {
        if(NGCResMgr.Instance.IsDownloading == true) return;
        NGCResMgr.Instance.Mono.StartCoroutine(LoadIEBanText(path, name, func));
    }

    /// <summary>
    /// Loads the font and then one text group in sequence, and reports to func once. With
    /// isAutoUnLoad true, the text group and the font are removed before loading starts. LoadIEFont
    /// drops the old font anyway, so the flag mainly decides whether text group textGroupID is
    /// removed first.
    /// </summary>
    public void LoadFontAndText(string fontPath , string fontName , int textGroupID ,string textPath ,string textName , DelegateResourceResultFunc func, bool isAutoUnLoad = true)
    {
        if(NGCResMgr.Instance.IsDownloading == true) return;
        if(isAutoUnLoad == true) 
        {
            UnloadFont(textGroupID);
        }

        NGCResMgr.Instance.Mono.StartCoroutine(LoadIEFontAndText(fontPath , fontName , textGroupID ,textPath ,textName , func));
    }


    IEnumerator LoadIEFontAndText(string fontPath , string fontName , int textGroupID ,string textPath ,string textName , DelegateResourceResultFunc func)
    {
        NGCResMgr.Instance.IsDownloading = true;
        // The inner coroutines get a null callback so that only this method's func hears the
        // outcome. The shared error field is checked between the steps, so a font failure stops
        // the text from loading.
        yield return NGCResMgr.Instance.Mono.StartCoroutine(LoadIEFont(fontPath, fontName, null));
        if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
        {
            NGCResMgr.Instance.CallResultFunc(func, NGCResMgr.Instance.error, true);
            yield break;
        }

        yield return NGCResMgr.Instance.Mono.StartCoroutine(LoadIEText(textGroupID, textPath, textName, null));
        if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
        {
            NGCResMgr.Instance.CallResultFunc(func, NGCResMgr.Instance.error, true);
            yield break;
        }

        NGCResMgr.Instance.CallResultFunc(func, null, true);
    }
    
    IEnumerator LoadIEFont(string path, string name, DelegateResourceResultFunc func)
    {
        // Releases any earlier font first, so only one font bundle is held at a time.
        UnloadFont();
        NGCResMgr.Instance.IsDownloading = true;

        SolriRel.FLResourceMgr.Instance.IsUsingDependency = false;

        yield return NGCResMgr.Instance.Mono.StartCoroutine(SolriRel.FLResourceMgr.Instance.Load(SolriRel.FL_ASSET_TYPE.PREFAB, path, name));
        if (string.IsNullOrEmpty(SolriRel.FLResourceMgr.Instance.error) == false)
        {
            NGCResMgr.Instance.CallResultFunc(func, SolriRel.FLResourceMgr.Instance.error, true);
            yield break;
        }

        NGCResMgr.Instance.ReleaseDependencyData();


        // The three checks below report the same error text: a missing bundle, a root asset that
        // is not a GameObject, or a GameObject with no UIFont.
        SolriRel.FLAssetBundleInfo assetInfo = SolriRel.FLResourceMgr.Instance.GetAssetBunlde(SolriRel.FL_ASSET_TYPE.PREFAB, name);
        if (assetInfo == null)
        {
            NGCResMgr.Instance.error = "error text font ";
            NGCResMgr.Instance.CallResultFunc(func, NGCResMgr.Instance.error, true);
            yield break;          
        }

        m_assetFont = assetInfo;
        GameObject fontGO = m_assetFont.GetRef() as GameObject;
        if (fontGO == null)
        {
            NGCResMgr.Instance.error = "error text font ";
            NGCResMgr.Instance.CallResultFunc(func, NGCResMgr.Instance.error, true);
            yield break;
        }

        m_uiFont = fontGO.GetComponent<UIFont>();
        if (m_uiFont == null)
        {
            NGCResMgr.Instance.error = "error text font ";
            NGCResMgr.Instance.CallResultFunc(func, NGCResMgr.Instance.error, true);
            yield break;            
        }

        // Set only after every check has passed.
        SolriRel.FLLocalizeMgr.Instance.NGUIFont = m_uiFont;
        NGCResMgr.Instance.CallResultFunc(func, null, true);
       
    }

    IEnumerator LoadIEText(int textGroupID, string path, string name, DelegateResourceResultFunc func)
    {
        NGCResMgr.Instance.IsDownloading = true;
        
        SolriRel.FLResourceMgr.Instance.IsUsingDependency = false;
        yield return NGCResMgr.Instance.Mono.StartCoroutine(SolriRel.FLResourceMgr.Instance.Load(SolriRel.FL_ASSET_TYPE.PREFAB, path, name));
        if (string.IsNullOrEmpty(SolriRel.FLResourceMgr.Instance.error) == false)
        {
            NGCResMgr.Instance.CallResultFunc(func, SolriRel.FLResourceMgr.Instance.error, true);
            yield break;
        }

        NGCResMgr.Instance.ReleaseDependencyData();


        SolriRel.FLAssetBundleInfo assetInfo = SolriRel.FLResourceMgr.Instance.GetAssetBunlde(SolriRel.FL_ASSET_TYPE.PREFAB, name);
        if (assetInfo == null)
        {
            NGCResMgr.Instance.error = "error textData ";
            NGCResMgr.Instance.CallResultFunc(func, NGCResMgr.Instance.error, true);
            yield break;
        }

        GameObject textDataGO = assetInfo.GetRef() as GameObject;
        if (textDataGO == null)
        {
            SolriRel.FLResourceMgr.Instance.UnLoad(assetInfo,false);
            NGCResMgr.Instance.error = "error textData ";
            NGCResMgr.Instance.CallResultFunc(func, NGCResMgr.Instance.error, true);
            yield break;
        }

        FLComLocalText localText = textDataGO.GetComponent<FLComLocalText>();
        if (localText == null)
        {
            SolriRel.FLResourceMgr.Instance.UnLoad(assetInfo,false);
            NGCResMgr.Instance.error = "error textData ";
            NGCResMgr.Instance.CallResultFunc(func, NGCResMgr.Instance.error, true);
            yield break;
        }

        // Stores the component's datas under textGroupID, the same key that UnloadFont(int) later
        // passes to Remove.
        SolriRel.FLLocalizeMgr.Instance.Set(textGroupID, localText.datas);

        // The text bundle is unloaded right after Set, unlike the font bundle, which stays held in
        // m_assetFont.
        SolriRel.FLResourceMgr.Instance.UnLoad(assetInfo,false);

        NGCResMgr.Instance.CallResultFunc(func, null, true);
    }

    IEnumerator LoadIEBanText(string path, string name, DelegateResourceResultFunc func)
    {
        NGCResMgr.Instance.IsDownloading = true;

        SolriRel.FLResourceMgr.Instance.IsUsingDependency = false;
        yield return NGCResMgr.Instance.Mono.StartCoroutine(SolriRel.FLResourceMgr.Instance.Load(SolriRel.FL_ASSET_TYPE.PREFAB, path, name));
        if (string.IsNullOrEmpty(SolriRel.FLResourceMgr.Instance.error) == false)
        {
            NGCResMgr.Instance.CallResultFunc(func, SolriRel.FLResourceMgr.Instance.error, true);
            yield break;
        }
        

        NGCResMgr.Instance.ReleaseDependencyData();


        SolriRel.FLAssetBundleInfo assetInfo = SolriRel.FLResourceMgr.Instance.GetAssetBunlde(SolriRel.FL_ASSET_TYPE.PREFAB, name);
        if (assetInfo == null)
        {
            NGCResMgr.Instance.error = "error textData ";
            NGCResMgr.Instance.CallResultFunc(func, NGCResMgr.Instance.error, true);
            yield break;
        }

        GameObject textDataGO = assetInfo.GetRef() as GameObject;
        if (textDataGO == null)
        {
            SolriRel.FLResourceMgr.Instance.UnLoad(assetInfo,false);
            NGCResMgr.Instance.error = "error textData ";
            NGCResMgr.Instance.CallResultFunc(func, NGCResMgr.Instance.error, true);
            yield break;
        }

        FLComBanWord comBanWord = textDataGO.GetComponent<FLComBanWord>();
        if (comBanWord == null)
        {
            SolriRel.FLResourceMgr.Instance.UnLoad(assetInfo,false);
            NGCResMgr.Instance.error = "error textData ";
            NGCResMgr.Instance.CallResultFunc(func, NGCResMgr.Instance.error, true);
            yield break;
        }

        // Each flag is tested separately, so one entry can go into several lists. For example, an
        // entry with both UseCommon and UseName set goes into both the common list and the name
        // list.
        List<string> commonList = new List<string>();
        List<string> nameList = new List<string>();
        List<string> messageList = new List<string>();
        foreach(FLDBBanWord dbBanWord in comBanWord.dataInfoList)
        {
            if(dbBanWord.UseCommon)
            {
                commonList.Add(dbBanWord.BanWordText);
            }
            if(dbBanWord.UseName)
            {
                nameList.Add(dbBanWord.BanWordText);
            }
            if(dbBanWord.UseMessage)
            {
                messageList.Add(dbBanWord.BanWordText);
            }
        }
        // Filter slots 0, 1 and 2 receive the common, name and message lists in that order. All
        // three are rebuilt on every load, even when a list is empty.
        SolriRel.FLBanWordMgr.Instance.BuildFilterData(0 , commonList , true);
        SolriRel.FLBanWordMgr.Instance.BuildFilterData(1 , nameList , true);
        SolriRel.FLBanWordMgr.Instance.BuildFilterData(2 , messageList , true);
        SolriRel.FLResourceMgr.Instance.UnLoad(assetInfo,false);



        NGCResMgr.Instance.CallResultFunc(func, null, true);
    }

    /// <summary>
    /// Clears the localizer's font reference and m_uiFont before unloading the bundle they came
    /// from. Does nothing when no font bundle is held.
    /// </summary>
    void UnloadFont()
    {
        if (null == m_assetFont) return;

        SolriRel.FLLocalizeMgr.Instance.NGUIFont = null;
        m_uiFont   = null;
        SolriRel.FLResourceMgr.Instance.UnLoad(m_assetFont,false);
        m_assetFont= null;
    }

    /// <summary>
    /// Removes one text group and the font together; LoadFontAndText calls this when isAutoUnLoad
    /// is true.
    /// </summary>
    public void UnloadFont(int textGroupID)
    {
        SolriRel.FLLocalizeMgr.Instance.Remove(textGroupID);
        UnloadFont();
    }
}
