/*
 * Holds the player's game settings in memory, loads them from and saves them through
 * FLSaveDataHelpMgr under NGCSaveData.keyOption, and pushes them into Unity's quality level, the
 * light manager's shadows, bloom camera components, background music and push registration.
 * LoadOption must run first: it builds the table that maps each hardware quality to Unity quality
 * level indices, which SetUnityQuality reads through SelectedUnityQualityID. SetValue copies a
 * stored record into the fields, and SetDefaultOption fills them when nothing is stored. A Unity
 * quality chosen while it is not marked supported for the current hardware tier is held as a
 * reservation until ApplyReservedUnityQuality commits and saves it.
 */
using System.Collections.Generic;
using UnityEngine;
using SolriRel;

public class NGCGameOption
{
	/// <summary>
	/// Pair of Unity quality level indices for one hardware tier, kept in a three-slot array
	/// indexed by the NGC_UNITY_QUALITY value, so SetUnityQuality can index it directly with the
	/// chosen quality; -1 means no Unity level had the matching name.
	/// </summary>
	public class NGCUnityQualityID
	{
		private int[] m_UnityQualityIDs = new int[3];

		public int HighUnityQualityID { get { return m_UnityQualityIDs[(int)DefineSystem.NGC_UNITY_QUALITY.HIGH]; } }
		public int LowUnityQualityID { get { return m_UnityQualityIDs[(int)DefineSystem.NGC_UNITY_QUALITY.LOW]; } }

		public int[] UnityQualityIDs { get { return m_UnityQualityIDs; } }

		public NGCUnityQualityID(int highUnityQualityID, int lowUnityQualityID)
		{
			m_UnityQualityIDs[(int)DefineSystem.NGC_UNITY_QUALITY.HIGH] = highUnityQualityID;
			m_UnityQualityIDs[(int)DefineSystem.NGC_UNITY_QUALITY.LOW] = lowUnityQualityID;
		}
	}

	#region 변수
	private DefineSystem.NGC_LANGUAGE_NATION_TYPE lanType;
	private DefineSystem.NGC_HW_QUALITY hwQuality;
	private DefineSystem.NGC_HW_QUALITY tempQuality;
	private bool isOnFXSound;
	private bool isOnBGMSound;
	private bool isOnAutoCombo;
	private bool isOnAutoCombo_PvP;
	private bool isOnBloomEffect;
	private bool isOnShadow;
	private bool isOnAutoStartStoryMap; //스테이지 클리어시, 다음 맵 진행 여부
	private bool isOnAutoHunt;

	private NGCSupportUnityQualityInfo[]	supportUnityQualitys;	// 지원하는 유니티 퀄리티
	private DefineSystem.NGC_UNITY_QUALITY	saveUnityQuality;		// 서버에 저장된 유니티 퀄리티
	private DefineSystem.NGC_UNITY_QUALITY	selectedUnityQuality;	// 클라에서 선택된 유니티 퀄리티

	/// <summary>
	/// Bloom components of registered cameras; an entry compares equal to null in Unity once its
	/// camera is destroyed, so both bloom methods prune such entries before use.
	/// </summary>
	private List<BloomAndLensFlares> bloomCamList = new List<BloomAndLensFlares>();

	private NGCUnityQualityID[] unityQualityIDsByHWQuality;
	/// <summary>
	/// Quality chosen while unsupported for the current hardware tier; NONE when nothing is
	/// pending. ApplyReservedUnityQuality turns it into the saved quality.
	/// </summary>
	private DefineSystem.NGC_UNITY_QUALITY reservedUnityQuality;

	#region Cutscene Option
	private bool isOnVideoPlayOnce;
	#endregion//

	#region Push Notification Option
	private bool isOnFriendNotify;
	private bool isOnPushNotify;
	#endregion//

	#region Text play
	private bool isOnTextPlay;
	#endregion//

	#region Video Group Id
	NGCVideoMgr videoMgr = null;
	/// <summary>
	/// Created on first access, so callers get an object even before SetValue has loaded any video
	/// data.
	/// </summary>
	public NGCVideoMgr VideoMgr { get { if (videoMgr == null) videoMgr = new NGCVideoMgr(); return videoMgr; }}
	#endregion//

