/*
 * Defines web request classes built on FLWCFWeb for entering the lobby, for card battle screens
 * (deck info, match logs, matching, match list, rank info, rank list, character choice) and for
 * guild actions, along with plain data classes that hold the fields of their replies. Each request
 * adds its parameters to the form dictionary in OnProcessFormData. OnSuccess then parses the reply
 * text with NGCWCFWebResult<T>.GetData into the matching typed object. A reply that cannot be
 * parsed goes to NGCErrorCodeMgr as INVALID_WEB_REPLY, and a nonzero ErrorCode is passed there
 * unchanged. With one exception in the rank info request, shared singletons (NGCCharacterMgr,
 * NGCCardBTMgr, NGCGameDocument) and panels under LobbyMgr.root change only when ErrorCode is 0.
 */
using System;
using System.Collections.Generic;
using SolriRel;
using UnityEngine;

/// <summary>
/// Lobby entry request. It sends the character's guild UID, then rebuilds cash buffs from the
/// reply, refreshes the lobby's "new" markers and friend flags and, when asked to, opens at most
/// one follow-up popup.
/// </summary>
public class NGCWebEnterLobby : FLWCFWeb
{
    /// <summary>
    /// Set once by the constructor. When true, OnSuccess may open the attendance, monthly, package
    /// or daily quest popup. When false, only buffs, markers and flags are updated.
    /// </summary>
    bool _isPopupProcess = false;

    public NGCWebEnterLobby(bool isPopupProcess)
    {
        this._isPopupProcess = isPopupProcess;
    }

    protected override bool OnProcessFormData(Dictionary<string, System.Object> form)
    {
        // GuildUID is read from ChaInfo when the form is built, not when the object is
        // constructed, so a guild change between the two is picked up.
        form.Add("GuildUID", NGCCharacterMgr.Instance.ChaInfo.GuildUID);
        return true;
    }

