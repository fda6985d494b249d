/*
 * Registers the player's options with SolriRel's save-data helper and defines the serializable
 * record that carries them. Register initializes the helper with a game name and the dat
 * extension, then adds one NGCSaveDataOption under keyOption. On save, the record copies its
 * fields from NGCGameDocument's Option; on load, it hands the loaded record back to
 * Option.SetValue.
 */
using UnityEngine;

public static class NGCSaveData
{
    static string gameName = "Blood Sword";
    static string extFileName = "dat";

    /// <summary>
    /// Key passed to Add for the option record.
    /// </summary>
    public static string keyOption = "Option";
    
    /// <summary>
    /// This is where the option record is added, so it must run before any option save or load.
    /// </summary>
    public static void Register()
    {
        SolriRel.FLSaveDataHelpMgr.Instance.Initialize(gameName ,extFileName);
        SolriRel.FLSaveDataHelpMgr.Instance.Add(keyOption, new NGCSaveDataOption());
    }

}

/// <summary>
/// Public fields hold the saved values and are filled from NGCGameDocument.Instance.Option in
/// OnSetSaveData.
/// </summary>
[System.Serializable]
public class NGCSaveDataOption : SolriRel.FLSaveDataBase
{
    public DefineSystem.NGC_LANGUAGE_NATION_TYPE m_LanType;
    public DefineSystem.NGC_HW_QUALITY           m_Quality          ;
    public bool                                  m_IsOnFXSound      ;
    public bool                                  m_IsOnBGMSound     ;
    public bool                                  m_IsOnAutoCombo    ;
    public bool                                  m_IsOnAutoCombo_PvP;
    public bool                                  m_IsOnBloomEffect  ;
    public bool                                  m_IsOnShadow       ;
    public bool                                  m_IsOnAutoStartStoryMap;
    public bool                                  m_IsOnAutoHunt;

    ////////////////////////////////////
    /// 유니티 퀄리티 세이브
    public DefineSystem.NGC_UNITY_QUALITY      m_SaveUnityQuality   ;
    public NGCSupportUnityQualityInfo[]        m_SupportUnityQualitys;
    public bool                                m_IsOnVideoPlayOnce;

    ////////////////////////////////////
    /// 테마 세이브
    /// 푸시
    public bool     m_IsOnFriendNotify;
    public bool     m_IsOnPushNotify  ;

    /////////////////////////////////////
    /// 랜선 연출
    public bool     m_IsOnTextPlay;

    /////////////////////////////////////
    /// GoogleMediaApi
    public NGCVideoMgr m_VideoMgr;

    /// <summary>
    /// Copies the current option values into this record before it is written. arg is unboxed to
    /// bool, so it must be a boxed bool; a null or any other type throws.
    /// </summary>
    protected override void OnSetSaveData(object arg)
    {
        bool debugPrint = (bool)arg;

        m_IsOnFXSound       = NGCGameDocument.Instance.Option.IsOnFXSound      ;
        m_IsOnBGMSound      = NGCGameDocument.Instance.Option.IsOnBGMSound     ;
        m_IsOnAutoCombo     = NGCGameDocument.Instance.Option.IsOnAutoCombo    ;
        m_IsOnAutoCombo_PvP = NGCGameDocument.Instance.Option.IsOnAutoCombo_PVP;
        m_IsOnBloomEffect   = NGCGameDocument.Instance.Option.IsOnBloomEffect  ;
        m_LanType           = NGCGameDocument.Instance.Option.LanType;
        m_Quality           = NGCGameDocument.Instance.Option.Quality;
        m_IsOnShadow        = NGCGameDocument.Instance.Option.IsOnShadow;

        m_IsOnAutoStartStoryMap = NGCGameDocument.Instance.Option.IsOnAutoStartStoryMap;
        m_IsOnAutoHunt = NGCGameDocument.Instance.Option.IsOnAutoHunt;   

        ////////////////////////////////////
        /// 유니티 퀄리티 세이브
        m_SaveUnityQuality    = NGCGameDocument.Instance.Option.SaveUnityQuality   ;
        m_SupportUnityQualitys= NGCGameDocument.Instance.Option.SupportUnityQualitys;
        m_IsOnVideoPlayOnce   = NGCGameDocument.Instance.Option.IsOnVideoPlayOnce;

        ////////////////////////////////////
        /// 테마 세이브
        m_IsOnPushNotify   = NGCGameDocument.Instance.Option.IsOnPushNotify;

        /////////////////////////////////////
        /// 랜선 연출
        m_IsOnTextPlay     = NGCGameDocument.Instance.Option.IsOnTextPlay;

        /////////////////////////////////////
        /// GoogleMediaApi
        m_VideoMgr         = NGCGameDocument.Instance.Option.VideoMgr;
    }

    /// <summary>
    /// The as cast gives null when loadData is not an NGCSaveDataOption, and that null is passed on
    /// to SetValue unchanged.
    /// </summary>
    protected override void OnProcessFromLoadData(object loadData)
    {
        NGCSaveDataOption data = loadData as NGCSaveDataOption;

        NGCGameDocument.Instance.Option.SetValue(data);
    }
} // NGCSaveDataOption // class : NGCSaveDataOption //