	#endregion//

	#region 인터페이스
	public DefineSystem.NGC_LANGUAGE_NATION_TYPE LanType { set { lanType = value; } get { return lanType; } }
	public DefineSystem.NGC_HW_QUALITY Quality { set { hwQuality = value; } get { return hwQuality; } }
	public void SetQualityForEditor(DefineSystem.NGC_HW_QUALITY hwq) { hwQuality = hwq; }
	public bool IsOnFXSound { get { return isOnFXSound; } }
	public bool IsOnBGMSound { get { return isOnBGMSound; } }
	public bool IsOnAutoCombo { set { isOnAutoCombo = value; } get { return isOnAutoCombo; } }
	public bool IsOnAutoCombo_PVP { set { isOnAutoCombo_PvP = value; } get { return isOnAutoCombo_PvP; } }
	/// <summary>
	/// Setting this only stores the flag; existing camera components pick it up when SetBloomCamera
	/// or ApplyOptionValue runs, and new cameras read it in RegisterBloomCamera.
	/// </summary>
	public bool IsOnBloomEffect
	{
		set
		{
			isOnBloomEffect = value;
		}
		
		get
		{
			return isOnBloomEffect;
		}
	}
	public bool IsOnShadow
	{
		set
		{
			// Turning shadows on is accepted only when the device reports shadow support;
			// otherwise the previous value stays. Either way the light manager receives the
			// resulting value, so a refused true re-applies the old state.
			if (value == true )
			{
				if (SystemInfo.supportsShadows == true )
				{
					isOnShadow = value;
				}
			}
			else
			{
				isOnShadow = value;
			}
			FLLightMgr.Instance.EnableShadow(isOnShadow);
		}
		
		get
		{
			return isOnShadow;
		}
	}
	public bool IsOnAutoStartStoryMap { set { isOnAutoStartStoryMap = value; } get { return isOnAutoStartStoryMap; } }
	public bool IsOnAutoHunt { set { isOnAutoHunt = value; } get { return isOnAutoHunt; } }

	#region Cut Scene Option
	public bool IsOnVideoPlayOnce { get { return isOnVideoPlayOnce; } set { isOnVideoPlayOnce = value; } }
	#endregion//

	#region Push Notification Option
	public bool IsOnFriendNotify { set { isOnFriendNotify = value; } get { return isOnFriendNotify; } }
	public bool IsOnPushNotify { set { isOnPushNotify = value; } get { return isOnPushNotify; } }
	#endregion//

	#region Text Play
	public bool IsOnTextPlay { set { isOnTextPlay = value; } get { return isOnTextPlay; } }
	#endregion//

	public NGCSupportUnityQualityInfo[] SupportUnityQualitys { get { return supportUnityQualitys; } }
	public DefineSystem.NGC_UNITY_QUALITY SaveUnityQuality { get { return saveUnityQuality; } }
	public DefineSystem.NGC_UNITY_QUALITY SelectedUnityQuality { get { return selectedUnityQuality; } }
	/// <summary>
	/// Entry of the ID table for the current hardware quality; the table is built in LoadOption, so
	/// this needs LoadOption to have run first.
	/// </summary>
	private NGCUnityQualityID SelectedUnityQualityID { get { return unityQualityIDsByHWQuality[(int)hwQuality]; } }
	
	#endregion//

	#region 유니티 퀄리티 ID 설정
	/// <summary>
	/// For each of the three hardware quality values, finds the Unity quality levels named as that
	/// enum value followed by _1 (high) and _2 (low). A level with no matching name leaves -1, and
	/// if two levels share a name the later index wins.
	/// </summary>
	private void SetUnityQualityIDsByHWQuality()
	{
		unityQualityIDsByHWQuality = new NGCUnityQualityID[3];

		for (int i = 0; i < 3; ++i)
		{
			int high_unity_quality_id = -1;
			int low_unity_quality_id = -1;

			string high = string.Format("{0}_1", (DefineSystem.NGC_HW_QUALITY)i);
			string low = string.Format("{0}_2", (DefineSystem.NGC_HW_QUALITY)i);

			for (int j = 0; j < QualitySettings.names.Length; ++j)
			{
				if (QualitySettings.names[j] == high)
					high_unity_quality_id = j;
				if (QualitySettings.names[j] == low)
					low_unity_quality_id = j;
			}

			unityQualityIDsByHWQuality[i] = new NGCUnityQualityID(high_unity_quality_id, low_unity_quality_id);
		}
	}
	#endregion//

