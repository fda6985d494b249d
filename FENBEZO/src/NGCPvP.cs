/*
 * Builds and holds the PvP match model. Each player's data comes either from the local character
 * manager or from an adaptor that builds status, equipment and skills out of received IDs and
 * selections. Players sit in six slots: two teams of three elements, where each element links back
 * to its player. A player must be initialized, and then given a ComBSPvPCharater through
 * ProcessAfterCompleteDownload, before Play or DropPlayer can use it. The two MonoBehaviours at
 * the end make HUD widgets that each frame move a 3D character's position from the main camera
 * into UI camera space.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using elletra;
using torromex;
using Vector3 = UnityEngine.Vector3;

///////////////////////////////////////////////////////////////////////
///////////////////////////////////////////////////////////////////////
///////////////////////////////////////////////////////////////////////

#region PvP通信情報アダプタークラス

///////////////////////////////////////////////////////////////////////
/// <summary>
/// PvPプレイヤー情報アダプタークラス
/// </summary>
///////////////////////////////////////////////////////////////////////
public class NGCPvPPlayerDataAdaptor
{
    /// <summary>
    /// The fields are filled once by the constructor and exposed read-only, except that CreateEquip
    /// can overwrite m_ArmorID and m_WeaponID.
    /// </summary>
    private int m_UID;
    private int m_Level;
    private string m_Name;
    private DefineNGCGamePlay.CHARACTER_CLASS m_Class;
    /// <summary>
    /// When this is non-null, CreateEquip builds the items from its item data; when it is null,
    /// CreateEquip looks the items up by m_ArmorID and m_WeaponID.
    /// </summary>
    private NGCWCFWebAPICharacterVo m_CharacterVo;
    private DefineNGCGamePlay.SKILL_ACTIVE_TYPE m_ActiveSkill1;
    private DefineNGCGamePlay.SKILL_ACTIVE_TYPE m_ActiveSkill2;
    private DefineNGCGamePlay.SKILL_BUFF_TYPE m_BuffSkill;
    /// <summary>
    /// These are keys into NGCDataMgr's equipment table in the null-m_CharacterVo branch of
    /// CreateEquip; the other branch replaces them with the IDs of the items it creates.
    /// </summary>
    private int m_ArmorID;
    private int m_WeaponID;
	/// <summary>
	/// Stored only so it can be read back through EquipTotalPoint; nothing in this class computes
	/// with it.
	/// </summary>
	private int m_EquipTotalPoint;
    private PvPUserInfos m_UserInfos;
    private Texture m_GuildTex;

    /// <summary>
    /// Stores each argument as given and starts m_CharacterVo at null, so a freshly built adaptor
    /// makes its equipment from the two IDs.
    /// </summary>
    public NGCPvPPlayerDataAdaptor(PvPUserInfos info, int uid, int level, DefineNGCGamePlay.CHARACTER_CLASS chaClass,
        int armorID, int weaponID, DefineNGCGamePlay.SKILL_ACTIVE_TYPE activeSkill1, DefineNGCGamePlay.SKILL_ACTIVE_TYPE activeSkill2,
        DefineNGCGamePlay.SKILL_BUFF_TYPE buffSkill, string name, int equipItemTotalpoint, Texture guildTex)
    {
        m_UserInfos = info;
        m_CharacterVo = null;
        m_UID = uid;
        m_Level = level;
        m_Class = chaClass;
        m_ArmorID = armorID;
        m_WeaponID = weaponID;
        m_ActiveSkill1 = activeSkill1;
        m_ActiveSkill2 = activeSkill2;
        m_BuffSkill = buffSkill;
		m_EquipTotalPoint = equipItemTotalpoint;
        m_Name = name;
        m_GuildTex = guildTex;
    }
	public int EquipTotalPoint
	{get{return m_EquipTotalPoint;}}
    public int UID
    { get { return m_UID; } }

    public string Name
    { get { return m_Name; } }

    public int Level
    { get { return m_Level; } }

    public DefineNGCGamePlay.CHARACTER_CLASS Class
    { get { return m_Class; } }

    public DefineNGCGamePlay.SKILL_ACTIVE_TYPE ActiveSkill1
    { get { return m_ActiveSkill1; } }

    public DefineNGCGamePlay.SKILL_ACTIVE_TYPE ActiveSkill2
    { get { return m_ActiveSkill2; } }

    public DefineNGCGamePlay.SKILL_BUFF_TYPE BuffSkill
    { get { return m_BuffSkill; } }

    public int ArmorID
    { get { return m_ArmorID; } }

    public int WeaponID
    { get { return m_WeaponID; } }

    public Texture GuildTex
    { get { return m_GuildTex; } }

    public PvPUserInfos UserInfos
    { get { return m_UserInfos; } }

    /// <summary>
    /// Scans the whole skill-link table once for rows of this class and builds each one at m_Level.
    /// General rows fill a two-slot array by their Order. Active rows fill slot 0 or 1 when their
    /// Order equals the selected ActiveSkill1 or ActiveSkill2. A buff row is kept when its Order
    /// equals BuffSkill. For example, with selections 3 and 5, the row with Order 3 goes to slot 0
    /// and the row with Order 5 to slot 1. Null means a link failed to initialize or some slot
    /// stayed empty.
    /// </summary>
    public NGCPvPPlayerSkill CreateSkill()
    {
        BSSkillLink[] generalSkillLink = new BSSkillLink[2];
        BSSkillLink[] activeSkillLink = new BSSkillLink[2];
        BSSkillLink buffSkillLink = null;

        BSSkillMgr bsSkillMgr = BSSkillMgr.Instance;

        // 強さ情報の取得 設定の抽出
        foreach (BSDBSkillLink dbSkillLink in bsSkillMgr.DBSkillLinkList)
        {
            if (dbSkillLink.Character_Class == m_Class)
            {

                BSSkillLink bsSkillLink = new BSSkillLink();
                // One failed link initialization abandons the whole build, even if the links
                // already built were fine.
                if (!bsSkillLink.Initialize(bsSkillMgr, dbSkillLink, m_Level))
                {
                    return null;
                }
                // A general row's Order is used directly as an index into a two-element array, so
                // general rows must have Order 0 or 1.
                if (bsSkillLink.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.GENERAL)
                {
                    // 一般スキル
                    generalSkillLink[bsSkillLink.DBSkillLink.Order] = bsSkillLink;
                }
                else
                if (bsSkillLink.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.ACTIVE)
                {
                    // 選択したアクティブスキル
                    if (bsSkillLink.DBSkillLink.Order == (int)m_ActiveSkill1)
                    {
                        // Slot 0 is tested first. If both selections name the same Order, that row
                        // only ever fills slot 0, slot 1 stays null, and the gap check below
                        // returns null.
                        activeSkillLink[0] = bsSkillLink;
                    }
                    else
                    if (bsSkillLink.DBSkillLink.Order == (int)m_ActiveSkill2)
                    {
                        // If several rows share a matching Order, the last one scanned overwrites
                        // the earlier ones; the same holds for every slot.
                        activeSkillLink[1] = bsSkillLink;
                    }
                }
                else
                if (bsSkillLink.DBSkillLink.Skill_Type == DefineNGCGamePlay.SKILL_TYPE.BUFF)
                {
                    // 選択したバフスキル
                    if (bsSkillLink.DBSkillLink.Order == (int)m_BuffSkill)
                    {
                        // The only buff kept is the one whose Order equals the selected buff enum
                        // value cast to int.
                        buffSkillLink = bsSkillLink;
                    }
                }
            }
        }

        // 漏れチェック
        foreach (BSSkillLink element in generalSkillLink)
        {
            // These gap checks make a null result mean the set is incomplete.
            // NGCPvPPlayerInfo.Initialize then returns false.
            if (element == null)
            {
                return null;
            }
        }
        foreach (BSSkillLink element in activeSkillLink)
        {
            if (element == null)
            {
                return null;
            }
        }
        if (buffSkillLink == null)
        {
            return null;
        }

        // スキルコンポーネント生成
        NGCPvPPlayerSkill skill = new NGCPvPPlayerSkill();
        // The arrays filled above are handed over as they are; the skill object keeps these
        // references.
        skill.SetData(generalSkillLink, activeSkillLink, buffSkillLink);
        return skill;
    }

    /// <summary>
    /// Looks up the character row by class and the level row by class and level, then builds a
    /// status from both. The ref parameters let the caller receive the rows as well. dbCharacter is
    /// already written when the level lookup fails, so a null return can leave it set.
    /// </summary>
    public NGCUnitStatus CreateStatus(ref DBCharacter dbCharacter, ref DBLevel dbLevel)
    {
        // キャラクターデータ取得
        dbCharacter = NGCDataMgr.Instance.DBNCharacterDic.Get((int)Class);
        if (dbCharacter == null)
        {
            return null;
        }

        // The level row is found with a probe DBLevel built from Class and Level plus
        // DBLevelComparer, so the match follows that comparer's rule.
        dbLevel = NGCDataMgr.Instance.DBNLevelListB.Get(new DBLevel(Class ,Level), new DBLevelComparer());
        if (dbLevel == null)
        {
            return null;
        }

        NGCUnitStatus status = new NGCUnitStatus(dbLevel, dbCharacter);

        // 初期化
        status.Initialize(true);
        status.SetDBCharacter(dbCharacter);

        return status;
    }

    /// <summary>
    /// Always returns a new NGCChaEquip tied to unitStatus. With item data, it creates armor,
    /// weapon and any jinn items from that data and records the new armor and weapon IDs. Without
    /// item data, it pairs each stored ID with its equipment-table row and equips only armor and
    /// weapon.
    /// </summary>
    public NGCChaEquip CreateEquip(NGCUnitStatus unitStatus)
    {
        NGCChaEquip equip = new NGCChaEquip(unitStatus);

        if (m_CharacterVo != null)
        {
            // The item is created with an "as" cast, and its ID is read on the next line, so the
            // created item must really be an NGCItemArmor; the same holds for the weapon below.
            NGCItemArmor newArmor =
                NGCItem.CreateItem(m_CharacterVo.ArmorItems) as NGCItemArmor;
            m_ArmorID = newArmor.ID;
            equip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.ARMOR, newArmor);

            // 装備を教える(武器)
            NGCItemWeapon newWeapon =
                NGCItem.CreateItem(m_CharacterVo.WeaponItems) as NGCItemWeapon;
            m_WeaponID = newWeapon.ID;
            equip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.WEAPON, newWeapon);

            // 神具を装備させる
            if (m_CharacterVo.JinnItems != null)
            {
                for (int i = 0; i < m_CharacterVo.JinnItems.Length; ++i)
                {
                    NGCItemJinn jinn = (NGCItemJinn)NGCItem.CreateItem(m_CharacterVo.JinnItems[i].Value);
                    // Key 2 goes to MAIN, key 3 to SUB_1, and any other key to SUB_2. For keys {2,
                    // 3, 4}, that gives MAIN, SUB_1 and SUB_2. Two entries with keys other than 2
                    // or 3 both land on SUB_2.
                    if (m_CharacterVo.JinnItems[i].Key == 2)
                    {
                        equip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.MAIN, jinn);
                    }
                    else
                    if (m_CharacterVo.JinnItems[i].Key == 3)
                    {
                        equip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.SUB_1, jinn);
                    }
                    else
                    {
                        equip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.SUB_2, jinn);
                    }
                }
            }
        }
        else
        {
            // Only the ID is set on these new user objects; every other value comes from the
            // equipment-table row passed to the item constructor.
            NGCWCFWebAPIUserArmorVo userArmor = new NGCWCFWebAPIUserArmorVo();
            userArmor.ID = m_ArmorID;
            DBEquipment dbEquip = NGCDataMgr.Instance.DBNEquipmentDic.Get(m_ArmorID);
            NGCItemArmor newArmor = new NGCItemArmor(userArmor, dbEquip);
            equip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.ARMOR, newArmor);

            // 武器
            NGCWCFWebAPIUserWeaponVo userWeapon = new NGCWCFWebAPIUserWeaponVo();
            userWeapon.ID = m_WeaponID;
            dbEquip = NGCDataMgr.Instance.DBNEquipmentDic.Get(m_WeaponID);
            NGCItemWeapon newWeapon = new NGCItemWeapon(userWeapon, dbEquip);
            equip.EquipItem(DefineNGCGamePlay.EQUIP_TYPE.WEAPON, newWeapon);
        }

        // No path here returns null, so the caller's null check on the result only guards against
        // future changes.
        return equip;
    }
}

#endregion

///////////////////////////////////////////////////////////////////////
/// <summary>
/// プレイヤー情報を比較する
/// </summary>
///////////////////////////////////////////////////////////////////////
#region プレイヤー情報比較クラス

public class NGCPvPPlayerInfoIComparer : IComparer<NGCPvPPlayerInfo>
{
    //比較関数
    public int Compare(NGCPvPPlayerInfo x, NGCPvPPlayerInfo y)
    {
        // UIDは絶対に被らないので
        // UIDが既に大きければ
        if (x.UID > y.UID)
        {
            // 大きいと返す
            return 1;
        }
        else
            // UIDが既に小さければ
            if (x.UID < y.UID)
            {
                // 小さいと返す
                return -1;
            }

        // 同じなら同値と返す
        return 0;
    }
}

/// <summary>
/// プレイヤーのキャラクター情報管理と生成
/// </summary>
public class NGCPvPPlayerInfo
{
    /// <summary>
    /// Initialize sets CONNECT, and DropPlayer sets DROP; no other code shown here changes the
    /// state.
    /// </summary>
    public enum CONNECT_STATE
    {
        CONNECT,
        DROP,
    }

    /// <summary>
    /// Set by the uid constructor and then overwritten by either Initialize with the adaptor's UID.
    /// </summary>
    private int m_UID;                          // ユーザーID

    private string m_Name;                      // 名前
    private DBLevel m_DBLevel;                  // DBレベル
    private DBCharacter m_DBCharacter;          // DBキャラクター
    private int m_Level;                        // レベル

    private NGCPvPPlayerDataAdaptor m_DataAdaptor;  // アダプタ

    /// <summary>
    /// The next three are either built by the adaptor or taken from the character manager,
    /// depending on which Initialize overload ran.
    /// </summary>
    private NGCPvPPlayerSkill m_Skill;          // スキル
    private NGCChaEquip m_ChaEquip;             // 装備情報
    private NGCUnitStatus m_Status;             // ステータス

    /// <summary>
    /// Null until ProcessAfterCompleteDownload runs, and null again after ClearForPvP; Play and
    /// DropPlayer dereference it.
    /// </summary>
    private ComBSPvPCharater m_ComBSPvPCha;     // 通信用キャラクターコンポーネント
    private bool m_IsMine;                      // 自身の情報か

    private DefineNGCGamePlay.CHARACTER_CLASS m_Class;

    private int m_AttackSpeed;                  // 攻撃速度
    private int m_MoveSpeed;                    // 移動速度

    /// <summary>
    /// Only stored and returned through SDBChaData; this class never reads it.
    /// </summary>
    private UserInfos m_SDBChaData;             // サーバーデータベースキャラクターデータ

    /// <summary>
    /// Back-reference set by NGCPvPTeamElem.AddPlayer so the player can reach its team slot.
    /// </summary>
    private NGCPvPTeamElem m_TeamElem;

    private CONNECT_STATE m_ConnectState;       // 切断されたか

    /// <summary>
    /// The 0-100 range is a convention only: the Progress setter stores any uint without clamping.
    /// </summary>
    private uint m_Progress;                    // プログレス(0-100)
    private uint m_Latency;                     // 通信速度

    /// <summary>
    /// Leaves m_UID at 0 until one of the Initialize overloads copies it from an adaptor.
    /// </summary>
    public NGCPvPPlayerInfo()
    {
    }

    /// <summary>
    /// ユーザーIDを指定して構成する
    /// </summary>
    /// <param name="uid">ユーザーID</param>
    public NGCPvPPlayerInfo(int uid)
    {
        // An Initialize overload later overwrites this with the adaptor's UID.
        m_UID = uid;
    }

    /// <summary>
    /// チームの要素を取得するか設定する
    /// </summary>
    public NGCPvPTeamElem TeamElem
    {
        get { return m_TeamElem; }
        // Normally assigned through NGCPvPTeamElem.AddPlayer rather than directly, so the slot and
        // the player stay linked.
        set { m_TeamElem = value; }
    }

    /// <summary>
    /// ユーザーIDを得る
    /// </summary>
    public int UID
    { get { return m_UID; } }

    /// <summary>
    /// 名前を得る
    /// </summary>
    public string Name
    { get { return m_Name; } }

    /// <summary>
    /// レベルを得る
    /// </summary>
    public int Level
    { get { return m_Level; } }


    public DefineNGCGamePlay.CHARACTER_CLASS Class
    { get { return m_Class; } }

    /// <summary>
    /// NGCレベルデータベースを得る
    /// </summary>
    public DBLevel DBLevel
    { get { return m_DBLevel; } }

    /// <summary>
    /// キャラクターデータベースを得る
    /// </summary>
    public DBCharacter DBCharacter
    { get { return m_DBCharacter; } }

    /// <summary>
    /// NGCスキルを取得する
    /// </summary>
    public NGCPvPPlayerSkill Skill
    { get { return m_Skill; } }

    /// <summary>
    /// 装備情報を取得する
    /// </summary>
    public NGCChaEquip ChaEquip
    { get { return m_ChaEquip; } }

    /// <summary>
    /// ステータスを取得する
    /// </summary>
    public NGCUnitStatus Status
    { get { return m_Status; } }

    /// <summary>
    /// 自身のキャラクターか
    /// </summary>
    public bool IsMine
    {
        get { return m_IsMine; }
        set { m_IsMine = value; }
    }

    /// <summary>
    /// 通信用キャラクター情報
    /// </summary>
    public ComBSPvPCharater ComBSPvPCha
    {
        get { return m_ComBSPvPCha; }
        set { m_ComBSPvPCha = value; }
    }

    /// <summary>
    /// 接続状態
    /// </summary>
    public CONNECT_STATE ConnectState
    {
        // Read-only from outside; the state moves only through Initialize and DropPlayer.
        get { return m_ConnectState; }
    }

    /// <summary>
    /// DBキャラクター
    /// </summary>
    public UserInfos SDBChaData
    {
        get { return m_SDBChaData; }
        set { m_SDBChaData = value; }
    }

    /// <summary>
    /// 進捗を得る
    /// </summary>
    public uint Progress
    {
        get
        {
            return m_Progress;
        }

        // Every assignment, even of an unchanged value, forwards to the loading UI. Initialize
        // writes m_Progress directly, so resetting to 0 there does not notify the UI.
        set
        {
            // 進捗を設定する
            m_Progress = value;
            // UIに反映を依頼する
            TaskUISetProgress(m_Progress);
        }
    }

    /// <summary>
    /// 通信速度を得る
    /// </summary>
    public uint Latency
    {
        get
        {
            return m_Latency;
        }

        // Like Progress, every assignment is pushed to the loading UI keyed by this player's UID.
        set
        {
            // 通信速度を設定する
            m_Latency = value;
            // UIに反映を依頼する
            TaskUISetLatency(m_Latency);
        }
    }

    /// <summary>
    /// 攻撃速度を得る
    /// </summary>
    public int AttackSpeed
    { get { return m_AttackSpeed; } }

    /// <summary>
    /// 移動速度を得る
    /// </summary>
    public int MoveSpeed
    { get { return m_MoveSpeed; } }

    /// <summary>
    /// アダプタを得る
    /// </summary>
    public NGCPvPPlayerDataAdaptor DataAdaptor
    { get { return m_DataAdaptor; } }

    /// <summary>
    /// 初期化する
    /// </summary>
    /// <param name="characterMgr">キャラクター管理</param>
    /// <param name="dataAdaptor">通信情報アダプター</param>
    /// <param name="uid">UID</param>
    /// <returns></returns>
    public bool Initialize(NGCCharacterMgr characterMgr, NGCPvPPlayerDataAdaptor dataAdaptor, int uid)
    {
        // Overload for the local player: name, level, class, DB rows, status and equipment are
        // reused from characterMgr instead of being rebuilt through the adaptor. The stored UID is
        // dataAdaptor.UID. Returning false partway leaves the fields already assigned in place.
        m_ConnectState = CONNECT_STATE.CONNECT;
        m_Progress = 0;
        m_UID = dataAdaptor.UID;            // ユーザーIDを保存する
        m_IsMine = true;                    // 自分のキャラクター情報に設定する
        m_DataAdaptor = dataAdaptor;        // アダプタを取っておく
        m_Name = characterMgr.ChaInfo.Name;
        m_Level = characterMgr.ChaInfo.Level;
        m_Class = characterMgr.ChaInfo.Class;
        m_DBLevel = characterMgr.ChaInfo.DBLevel;
        m_DBCharacter = characterMgr.ChaInfo.DBCharacter;
        m_Status = characterMgr.ChaInfo.UnitStatus;
        // A missing unit status on the character manager fails initialization before equipment and
        // skills are looked at.
        if (m_Status == null)
        {
            return false;
        }

        // 装備情報
        m_ChaEquip = characterMgr.ChaEquip;
        if (m_ChaEquip == null)
        {
            return false;
        }

        // スキル
        m_Skill = new NGCPvPPlayerSkill();
        // The skill set comes from the character manager's current skill-tree selections rather
        // than from the adaptor's CreateSkill.
        m_Skill.SetData(
            characterMgr.ChaSkillTree.GeneralSkillLink,
            characterMgr.ChaSkillTree.SelectActiveSkillLink,
            characterMgr.ChaSkillTree.SelectBuffSkillLink);
        if (m_Skill == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 初期化する
    /// </summary>
    /// <param name="dataAdaptor">通信情報アダプター</param>
    /// <param name="isMine">自分のキャラクターか</param>
    /// <returns></returns>
    public bool Initialize(NGCPvPPlayerDataAdaptor dataAdaptor, bool isMine = false)
    {
        // Overload for data received from the network: status, equipment and skills are built
        // through the adaptor in that order. CreateEquip needs the status made first. Any null
        // result returns false and leaves the earlier fields set.
        m_ConnectState = CONNECT_STATE.CONNECT;
        m_Progress = 0;
        m_UID = dataAdaptor.UID;			// ユーザーIDを保存する
        m_IsMine = isMine;					// 自分のキャラクター情報に設定する
        m_DataAdaptor = dataAdaptor;		// アダプタを取っておく

        m_Name = dataAdaptor.Name;
        m_Level = dataAdaptor.Level;
        m_Class = dataAdaptor.Class;

        // The ref arguments make CreateStatus fill m_DBCharacter and m_DBLevel directly, which
        // GetFaceName later relies on.
        m_Status = dataAdaptor.CreateStatus(ref m_DBCharacter, ref m_DBLevel);
        if (m_Status == null)
        {
            return false;
        }

        m_ChaEquip = dataAdaptor.CreateEquip(m_Status);
        if (m_ChaEquip == null)
        {
            return false;
        }

        // スキルを
        m_Skill = dataAdaptor.CreateSkill();
        // A null here means CreateSkill found the skill table incomplete for this class, level or
        // selection.
        if (m_Skill == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// ダウンロード完了後に実行する
    /// </summary>
    /// <param name="bsCha">BSキャラクター</param>
    /// <returns></returns>
    public bool ProcessAfterCompleteDownload(ComBSCharacter bsCha)
    {
        // 通信用キャラクターを作成
        if (!MakeComBSPvPCharacter(bsCha))
        {
            // Fails only when the communication component cannot be added to the character's
            // GameObject.
            return false;
        }

        return true;
    }

    /// <summary>
    /// 通信用キャラクター情報作成
    /// </summary>
    /// <returns></returns>
    private bool MakeComBSPvPCharacter(ComBSCharacter bsCha)
    {
        // 通信コンポーネントの作成
        m_ComBSPvPCha = bsCha.gameObject.AddComponent<ComBSPvPCharater>();
        // The new component is initialized with this player object so it can read the player's
        // data; afterwards m_ComBSPvPCha stays set until ClearForPvP.
        if (m_ComBSPvPCha == null)
        {
            return false;
        }

        // 初期化する
        m_ComBSPvPCha.Initialize(this);

        return true;
    }

    /// <summary>
    /// 再生するか
    /// </summary>
    /// <param name="isPlay"></param>
    public void Play(bool isPlay)
    {
        // Requires ProcessAfterCompleteDownload to have succeeded, and no ClearForPvP since,
        // because the component is used without a null check.
        m_ComBSPvPCha.Play(isPlay);
    }

    /// <summary>
    /// PvP用にクリアする
    /// </summary>
    public void ClearForPvP()
    {
        // 通信用キャラクターをクリアする
        m_ComBSPvPCha = null;
    }

    /// <summary>
    /// 全てクリア
    /// </summary>
    public void ClearAll()
    {
        // PvP用だけクリアする
        ClearForPvP();
    }

    /// <summary>
    /// プレイヤーを切断する
    /// </summary>
    public void DropPlayer()
    {
        // The state becomes DROP before the game-start check, so a drop before the game starts is
        // still recorded. For the local player, DROP is the only change made.
        m_ConnectState = CONNECT_STATE.DROP;

        // ゲームが開始しているか？
        if (NGCPvPMgr.Instance.InGame.IsStart)
        {
            // 自分以外の場合は場外に送る
            if (!IsMine)
            {
                // 切断する
                m_ComBSPvPCha.Disconnect();

                // UIに戦線脱落者が居たのでリストを書き換える
                TaskUIDropOtherPlayer();
            }
            else
            {
                // 自分が切断した場合はローカルシミュレーションで切り替えるのでなにもしない
            }
        }
        else
        {
            // ゲーム前？
        }
    }
    #region UI操作依頼

    /// <summary>
    /// UIに他プレイヤーの切断を通知する
    /// </summary>
    public void TaskUIDropOtherPlayer()
    {
        // The in-game panel root can be absent, for example before play starts; the notice is then
        // skipped silently.
        if (NGCUIInGamePanelPlay.root != null)
        {
            NGCUIInGamePanelPlay.root.DropOtherPlayerOnPvP(m_UID, m_IsMine);
        }
    }

    /// <summary>
    /// UIに進捗を通知する
    /// </summary>
    /// <param name="val"></param>
    public void TaskUISetProgress(uint val)
    {
        // Progress and latency notices go to the loading screen only while its root exists.
        if (NGCUIPvPLoadingMgr.root != null)
        {
            NGCUIPvPLoadingMgr.root.SetProgress(m_UID, val);
        }
    }

    /// <summary>
    /// UIに通信速度を通知する
    /// </summary>
    /// <param name="val"></param>
    public void TaskUISetLatency(uint val)
    {
        if (NGCUIPvPLoadingMgr.root != null)
        {
            NGCUIPvPLoadingMgr.root.SetLatency(m_UID, val);
        }
    }
    #endregion

    /// <summary>
    /// 顔の名前を取得する
    /// </summary>
    /// <returns></returns>
    public string GetFaceName()
    {
        // Depends on m_DBCharacter, which only a successful Initialize fills in.
        return m_DBCharacter.ICON_NAME;
    }
}

/// <summary>
/// プレイヤーのスキル情報
/// </summary>
public class NGCPvPPlayerSkill
{
    /// <summary>
    /// All three start null and are filled only by SetData; the getters below assume it has run.
    /// </summary>
    private BSSkillLink[] m_GeneralSkillLink = null;            // 汎用スキルリンク
    private BSSkillLink[] m_SelectActiveSkillLink = null;       // 選択したアクティブスキル
    private BSSkillLink m_SelectBuffSkillLink = null;           // 選択したバフスキル

    /// <summary>
    /// 構成する
    /// </summary>
    public NGCPvPPlayerSkill()
    {
    }

    public void SetData(BSSkillLink[] generalSkillLink, BSSkillLink[] selectActiveSkillLink, BSSkillLink selectBuffSkillLink)
    {
        m_GeneralSkillLink = generalSkillLink;
        m_SelectActiveSkillLink = selectActiveSkillLink;
        m_SelectBuffSkillLink = selectBuffSkillLink;
    }

    /// <summary>
    /// selPos indexes the two-slot array built by CreateSkill or taken from the skill tree, so 0
    /// and 1 are the valid positions.
    /// </summary>
    public BSSkillLink GetSelectActiveSkillLink(int selPos)
    {
        return m_SelectActiveSkillLink[selPos];
    }

    public BSSkillLink GetSelectBuffSkillLink()
    {
        return m_SelectBuffSkillLink;
    }
}

#endregion
///////////////////////////////////////////////////////////////////////
/// <summary>
/// NGCPvPチーム
/// </summary>
///////////////////////////////////////////////////////////////////////
public class NGCPvPTeam
{
    /// <summary>
    /// The tower is attached from outside through the Tower property; this class only stores it.
    /// </summary>
    private DefineNGCNetPvP.TEAM_TYPE m_TeamType;   // チームタイプ
    private ComNGCPvPTower m_Tower;                 // タワー
    /// <summary>
    /// Always three elements from the constructor, with slot positions 0 to 2; ClearAll sets it to
    /// null.
    /// </summary>
    private NGCPvPTeamElem[] m_ElemList;   // チームに属するプレイヤーリスト(MAX3)

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="teamType">チーム種別</param>
    public NGCPvPTeam(DefineNGCNetPvP.TEAM_TYPE teamType)
    {
        // チームタイプを保存する
        m_TeamType = teamType;

        // 要素を作る
        m_ElemList = new NGCPvPTeamElem[3]{
            new NGCPvPTeamElem(this, 0),
            new NGCPvPTeamElem(this, 1),
            new NGCPvPTeamElem(this, 2)
        };
    }

    /// <summary>
    /// チームの要素を取得する
    /// </summary>
    public NGCPvPTeamElem[] ElemList
    {
        // After ClearAll, this returns null.
        get { return m_ElemList; }
    }

    /// <summary>
    /// チーム種別を取得する
    /// </summary>
    public DefineNGCNetPvP.TEAM_TYPE TeamType
    {
        get { return m_TeamType; }
    }

    /// <summary>
    /// タワーを取得するか設定する
    /// </summary>
    public ComNGCPvPTower Tower
    {
        get { return m_Tower; }
        set { m_Tower = value; }
    }

    /// <summary>
    /// プレイヤーを追加する
    /// </summary>
    /// <param name="pos">0-2</param>
    /// <param name="playerInfo">プレイヤー情報</param>
    public void AddPlayer(int pos, NGCPvPPlayerInfo playerInfo)
    {
        // 追加
        m_ElemList[pos].AddPlayer(pos, playerInfo);
    }

    /// <summary>
    /// PvPゲーム用のクリア
    /// </summary>
    public void ClearPvP()
    {
        // The null check lets ClearPvP run safely after ClearAll has dropped the element array.
        if (m_ElemList != null)
        {
            foreach (NGCPvPTeamElem elem in m_ElemList)
            {
                // Each element forwards to its player, which drops only its communication
                // component; players remain in their slots.
                elem.ClearForPvP();
            }
        }
    }

    /// <summary>
    /// 全てクリア
    /// </summary>
    public void ClearAll()
    {
        if (m_ElemList != null)
        {
            foreach (NGCPvPTeamElem elem in m_ElemList)
            {
                elem.ClearAll();
            }
        }
        // After this, AddPlayer would index a null array, so the team must be rebuilt before
        // reuse.
        m_ElemList = null;
    }
}

///////////////////////////////////////////////////////////////////////
/// <summary>
/// NGCPvPチームの要素
/// </summary>
///////////////////////////////////////////////////////////////////////
public class NGCPvPTeamElem
{
    /// <summary>
    /// The team set here decides the absolute slot: RED keeps 0-2, and any other team is shifted to
    /// 3-5.
    /// </summary>
    private NGCPvPTeam m_Team;  // チーム
    private NGCPvPPlayerInfo m_PlayerInfo;  // プレイヤー情報

    /// <summary>
    /// Stays at its default of 0; nothing in this class writes or reads it.
    /// </summary>
    private int m_DownloadProgress; // DL進捗
    private int m_SlotPosition; // スロット位置
    /// <summary>
    /// Unique across both teams. For example, BLUE slot 1 gives 1 + 3 = 4, and RED slot 1 stays 1.
    /// </summary>
    private int m_AbsSlotPosition;  // 絶対的なスロット位置

    /// <summary>
    /// 初期化
    /// </summary>
    /// <param name="team">チームクラス</param>
    /// <param name="pos">スロット位置 0-2</param>
    public NGCPvPTeamElem(NGCPvPTeam team, int pos)
    {
        // チーム保存
        m_Team = team;

        // スロット位置保存
        m_SlotPosition = pos;

        // 絶対値計算
        if (m_Team.TeamType == DefineNGCNetPvP.TEAM_TYPE.RED)
        {
            // 赤チームなのでそのまま
            m_AbsSlotPosition = m_SlotPosition;
        }
        else
        {
            // 青チームなので足す
            m_AbsSlotPosition = m_SlotPosition + 3;
        }
    }

    /// <summary>
    /// プレイヤー情報を取得するか設定する
    /// </summary>
    public NGCPvPPlayerInfo PlayerInfo
    {
        get { return m_PlayerInfo; }
        // Assigning directly skips what AddPlayer does: it neither recomputes the slots nor sets
        // the player's TeamElem back-reference.
        set { m_PlayerInfo = value; }
    }

    /// <summary>
    /// チームを取得するか設定する
    /// </summary>
    public NGCPvPTeam Team
    {
        get { return m_Team; }
        // Changing the team here does not recompute m_AbsSlotPosition, which was derived from the
        // original team.
        set { m_Team = value; }
    }

    /// <summary>
    /// スロットの位置を取得する
    /// </summary>
    public int SlotPosition
    {
        get { return m_SlotPosition; }
    }

    /// <summary>
    /// 絶対スロットの位置を得る
    /// </summary>
    public int AbsSlotPosition
    {
        // Recomputed by AddPlayer from the slot it is given, using the same RED/other rule as the
        // constructor.
        get { return m_AbsSlotPosition; }
    }

    /// <summary>
    /// 要素にプレイヤー情報を追加する
    /// </summary>
    /// <param name="playerInfo">プレイヤー情報</param>
    public void AddPlayer(int slotPos, NGCPvPPlayerInfo playerInfo)
    {
        // 未使用か
        if (m_PlayerInfo == null)
        {
            //　プレイヤー情報を保存する
            m_SlotPosition = slotPos;
            // Reached only for an empty element; a second AddPlayer on an occupied slot is ignored
            // without any signal to the caller.
            m_PlayerInfo = playerInfo;

            // プレイヤー情報保存にこの要素を教える
            m_PlayerInfo.TeamElem = this;

            // 絶対値計算
            if (m_Team.TeamType == DefineNGCNetPvP.TEAM_TYPE.RED)
            {
                // 赤チームなのでそのまま
                m_AbsSlotPosition = slotPos;
            }
            else
            {
                // 青チームなので足す
                m_AbsSlotPosition = slotPos + 3;
            }
        }
        else
        {
            // 未使用ではないので無視
        }
    }

    /// <summary>
    /// PvP用にクリアする
    /// </summary>
    public void ClearForPvP()
    {
        // プレイヤー情報の取得が有効なら
        if (m_PlayerInfo != null)
        {
            // プレイヤー情報に依頼する
            m_PlayerInfo.ClearForPvP();
        }
    }

    /// <summary>
    /// 全てクリアする
    /// </summary>
    public void ClearAll()
    {
        // プレイヤー情報の取得が有効なら
        if (m_PlayerInfo != null)
        {
            // プレイヤー情報に依頼する
            m_PlayerInfo.ClearAll();
        }
        // 参照を消す
        m_PlayerInfo = null;
    }
}

///////////////////////////////////////////////////////////////////////
/// <summary>
/// NGCPvPチーム管理
/// </summary>
///////////////////////////////////////////////////////////////////////
public class NGCPvPTeamMgr
{
    /// <summary>
    /// The constructor puts RED at index 0 and BLUE at index 1. AddPlayer and GetEnemyTeam index by
    /// the enum cast to int, so those enum values must match these positions.
    /// </summary>
    private NGCPvPTeam[] m_Teames;  // チーム配列(MAX2)

    /// <summary>
    /// 初期化
    /// </summary>
    public NGCPvPTeamMgr()
    {
        // チームデータを作る
        m_Teames = new NGCPvPTeam[2]{
            new NGCPvPTeam(DefineNGCNetPvP.TEAM_TYPE.RED),
            new NGCPvPTeam(DefineNGCNetPvP.TEAM_TYPE.BLUE),
        };
    }

    /// <summary>
    /// チーム配列を取得する
    /// </summary>
    public NGCPvPTeam[] Teames
    {
        // Null after ClearAll.
        get { return m_Teames; }
    }

    /// <summary>
    /// プレイヤーを追加する
    /// </summary>
    /// <param name="type">チーム種別</param>
    /// <param name="pos">スロット位置 0-2</param>
    /// <param name="playerInfo">プレイヤー情報</param>
    public void AddPlayer(DefineNGCNetPvP.TEAM_TYPE type, int pos, NGCPvPPlayerInfo playerInfo)
    {
        // pos is used both as the element index and as the slot position, so the two stay equal
        // when players are added through here.
        m_Teames[(int)type].AddPlayer(pos, playerInfo);
    }

    /// <summary>
    /// 相手チームを取得する
    /// </summary>
    /// <param name="team">自チーム</param>
    /// <returns></returns>
    public NGCPvPTeam GetEnemyTeam(NGCPvPTeam team)
    {
        // Anything other than BLUE counts as RED, so RED gets BLUE back and BLUE gets RED.
        if (team.TeamType == DefineNGCNetPvP.TEAM_TYPE.BLUE)
        {
            return m_Teames[(int)DefineNGCNetPvP.TEAM_TYPE.RED];
        }
        else
        {
            return m_Teames[(int)DefineNGCNetPvP.TEAM_TYPE.BLUE];
        }
    }

    /// <summary>
    /// PvPゲーム用にクリアする
    /// </summary>
    public void ClearForPvP()
    {
        // Releases only per-player communication components; teams, elements and players stay
        // registered.
        if (m_Teames != null)
        {
            foreach (NGCPvPTeam team in m_Teames)
            {
                team.ClearPvP();
            }
        }
    }

    /// <summary>
    /// 全てクリアする
    /// </summary>
    public void ClearAll()
    {
        // Clears every player and element and then drops the team array, after which AddPlayer and
        // GetEnemyTeam can no longer be used.
        if (m_Teames != null)
        {
            foreach (NGCPvPTeam team in m_Teames)
            {
                team.ClearAll();
            }
        }
        m_Teames = null;
    }
}


///////////////////////////////////////////////////////////////////////
/// <summary>
/// 通信対戦フィールド表示情報コンポーネント
/// </summary>
///////////////////////////////////////////////////////////////////////
public class ComNGCPvPFieldInfo : MonoBehaviour
{
    // 参照先ゲームオブジェクト
    GameObject m_TargetGO;
    // カメラ
    Camera m_MainCamera;
    /// <summary>
    /// Update uses this together with m_MainCamera to move world positions onto the UI layer.
    /// </summary>
    Camera m_UICamera;
    // 文字列ラベル
    UILabel m_Label;

	/// <summary>
	/// Points at whichever of the three HP sprites Initialize made visible, so SetHP always fills
	/// the gauge the viewer can see.
	/// </summary>
	UISprite m_uiSPHP;

	//ユーザーインターフェイス用フィールド情報
	private NGCUIFieldInfo m_uiFieldInfo = null;

    /// <summary>
    /// 通信対人キャラクター情報
    /// </summary>
    private NGCDataPvPChaInfo m_pvpChaInfo = null;

    /// <summary>
    /// フィールド情報を初期化する
    /// </summary>
    /// <param name="nickname"></param>
    /// <param name="uiFieldInfo"></param>
    /// <param name="isMine"></param>
    /// <param name="isMyTeam"></param>
    /// <param name="bsPvPCha"></param>
    /// <param name="targetGO"></param>
    /// <param name="mainCamera"></param>
    /// <param name="uiCamera"></param>
    /// <param name="depth"></param>
	public void Initialize(string nickname, NGCUIFieldInfo uiFieldInfo, 
        bool isMine, 
        bool isMyTeam, 
        ComBSPvPCharater bsPvPCha, 
        GameObject targetGO, 
        Camera mainCamera, 
        Camera uiCamera, 
        int depth)
    {
        // ゲームオブジェクトの名前を設定する
        gameObject.name = nickname;

		// The per-class data supplies filedInfoY, the height above the character's origin where
		// Update places this widget.
		m_pvpChaInfo = DefineNGCNetPvP.GetChaSystemDataInfo(bsPvPCha.BSCharacter.chaClass);

        // メインカメラの保存
        m_MainCamera = mainCamera;
        m_UICamera = uiCamera;

        // キャラクターのゲームオブジェクトを保存
        m_TargetGO = targetGO;

		//フィールド情報の要素を複製する
		m_uiFieldInfo = UnityEngine.Object.Instantiate(uiFieldInfo) as NGCUIFieldInfo;

		// フィールド情報を表示する
		m_uiFieldInfo.gameObject.SetActive(true);

        //キャラクターにフィールド情報を保存.
        bsPvPCha.NGCPvPFieldInfo = this;

		// フィールドの親子関係および座標を初期化する
		m_uiFieldInfo.transform.parent = this.transform;
		// Reset after reparenting so the cloned panel sits exactly on this object with no leftover
		// offset, scale or rotation.
		m_uiFieldInfo.transform.localPosition = Vector3.zero;
		m_uiFieldInfo.transform.localScale = Vector3.one;
		m_uiFieldInfo.transform.localRotation = Quaternion.identity;

		//ユーザーインターフェイス用フィールド情報よりニックネームへのUILabelを得る
		m_uiFieldInfo.m_uiLabNickName.text = nickname;
       
		//味方チーム
		if (isMyTeam == true)
		{
            //自身のキャラクターではない場合
			if (isMine == false)
			{
                //見やすく手前にもってくる
                m_uiFieldInfo.IncDepth(-40);
                
                //自分のHPゲージは表示しない
				m_uiFieldInfo.m_uiSpHPMine.gameObject.SetActive(false);

                //味方チームのHPゲージを表示する
                m_uiFieldInfo.m_uiSpHPMyTeam.gameObject.SetActive(true);

				//敵チームのHPゲージを表示しない
				m_uiFieldInfo.m_uiSpHPEnemy.gameObject.SetActive(false);
				
                //味方チームのスプライトへのポインタをHP用のスプライトに格納する
				m_uiSPHP = m_uiFieldInfo.m_uiSpHPMyTeam;

                // 色を設定する
				m_uiFieldInfo.m_uiLabNickName.color = NGCDataMgr.Instance.DataVar.pvp.ui.myTeamNickNameColor;
			}
			else
			{
				//自分のHPゲージを表示する
				m_uiFieldInfo.m_uiSpHPMine.gameObject.SetActive(true);

                //味方チームのHPゲージは表示しない
                m_uiFieldInfo.m_uiSpHPMyTeam.gameObject.SetActive(false);

				//敵チームのHPゲージを表示しない
				m_uiFieldInfo.m_uiSpHPEnemy.gameObject.SetActive(false);
			
				//自分チームのスプライトへのポインタをHP用のスプライトに格納する
				m_uiSPHP = m_uiFieldInfo.m_uiSpHPMine;

                // 色を設定する
				m_uiFieldInfo.m_uiLabNickName.color = NGCDataMgr.Instance.DataVar.pvp.ui.myNickNameColor;
			}
		}
		else
        //敵チームの場合
		{
			//色を敵チーム用にする
			m_uiFieldInfo.m_uiLabNickName.color = NGCDataMgr.Instance.DataVar.pvp.ui.enemyNickNameColor;

			//自分のHPゲージを表示しない
			m_uiFieldInfo.m_uiSpHPMine.gameObject.SetActive(false);

            //味方チームのHPゲージは表示しない
            m_uiFieldInfo.m_uiSpHPMyTeam.gameObject.SetActive(false);

            //敵チームのHPゲージは表示する
			m_uiFieldInfo.m_uiSpHPEnemy.gameObject.SetActive(true);
			
			//敵チームのスプライトへのポインタをHP用のスプライトに格納する
			m_uiSPHP = m_uiFieldInfo.m_uiSpHPEnemy;

            //見やすく奥に追いやる
            m_uiFieldInfo.IncDepth(-20);
		}
    }

    /// <summary>
    /// 更新する
    /// </summary>
    public void Update()
    {
        // カメラに写しているか
        Vector3 targetWorldPos = Vector3.zero;
        // Raises the target position by the class's filedInfoY and projects it into main-camera
        // viewport coordinates, where the visible screen spans 0 to 1. The UI camera then turns
        // that point back into a world position, which makes the widget follow the character on
        // screen. Initialize must have run first, because both cameras and the target are read
        // without checks.
        targetWorldPos = m_MainCamera.WorldToViewportPoint(new Vector3(
            m_TargetGO.transform.position.x,
			(m_TargetGO.transform.position.y + m_pvpChaInfo.filedInfoY),
            m_TargetGO.transform.position.z)
            );

        // カメラ座標を比較するか
        transform.position = m_UICamera.ViewportToWorldPoint(targetWorldPos);

        // 座標をzは0で固定
        targetWorldPos = transform.localPosition;
        // Zeroing the local z keeps the widget on its parent's UI plane whatever depth the
        // viewport point had.
        targetWorldPos.z = 0.0f;
        transform.localPosition = targetWorldPos;
    }

    /// <summary>
    /// HPの割合を設定する
    /// </summary>
    /// <param name="amount"></param>
    public void SetHP(float amount)
    {
        // NGUI fill amount runs from 0 (empty) to 1 (full), so amount is a fraction of maximum HP,
        // not a raw HP value.
        m_uiSPHP.fillAmount = amount;
    }

    /// <summary>
    /// フィールド情報を作成する
    /// </summary>
    /// <param name="hudRootGO"></param>
    /// <param name="nickname"></param>
    /// <param name="isMine"></param>
    /// <param name="isMyTeam"></param>
    /// <param name="bsPvPCha"></param>
    /// <param name="targetGO"></param>
    /// <param name="mainCamera"></param>
    /// <param name="uiCamera"></param>
    /// <returns></returns>
    public static bool Create(
        GameObject hudRootGO, 
        string nickname, 
        bool isMine, 
        bool isMyTeam,
        ComBSPvPCharater bsPvPCha, 
        GameObject targetGO, 
        Camera mainCamera, 
        Camera uiCamera)
    {
        // ゲームオブジェクトの生成を行う
        GameObject go = NGUITools.AddChild(hudRootGO);
        // ラベルの追加
        UILabel label = go.AddComponent<UILabel>();
        // Creates a child of hudRootGO with a left-pivoted label, a font component and this
        // component, initializes it, and only then activates it. The template is read from
        // NGCUIInGamePanelPlay.root without a null check, so the in-game panel must exist before
        // this is called. A false return can leave the partly built child in place.
        if (label == null)
        {
            return false;
        }
        label.pivot = UIWidget.Pivot.Left;

        // フォントの追加
        FLComLocalNGUILabelFont font =
            go.AddComponent<FLComLocalNGUILabelFont>();
        if (font == null)
        {
            return false;
        }
        // The font component is updated once right away, before the label gets any text.
        font.update(null);

		//フィールド情報コンポーネントの追加
        ComNGCPvPFieldInfo fieldInfo = go.AddComponent<ComNGCPvPFieldInfo>();
        if (fieldInfo == null)
        {
            return false;
        }

        // 自分で初期化を行う
        fieldInfo.Initialize(
            nickname,
            NGCUIInGamePanelPlay.root.pvpElems.pvpFieldInfo,
            isMine,                     //自分の情報か
			isMyTeam,                   // 味方か
            bsPvPCha,
            targetGO,
            mainCamera,
            uiCamera,
            NGUITools.CalculateNextDepth(go));                 // 位置

        // 表示する
        go.SetActive(true);
        
        // フィールド情報のデータの登録を完了する
        return true;
    }
}

///////////////////////////////////////////////////////////////////////
/// <summary>
/// 通信対戦ネーム情報コンポーネント
/// </summary>
///////////////////////////////////////////////////////////////////////
public class ComNGCPvPNameLabel : MonoBehaviour
{
    // 参照先ゲームオブジェクト
    GameObject m_TargetGO;
    // カメラ
    Camera m_MainCamera;
    /// <summary>
    /// Paired with m_MainCamera in Update to turn the target's world position into a UI position.
    /// </summary>
    Camera m_UICamera;
    // 文字列ラベル
    UILabel m_Label;

    /// <summary>
    /// Expects a UILabel on the same GameObject. Create adds one before calling this, and the text
    /// is set once here.
    /// </summary>
    public void Initialize(
        string name,
        GameObject targetGO,
        Camera mainCamera,
        Camera uiCamera)
    {
        // メインカメラの保存
        m_MainCamera = mainCamera;
        m_UICamera = uiCamera;

        // キャラクターのゲームオブジェクトを保存
        m_TargetGO = targetGO;

        // UILabelを取得
        m_Label = GetComponent<UILabel>();

        // ステージのデータから名前を取得して変更する
        m_Label.text = name;
    }

    /// <summary>
    /// Same projection as the field-info widget, except the label is anchored at the target's own
    /// position with no height offset.
    /// </summary>
    public void Update()
    {
        // カメラに写しているか
        Vector3 targetWorldPos = Vector3.zero;
        targetWorldPos = m_MainCamera.WorldToViewportPoint(m_TargetGO.transform.position);
        // カメラ座標を比較するか
        transform.position = m_UICamera.ViewportToWorldPoint(targetWorldPos);

        // 座標をzは0で固定
        targetWorldPos = transform.localPosition;
        targetWorldPos.z = 0.0f;
        transform.localPosition = targetWorldPos;
    }

    /// <summary>
    /// Builds the name label the same way as the field-info widget. Here the depth goes straight
    /// onto the UILabel after Initialize, and activating comes last so Update first runs with
    /// cameras and target already set.
    /// </summary>
    public static bool Create(GameObject hudRootGO, string name, ComBSPvPCharater bsPvPCha,
        GameObject targetGO, Camera mainCamera, Camera uiCamera)
    {
        // ゲームオブジェクトの生成を行う
        GameObject go = NGUITools.AddChild(hudRootGO);
        // ラベルの追加
        UILabel label = go.AddComponent<UILabel>();
        if (label == null)
        {
            return false;
        }
        // A left pivot makes the label's text start at the projected point instead of centring on
        // it.
        label.pivot = UIWidget.Pivot.Left;

        // フォントの追加
        FLComLocalNGUILabelFont font =
            go.AddComponent<FLComLocalNGUILabelFont>();
        if (font == null)
        {
            return false;
        }
        // The font is updated before Initialize, so it is in place before the name text is
        // assigned.
        font.update(null);

        // ネームラベルコンポーネントの追加
        ComNGCPvPNameLabel nameLabel = go.AddComponent<ComNGCPvPNameLabel>();
        if (nameLabel == null)
        {
            return false;
        }

        // 自分で初期化を行う
        nameLabel.Initialize(
            name,
            targetGO,
            mainCamera,
            uiCamera);

        // 深度
        label.depth = NGUITools.CalculateNextDepth(go);

        // 表示する
        go.SetActive(true);

        // インフォコンポーネントの生成を行う
        return true;
    }
}