	protected override void OnSuccess(string resultText)
    {
        NGCWebResultEnterLobby resultObject = null;
        // GetData fills resultObject through the ref argument and reports whether parsing worked.
        // resultObject is read only on the true path, and a false result is reported as
        // INVALID_WEB_REPLY in the else branch at the bottom.
        if (NGCWCFWebResult<NGCWebResultEnterLobby>.GetData(resultText, ref resultObject) == true )
        {
            if (resultObject.ErrorCode == 0)
            {
                // The buff list is cleared first so that buffs from an earlier lobby entry do not
                // linger. The guild, tower, defence and pvp buffs are then added in turn, and
                // UpdateLobbyUI runs only after all four are set.
                NGCCharacterMgr.Instance.CashBuff.clearBuffInfo();
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo( resultObject.GuildBuff );
	            NGCCharacterMgr.Instance.CashBuff.setBuffInfo( resultObject.TowerBuff );
	            NGCCharacterMgr.Instance.CashBuff.setBuffInfo( resultObject.DefenceBuff );
	            NGCCharacterMgr.Instance.CashBuff.setBuffInfo( resultObject.PvpBuff );
                NGCCharacterMgr.Instance.CashBuff.UpdateLobbyUI();
                if (resultObject.Guild.Length > 0)
			    {
			    }
                // Everything below touches lobby panels, so it runs only while LobbyMgr.root
                // exists. Without it, the buffs above are still rebuilt, but no markers, popups or
                // inventory query follow.
                if( LobbyMgr.root != null )
			    {
                    NGCStatisticsMgr.Instance.ShowPlacement(DefineStatistics.Placement.EnterLobbyShopLink);
                    LobbyMgr.root.UI_Main.UpdateNewMail(resultObject.NewPost);
                    // The friend marker lights when there are new friends, new invites, or both.
                    LobbyMgr.root.UI_Main.UpdateNewFriend(resultObject.NewFriend || resultObject.NewFriendInvite);
                    // A reported new friend clears the cached FRIEND list. The IsNew flag below is
                    // assigned in either case, so a false reply also turns the flag off.
                    if (resultObject.NewFriend)
                    {
                        NGCCharacterMgr.Instance.ChaFriend.Clear(DefineNGCGamePlay.FRIEND_TYPE.FRIEND);
                    }

                    NGCCharacterMgr.Instance.ChaFriend.GetFriend(DefineNGCGamePlay.FRIEND_TYPE.FRIEND).IsNew = resultObject.NewFriend;

                    // The REQUEST list follows the same rule as FRIEND, driven by NewFriendInvite
                    // instead of NewFriend.
                    if (resultObject.NewFriendInvite)
                    {
                        NGCCharacterMgr.Instance.ChaFriend.Clear(DefineNGCGamePlay.FRIEND_TYPE.REQUEST);
                    }

                    NGCCharacterMgr.Instance.ChaFriend.GetFriend(DefineNGCGamePlay.FRIEND_TYPE.REQUEST).IsNew = resultObject.NewFriendInvite;

                    LobbyMgr.root.UI_Main.UpdateNewInven();
                    // Both summon flags are assigned before UpdateNewInvenSummon is called, which
                    // takes no arguments.
                    NGCCharacterMgr.Instance.ChaInvenSummon.IsNewCooperation = resultObject.NewSummonCooperation;
                    NGCCharacterMgr.Instance.ChaInvenSummon.IsNewTrsut = resultObject.NewSummonConsignment;
                    LobbyMgr.root.UI_Main.UpdateNewInvenSummon();

                    // The world boss flag is kept on NGCGameDocument and also pushed to the main
                    // UI's challenge marker and to the challenge panel's icon.
                    NGCGameDocument.Instance.IsWorldBossNew = resultObject.NewWorldBoss;
                    LobbyMgr.root.UI_Main.UpdateNewChallenge( resultObject.NewWorldBoss );
                    LobbyMgr.root.challengePanel.ShowNewIcon(resultObject.NewWorldBoss);

                    // Each guild entry is checked on its own. Every accepted entry sends one
                    // statistics event, every banned entry opens its own OK dialog (two banned
                    // entries give two dialogs), and any new entry turns the guild marker on. The
                    // loop never passes false, so without new entries the marker keeps its earlier
                    // state.
                    for (int i = 0; i < resultObject.Guild.Length; i++)
                    {
                        if (resultObject.Guild[i].IsAccept == true)
                        {
                            NGCStatisticsMgr.Instance.Send_Social_Guild(DefineStatistics.Social_Guild_Parameter.Guild_Member_Sum);
                        }

                        if (resultObject.Guild[i].IsBan == true)
                        {
                            BSModalDlgMgr.root.ShowDlg((int)DefineBuiltInTextID.Guild_Ban_Member_Popup, BSModalDlgMgr.TYPE.OK);
                        }

                        if (resultObject.Guild[i].IsNew == true)
                        {
                            LobbyMgr.root.UI_Main.UpdateNewGuild(true);
                        }
                    }

				    LobbyMgr.root.UI_Main.UpdateNewQuest(resultObject.NewQuest);

                    // This runs before AttendNShopPopup is read in the popup condition below.
                    TutorialMgr.Instance.CheckAttendNShopPopupEnabled();

                    // Monthly products are stored and the panel is set up only when the array is
                    // non-null and has entries. The panel is shown only later, in the popup
                    // branch.
                    if (resultObject.Monthly != null && resultObject.Monthly.Length > 0)
                    {
                        NGCCharacterMgr.Instance.SetMonthlyProduct(resultObject.Monthly);
                        LobbyMgr.root.monthlyProductPanel.SetupMonthlyProduct(resultObject.Monthly, true);
                    }

                    // The popup chain opens at most one panel, in this priority. First comes
                    // attendance, when it has not been opened and IsAttendance is true. Next is
                    // the monthly panel when products exist, then the package panel. Last is the
                    // daily quest panel, used only if Startup did not open the package panel.
                    // Example: attendance already opened, Monthly empty and Startup returns false,
                    // so the daily quest panel shows RecommandQuest.
                    if (this._isPopupProcess && TutorialMgr.Instance.AttendNShopPopup == true)
                    {
                        if (NGCGameDocument.Instance.IsOpenAttend == false && NGCGameDocument.Instance.IsAttendance == true)
                        {
                            // The flag is set before BN_Attend is called.
                            NGCGameDocument.Instance.IsAttendNextPanel = true;

                            if (LobbyMgr.root != null)
                            {
                                LobbyMgr.root.BN_Attend();
                            }
                        }
                        else
                        {
                            if (resultObject.Monthly != null && resultObject.Monthly.Length > 0)
                            {
                                LobbyMgr.root.monthlyProductPanel.Show();
                            }
                            else
                            {
                                // open records whether the package panel reported that it opened.
                                // The daily quest panel is the fallback only when it did not.
                                bool open = false;

                                if (LobbyMgr.root != null && LobbyMgr.root.packageProductPanel != null)
                                {
                                    open = LobbyMgr.root.packageProductPanel.Startup();
                                }

                                if (!open && LobbyMgr.root != null && LobbyMgr.root.dailyQuestPanel != null)
                                {
                                    LobbyMgr.root.dailyQuestPanel.Show(NGCGameDocument.Instance.RecommandQuest);
                                }
                            }
                        }
                    }

                    // When in-app billing is enabled, IABMgr queries the store inventory after
                    // every lobby entry that reaches this point.
                    if (ComNGCApp.root.useIAB)
                    {
                        IABMgr.Instance.QueryInventory();
                    }
			    }
            }
            else
            {
                // The server's own nonzero code is handed on together with this request object.
                NGCErrorCodeMgr.Instance.Process(resultObject.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.ERROR_CODE_DEFAULT.INVALID_WEB_REPLY, this);
        }
	}

    protected override void OnFail(string err)
    {
        return;
    }
}

/// <summary>
/// Holds one entry of the Decks array in the card battle deck info reply.
/// </summary>
public class NGCWCFWebDataCardBTDeckInfo
{
    public NGCWCFWebDataCardBTDeckInfo()
    {

    }

