/*
 * Loads the character's base model, equipped armor and weapon, plus the awakening weapon and
 * armor, into the character customization pool as one step of a resource process. It then collects
 * the effect, projectile and sound names the character needs. Download runs the loads one at a
 * time and, after each, reads the shared NGCResMgr.Instance.error string to stop early. The static
 * helpers gather names from components on a character prefab and from the selected skills. They
 * can take an NGCPvPPlayerInfo to read that player's skill selection instead of the local one.
 * Clear releases what Download set up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using SolriRel;

/// <summary>
/// Holds unique resource names in three lists; the static scanners below append a name only if it
/// is not already present, so no list holds duplicates.
/// </summary>
public class NGCCharacterResourceInfo
{
  public List<string> effectNameList		= new List<string>();
	public List<string> soundNameList		= new List<string>();
	public List<string> projectileNameList	= new List<string>();

  /// <summary>
  /// Sum of the three list sizes; e.g. 3 effects, 2 sound banks and 1 projectile give 6.
  /// </summary>
  public int TotalCnt
  {
    get { return effectNameList.Count + soundNameList.Count + projectileNameList.Count; }
  }

  public void Clear()
  {
    effectNameList.Clear();
    soundNameList.Clear();
    projectileNameList.Clear();
  }
}

/// <summary>
/// Character 응용 프로세스 집합
/// </summary>
public class NGCResPECharacter : NGCResProcElem
{
  /// <summary>
  /// Created anew on each Download and filled by GetChaResource; null after Clear.
  /// </summary>
  private NGCCharacterResourceInfo m_ChaResourceInfo;
  /// <summary>
  /// Taken from NGCGameDocument.Instance.ChaCustomization in Download and set back to null in
  /// Clear.
  /// </summary>
  private NGCResChaCustomization m_CharacterCustomization;
  /// <summary>
  /// Resource names resolved in Download and passed to the customization loaders; the two armor
  /// names go through GetResStringByQuality first.
  /// </summary>
  private string m_BaseName;
  private string m_ArmorName;
  private string m_WeaponName;
  private string m_AwakeWeaponName;
  private string m_AwakeArmorName;


  public NGCResPECharacter(NGCResMgr.PROC_ELEM_TYPE elemType)																							: base(elemType)	{}
  public NGCCharacterResourceInfo ChaResourceInfo															{ get { return m_ChaResourceInfo; } }
  public NGCResChaCustomization CharacterCustomization												{ get { return m_CharacterCustomization; } }
  public string BaseName																															{ get { return m_BaseName; } }
  public string ArmorName																															{ get { return m_ArmorName; } }
  public string WeaponName																														{ get { return m_WeaponName; } }
  public string AwakeWeaponName																												{ get { return m_AwakeWeaponName; } }
  public string AwakeArmorName																												{ get { return m_AwakeArmorName; } }


  /// <summary>
  /// 프로세스를 다운로드 한다.
  /// </summary>
  public override IEnumerator Download()	
  {
    SetProgress(0);

    // A fresh info object on each call, so names from an earlier Download are not carried over.
    m_ChaResourceInfo = new NGCCharacterResourceInfo();

    m_CharacterCustomization = NGCGameDocument.Instance.ChaCustomization;
    // Marks in-game use and sets pool sizes before any load, so the loads below run under these
    // settings.
    m_CharacterCustomization.IsInGame = true;
    m_CharacterCustomization.SetPoolSize(2, 2, 2);
    // The loading label is updated only when the in-game loading UI exists.
    if (NGCUIInGameLoadingMgr.root != null) NGCUIInGameLoadingMgr.root.loadingTextLab.text = FLLocalizeMgr.Instance.Find((int)DefineLanguageID.NGC_IN_LOADING_TEXT_UI.CHRACTER);

    // The tutorial character uses a fixed base model name instead of the one from the character
    // database record.
    if (NGCCharacterMgr.Instance.ChaTutorial.IsApply) // 인게임 튜토리얼 캐릭터일 경우
    {
      m_BaseName = "Cha_Bl_18_Base";
    }
    else
    {
      m_BaseName = NGCCharacterMgr.Instance.ChaInfo.DBCharacter.RES_NAME;
    }
    // Armor names pass through GetResStringByQuality, while weapon names are used as stored.
    m_ArmorName = NGCResMgr.Instance.GetResStringByQuality(NGCCharacterMgr.Instance.ChaEquip.Armor.Res_Name);
    m_WeaponName = NGCCharacterMgr.Instance.ChaEquip.Weapon.Res_Name;
    
    // Awakening gear is picked only by the character's class, not by what is equipped.
    m_AwakeWeaponName = DefineNGCGamePlay.AWAKE_WEAPON_RES_NAME(NGCCharacterMgr.Instance.ChaInfo.DBCharacter.Class);
    m_AwakeArmorName = NGCResMgr.Instance.GetResStringByQuality(DefineNGCGamePlay.AWAKE_ARMOR_RES_NAME(NGCCharacterMgr.Instance.ChaInfo.DBCharacter.Class));

    // Loads base, armor and weapon together and waits for it; failure is seen only through the
    // shared error string, to which a location tag is appended before stopping.
    yield return NGCResMgr.Instance.Mono.StartCoroutine(m_CharacterCustomization.LoadAllIE(m_BaseName, m_ArmorName, m_WeaponName, false, null));
    if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
    {
      NGCResMgr.Instance.error += "in NGCResPEInGameCharacter";
      yield break;
    }

    // 각성 시 쓸 무기와 갑옷
    yield return NGCResMgr.Instance.Mono.StartCoroutine(m_CharacterCustomization.LoadWeaponIE(m_AwakeWeaponName));
    if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
    {
      NGCResMgr.Instance.error += "in NGCResPEInGameCharacter";
      yield break;
    }

    // Each load is awaited in turn, so a failure in an earlier one skips the later ones.
    yield return NGCResMgr.Instance.Mono.StartCoroutine(m_CharacterCustomization.LoadArmorIE(m_AwakeArmorName));
    if (string.IsNullOrEmpty(NGCResMgr.Instance.error) == false)
    {
      NGCResMgr.Instance.error += "in NGCResPEInGameCharacter";
      yield break;
    }

    // The base model was loaded by LoadAllIE above, so it is fetched from the BASE_MODEL pool
    // under the same name.
    GameObject basePrefab = m_CharacterCustomization.GetAsset(NGCResChaCustomization.POOL_TYPE.BASE_MODEL, m_BaseName).GetRef() as GameObject;
    // No NGCPvPPlayerInfo is passed, so the local player's selected skills decide which skill
    // resources are added.
    GetChaResource(m_ChaResourceInfo, basePrefab);

    SetProgress(1);
  }

  /// <summary>
  /// Merges skill resources and then the prefab's general resources into chaResourceInfo. Returns
  /// false as soon as either step does, keeping whatever was already added.
  /// </summary>
  public static bool GetChaResource(NGCCharacterResourceInfo chaResourceInfo, GameObject chaPrefab, NGCPvPPlayerInfo pvpPlayerInfo = null)
  {
    // Skill resources come first, so their names precede the prefab's own names in each list.
    if (GetChaSkillResource(chaResourceInfo, chaPrefab, pvpPlayerInfo) == false)
    {
      return false;
    }

    if (GetChaResourceWithoutSkill(chaResourceInfo, chaPrefab) == false)
    {
      return false;
    }

    return true;
  }

  /// <summary>
  /// Copies every effect, projectile and sound bank name from the prefab's FLComObjectResource,
  /// skipping names already listed. Returns false without touching the lists when that component is
  /// absent. Contains is a linear scan, so each add costs the current list length.
  /// </summary>
  public static bool GetChaResourceWithoutSkill(NGCCharacterResourceInfo chaResourceInfo, GameObject chaPrefab)
  {
    FLComObjectResource comObj = chaPrefab.GetComponent<FLComObjectResource>();
    if (comObj == null)
    {
      return false;
    }

    foreach (FLEffectResourceInfo info in comObj.effectResource.list)
    {
      if (chaResourceInfo.effectNameList.Contains(info.effectName) == false)
      {
        chaResourceInfo.effectNameList.Add(info.effectName);
      }
    }

    // Projectile entries are FLEffectResourceInfo too, but their names go to projectileNameList.
    foreach (FLEffectResourceInfo info in comObj.projectileResource.list)
    {
      if (chaResourceInfo.projectileNameList.Contains(info.effectName) == false)
      {
        chaResourceInfo.projectileNameList.Add(info.effectName);
      }
    }

    foreach (string soundBankName in comObj.soundResource.list)
    {
      if (chaResourceInfo.soundNameList.Contains(soundBankName) == false)
      {
        chaResourceInfo.soundNameList.Add(soundBankName);
      }
    }

    return true;
  }

  /// <summary>
  /// Adds resources for the two selected active skill slots and the selected buff skill. Returns
  /// false only when the prefab has no ComNGCChaSkillResource.
  /// </summary>
  public static bool GetChaSkillResource(NGCCharacterResourceInfo chaResourceInfo, GameObject chaPrefab, NGCPvPPlayerInfo pvpPlayerInfo = null)
  {
    BSSkillLink link = null;
    int activeSkillID = -1;

    ComNGCChaSkillResource comSkillRes = chaPrefab.GetComponent<ComNGCChaSkillResource>();
    if (comSkillRes == null)
    {
      return false;
    }

    // Slots 0 and 1; each is read from the local skill tree unless pvpPlayerInfo is given.
    for (int i = 0; i < 2; i++)
    {
      if (pvpPlayerInfo == null)
      {
        link = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(i);
      }
      else
      {
        link = pvpPlayerInfo.Skill.GetSelectActiveSkillLink(i);
      }

      // The link's Order is matched against the resource entries' type values, e.g. Order 2
      // selects the active entry whose activeType casts to 2.
      activeSkillID = link.DBSkillLink.Order; // Active Order
      AddChaSkillResource(chaResourceInfo, comSkillRes, DefineNGCGamePlay.SKILL_TYPE.ACTIVE, activeSkillID);
    }

    if (pvpPlayerInfo == null)
    {
      link = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkillLink();
    }
    else
    {
      link = pvpPlayerInfo.Skill.GetSelectBuffSkillLink();
    }

    int buffSkillID  = link.DBSkillLink.Order; // Buff Order
    AddChaSkillResource(chaResourceInfo, comSkillRes, DefineNGCGamePlay.SKILL_TYPE.BUFF, buffSkillID);
    return true;
  }

  /// <summary>
  /// Finds the first entry of the given kind whose type value equals skillID, merges its effect,
  /// projectile and sound names without duplicates, and stops. No match, or a skill type other than
  /// ACTIVE or BUFF, adds nothing.
  /// </summary>
  public static void AddChaSkillResource(NGCCharacterResourceInfo chaResourceInfo, ComNGCChaSkillResource comSkillRes, DefineNGCGamePlay.SKILL_TYPE skillType, int skillID)
  {
    if (skillType == DefineNGCGamePlay.SKILL_TYPE.ACTIVE)
    {
      foreach (NGCChaActiveSkillResourceInfo info in comSkillRes.activeSkillList)
      {
        if ((int)info.activeType == skillID)
        {
          foreach (FLEffectResourceInfo item in info.effectResource.list)
          {
            if (chaResourceInfo.effectNameList.Contains(item.effectName) == false)
            {
              chaResourceInfo.effectNameList.Add(item.effectName);
            }
          }
          foreach (FLEffectResourceInfo item in info.projectileResource.list)
          {
            if (chaResourceInfo.projectileNameList.Contains(item.effectName) == false)
            {
              chaResourceInfo.projectileNameList.Add(item.effectName);
            }
          }

          foreach (string soundBankName in info.soundResource.list)
          {
            if (chaResourceInfo.soundNameList.Contains(soundBankName) == false)
            {
              chaResourceInfo.soundNameList.Add(soundBankName);
            }
          }

          // Only the first matching entry is used.
          break;
        }
      }
    }
    else if (skillType == DefineNGCGamePlay.SKILL_TYPE.BUFF)
    {
      foreach (NGCChaBuffSkillResourceInfo info in comSkillRes.buffSkillList)
      {
        if ((int)info.buffType == skillID)
        {
          foreach (FLEffectResourceInfo item in info.effectResource.list)
          {
            if (chaResourceInfo.effectNameList.Contains(item.effectName) == false)
            {
              chaResourceInfo.effectNameList.Add(item.effectName);
            }
          }
          foreach (FLEffectResourceInfo item in info.projectileResource.list)
          {
            if (chaResourceInfo.projectileNameList.Contains(item.effectName) == false)
            {
              chaResourceInfo.projectileNameList.Add(item.effectName);
            }
          }
          foreach (string soundBankName in info.soundResource.list)
          {
            if (chaResourceInfo.soundNameList.Contains(soundBankName) == false)
            {
              chaResourceInfo.soundNameList.Add(soundBankName);
            }
          }

          break;
        }
      }
    }
  }

  /// <summary>
  /// 프로세스를 언로드 한다.
  /// </summary>
  public override void Clear()
  {
     // Unloads everything in the customization pool except locked resources, then drops the
     // reference; both fields are null-checked, so a second Clear does nothing.
     if (m_CharacterCustomization != null)
     {
       m_CharacterCustomization.UnloadExceptLockRes();
       m_CharacterCustomization = null;
     }

     if (m_ChaResourceInfo != null)
     {
       // The lists are emptied before the reference is dropped, so any code still holding the
       // ChaResourceInfo object also sees them empty.
       m_ChaResourceInfo.Clear();
       m_ChaResourceInfo = null;
     }
  }
}