	#region Bloom Effect
	/// <summary>
	/// Prunes destroyed entries, then takes the camera's BloomAndLensFlares component, sets it to
	/// the current bloom flag at once and keeps it for later toggles. The camera is expected to
	/// carry that component.
	/// </summary>
	public void RegisterBloomCamera(GameObject camera_)
	{
		if(bloomCamList == null)
			bloomCamList = new List<BloomAndLensFlares>();
		for(int i = 0, count = bloomCamList.Count; i < count; ++i)
		{
			if(bloomCamList[i] == null)
			{
				bloomCamList.Remove(bloomCamList[i]);
				// After a removal the scan restarts and count is refreshed, so the index never
				// runs past the shortened list.
				i = 0;
				count = bloomCamList.Count;
			}
		}

		BloomAndLensFlares bloomCom = camera_.GetComponent<BloomAndLensFlares>() as BloomAndLensFlares;
		bloomCom.enabled = IsOnBloomEffect;
		bloomCamList.Add(bloomCom);
	}

	public void SetBloomCamera()
	{
		if(bloomCamList == null)
			return;

		for(int i = 0, count = bloomCamList.Count; i < count; ++i)
		{
			if(bloomCamList[i] == null)
			{
				bloomCamList.Remove(bloomCamList[i]);
				i = 0;
				count = bloomCamList.Count;
			}
		}

		foreach(BloomAndLensFlares bloomCom in bloomCamList)
			if (bloomCom != null)
				bloomCom.enabled = IsOnBloomEffect;
	}
	#endregion//

	#region 저장
	/// <summary>
	/// Persists through the save helper under the option key, passing save_quality_ along; callers
	/// that omit it pass false.
	/// </summary>
	public void SaveOption( bool save_quality_ = false )
	{
		FLSaveDataHelpMgr.Instance.Save(NGCSaveData.keyOption, save_quality_, 1);
	}
	#endregion//

	#region 로드
	/// <summary>
	/// Copies a stored record into the fields. Background music goes through TurnOnBGMSound so a
	/// live music component follows the loaded value; shadow, bloom and the other flags are only
	/// stored and take effect when ApplyOptionValue or their own setters run.
	/// </summary>
	public void SetValue(NGCSaveDataOption saveData_)
	{	
		lanType = saveData_.m_LanType;
		hwQuality = saveData_.m_Quality;

		isOnFXSound = saveData_.m_IsOnFXSound;
		TurnOnBGMSound(saveData_.m_IsOnBGMSound);

		isOnAutoCombo =  saveData_.m_IsOnAutoCombo;
		isOnAutoCombo_PvP = saveData_.m_IsOnAutoCombo_PvP;
		isOnBloomEffect = saveData_.m_IsOnBloomEffect;
		isOnShadow = saveData_.m_IsOnShadow;
		isOnAutoStartStoryMap = saveData_.m_IsOnAutoStartStoryMap;
		isOnAutoHunt = saveData_.m_IsOnAutoHunt;

		saveUnityQuality = saveData_.m_SaveUnityQuality;
		// Selected starts equal to the saved quality, so no reservation is assumed after a load.
		selectedUnityQuality = saveUnityQuality;
		supportUnityQualitys = saveData_.m_SupportUnityQualitys;

		// A missing or wrongly sized support table is replaced by defaults, since SetUnityQuality
		// indexes it by hardware quality.
		if (supportUnityQualitys == null || supportUnityQualitys.Length != 3)
			supportUnityQualitys = SetDefaultSupportUnityQualitys();

		#region Cut Scene
		isOnVideoPlayOnce = saveData_.m_IsOnVideoPlayOnce;
		#endregion//

		#region Push Notification
		IsOnPushNotify = saveData_.m_IsOnPushNotify;
		#endregion//

		#region Text Play
		isOnTextPlay = saveData_.m_IsOnTextPlay;
		#endregion//

		#region Video Group Id
		if(saveData_.m_VideoMgr != null)
			VideoMgr.SetData(saveData_.m_VideoMgr);
		#endregion//

		// 툴
		if (ComNGCApp.root.useEditorLanNationType)
			lanType = ComNGCApp.root.lanNationType;

		// Push registration follows the loaded flag only when useWELVIVIK is set on the app root;
		// otherwise the flag is just stored.
		if(ComNGCApp.root.useWELVIVIK)
		{
			if(IsOnPushNotify)
				NPAccountMgr.Instance.TurnOnPush();// Push On
			else
				NPAccountMgr.Instance.TurnOffPush();// Push Off
		}
	}
	