    public string ItemUID { get; set; }

    public int Num { get; set; }

    public int SlotNum { get; set; }
}


/// <summary>
/// Reply to the deck info request. The whole object, with MatchDeckNum and Decks, is handed to
/// NGCCardBTMgr.Init.
/// </summary>
public class NGCWCFWebResultCardBTDeckInfo
{
    public NGCWCFWebResultCardBTDeckInfo()
    {

    }

    public int MatchDeckNum { get; set; }

    public int ErrorCode { get; set; }

    public NGCWCFWebDataCardBTDeckInfo[] Decks { get; set; }
}

/// <summary>
/// Deck info request. It sends no parameters of its own and returns true. On success, NGCCardBTMgr
/// is initialised from the reply before the card battle panel is shown.
/// </summary>
public class NGCWCFWebCardBTDeckInfo : FLWCFWeb
{
    public NGCWCFWebCardBTDeckInfo()
    {

    }

    protected override bool OnProcessFormData(Dictionary<string, System.Object> form)
    {
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultCardBTDeckInfo resultObject = null;
        if (NGCWCFWebResult<NGCWCFWebResultCardBTDeckInfo>.GetData(resultText, ref resultObject) == true)
        {
            if (resultObject.ErrorCode == 0)
            {
                NGCCardBTMgr.Instance.Init(resultObject);
                LobbyMgr.root.UI_BattleMode.UI_Card_BT.Show();
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultObject.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.ERROR_CODE_DEFAULT.INVALID_WEB_REPLY, this);
        }
    }

    protected override void OnFail(string err)
    {
        return;
    }
}

//----------------------------------------------------------------------------
// 카드배틀 전적
//----------------------------------------------------------------------------

public class NGCWCFWebDataCardBTLog
{
    public NGCWCFWebDataCardBTLog()
    {

    }

    public bool IsAttack { get; set; }

    public string OpponentCharacterName { get; set; }

    public int WinPoint { get; set; }
}


/// <summary>
/// Reply to the battle record request. MatchLogs holds NGCWCFWebDataCardBTLog entries.
/// </summary>
public class NGCWCFWebResultCardBTLog
{
    public NGCWCFWebResultCardBTLog()
    {

    }

    public int ErrorCode { get; set; }

    public NGCWCFWebDataCardBTLog[] MatchLogs { get; set; }
}

/// <summary>
/// Battle record request. On success it fills the log panel. On a server error it processes the
/// code and then closes that panel. A reply that cannot be parsed leaves the panel open.
/// </summary>
public class NGCWCFWebCardBTLog : FLWCFWeb
{
    public NGCWCFWebCardBTLog()
    {

    }

    protected override bool OnProcessFormData(Dictionary<string, System.Object> form)
    {
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultCardBTLog resultObject = null;
        if (NGCWCFWebResult<NGCWCFWebResultCardBTLog>.GetData(resultText, ref resultObject) == true)
        {
            if (resultObject.ErrorCode == 0)
            {
                LobbyMgr.root.UI_BattleMode.UI_Card_BT.UI_Log.SetData(resultObject.MatchLogs);
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultObject.ErrorCode, this);
                // The close follows error processing, so the log panel does not stay open empty
                // after a rejected request.
                LobbyMgr.root.UI_BattleMode.UI_Card_BT.UI_Log.BN_Close();
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.ERROR_CODE_DEFAULT.INVALID_WEB_REPLY, this);
        }
    }

    protected override void OnFail(string err)
    {
        return;
    }
}

//----------------------------------------------------------------------------
// 카드배틀 매칭
//----------------------------------------------------------------------------


public class NGCWCFWebDataCardBTMatch
{
    /// <summary>
    /// Holds one entry of the Jinns array in the match reply, pairing a long DeckIdx with a Jinn
    /// string.
    /// </summary>
    public NGCWCFWebDataCardBTMatch()
    {

    }

    public long DeckIdx { get; set; }

    public string Jinn { get; set; }
}


/// <summary>
/// Reply to the match request. It carries the outcome, a Seed, Log strings and the opponent's job,
/// level, score and symbol. It is stored whole as NGCCardBTMgr.WebMatchData.
/// </summary>
public class NGCWCFWebResultCardBTMatch
{
    public NGCWCFWebResultCardBTMatch()
    {

    }

