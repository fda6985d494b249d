/*
 * Holds localized system dialog texts and shows them. Each kind of message is a serialized list of
 * per-language packages. Awake gathers the nine lists into SystemTextList and sorts each one by
 * language. ShowDlg picks the list by dialog type and the package by the current language before
 * opening the dialog.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using static DefineSystem;


[System.Serializable]
public class TextPackage
{
    public NGC_LANGUAGE_NATION_TYPE languageType;
    public string message;
    public string confirm;
    public string cancel;
}

public class TextPackageComparer : IComparer<TextPackage>
{
    #region IComparer<TextPackage>
    public int Compare(TextPackage x, TextPackage y)
    {
        if (x.languageType > y.languageType)
        {
            return 1;
        }
        else if (x.languageType < y.languageType)
        {
            return -1;
        }
        else
        {
            return 0;
        }
    }
    #endregion
}

[System.Serializable]
public class ComNGCBuiltInSystemText : MonoBehaviour
{
    /* 시스템 공지사항 메시지.
     * 순서 그대로 인덱스를 매기고 순서는 언어(NGC_LANGUAGE_NATION_TYPE)순.  */
    public List<List<TextPackage>> SystemTextList;

    public List<TextPackage> UPDATE_CLIENT_NOTICE   = new List<TextPackage>();
    public List<TextPackage> LACK_OF_STORAGE        = new List<TextPackage>();
    public List<TextPackage> WIFI_PATCH_NOTICE      = new List<TextPackage>();
    public List<TextPackage> NETWORK_FAILURE        = new List<TextPackage>();
    public List<TextPackage> RETRY_WIFI_PATCH_NOTICE= new List<TextPackage>();
    public List<TextPackage> EXIT_GAME              = new List<TextPackage>();
    public List<TextPackage> CDN_NETWORK_FAILURE    = new List<TextPackage>();
    public List<TextPackage> MAINTENANCE            = new List<TextPackage>();
    public List<TextPackage> CRC_MISMATCH           = new List<TextPackage>();

    void Awake()
    {
        // The order of these calls defines the index that ShowDlg reaches by casting
        // BUILT_IN_SYSTEM_TEXT_TYPE, so each list's position has to match its enum value.
        SystemTextList = new List<List<TextPackage>>();
        SystemTextList.Add(UPDATE_CLIENT_NOTICE);
        SystemTextList.Add(LACK_OF_STORAGE);
        SystemTextList.Add(WIFI_PATCH_NOTICE);
        SystemTextList.Add(NETWORK_FAILURE);
        SystemTextList.Add(RETRY_WIFI_PATCH_NOTICE);
        SystemTextList.Add(EXIT_GAME);
        SystemTextList.Add(CDN_NETWORK_FAILURE);
        SystemTextList.Add(MAINTENANCE);
        SystemTextList.Add(CRC_MISMATCH);

        TextPackageComparer comparer = new TextPackageComparer();
        
        for (int i = 0; i < SystemTextList.Count; ++i)
        {
            if (SystemTextList[i] != null)
            {
                // Sorting by ascending language lets a package's position stand for its language.
                // Each list therefore needs one package for every language value from 0 upward.
                SystemTextList[i].Sort(comparer);
            }
        }
    }

    public void ShowDlg(BUILT_IN_SYSTEM_TEXT_TYPE bType, string msg, BSModalDlgMgr.DelegateFunc cbConfirm, BSModalDlgMgr.DelegateFunc cbCancel)
    {
        // Only the dialog type is range-checked. An out-of-range type is reported to Bugsnag and
        // no dialog is shown.
        if (SystemTextList.Count <= (int)bType)
        {
            Bugsnag.Notify(new System.ArgumentOutOfRangeException(string.Format("{0} [{1}]", bType.ToString(), NGCGameDocument.Instance.Option.LanType.ToString())));
            return;
        }

        List<TextPackage> uniques = SystemTextList[(int)bType];
        // Needs the list to hold a package at the current language's value.
        TextPackage pack = uniques[(int)NGCGameDocument.Instance.Option.LanType];
        
        // pack.message is used as a format string with msg filling {0}. For example, "Need {0} MB"
        // with "120" shows "Need 120 MB".
        SystemDialog.showDialog(string.Format(pack.message, msg), pack.confirm, pack.cancel, cbConfirm, cbCancel);
    }
}