	/// <summary>
	/// Order matters: the ID table must exist before SetDefaultOption reaches SetUnityQuality. When
	/// the helper reports no stored data, defaults are applied and written back at once. The editor
	/// hardware-quality override runs last, so it wins over stored or default values.
	/// </summary>
	public void LoadOption()
	{
		SetUnityQualityIDsByHWQuality();
		// Sets a fixed starting Unity quality level before any stored or default choice is
		// applied.
		QualitySettings.SetQualityLevel(2);

		if (FLSaveDataHelpMgr.Instance.Load(NGCSaveData.keyOption, true, 1) == false)
		{
			SetDefaultOption();
			SaveOption();
		}

		// 툴
		if (ComNGCApp.root != null && ComNGCApp.root.isUseQualityType)
			hwQuality = ComNGCApp.root.qualityType;
	}

	/// <summary>
	/// Fresh table with one entry per hardware quality, all built with the same arguments.
	/// </summary>
	private NGCSupportUnityQualityInfo[] SetDefaultSupportUnityQualitys()
	{
		NGCSupportUnityQualityInfo[] ngcSGQualityInfos =
		{
			new NGCSupportUnityQualityInfo(false, true),
			new NGCSupportUnityQualityInfo(false, true),
			new NGCSupportUnityQualityInfo(false, true),
		};

		return ngcSGQualityInfos;
	}

	/// <summary>
	/// Hardware quality, including the editor override, is settled before the SetUnityQuality call
	/// at the end, because that call indexes the support and ID tables by hwQuality. The default
	/// saved quality is LOW; whether it is applied as saved or only reserved depends on the default
	/// support table.
	/// </summary>
	private void SetDefaultOption()
	{
		lanType = DefineSystem.GET_NATION_FROM_TOY();
		hwQuality = NGCSystem.GetDefaultHardwareQuality();

		isOnBGMSound = true;
		isOnFXSound = true;
		isOnAutoCombo = false;
		isOnAutoCombo_PvP = false;
		isOnBloomEffect = false;
		
		saveUnityQuality = DefineSystem.NGC_UNITY_QUALITY.LOW;
		supportUnityQualitys = SetDefaultSupportUnityQualitys();

		// 툴
		if (ComNGCApp.root != null && ComNGCApp.root.isUseQualityType)
			hwQuality = ComNGCApp.root.qualityType;

		isOnShadow = true;

		isOnVideoPlayOnce = false;

		isOnFriendNotify = true;
		IsOnPushNotify = true;

		isOnTextPlay = true;

		SetUnityQuality(saveUnityQuality);
	}
	#endregion//

	#region 설정값 적용
	/// <summary>
	/// Stores the flag and switches the in-game character's music component if one exists; only
	/// when there is no main-player character does it fall back to the lobby sound. With neither
	/// present only the flag changes.
	/// </summary>
	public void TurnOnBGMSound(bool isOn)
	{
		isOnBGMSound = isOn;
		if (ComBSMainPlayer.root != null && ComBSMainPlayer.root.BSCharacter != null )
		{
			ComBSMainPlayer.root.BSCharacter.comBGMSound.TurnOn( isOn );
		}
		else if (ComLobbySound.root != null)
		{
			ComLobbySound.root.TurnOn( isOn );
		}
	}
	