    public int ErrorCode { get; set; }

    public NGCWCFWebDataCardBTMatch[] Jinns { get; set; }

    public int MatchResult { get; set; }

    public int Seed { get; set; }

    public string[] Log { get; set; }

    public int OpponentJob { get; set; }

    public int OpponentLevel { get; set; }

    public int OpponentScore { get; set; }

    public int OpponentSymbole { get; set; }
}

/// <summary>
/// Holds only a BATTLELOG_TYPE. The three classes that follow carry the same Type field with extra
/// data for init, attack and card death entries.
/// </summary>
public class NGCWCFWebCartBTLog_Type
{
    public NGCWCFWebCartBTLog_Type()
    { }
    public DefineNGCPvP.BATTLELOG_TYPE Type { get; set; }
}

/// <summary>
/// Battle log entry with a Type and Target plus card number, attribute, skill ID, two gauge
/// increments and Hp.
/// </summary>
public class NGCWCFWebCartBTLog_Init
{
    public NGCWCFWebCartBTLog_Init()
    { }
    public DefineNGCPvP.BATTLELOG_TYPE Type { get; set; }
    public DefineNGCPvP.BATTLELOG_PLAYER Target { get; set; }
    public int CardNum { get; set; }
    public int Attribute { get; set; }
    public int SkillID { get; set; }
    public float AttackAddGauge { get; set; }
    public float SkillAddGauge { get; set; }
    public int Hp { get; set; }
}

/// <summary>
/// Battle log entry with a Type and Target plus damage, recovery, stun, current Hp and updated
/// skill and attack gauges.
/// </summary>
public class NGCWCFWebCartBTLog_Attack
{
    public NGCWCFWebCartBTLog_Attack()
    { }
    public DefineNGCPvP.BATTLELOG_TYPE Type { get; set; }
    public DefineNGCPvP.BATTLELOG_PLAYER Target { get; set; }
    public int DamageValue { get; set; }
    public int RecoveryValue { get; set; }
    public float StunValue { get; set; }
    public int CurHpValue { get; set; }
    public float SkillUpdateGauge { get; set; }
    public float AttackUpdateGauge { get; set; }
}

/// <summary>
/// Battle log entry with a Type and Target plus the winner's remaining Hp and a BATTLELOG_EVENT.
/// </summary>
public class NGCWCFWebCardBTLog_CardDie
{
    public NGCWCFWebCardBTLog_CardDie()
    { }

    public DefineNGCPvP.BATTLELOG_TYPE Type { get; set; }
    public DefineNGCPvP.BATTLELOG_PLAYER Target { get; set; }
    public int WinnerHp { get; set; }
    public DefineNGCPvP.BATTLELOG_EVENT Event { get; set; }
}

/// <summary>
/// Match request. NGCCardBTMgr.SelDeck and SelEnemy must be set before it is sent, because the form
/// reads them and dereferences SelEnemy.UID. On success it switches play to card battle and starts
/// scene loading.
/// </summary>
public class NGCWCFWebCardBTMatch : FLWCFWeb
{
    public NGCWCFWebCardBTMatch()
    { }

    protected override bool OnProcessFormData(Dictionary<string, System.Object> form)
    {
        form.Add("DeckNum", NGCCardBTMgr.Instance.SelDeck);
        // The form key is spelled "OpponetUID" here and is sent exactly as written.
        form.Add("OpponetUID", NGCCardBTMgr.Instance.SelEnemy.UID);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultCardBTMatch resultObject = null;
        if (NGCWCFWebResult<NGCWCFWebResultCardBTMatch>.GetData(resultText, ref resultObject) == true)
        {
            if (resultObject.ErrorCode == 0)
            {
                // The reply is stored on the manager and also passed to SetWebData, in that order.
                NGCCardBTMgr.Instance.WebMatchData = resultObject;
                NGCCardBTMgr.Instance.SetWebData(resultObject);

                // The statistics call receives true exactly when MatchResult is 0.
                NGCStatisticsMgr.Instance.Send_Scenario_TowerOfAuthority(resultObject.MatchResult == 0);

                // PlayMode is set to CARD_BATTLE before LoadSet starts the SCENE_LOADING set with
                // ComNGCSceneInGameLoading.LoadResultScene, and the sound plays after that.
                NGCGameDocument.Instance.PlayMode = NGCGameDocument.PLAY_MODE.CARD_BATTLE;
                NGCResMgr.Instance.LoadSet(NGCResMgr.PROC_SET_TYPE.SCENE_LOADING, ComNGCSceneInGameLoading.LoadResultScene, false, true);
                ComLobbySound.root.Play_UI_Sound("UI_Enter_Dungeon_01");
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultObject.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.ERROR_CODE_DEFAULT.INVALID_WEB_REPLY, this);
        }
    }

