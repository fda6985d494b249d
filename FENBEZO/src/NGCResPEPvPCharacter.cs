/*
 * Loads the models and equipment for every player on the PvP teams and records what each player
 * needs. NGCResPEPvPCharacterInfo holds one player's info with the base, armor, weapon and
 * awakening resource names resolved for it. Download walks NGCPvPMgr's teams twice: first it
 * counts the players, then it loads each one through the shared character customization. It also
 * fills ChaResourceInfo, which the Effect and Sound steps read later. Progress is players loaded
 * over players present, and match progress is sent to the server at the end.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;

public class NGCResPEPvPCharacterInfo
{
	private NGCPvPPlayerInfo m_playerInfo;
	
	private string m_BaseName;
	private string m_ArmorName;
	private string m_WeaponName;
	private string m_AwakeWeaponName = null;
	private string m_AwakeArmorName = null;
		
	public NGCResPEPvPCharacterInfo(NGCPvPPlayerInfo playerInfo, string baseName, string armorName, string weaponName, string awakeWeaponName, string awakeArmorName)
	{
		m_playerInfo = playerInfo;
		m_BaseName = baseName;
		m_ArmorName = armorName;
		m_WeaponName = weaponName;
		m_AwakeWeaponName = awakeWeaponName;
		m_AwakeArmorName = awakeArmorName;
	}
	
	public NGCPvPPlayerInfo PlayerInfo
	{
		get { return m_playerInfo;}
	}

	public string BaseName
	{
		get { return m_BaseName; }
	}
	
	public string ArmorName
	{
		get { return m_ArmorName; }
	}
	
	public string WeaponName
	{
		get { return m_WeaponName; }
	}
	
	public string AwakeWeaponName
	{
		get { return m_AwakeWeaponName; }
	}
	
	public string AwakeArmorName
	{
		get { return m_AwakeArmorName; }
	}
}

public class NGCResPEPvPCharacter : NGCResProcElem
{
	// control
	private NGCCharacterResourceInfo m_ChaResourceInfo = null;
	private NGCResChaCustomization m_CharacterCustomization = null;
	private List<NGCResPEPvPCharacterInfo> m_PvPChaInfoList = null;
	
	public NGCResPEPvPCharacter(NGCResMgr.PROC_ELEM_TYPE elemType)
		: base(elemType)
	{
		
	}
	
	public NGCCharacterResourceInfo ChaResourceInfo
	{
		get { return m_ChaResourceInfo; }
	}
	
	public NGCResChaCustomization CharacterCustomization
	{
		get { return m_CharacterCustomization; }
	}
	
	public List<NGCResPEPvPCharacterInfo> PvPChaInfoList
	{
		get { return m_PvPChaInfoList; }
	}
	
	// overriding
	public override IEnumerator Download()
	{
		SetProgress(0.0f);
		
		// The info list and the resource info are replaced at the start of each run, so a repeated
		// Download starts from empty collections.
		m_PvPChaInfoList = new List<NGCResPEPvPCharacterInfo>();
		
		if( NGCUIInGameLoadingMgr.root != null )
		{
			NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.CHRACTER);
		}
		
		m_ChaResourceInfo = new NGCCharacterResourceInfo();
		
		// The customization object comes from NGCGameDocument and is shared. This step sets its
		// pool sizes and in-game flag, and Clear later unloads its unlocked resources.
		m_CharacterCustomization = NGCGameDocument.Instance.ChaCustomization;
		m_CharacterCustomization.SetPoolSize(5, 12, 12);
		m_CharacterCustomization.IsInGame = true;
		
		if( NGCPvPMgr.Instance.TeamMgr == null ) {	NGCResMgr.Instance.error = "TeamMgr is null in NGCResPEPvPCharacter"; yield break;}
		if( NGCPvPMgr.Instance.TeamMgr.Teames == null ) {	NGCResMgr.Instance.error = "NGCPvPMgr.Instance.TeamMgr.Teames is null in NGCResPEPvPCharacter"; yield break;}
		
		// 자원확보현황 표시
		int totalCnt = 0;
		int curCnt = 0;
		
		// 개성화 (Texture 제외) 로드
		foreach( NGCPvPTeam team in NGCPvPMgr.Instance.TeamMgr.Teames )
		{
			foreach(NGCPvPTeamElem elem in team.ElemList)
			{
				if (elem.PlayerInfo != null) totalCnt++;
			}
		}
		
		foreach( NGCPvPTeam team in NGCPvPMgr.Instance.TeamMgr.Teames )
		{
			foreach(NGCPvPTeamElem elem in team.ElemList)
			{
				NGCPvPPlayerInfo info = elem.PlayerInfo;
				
				if (info != null)
				{
					string baseName = info.DBCharacter.RES_NAME;
					// Armor names, including the class's awakening armor, go through
					// GetResStringByQuality, while base and weapon names are used as given.
					string armorName = NGCResMgr.Instance.GetResStringByQuality(info.ChaEquip.Armor.Res_Name);
					string weaponName = info.ChaEquip.Weapon.Res_Name;
					string awakeWeaponName = DefineNGCGamePlay.AWAKE_WEAPON_RES_NAME(info.DBCharacter.Class);
					string awakeArmorName = NGCResMgr.Instance.GetResStringByQuality(DefineNGCGamePlay.AWAKE_ARMOR_RES_NAME(info.DBCharacter.Class));
					
					// base만 Texture 포함
					yield return NGCResMgr.Instance.Mono.StartCoroutine( m_CharacterCustomization.LoadAllIE(baseName, armorName, weaponName, false, null) );
					
					if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) )
					{
						NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPEInGameCharacter";
						
						yield break;
					}
					
					// The class's awakening weapon and armor are loaded after the main set for
					// every player, and each load is followed by the same error check.
					yield return NGCResMgr.Instance.Mono.StartCoroutine( m_CharacterCustomization.LoadWeaponIE(awakeWeaponName) );
					
					if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) )
					{
						NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPEInGameCharacter";
						
						yield break;
					}
					
					yield return NGCResMgr.Instance.Mono.StartCoroutine( m_CharacterCustomization.LoadArmorIE(awakeArmorName) );
					
					if( !string.IsNullOrEmpty( NGCResMgr.Instance.error ) )
					{
						NGCResMgr.Instance.error = NGCResMgr.Instance.error + "in NGCResPEInGameCharacter";
						
						yield break;
					}
					
					// The base prefab is read back from the customization pool under baseName.
					// GetChaResource receives it together with m_ChaResourceInfo, where the later
					// steps find effectNameList and soundNameList.
					GameObject basePrefab = m_CharacterCustomization.GetAsset( NGCResChaCustomization.POOL_TYPE.BASE_MODEL, baseName ).GetRef() as GameObject;
					
					m_PvPChaInfoList.Add( new NGCResPEPvPCharacterInfo(info, baseName, armorName, weaponName, awakeWeaponName, awakeArmorName) );
					NGCResPECharacter.GetChaResource( m_ChaResourceInfo, basePrefab, info );

					// 다운로드 값을 계산한다. += 의 경우에는 값이 계속 누적된다.
					curCnt++;
					// Example: two teams of three with one empty slot give totalCnt 5, so progress
					// is 0.4 after the second player.
					SetProgress((float)curCnt / totalCnt);
				}
			}
			
		}
		
		
		SetProgress(1.0f);
		
		NGCPvPMgr.Instance.SendMatchProgressAndLatency(false);
		
		yield break;
	}

	/// <summary>
	/// Unloads the customization's resources except the locked ones and nulls all three fields.
	/// After this, CharacterCustomization, ChaResourceInfo and PvPChaInfoList return null until
	/// Download runs again.
	/// </summary>
	public override void Clear()
	{
		if( m_CharacterCustomization != null )
		{
			m_CharacterCustomization.UnloadExceptLockRes();
			m_CharacterCustomization = null;
		}
		if( m_ChaResourceInfo != null )
		{
			m_ChaResourceInfo.Clear();
			m_ChaResourceInfo = null;
		}
		if( m_PvPChaInfoList != null )
		{
			m_PvPChaInfoList.Clear();
			m_PvPChaInfoList = null;
		}
	}
}