	/// <summary>
	/// Only stores the flag; nothing here starts or stops effect sounds.
	/// </summary>
	public void TurnOnFXSound(bool isOn) { isOnFXSound = isOn; }
	
	public void TurnOnBloomEffect(bool isOn) { IsOnBloomEffect = isOn; }
	public void TurnOnShadow(bool isOn) { IsOnShadow = isOn; }

	#region Notification
	/// <summary>
	/// Sends the choice to the web server as an environment option request; the local
	/// isOnFriendNotify field is not changed here.
	/// </summary>
	public void TurnOnFriendNotify(bool isOn)
	{
		NGCWCFWebMgr.Instance.Process( new NGCWCFWebEnvironmentOption(isOn), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.ENVIRONMENT_OPTION );
	}

	/// <summary>
	/// Stores the flag, then registers or unregisters push with NPAccountMgr when useWELVIVIK is
	/// on, the same way SetValue does.
	/// </summary>
	public void TurnOnPushNotify(bool isOn)
	{
		IsOnPushNotify = isOn;

		if(ComNGCApp.root.useWELVIVIK)
		{
			if(IsOnPushNotify)
				NPAccountMgr.Instance.TurnOnPush();// Push On
			else
				NPAccountMgr.Instance.TurnOffPush();// Push Off
		}
	}
	#endregion//

	#region Text Play
	public void TurnOnTextPlay(bool isOn)
	{
		IsOnTextPlay = isOn;
	}
	#endregion//

	public void TurnOnVideoPlayOnce(bool isOn)
	{
		IsOnVideoPlayOnce = isOn;
	}
	
	/// <summary>
	/// If the current hardware tier marks this quality as supported (looked up by its offset from
	/// HIGH), the matching Unity level is applied and the choice becomes both saved and selected,
	/// clearing any reservation. Otherwise the level is still applied and selected but only
	/// reserved, leaving saveUnityQuality unchanged until ApplyReservedUnityQuality.
	/// </summary>
	public void SetUnityQuality(DefineSystem.NGC_UNITY_QUALITY unityQuality)
	{
		if (supportUnityQualitys[(int)hwQuality].IsSupportQuality[(int)unityQuality - (int)DefineSystem.NGC_UNITY_QUALITY.HIGH] == true)
		{
			QualitySettings.SetQualityLevel(SelectedUnityQualityID.UnityQualityIDs[(int)unityQuality]);

			saveUnityQuality = unityQuality;
			selectedUnityQuality = unityQuality;
			reservedUnityQuality = DefineSystem.NGC_UNITY_QUALITY.NONE;
		}
		else
		{
			// 지원하지 않는 퀄리티를 강제로 설정했을 경우, 저장시키지 않고 예약만 시킨다
			reservedUnityQuality = unityQuality;
			selectedUnityQuality = unityQuality;
			QualitySettings.SetQualityLevel(SelectedUnityQualityID.UnityQualityIDs[(int)reservedUnityQuality]);
		}
	}
	
	/// <summary>
	/// Re-applies the stored music, shadow and bloom values to the current scene; bloom goes
	/// through the option object held by NGCGameDocument.
	/// </summary>
	public void ApplyOptionValue()
	{
		if ( ComBSMainPlayer.root.BSCharacter != null )
			ComBSMainPlayer.root.BSCharacter.comBGMSound.TurnOn(isOnBGMSound);

		SolriRel.FLLightMgr.Instance.EnableShadow( isOnShadow );

		NGCGameDocument.Instance.Option.SetBloomCamera();
	}

	/// <summary>
	/// Commits a pending reservation: makes it the saved quality, marks it supported for the
	/// current hardware tier so later SetUnityQuality calls apply it directly, and saves. With no
	/// reservation nothing happens.
	/// </summary>
	public void ApplyReservedUnityQuality()
	{
		if (reservedUnityQuality != DefineSystem.NGC_UNITY_QUALITY.NONE)
		{
			saveUnityQuality = reservedUnityQuality;
			supportUnityQualitys[(int)hwQuality].IsSupportQuality[(int)saveUnityQuality - (int)DefineSystem.NGC_UNITY_QUALITY.HIGH] = true;
			SaveOption();
		}
	}
	#endregion//
}