    protected override void OnFail(string err)
    {
        return;
    }
}

//----------------------------------------------------------------------------
// 카드배틀 매칭
//----------------------------------------------------------------------------
public class NGCWCFWebDataCardBTMatchList
{
    public NGCWCFWebDataCardBTMatchList()
    {

    }

    public string CharacterUID { get; set; }

    public string Name { get; set; }

    public string UID { get; set; }

    public int property_1 { get; set; }

    public int property_2 { get; set; }

    public int property_3 { get; set; }

    public int status { get; set; }
}


/// <summary>
/// Reply to the match list request, with a MatchList array and a long CoolTime. The whole reply
/// goes to the match list panel.
/// </summary>
public class NGCWCFWebResultCardBTMatchList
{
    public NGCWCFWebResultCardBTMatchList()
    {

    }

    public int ErrorCode { get; set; }

    public NGCWCFWebDataCardBTMatchList[] MatchList { get; set; }

    public long CoolTime { get; set; }
}

/// <summary>
/// Match list request. It sends the refresh flag given to the constructor, which defaults to false.
/// </summary>
public class NGCWCFWebCardBTMatchList : FLWCFWeb
{
    bool m_bRefresh;

    public NGCWCFWebCardBTMatchList(bool bRefresh = false)
    {
        m_bRefresh = bRefresh;
    }

    protected override bool OnProcessFormData(Dictionary<string, System.Object> form)
    {
        // IsRefresh is sent as a bool with the value stored at construction.
        form.Add("IsRefresh", m_bRefresh);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultCardBTMatchList resultObject = null;
        if (NGCWCFWebResult<NGCWCFWebResultCardBTMatchList>.GetData(resultText, ref resultObject) == true)
        {
            if (resultObject.ErrorCode == 0)
            {
                LobbyMgr.root.UI_BattleMode.UI_Card_BT.UI_MatchList.SetData(resultObject);
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultObject.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.ERROR_CODE_DEFAULT.INVALID_WEB_REPLY, this);
        }
    }

    protected override void OnFail(string err)
    {
        return;
    }
}


public class NGCWCFWebResultCardBTRankInfoChaListData
{
    public NGCWCFWebResultCardBTRankInfoChaListData()
    { }


    public string NickName { get; set; }

    public int Level { get; set; }

    public int JobCode { get; set; }

    public string UID { get; set; }
}

/// <summary>
/// Reply to the rank info request. It has rank, score, total count, leader buff entries, selectable
/// characters and CharacterJinns strings.
/// </summary>
public class NGCWCFWebResultCardBTRankInfo
{
    public NGCWCFWebResultCardBTRankInfo()
    {

    }

    public int ErrorCode { get; set; }

    public int Rank { get; set; }

    public int Score { get; set; }

    public int TotalCount { get; set; }

    public NGCWCFWebLeaderBuffVo[] TowerBattleLeader { get; set; }

    public NGCWCFWebResultCardBTRankInfoChaListData[] Characters { get; set; }

    public string[] CharacterJinns { get; set; }
}

/// <summary>
/// Rank info request. It sends no parameters of its own and returns true. On success it may add a
/// leader buff and show the ruler and rank views. Error 2107 opens character selection instead.
/// </summary>
public class NGCWCFWebCardBTRankInfo : FLWCFWeb
{
    public NGCWCFWebCardBTRankInfo()
    {

    }

    protected override bool OnProcessFormData(Dictionary<string, System.Object> form)
    {
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultCardBTRankInfo resultObject = null;
        if (NGCWCFWebResult<NGCWCFWebResultCardBTRankInfo>.GetData(resultText, ref resultObject) == true)
        {
            // Characters and OtherCharacterJinns are copied before ErrorCode is checked, so every
            // parsed reply overwrites them, error replies included. The 2107 branch relies on the
            // same Characters array to fill the selection panel.
            NGCCardBTMgr.Instance.Characters = resultObject.Characters;
            NGCCardBTMgr.Instance.OtherCharacterJinns = resultObject.CharacterJinns;

            if (resultObject.ErrorCode == 0)
            {
                // Only the first TowerBattleLeader entry is used. It is wrapped in an NGCBuffInfo
                // with the literal 4001, and an empty or null array adds no buff.
                if (resultObject.TowerBattleLeader != null && resultObject.TowerBattleLeader.Length > 0)
                {
                    NGCCharacterMgr.Instance.CashBuff.setBuffInfo(new NGCBuffInfo(4001, resultObject.TowerBattleLeader[0]));
                }
                
                // The ruler info view is shown before the rank data is set on the card battle
                // panel.
                LobbyMgr.root.UI_BattleMode.m_RulerInfo.show();
                LobbyMgr.root.UI_BattleMode.UI_Card_BT.SetDataRank(resultObject);
            }
            else if (resultObject.ErrorCode == 2107)
            {
                // error code 2107 : 출전 캐릭터 설정 최초 1회 필요
                LobbyMgr.root.UI_BattleMode.UI_Card_BT.UI_ChaSelect.Show(resultObject.Characters);
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultObject.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.ERROR_CODE_DEFAULT.INVALID_WEB_REPLY, this);
        }
    }

    protected override void OnFail(string err)
    {
        return;
    }
}

//----------------------------------------------------------------------------
// 카드배틀 랭킹 리스트
//----------------------------------------------------------------------------

public class NGCWCFWebDataCardBTRankList
{
    public NGCWCFWebDataCardBTRankList()
    { }
     

    public string CharacterUID { get; set; }

    public int CharacterType { get; set; }

    public string Comment { get; set; }

    public string Name { get; set; }

    public int Point { get; set; }

    public int Rank { get; set; }

    public string GuildUID { get; set; }

    public int GuildImageVersion { get; set; }
}

public class NGCWCFWebResultCardBTRankList
{
    public NGCWCFWebResultCardBTRankList()
    { }
     

    public int ErrorCode { get; set; }

    public NGCWCFWebDataCardBTRankList[] RankList { get; set; }
}

/// <summary>
/// Rank list request for one page. The page number is stored in a public field and sent as "Page".
/// </summary>
public class NGCWCFWebCardBTRankList : FLWCFWeb
{
    public int m_nPage;

    public NGCWCFWebCardBTRankList(int nPage)
    { 
        m_nPage = nPage;
    }

    protected override bool OnProcessFormData(Dictionary<string, System.Object> form)
    {
        form.Add("Page", m_nPage);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultCardBTRankList resultObject = null;
        if (NGCWCFWebResult<NGCWCFWebResultCardBTRankList>.GetData(resultText, ref resultObject) == true)
        {
            if (resultObject.ErrorCode == 0)
            {
                // The whole reply, including RankList, is given to the card battle panel's list
                // view.
                LobbyMgr.root.UI_BattleMode.UI_Card_BT.SetDataList(resultObject);
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultObject.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.ERROR_CODE_DEFAULT.INVALID_WEB_REPLY, this);
        }
    }

    protected override void OnFail(string err)
    {
        return;
    }
}

//----------------------------------------------------------------------------
// 카드 배틀 - 캐릭선택
//----------------------------------------------------------------------------
public class NGCWCFWebResultCardBTSetCha
{
    public NGCWCFWebResultCardBTSetCha()
    {

    }

    public int ErrorCode { get; set; }
}

/// <summary>
/// Request that picks the character used in card battle. The UID passed to the constructor is both
/// sent and, on success, stored locally.
/// </summary>
public class NGCWCFWebCardBTSetCha : FLWCFWeb
{
    string m_strSelectChaIdx = "";

    public NGCWCFWebCardBTSetCha( string strSelectChaIdx)
    {
        m_strSelectChaIdx = strSelectChaIdx;
    }

    protected override bool OnProcessFormData(Dictionary<string, System.Object> form)
    {
        form.Add("CharacterUID", m_strSelectChaIdx);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultCardBTSetCha resultObject = null;
        if (NGCWCFWebResult<NGCWCFWebResultCardBTSetCha>.GetData(resultText, ref resultObject) == true)
        {
            if (resultObject.ErrorCode == 0)
            {
                // The local TowerBattleCharacterUID changes only after the server accepts the
                // choice. The selection panel is then hidden and the card battle panel shown
                // again.
                NGCCharacterMgr.Instance.GameEnterData.TowerBattleCharacterUID = m_strSelectChaIdx;
                LobbyMgr.root.UI_BattleMode.UI_Card_BT.UI_ChaSelect.gameObject.SetActive(false);
                LobbyMgr.root.UI_BattleMode.UI_Card_BT.Show();
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultObject.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.ERROR_CODE_DEFAULT.INVALID_WEB_REPLY, this);
        }
    }

    protected override void OnFail(string err)
    {
        return;
    }
}

//----------------------------------------------------------------------------
// 길드 관련
//----------------------------------------------------------------------------

public class NGCWCFWebGuild_AcceptInvite : FLWCFWeb
{
    /// <summary>
    /// The accept or decline choice and the guild UID are fixed at construction and sent as
    /// "IsAccept" and "GuildUID".
    /// </summary>
    private bool m_bAccept = false;
    private string m_strGuildUID = "";

    public NGCWCFWebGuild_AcceptInvite(string strGuildUID, bool bAccept)
    {
        m_bAccept = bAccept;
        m_strGuildUID = strGuildUID;
    }

    protected override bool OnProcessFormData(Dictionary<string, System.Object> form)
    {
        form.Add("GuildUID", m_strGuildUID);
        form.Add("IsAccept", m_bAccept);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultDefault resultObject = null;
        if (NGCWCFWebResult<NGCWCFWebResultDefault>.GetData(resultText, ref resultObject) == true)
        {
            if (resultObject.ErrorCode == 0)
            {
                // On success, the raw reply text, not the parsed object, is handed to
                // questCompletePanel.SetData.
                BSModalDlgMgr.root.questCompletePanel.SetData( resultText );
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultObject.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.ERROR_CODE_DEFAULT.INVALID_WEB_REPLY, this);
        }
    }

    protected override void OnFail(string err)
    {
        return;
    }
}

/// <summary>
/// Guild master's answer to a join request. m_JoinInfo provides CharacterUID and UID for the form
/// and Name for the dialog, so it must be non-null.
/// </summary>
public class NGCWCFWebGuild_AcceptJoin : FLWCFWeb
{
    private bool m_bIsAccept = false;
    private NGCWCFWebDataGuild_JoinList m_JoinInfo;

    public NGCWCFWebGuild_AcceptJoin(NGCWCFWebDataGuild_JoinList joinInfo, bool bIsAccept)
    {
        m_bIsAccept = bIsAccept;
        m_JoinInfo = joinInfo;
    }

    protected override bool OnProcessFormData(Dictionary<string, System.Object> form)
    {
        form.Add("IsAccept", m_bIsAccept);
        form.Add("TargetCharacterUID", m_JoinInfo.CharacterUID);                
        form.Add("TargetUID", m_JoinInfo.UID);                
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultDefault resultObject = null;
        if (NGCWCFWebResult<NGCWCFWebResultDefault>.GetData(resultText, ref resultObject) == true)
        {
            if (resultObject.ErrorCode == 0)
            {
                // The join list is updated with the same entry and choice that were sent, and the
                // accepted or rejected message follows.
                LobbyMgr.root.UI_Guild.UI_Main.SetRequestJoin(m_JoinInfo, m_bIsAccept);

                if (m_bIsAccept == true)
                {
                    // The localized text for the given ID is looked up with the applicant's Name
                    // passed in.
                    string str = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Join_Success_GuildMaster, m_JoinInfo.Name);
                    BSModalDlgMgr.root.ShowDlg(str, BSModalDlgMgr.TYPE.OK);
                }
                else
                {
                    string str = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Join_Rejection_GuildMaster, m_JoinInfo.Name);
                    BSModalDlgMgr.root.ShowDlg(str, BSModalDlgMgr.TYPE.OK);
                }

                // As with invites, the raw reply text is also passed to questCompletePanel.
                BSModalDlgMgr.root.questCompletePanel.SetData(resultText);
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultObject.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.ERROR_CODE_DEFAULT.INVALID_WEB_REPLY, this);
        }
    }

    protected override void OnFail(string err)
    {
        return;
    }
}

/// <summary>
/// Guild ban request. Only the target character UID is sent. The stored name is used just for the
/// confirmation message.
/// </summary>
public class NGCWCFWebGuild_Ban : FLWCFWeb
{
    private string m_loTargetCharacterUID;
    private string m_loTargetName;

    public NGCWCFWebGuild_Ban(string loTargetCharacterUID, string strName)
    {
        m_loTargetName = strName;
        m_loTargetCharacterUID = loTargetCharacterUID;
    }
    
    protected override bool OnProcessFormData(Dictionary<string, System.Object> form)
    {
        form.Add("TargetCharacterUID", m_loTargetCharacterUID);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultDefault resultObject = null;
        if (NGCWCFWebResult<NGCWCFWebResultDefault>.GetData(resultText, ref resultObject) == true)
        {
            if (resultObject.ErrorCode == 0)
            {
                UI_Guild_ChaInfo chaInfo = LobbyMgr.root.UI_Guild.UI_Main.UI_Members.UI_ChaInfo;

                // The member detail panel is closed only when it exists, then the member list is
                // shown again.
                if (chaInfo != null)
                {
                    chaInfo.BN_Close();
                }

                LobbyMgr.root.UI_Guild.UI_Main.UI_Members.Show();
                // The member count is the cached WebData.GuildInfo.Member minus one, not a value
                // from the reply. For example, 20 members becomes 19.
                LobbyMgr.root.UI_Guild.UI_Main.ChangeMemberCount(LobbyMgr.root.UI_Guild.UI_Main.WebData.GuildInfo.Member - 1);

                string str = FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Guild_Ban_Member, m_loTargetName);

                BSModalDlgMgr.root.ShowDlg(str, BSModalDlgMgr.TYPE.OK);
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultObject.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.ERROR_CODE_DEFAULT.INVALID_WEB_REPLY, this);
        }
    }

    protected override void OnFail(string err)
    {
        return;
    }
}

/// <summary>
/// Reply to the guild buff purchase. It holds the new Gold and Jewel totals, the buff's EndTime as
/// a long and grade info.
/// </summary>
public class NGCWCFWebResultGuild_BuyBuff
{
    public int Gold { get; set; }
    public int Jewel { get; set; }
    public int ErrorCode { get; set; }
    public long EndTime { get; set; }
    public NGCWebAPIGradeInfo[] GradeInfo { get; set; }
}

public class NGCWCFWebGuild_BuyBuff : FLWCFWeb
{
    public NGCWCFWebGuild_BuyBuff()
    {

    }

    protected override bool OnProcessFormData(Dictionary<string, System.Object> form)
    {
        // The form carries the current guild UID and a fixed ProductID of 5001. The same literal
        // is used as the buff ID on success.
        form.Add("GuildUID", NGCCharacterMgr.Instance.ChaInfo.GuildUID);

        int nID = 5001;
        form.Add("ProductID", nID);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultGuild_BuyBuff resultObject = null;
        if (NGCWCFWebResult<NGCWCFWebResultGuild_BuyBuff>.GetData(resultText, ref resultObject) == true)
        {
            if (resultObject.ErrorCode == 0)
            {
                // Grade info, Gold and Jewel are replaced with the server's values before
                // UpdateMoney redraws the lobby balance.
                NGCCharacterMgr.Instance.SetGradeInfo(resultObject.GradeInfo);

                NGCCharacterMgr.Instance.Gold = resultObject.Gold;
                NGCCharacterMgr.Instance.Jewel = resultObject.Jewel;
                LobbyMgr.root.UI_Main.UpdateMoney();
                LobbyMgr.root.UI_Guild.UI_Main.UI_Menu.BN_Close_BuyBuff();
                // The guild info panel gets 0 and the raw EndTime, while the cash buff gets
                // EndTime converted by DateTimeTickFromUnixTimeStamp.
                LobbyMgr.root.UI_Guild.UI_Main.UI_Info.BuyBuff( 0, resultObject.EndTime );
                NGCCharacterMgr.Instance.CashBuff.setBuffInfo(new NGCBuffInfo(5001, ComBSTimeConverter.DateTimeTickFromUnixTimeStamp(resultObject.EndTime), 5001));
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultObject.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.ERROR_CODE_DEFAULT.INVALID_WEB_REPLY, this);
        }
    }

    protected override void OnFail(string err)
    {
        return;
    }
}

/// <summary>
/// One class serves two comment protocols. Only "Comment" is sent, and the stored protocol ID
/// chooses which panel reacts on success.
/// </summary>
public class NGCWCFWebGuild_ChangeComment : FLWCFWeb
{
    private string m_strComment = "";
    private DefineNGCGamePlay.WCFWEB_PROTOCOL_ID m_eWebID;

    public NGCWCFWebGuild_ChangeComment(string strComment, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID eWebID)
    {
        m_strComment = strComment;
        m_eWebID = eWebID;        
    }

    protected override bool OnProcessFormData(Dictionary<string, System.Object> form)
    {
        form.Add("Comment", m_strComment);
        return true;
    }

    protected override void OnSuccess(string resultText)
    {
        NGCWCFWebResultDefault resultObject = null;
        if (NGCWCFWebResult<NGCWCFWebResultDefault>.GetData(resultText, ref resultObject) == true)
        {
            if (resultObject.ErrorCode == 0)
            {
                // The guild comment case only closes its menu. The single comment case also writes
                // the new text into the member list. Any other ID has no effect on success.
                if (m_eWebID == DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_CHANGE_GUILD_COMMENT)
                {
                    LobbyMgr.root.UI_Guild.UI_Main.UI_Menu.BN_Close_ChangeComment();
                }
                else if (m_eWebID == DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.GUILD_CHANGE_SINGLE_COMMENT)
                {
                    LobbyMgr.root.UI_Guild.UI_Main.UI_Members.ChangeMyComment(m_strComment);
                    LobbyMgr.root.UI_Guild.UI_Main.UI_Menu.BN_Close_ChangeSingleComment();
                }
            }
            else
            {
                NGCErrorCodeMgr.Instance.Process(resultObject.ErrorCode, this);
            }
        }
        else
        {
            NGCErrorCodeMgr.Instance.Process((int)DefineNGCGamePlay.ERROR_CODE_DEFAULT.INVALID_WEB_REPLY, this);
        }
    }

    protected override void OnFail(string err)
    {
        return;
    }
}

/// <summary>
/// Reply holding an ErrorCode with integer Type and Value fields.
/// </summary>
public class NGCWCFWebResultGuild_ChangeName
{
    public int ErrorCode { get; set; }

    public int Type { get; set; }

    public int Value { get; set; }
}
