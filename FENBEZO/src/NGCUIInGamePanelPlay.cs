/*
 * Drives the in-game HUD: the player's HP and awake gauges, the skill, buff and flee cooldown
 * buttons, a layered boss HP bar, story-mode auto-repeat controls, and PvP team, tower and respawn
 * displays. Setup runs in two steps. OnInitializeBeforeActive publishes the instance through the
 * static root and builds the skill button array. OnInitializeAfterActive then fills the player
 * info and switches between PvP and non-PvP elements. Outside PvP, Update animates the boss bar,
 * the story timer and the auto-repeat countdown each frame. The static root is also used by the
 * nested AutoRepeat, ResetCoolTimeAll and the static HUD text helpers, and OnDestroy clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NGCUIInGamePanelPlay : NGCUIInGamePanel
{
	/// <summary>
	/// Pairs an element with a new parent; in PvP, OnInitializeAfterActive moves scrGO under destGO
	/// with zero local position and unit scale.
	/// </summary>
	[Serializable]
	public class PVPResPos
	{
		public GameObject scrGO;

		public GameObject destGO;
	}

	[Serializable]
	public class PVPElems
	{
		/// <summary>
		/// Widget for the local player; it is kept apart from the other-player slots in
		/// pvpUIComChaInfos.
		/// </summary>
		public NGCUIPvPUserInfos pvpUIComChaInfosMine;

		/// <summary>
		/// Widgets for the other players, indexed by the value GetPosFromSlotIdxOnPvP returns.
		/// </summary>
		public NGCUIPvPUserInfos[] pvpUIComChaInfos = new NGCUIPvPUserInfos[5];

		public NGCUIPvPTowerHP pvpUIComTower;

		public PsdLayerSpriteFont pvpUILabelMainRespawnTime;

		/// <summary>
		/// Shown in PvP and hidden by HidePvPUI in other modes.
		/// </summary>
		public GameObject[] pvpUIOn;

		/// <summary>
		/// Hidden in PvP; nothing in this class changes these outside PvP.
		/// </summary>
		public GameObject[] pvpUIOff;

		public NGCUIInGamePanelPlay.PVPResPos[] pvpUIResPos;

		public NGCUIFieldInfo pvpFieldInfo;

		public PsdLayerSpriteFont timerLabel;

		public PsdLayerSpriteFont warnningTimerLabel;

		public GameObject warnningTimerGO;

		public GameObject timeOverDirection;

		public GameObject startDirection;

		public GameObject respawnRoot;

		/// <summary>
		/// SetBaseOtherPlayerInfoOnPvP fills this with the widget index under each player's UID;
		/// the per-player PvP updaters read it with their slotIdx argument.
		/// </summary>
		public int[] pvpSaveUIPosFromSlotIdx = new int[6];
	}

	/// <summary>
	/// Story-map auto-repeat widget; play and wait toggle the two buttons and the global
	/// IsOnAutoStartStoryMap option, and do nothing while inactive.
	/// </summary>
	[Serializable]
	public class AutoRepeat
	{
		public GameObject root;

		public UISprite button_play;

		public UISprite button_wait;

		public UILabel time;

		public GameObject warningRoot;

		public UILabel warningLabel;

		private bool IteminvenIsFull;

		private bool summonInvenIsFull;

		private bool isActive;

		public bool IsActive
		{
			get
			{
				return this.isActive;
			}
		}

		/// <summary>
		/// Calls play afterwards, so activating turns the auto-start option on at once;
		/// deactivating hides the root, and play returns early.
		/// </summary>
		public void setActive(bool isActive_)
		{
			this.isActive = isActive_;
			this.root.SetActive(isActive_);
			this.play();
		}

		public void play()
		{
			if (!this.IsActive)
			{
				return;
			}
			this.button_play.gameObject.SetActive(false);
			this.button_wait.gameObject.SetActive(true);
			NGCGameDocument.Instance.Option.IsOnAutoStartStoryMap = true;
		}

		public void wait()
		{
			if (!this.IsActive)
			{
				return;
			}
			this.button_play.gameObject.SetActive(true);
			this.button_wait.gameObject.SetActive(false);
			NGCGameDocument.Instance.Option.IsOnAutoStartStoryMap = false;
		}

		/// <summary>
		/// Runs every frame from Update. When the remaining auto-start time check returns false, it
		/// calls root.SetAutoRepeat to re-check inventory and whether repeat stays active. The
		/// label always comes from GetAutoStartRemainingTime.
		/// </summary>
		public void update()
		{
			if (!this.IsActive)
			{
				return;
			}
			int hour;
			int minute;
			int second;
			if (!NGCCharacterMgr.Instance.checkAutoStartRemainingTime(out hour, out minute, out second))
			{
				hour = 0;
				minute = 0;
				second = 0;
				NGCUIInGamePanelPlay.root.SetAutoRepeat();
			}
			TimeSpan autoStartRemainingTime = NGCCharacterMgr.Instance.GetAutoStartRemainingTime();
			this.time.text = DefineNGCGamePlay.TO_TEXT_TIME(autoStartRemainingTime);
		}

		/// <summary>
		/// The flags reset on each call. An inventory counts as full when its empty slots minus the
		/// map's invenSpaceCount is zero or less; for example, 5 empty slots with a space count of
		/// 5 gives 0, so it is full. The summon message overwrites the item message, and if both
		/// are full the combined message replaces both.
		/// </summary>
		public void CheckInvenStorage()
		{
			this.warningRoot.SetActive(false);
			this.IteminvenIsFull = false;
			if (NGCCharacterMgr.Instance.ChaInven.EmptySlotCount - NGCDataMgr.Instance.DataVar.dataMap.invenSpaceCount <= 0)
			{
				this.IteminvenIsFull = true;
				this.warningRoot.SetActive(true);
				this.warningLabel.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Ingame_AutoStart_NotEnough_Inventory);
			}
			this.summonInvenIsFull = false;
			if (NGCCharacterMgr.Instance.ChaInvenSummon.EmptySlotCount - NGCDataMgr.Instance.DataVar.dataMap.invenSpaceCount <= 0)
			{
				this.summonInvenIsFull = true;
				this.warningRoot.SetActive(true);
				this.warningLabel.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Ingame_AutoStart_NotEnough_Summons);
			}
			if (this.IteminvenIsFull && this.summonInvenIsFull)
			{
				this.warningLabel.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.Ingame_AutoStart_NotEnough_Both);
			}
		}
	}

	/// <summary>
	/// Lets tutorial or auto-combo logic show or hide skill-related buttons by their SKILL_BTN_LIST
	/// index.
	/// </summary>
	[Serializable]
	public class TutorialDisabledBtn
	{
		public GameObject[] buttons;

		private bool initialization;

		/// <summary>
		/// In TUTORIAL or STORY mode, init leaves the buttons as they are and enables later
		/// setActive calls. In any other mode it hides the first six buttons, so buttons needs at
		/// least six entries, and later calls take effect only when forced.
		/// </summary>
		public void init()
		{
			this.initialization = false;
			if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.TUTORIAL || NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY)
			{
				this.initialization = true;
				return;
			}
			for (int i = 0; i < 6; i++)
			{
				this.buttons[i].SetActive(false);
			}
		}

		/// <summary>
		/// The enum value is cast straight to an array index.
		/// </summary>
		public void setActive(DefineTutorial.SKILL_BTN_LIST skillBtnType_, bool isActive_, bool isForce = false)
		{
			if (this.initialization || isForce)
			{
				this.buttons[(int)skillBtnType_].SetActive(isActive_);
			}
		}
	}

	public UISprite playerHPBarImg;

	public UISprite playerFaceImg;

	public UISprite playerAwakeFaceImg;

	public TweenAlpha playerAwakeFaceAni;

	public UISprite playerAwakeLightImg;

	public TweenAlpha playerAwakeLightAni;

	public UICERGaugebarAwake playerAwakeGauge;

	public UILabel playerLevelLab;

	public UILabel playerHPLab;

	public UILabel playerAwakeLab;

	/// <summary>
	/// Holds the jewel count as text, set in SetPlayerInfo; it is a string, not a label.
	/// </summary>
	[HideInInspector]
	public string playerCashLab;

	/// <summary>
	/// Reset to "0" by SetPlayerInfo.
	/// </summary>
	[HideInInspector]
	public string playerDropItemCnt;

	public GameObject awakeBtnRoot;

	public UICERCooltimeButton fleeBtn;

	public UICERCooltimeButton skill1Btn;

	public UICERCooltimeButton skill2Btn;

	public UICERCooltimeButton buffBtn;

	public GameObject getItemInfoRoot;

	public UILabel getItemInfoLab;

	public GameObject bossRoot;

	public GameObject bossAppearEffect;

	/// <summary>
	/// Sprite names cycled for successive boss HP bars in UpdateBossHP; this must not be empty
	/// while the boss bar is shown, because its count is used as a modulus.
	/// </summary>
	public List<string> bossHPBarImgNameList;

	/// <summary>
	/// Sprite names for the trailing follow bar, cycled the same way as bossHPBarImgNameList.
	/// </summary>
	public List<string> bossFollowHPBarImgNameList;

	public UISprite bossHPBarTop;

	public UISprite bossHPBarMiddle;

	public UISprite bossHPBarBottom;

	public UILabel bossHPCount;

	public UILabel bossName;

	/// <summary>
	/// Boss HP state set by ShowBoss and SetBossHP and read each frame by UpdateBossHP.
	/// </summary>
	private int bossMaxHP;

	private int bossCurHP;

	/// <summary>
	/// Lagging HP value that UpdateBossHP drains toward bossCurHP, giving the trailing-damage
	/// layer; it is never below bossCurHP after an update.
	/// </summary>
	private int bossFollowHP;

	/// <summary>
	/// HP held by one bar layer. It is used as a divisor, so it must be non-zero while the boss
	/// root is active.
	/// </summary>
	private int bossSeparatedHP;

	public NGCUIBtnPlayBuff playBuff;

	public NGCUIBtnPlayBuff playBuffPvP;

	public GameObject hpDanger;

	public ComBSUIPathGuide pathGuide;

	public GameObject cashBuffIcon;

	private NGCUIInGameCashBuffIconMgr cashBuffIconMgr;

	public GameObject autoButton;

	public GameObject manualButton;

	public UILabel timerLabel;

	public UILabel worldBossTimerLabel;

	/// <summary>
	/// Set in OnInitializeBeforeActive and cleared in OnDestroy; static callers reach the live
	/// panel through it.
	/// </summary>
	public static NGCUIInGamePanelPlay root;

	public NGCUIInGamePanelPlay.AutoRepeat autoRepeat;

	public NGCUIInGamePanelPlay.TutorialDisabledBtn tutorialDisabledBtn;

	public NGCUIInGamePanelPlay.TutorialDisabledBtn autoComboDisabledBtn;

	public UILabel storyMapIDLabel;

	public GameObject storyNspecialModeRoot;

	public GameObject defenseModeRoot;

	public GameObject worldbossModeRoot;

	public GameObject tutorialModeRoot;

	public TweenFillAmount[] activeAutoSkill;

	public GameObject[] activeSkillCombo_1;

	public GameObject[] activeSkillCombo_2;

	/// <summary>
	/// Built from skill1Btn and skill2Btn, so positions 0 and 1 are the only valid pos values for
	/// the cooldown methods.
	/// </summary>
	private UICERCooltimeButton[] skillBtns;

	public NGCUIInGamePanelPlay.PVPElems pvpElems;

	public GameObject playMessageGO;

	public UIButton optionBtn;

	public GameObject tutorialMask;

	public UITexture tutorialTextureLayout_TopLeft;

	public UITexture tutorialTextureLayout_BottomRight;

	/// <summary>
	/// Creates the manager on first access around the cashBuffIcon object and returns the same
	/// instance after that.
	/// </summary>
	public NGCUIInGameCashBuffIconMgr CashBuffIconMgr
	{
		get
		{
			if (this.cashBuffIconMgr == null)
			{
				this.cashBuffIconMgr = new NGCUIInGameCashBuffIconMgr(this.cashBuffIcon);
			}
			return this.cashBuffIconMgr;
		}
	}

	/// <summary>
	/// Sets root before anything else so later calls that go through it find this panel.
	/// activeAutoSkill needs at least two entries.
	/// </summary>
	public override bool OnInitializeBeforeActive()
	{
		this.hpDanger.SetActive(false);
		NGCUIInGamePanelPlay.root = this;
		this.bossRoot.SetActive(false);
		this.playerAwakeGauge.Initialize();
		this.skillBtns = new UICERCooltimeButton[2];
		this.skillBtns[0] = this.skill1Btn;
		this.skillBtns[1] = this.skill2Btn;
		this.SetInGameMode();
		this.activeAutoSkill[0].gameObject.SetActive(false);
		this.activeAutoSkill[1].gameObject.SetActive(false);
		return true;
	}

	/// <summary>
	/// Returns false and skips the rest of setup when SetPlayerInfo fails, which happens when the
	/// character or any of its three skill links is missing.
	/// </summary>
	public override bool OnInitializeAfterActive()
	{
		if (!this.SetPlayerInfo())
		{
			return false;
		}
		this.ShowBoss(false);
		this.SetAutoRepeat();
		this.tutorialDisabledBtn.init();
		this.autoComboDisabledBtn.init();
		if (this.CashBuffIconMgr != null)
		{
			this.CashBuffIconMgr.createIcons(NGCGameDocument.Instance.PlayMode);
		}
		this.playAwakeFaceImgaeAnimation(false, 0f);
		if (this.pvpElems.pvpFieldInfo != null)
		{
			this.pvpElems.pvpFieldInfo.gameObject.SetActive(false);
		}
		if (DefineNGCGamePlay.IS_PVP())
		{
			this.playMessageGO.gameObject.SetActive(false);
			this.SetBaseOtherPlayerInfoOnPvP();
			this.SetBaseInfoTowerOnPvP();
			// Null entries are skipped in both lists.
			GameObject[] pvpUIOn = this.pvpElems.pvpUIOn;
			for (int i = 0; i < pvpUIOn.Length; i++)
			{
				GameObject uiOn = pvpUIOn[i];
				if (uiOn != null)
				{
					uiOn.SetActive(true);
				}
			}
			GameObject[] pvpUIOff = this.pvpElems.pvpUIOff;
			for (int j = 0; j < pvpUIOff.Length; j++)
			{
				GameObject uiOff = pvpUIOff[j];
				if (uiOff != null)
				{
					uiOff.SetActive(false);
				}
			}
			// Moves each listed element under its PvP position and resets its local placement.
			NGCUIInGamePanelPlay.PVPResPos[] pvpUIResPos = this.pvpElems.pvpUIResPos;
			for (int k = 0; k < pvpUIResPos.Length; k++)
			{
				NGCUIInGamePanelPlay.PVPResPos pVPResPos = pvpUIResPos[k];
				pVPResPos.scrGO.transform.parent = pVPResPos.destGO.transform;
				pVPResPos.scrGO.transform.localPosition = Vector3.zero;
				pVPResPos.scrGO.transform.localScale = Vector3.one;
			}
			this.pvpElems.warnningTimerGO.SetActive(false);
		}
		else
		{
			this.playMessageGO.gameObject.SetActive(true);
			this.HidePvPUI();
		}
		// These run in every mode: the option button starts disabled and the tutorial overlays
		// start hidden.
		this.optionBtn.isEnabled = false;
		this.tutorialMask.SetActive(false);
		this.tutorialTextureLayout_TopLeft.gameObject.SetActive(false);
		this.tutorialTextureLayout_BottomRight.gameObject.SetActive(false);
		return true;
	}

	/// <summary>
	/// Shows one mode root and hides the others; a null root is skipped. STORY and SPECIAL share
	/// storyNspecialModeRoot and both write storyMapIDLabel. Any mode not listed, such as PvP,
	/// leaves the roots as they are.
	/// </summary>
	private void SetInGameMode()
	{
		if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY)
		{
			if (this.storyNspecialModeRoot != null)
			{
				this.storyNspecialModeRoot.SetActive(true);
			}
			if (this.defenseModeRoot != null)
			{
				this.defenseModeRoot.SetActive(false);
			}
			if (this.worldbossModeRoot != null)
			{
				this.worldbossModeRoot.SetActive(false);
			}
			this.SetStoryModeMapIDText();
		}
		else if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.SPECIAL)
		{
			if (this.storyNspecialModeRoot != null)
			{
				this.storyNspecialModeRoot.SetActive(true);
			}
			if (this.defenseModeRoot != null)
			{
				this.defenseModeRoot.SetActive(false);
			}
			if (this.worldbossModeRoot != null)
			{
				this.worldbossModeRoot.SetActive(false);
			}
			this.SetSpecialModeRemainingTimeText();
		}
		else if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.DEFENSE)
		{
			if (this.storyNspecialModeRoot != null)
			{
				this.storyNspecialModeRoot.SetActive(false);
			}
			if (this.defenseModeRoot != null)
			{
				this.defenseModeRoot.SetActive(true);
			}
			if (this.worldbossModeRoot != null)
			{
				this.worldbossModeRoot.SetActive(false);
			}
		}
		else if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.WORLD_BOSS)
		{
			if (this.storyNspecialModeRoot != null)
			{
				this.storyNspecialModeRoot.SetActive(false);
			}
			if (this.defenseModeRoot != null)
			{
				this.defenseModeRoot.SetActive(false);
			}
			if (this.worldbossModeRoot != null)
			{
				this.worldbossModeRoot.SetActive(true);
			}
		}
		else if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.TUTORIAL)
		{
			if (this.storyNspecialModeRoot != null)
			{
				this.storyNspecialModeRoot.SetActive(false);
			}
			if (this.defenseModeRoot != null)
			{
				this.defenseModeRoot.SetActive(false);
			}
			if (this.worldbossModeRoot != null)
			{
				this.worldbossModeRoot.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Only runs when the map manager is initialized. It formats the selected map as
	/// "SubType-StageNo", for example SubType 3 and StageNo 7 give "3-7", and inserts that into
	/// localized text.
	/// </summary>
	private void SetStoryModeMapIDText()
	{
		if (NGCMapMgr.Instance.IsInit)
		{
			this.storyMapIDLabel.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Storymode_Stage_Number, new object[]
			{
				string.Format("{0}-{1}", NGCMapMgr.Instance.GetSelStoryMap().SubType, NGCMapMgr.Instance.GetSelStoryMap().StageNo)
			});
		}
	}

	private void SetSpecialModeRemainingTimeText()
	{
		if (NGCMapMgr.Instance.IsInit)
		{
			this.storyMapIDLabel.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.SpecialDungeon_Time, new object[0]);
		}
	}

	/// <summary>
	/// Returns false if the main player's character or any selected skill link is missing. Values
	/// set before that point stay set. The awake face sprite name comes from the normal icon name
	/// with every "1" replaced by "2". On success it shows the manual button, hides the auto button
	/// and turns auto hunt off.
	/// </summary>
	public bool SetPlayerInfo()
	{
		ComBSCharacter bSCharacter = ComBSMainPlayer.root.BSCharacter;
		if (bSCharacter == null)
		{
			return false;
		}
		if (bSCharacter != null)
		{
			this.playerHPBarImg.fillAmount = (float)bSCharacter.curHitPoint / (float)bSCharacter.maxHitPoint;
		}
		this.SetPlayerHP(bSCharacter.curHitPoint, bSCharacter.maxHitPoint);
		this.playerFaceImg.spriteName = NGCCharacterMgr.Instance.ChaInfo.DBCharacter.ICON_NAME;
		if (this.playerAwakeFaceImg != null)
		{
			this.playerAwakeFaceImg.spriteName = NGCCharacterMgr.Instance.ChaInfo.DBCharacter.ICON_NAME.Replace("1", "2");
		}
		this.playerLevelLab.text = NGCCharacterMgr.Instance.ChaInfo.Level.ToString();
		this.playerCashLab = NGCCharacterMgr.Instance.Jewel.ToString();
		this.playerDropItemCnt = "0";
		BSSkillLink selectBuffSkillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectBuffSkillLink();
		if (selectBuffSkillLink == null)
		{
			return false;
		}
		this.buffBtn.SetValue(selectBuffSkillLink.DBSkillLink.Icon_File_Name, selectBuffSkillLink.LastSkillLinkItem.GetLastCoolTime());
		selectBuffSkillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(0);
		if (selectBuffSkillLink == null)
		{
			return false;
		}
		this.skill1Btn.SetValue(selectBuffSkillLink.DBSkillLink.Icon_File_Name, selectBuffSkillLink.LastSkillLinkItem.GetLastCoolTime());
		selectBuffSkillLink = NGCCharacterMgr.Instance.ChaSkillTree.GetSelectActiveSkillLink(1);
		if (selectBuffSkillLink == null)
		{
			return false;
		}
		this.skill2Btn.SetValue(selectBuffSkillLink.DBSkillLink.Icon_File_Name, selectBuffSkillLink.LastSkillLinkItem.GetLastCoolTime());
		if (bSCharacter.IsAwake)
		{
			this.ShowAwakeBtn(true);
			this.SetAwakeAmount(1f);
		}
		else
		{
			this.ShowAwakeBtn(false);
			if (ComBSMainPlayer.root.BSCharacter != null)
			{
				this.SetAwakeAmount(ComBSMainPlayer.root.BSCharacter.ChaAwake.BloodAmount);
			}
		}
		// Reached through the static root, which OnInitializeBeforeActive has already pointed at
		// this panel.
		NGCUIInGamePanelPlay.root.autoButton.SetActive(false);
		NGCUIInGamePanelPlay.root.manualButton.SetActive(true);
		bSCharacter.AutoHunt.IsActive = false;
		return true;
	}

	public void UpdatePlayerLabel()
	{
		this.playerLevelLab.text = NGCCharacterMgr.Instance.ChaInfo.Level.ToString();
	}

	public void SetPlayerFace(string imgName)
	{
		this.playerFaceImg.spriteName = imgName;
	}

	/// <summary>
	/// The bar fill uses the raw values; only the label clamps curHP to the range 0 to maxHP. For
	/// example, -20 of 500 shows "0/500" and 600 of 500 shows "500/500".
	/// </summary>
	public void SetPlayerHP(int curHP, int maxHP)
	{
		this.playerHPBarImg.fillAmount = (float)curHP / (float)maxHP;
		if (curHP < 0)
		{
			curHP = Mathf.Max(curHP, 0);
		}
		else if (curHP >= maxHP)
		{
			curHP = Mathf.Min(curHP, maxHP);
		}
		this.playerHPLab.text = string.Format("{0}/{1}", curHP.ToString(), maxHP.ToString());
	}

	/// <summary>
	/// Resets the follow HP to the current HP so no trailing layer shows at first. In STORY mode
	/// with a positive spawnNotice, it plays the appear effect and shows the bar after hpAppearTime
	/// seconds through Invoke; otherwise it shows the bar at once.
	/// </summary>
	public void ShowBoss(string bossName_, int curHP, int maxHP, int separatedHP, int spawnNotice)
	{
		this.bossCurHP = curHP;
		this.bossMaxHP = maxHP;
		this.bossFollowHP = curHP;
		this.bossSeparatedHP = separatedHP;
		if (this.bossHPCount != null)
		{
			this.bossHPCount.text = string.Format("{0}/{1}", this.bossCurHP, this.bossMaxHP);
		}
		if (this.bossName != null)
		{
			this.bossName.text = bossName_;
		}
		if (NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY)
		{
			if (spawnNotice > 0)
			{
				base.Invoke("OnShowBoss", NGCDataMgr.Instance.DataVar.inGame.hpAppearTime);
				this.ShowBossEffect(true);
			}
			else
			{
				this.ShowBoss(true);
			}
		}
		else
		{
			this.ShowBoss(true);
		}
		this.SetBossHP(curHP, maxHP);
	}

	/// <summary>
	/// The follow value is only raised here, when the boss heals. Damage leaves it higher so
	/// UpdateBossHP can drain it down.
	/// </summary>
	public void SetBossHP(int curHP, int maxHP)
	{
		this.bossCurHP = curHP;
		this.bossMaxHP = maxHP;
		if (this.bossFollowHP < curHP)
		{
			this.bossFollowHP = curHP;
		}
		this.bossHPCount.text = string.Format("{0}/{1}", this.bossCurHP, this.bossMaxHP);
	}

	/// <summary>
	/// Invoked by name from ShowBoss, so renaming it breaks the delayed show.
	/// </summary>
	public void OnShowBoss()
	{
		this.ShowBoss(true);
	}

	public void OffShowBoss()
	{
		this.ShowBoss(false);
	}

	public void ShowBoss(bool isShow)
	{
		this.bossRoot.gameObject.SetActive(isShow);
	}

	public void ShowBossEffect(bool isShow)
	{
		this.bossAppearEffect.gameObject.SetActive(isShow);
	}

	/// <summary>
	/// Called at setup and when the auto-repeat countdown ends. It checks inventory first, then
	/// turns repeat on only when the story-repeat flag is set and the mode is STORY; otherwise it
	/// turns the option and widget off.
	/// </summary>
	public void SetAutoRepeat()
	{
		this.autoRepeat.CheckInvenStorage();
		if (NGCCharacterMgr.Instance.StoryMapRepeat && NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY)
		{
			NGCGameDocument.Instance.Option.IsOnAutoStartStoryMap = true;
			if (this.autoRepeat != null)
			{
				this.autoRepeat.setActive(true);
			}
		}
		else
		{
			NGCGameDocument.Instance.Option.IsOnAutoStartStoryMap = false;
			if (this.autoRepeat != null)
			{
				this.autoRepeat.setActive(false);
			}
		}
	}

	/// <summary>
	/// The label updates only in STORY mode while the game is not stopped.
	/// </summary>
	public void UpdateTimer()
	{
		if (!NGCInGameStoryModeMgr.Instance.InGame.IsGameStop && NGCGameDocument.Instance.PlayMode == NGCGameDocument.PLAY_MODE.STORY)
		{
			this.timerLabel.text = NGCInGameStoryModeMgr.Instance.InGame.playTime();
		}
	}

	/// <summary>
	/// Draws the boss HP as stacked bars of bossSeparatedHP each. The top sprite shows the bar
	/// being drained, the middle shows the trailing follow layer, and the bottom shows the next
	/// full bar.
	/// </summary>
	public void UpdateBossHP()
	{
		if (this.bossRoot.gameObject.activeSelf)
		{
			// The bar count is max divided by separated, rounded up, and capped at 99; for
			// example, 2500 / 1000 gives 3 bars.
			int barCount = this.bossMaxHP / this.bossSeparatedHP;
			if (this.bossMaxHP % this.bossSeparatedHP > 0)
			{
				barCount++;
			}
			if (barCount >= 99)
			{
				barCount = 99;
			}
			// Each frame the follow HP drops by maxHP * hpFollowVelocityRate * deltaTime, but
			// never below the current HP.
			float followSpeed = (float)this.bossMaxHP * NGCDataMgr.Instance.DataVar.inGame.hpFollowVelocityRate;
			this.bossFollowHP -= (int)(Time.deltaTime * followSpeed);
			if (this.bossFollowHP < this.bossCurHP)
			{
				this.bossFollowHP = this.bossCurHP;
			}
			// curBarNo is the 1-based bar being depleted. For example, with max 2500, separated
			// 1000 and current 1800, lost is 700, so (700-1)/1000+1 gives bar 1.
			int lostHP = this.bossMaxHP - this.bossCurHP;
			int imgCount = this.bossHPBarImgNameList.Count;
			int curBarNo = Mathf.Max(0, lostHP - 1) / this.bossSeparatedHP + 1;
			// Image numbers cycle 1..imgCount; a remainder of 0 maps to imgCount, and the next
			// image wraps back to 1.
			int curCyclePos = curBarNo % imgCount;
			int curImgNo = curCyclePos;
			if (curCyclePos == 0)
			{
				curImgNo = imgCount;
			}
			int nextImgNo = curImgNo + 1;
			if (nextImgNo > imgCount)
			{
				nextImgNo = 1;
			}
			// The last bar may be shorter; with max 2500, bar 3 holds 2500 - 2*1000 = 500.
			int curBarSize = this.bossSeparatedHP;
			if (this.bossMaxHP < curBarNo * this.bossSeparatedHP)
			{
				curBarSize = this.bossMaxHP - (curBarNo - 1) * this.bossSeparatedHP;
			}
			// With lost 700 in a bar of 1000, the fill is 1 - (699%1000+1)/1000 = 0.3, which
			// matches the 300 HP left in bar 1.
			float curFill = 1f - (float)(Mathf.Max(0, lostHP - 1) % this.bossSeparatedHP + 1) / (float)curBarSize;
			// Repeats the same bar, image and fill math for the follow HP, using the follow sprite
			// list.
			int followLostHP = this.bossMaxHP - this.bossFollowHP;
			int followImgCount = this.bossFollowHPBarImgNameList.Count;
			int followBarNo = Mathf.Max(0, followLostHP - 1) / this.bossSeparatedHP + 1;
			int followCyclePos = followBarNo % followImgCount;
			int followImgNo = followCyclePos;
			if (followCyclePos == 0)
			{
				followImgNo = followImgCount;
			}
			int followNextImgNo = followImgNo + 1;
			if (followNextImgNo > followImgCount)
			{
				followNextImgNo = 1;
			}
			int followBarSize = this.bossSeparatedHP;
			if (this.bossMaxHP < followBarNo * this.bossSeparatedHP)
			{
				followBarSize = this.bossMaxHP - (followBarNo - 1) * this.bossSeparatedHP;
			}
			float followFill = 1f - (float)(Mathf.Max(0, followLostHP - 1) % this.bossSeparatedHP + 1) / (float)followBarSize;
			string topSprite = string.Empty;
			string middleSprite = string.Empty;
			string bottomSprite = string.Empty;
			float topFill = 0f;
			float middleFill = 0f;
			float bottomFill = 0f;
			// If the current HP has moved into a later bar than the follow HP, the current bar
			// goes in the middle so the trailing follow layer draws on top. Otherwise the current
			// bar is on top and the follow layer sits under it.
			for (int i = 0; i < imgCount; i++)
			{
				if (i + 1 == curImgNo)
				{
					if (curBarNo > followBarNo)
					{
						middleSprite = this.bossHPBarImgNameList[i];
						middleFill = curFill;
					}
					else
					{
						topSprite = this.bossHPBarImgNameList[i];
						topFill = curFill;
					}
				}
				else if (i + 1 == nextImgNo && curBarNo < barCount)
				{
					bottomSprite = this.bossHPBarImgNameList[i];
					bottomFill = 1f;
				}
			}
			for (int j = 0; j < followImgCount; j++)
			{
				if (j + 1 == followImgNo)
				{
					if (curBarNo > followBarNo)
					{
						topSprite = this.bossFollowHPBarImgNameList[j];
						topFill = followFill;
					}
					else
					{
						middleSprite = this.bossFollowHPBarImgNameList[j];
						middleFill = followFill;
					}
				}
			}
			this.bossHPBarTop.spriteName = topSprite;
			this.bossHPBarTop.fillAmount = topFill;
			this.bossHPBarMiddle.spriteName = middleSprite;
			this.bossHPBarMiddle.fillAmount = middleFill;
			this.bossHPBarBottom.spriteName = bottomSprite;
			this.bossHPBarBottom.fillAmount = bottomFill;
			// The bar hides once the last bar is reached and the follow HP has drained to zero.
			if (curBarNo >= barCount && this.bossFollowHP <= 0)
			{
				this.ShowBoss(false);
			}
		}
	}

	/// <summary>
	/// The face animation starts only outside PvP and only when showing.
	/// </summary>
	public void ShowAwakeBtn(bool isShow)
	{
		if (!DefineNGCGamePlay.IS_PVP() && isShow)
		{
			this.playAwakeFaceImgaeAnimation(true, 0f);
		}
		this.awakeBtnRoot.SetActive(isShow);
	}

	private void OnDestroy()
	{
		NGCUIInGamePanelPlay.root = null;
	}

	/// <summary>
	/// Does nothing if any of the four awake visuals is unset. It resets both tweens, enables them
	/// only when playing, and sets the face alpha to setAlpha_; stopping also hides the light.
	/// StartAwake passes alpha 1 to keep the face visible without tweens, and EndAwake passes 0.
	/// </summary>
	public void playAwakeFaceImgaeAnimation(bool isPlay_, float setAlpha_ = 0f)
	{
		if (this.playerAwakeFaceImg == null || this.playerAwakeFaceAni == null || this.playerAwakeLightImg == null || this.playerAwakeLightAni == null)
		{
			return;
		}
		this.playerAwakeFaceAni.Reset();
		this.playerAwakeFaceAni.enabled = isPlay_;
		this.playerAwakeLightAni.Reset();
		this.playerAwakeLightAni.enabled = isPlay_;
		this.playerAwakeFaceImg.color = new Color(1f, 1f, 1f, setAlpha_);
		if (!isPlay_)
		{
			this.playerAwakeLightImg.color = new Color(1f, 1f, 1f, 0f);
		}
	}

	public void ShowControlView(bool isShow)
	{
	}

	public void SetSkillCoolTime(int pos, float coolTime)
	{
		this.skillBtns[pos].cooltime = coolTime;
	}

	/// <summary>
	/// Play starts only for a positive cooldown.
	/// </summary>
	public void PlaySkillCoolTime(int pos, float coolTime)
	{
		this.skillBtns[pos].cooltime = coolTime;
		if (this.skillBtns[pos].cooltime > 0f)
		{
			this.skillBtns[pos].Play();
		}
	}

	/// <summary>
	/// Resets the two skill buttons, the buff button and the flee button. It then hides the six
	/// auto-combo buttons; because isForce is false, that only has an effect when the mode allowed
	/// it at init. activeSkillCombo_2 is indexed by activeSkillCombo_1's length, so it must be at
	/// least as long.
	/// </summary>
	public void ResetCoolTimeAll()
	{
		UICERCooltimeButton[] array = this.skillBtns;
		for (int i = 0; i < array.Length; i++)
		{
			UICERCooltimeButton uICERCooltimeButton = array[i];
			uICERCooltimeButton.Reset();
		}
		this.buffBtn.Reset();
		this.fleeBtn.Reset();
		for (int j = 0; j < 6; j++)
		{
			NGCUIInGamePanelPlay.root.autoComboDisabledBtn.setActive((DefineTutorial.SKILL_BTN_LIST)j, false, false);
		}
		for (int k = 0; k < NGCUIInGamePanelPlay.root.activeSkillCombo_1.Length; k++)
		{
			NGCUIInGamePanelPlay.root.activeSkillCombo_1[k].SetActive(false);
			NGCUIInGamePanelPlay.root.activeSkillCombo_2[k].SetActive(false);
		}
		NGCUIInGamePanelPlay.root.activeAutoSkill[0].gameObject.SetActive(false);
		NGCUIInGamePanelPlay.root.activeAutoSkill[1].gameObject.SetActive(false);
	}

	public void ResetCoolTimeBuff()
	{
		this.buffBtn.Reset();
	}

	public void PlayBuffCoolTime(float coolTime)
	{
		this.buffBtn.cooltime = coolTime;
		if (this.buffBtn.cooltime > 0f)
		{
			this.buffBtn.Play();
		}
	}

	public void PlayFleeCoolTime(float coolTime)
	{
		this.fleeBtn.cooltime = coolTime;
		if (this.fleeBtn.cooltime > 0f)
		{
			this.fleeBtn.Play();
		}
	}

	/// <summary>
	/// In PvP only the local player's widget is updated. Otherwise the percent is truncated and
	/// clamped: 0.456 shows "45%" and 1.2 shows "100%".
	/// </summary>
	public void SetAwakeAmount(float amount)
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			this.pvpElems.pvpUIComChaInfosMine.SetAwakeAmount(amount);
		}
		else
		{
			this.playerAwakeGauge.SetAmount(amount);
			int awakePercent = (int)(amount * 100f);
			if (awakePercent >= 100)
			{
				awakePercent = 100;
			}
			if (awakePercent <= 0)
			{
				awakePercent = 0;
			}
			this.playerAwakeLab.text = string.Format("{0}%", awakePercent);
		}
	}

	public void StartAwake()
	{
		this.playAwakeFaceImgaeAnimation(false, 1f);
		this.playerAwakeGauge.StartAwake();
	}

	public void EndAwake()
	{
		this.playAwakeFaceImgaeAnimation(false, 0f);
		this.playerAwakeGauge.EndAwake();
	}

	/// <summary>
	/// While auto hunt is active, releasing the button first releases the link attack. The action
	/// is then queued if the character is neither moving nor idle, or applied at once if it is. The
	/// press or release is always forwarded to quick slot 0. EvClickSkill2 and EvClickAttack follow
	/// the same pattern with their own action and input.
	/// </summary>
	public void EvClickSkill1(bool isPress)
	{
		if (ComBSMainPlayer.root.BSCharacter.AutoHunt != null && ComBSMainPlayer.root.BSCharacter.AutoHunt.IsActive)
		{
			if (!isPress)
			{
				BSControlMgr.Instance.CtrlLinkAttack.InputUp(true);
			}
			if (!ComBSMainPlayer.root.BSCharacter.IsMoveOrIdleState())
			{
				ComBSMainPlayer.root.BSCharacter.AutoHunt.SetReservedInputAction(ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_1, isPress);
			}
			else
			{
				ComBSMainPlayer.root.BSCharacter.AutoHunt.InputAction(ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_1, isPress);
			}
		}
		if (isPress)
		{
			BSControlMgr.Instance.InputActiveQuickDown(0, true);
		}
		else
		{
			BSControlMgr.Instance.InputActiveQuickUp(0, true);
		}
	}

	public void EvClickSkill2(bool isPress)
	{
		if (ComBSMainPlayer.root.BSCharacter.AutoHunt != null && ComBSMainPlayer.root.BSCharacter.AutoHunt.IsActive)
		{
			if (!isPress)
			{
				BSControlMgr.Instance.CtrlLinkAttack.InputUp(true);
			}
			if (!ComBSMainPlayer.root.BSCharacter.IsMoveOrIdleState())
			{
				ComBSMainPlayer.root.BSCharacter.AutoHunt.SetReservedInputAction(ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_2, isPress);
			}
			else
			{
				ComBSMainPlayer.root.BSCharacter.AutoHunt.InputAction(ZENREROAutoHunt.INPUT_ACTION.ACTIVE_SKILL_2, isPress);
			}
		}
		if (isPress)
		{
			BSControlMgr.Instance.InputActiveQuickDown(1, true);
		}
		else
		{
			BSControlMgr.Instance.InputActiveQuickUp(1, true);
		}
	}

	public void EvClickAttack(bool isPress)
	{
		if (ComBSMainPlayer.root.BSCharacter.AutoHunt != null && ComBSMainPlayer.root.BSCharacter.AutoHunt.IsActive)
		{
			if (!isPress)
			{
				BSControlMgr.Instance.CtrlLinkAttack.InputUp(true);
			}
			if (!ComBSMainPlayer.root.BSCharacter.IsMoveOrIdleState())
			{
				ComBSMainPlayer.root.BSCharacter.AutoHunt.SetReservedInputAction(ZENREROAutoHunt.INPUT_ACTION.GEN_ATTACK, isPress);
			}
			else
			{
				ComBSMainPlayer.root.BSCharacter.AutoHunt.InputAction(ZENREROAutoHunt.INPUT_ACTION.GEN_ATTACK, isPress);
			}
		}
		if (isPress)
		{
			BSControlMgr.Instance.InputNormalAttackDown(true);
		}
		else
		{
			BSControlMgr.Instance.InputNormalAttackUp(true);
		}
	}

	/// <summary>
	/// Only presses are handled. In PvP, the buff input goes through only when the scene's USE_BUFF
	/// control-state check returns false.
	/// </summary>
	public void EvClickBuff(bool isPress)
	{
		if (isPress)
		{
			if (DefineNGCGamePlay.IS_PVP())
			{
				if (!ComNGCScenePvP.root.CheckUIControlState(ComNGCScenePvP.UI_CONTROL_STATE.USE_BUFF))
				{
					BSControlMgr.Instance.InputBuffQuickDown();
				}
			}
			else
			{
				BSControlMgr.Instance.InputBuffQuickDown();
			}
		}
	}

	/// <summary>
	/// In PvP none of the boss bar, story timer or auto-repeat updates run.
	/// </summary>
	private void Update()
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			return;
		}
		this.UpdateBossHP();
		this.UpdateTimer();
		if (this.autoRepeat != null)
		{
			this.autoRepeat.update();
		}
	}

	/// <summary>
	/// Plays the info animation through SendMessage; if no component receives "Play", nothing
	/// happens and no error is raised.
	/// </summary>
	public void showDropItemInfo(string text_, int count_)
	{
		this.getItemInfoLab.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Ingame_DropItem_NameCount, new object[]
		{
			text_,
			count_
		});
		this.getItemInfoRoot.SendMessage("Play", SendMessageOptions.DontRequireReceiver);
	}

	public void showAutoStartWaitTime(string text_)
	{
		BSModalDlgMgr.root.autoRepeatPanel.UpdateTimer(text_);
	}

	public void hideAutoStartWaitTime()
	{
		BSModalDlgMgr.root.autoRepeatPanel.Hide();
	}

	public void ShowHPDanger(bool isShow)
	{
		this.hpDanger.SetActive(isShow);
	}

	/// <summary>
	/// These static helpers spawn floating combat text on a unit's hit-text target; the numeric
	/// argument before the offset selects a font index.
	/// </summary>
	public static void CreateHudTextEnemyDmg(ComBSUnit unit, int damage)
	{
		unit.HitText.HudText.AddWithFont(unit.HitText.target, damage, new Color(1f, 1f, 1f, 1f), 2, Vector3.zero, NGCDataMgr.Instance.DataVar.hitText.enemyDmgScale, false, null);
	}

	/// <summary>
	/// A critical hit shows the "c" image first, then the number with a pre-animation, each with
	/// its own offset and scale.
	/// </summary>
	public static void CreateHudTextEnemyCriDmg(ComBSUnit unit, int damage)
	{
		unit.HitText.HudText.AddWithFont(unit.HitText.target, "c", new Color(1f, 1f, 1f, 1f), 2, NGCDataMgr.Instance.DataVar.hitText.enemyCriImgDmgOffsetPos, NGCDataMgr.Instance.DataVar.hitText.enemyCriImgDmgScale, false, null);
		unit.HitText.HudText.AddPlayPreAniWithFont(unit.HitText.target, damage, new Color(1f, 1f, 1f, 1f), 2, NGCDataMgr.Instance.DataVar.hitText.enemyCriNumDmgOffsetPos, NGCDataMgr.Instance.DataVar.hitText.enemyCriNumDmgScale, false);
	}

	public static void CreateHudTextOwnMiss(ComBSUnit unit)
	{
		unit.HitText.HudText.AddWithFont(unit.HitText.target, "m", new Color(1f, 1f, 1f, 1f), 0, Vector3.zero, NGCDataMgr.Instance.DataVar.hitText.ownMissScale, true, null);
	}

	/// <summary>
	/// When the unit has a UI hit-text, the text anchors on the player's HP bar through the static
	/// root, so root must be set. Own damage is shown as a negative number.
	/// </summary>
	public static void CreateHudTextOwnDmg(ComBSUnit unit, int damage)
	{
		if (unit.HitTextUI != null)
		{
			unit.HitTextUI.HudText.AddWithFont(NGCUIInGamePanelPlay.root.playerHPBarImg.transform, -damage, new Color(1f, 1f, 1f, 1f), 0, Vector3.zero, NGCDataMgr.Instance.DataVar.hitText.ownDmgScale, true, null);
		}
		else
		{
			unit.HitText.HudText.AddWithFont(unit.HitText.target, -damage, new Color(1f, 1f, 1f, 1f), 0, Vector3.zero, NGCDataMgr.Instance.DataVar.hitText.ownDmgScale, true, null);
		}
	}

	/// <summary>
	/// Skipped entirely unless the isShowRestoreHP setting is on.
	/// </summary>
	public static void CreateHudTextOwnRestoreHP(ComBSUnit unit, int restoreHP)
	{
		if (!NGCDataMgr.Instance.DataVar.hitText.isShowRestoreHP)
		{
			return;
		}
		if (unit.HitTextUI != null)
		{
			unit.HitTextUI.HudText.AddWithFont(NGCUIInGamePanelPlay.root.playerHPBarImg.transform, restoreHP, new Color(1f, 1f, 1f, 1f), 1, Vector3.zero, NGCDataMgr.Instance.DataVar.hitText.ownRestoreHPScale, true, "hudText _restorehp");
		}
		else
		{
			unit.HitText.HudText.AddWithFont(unit.HitText.target, restoreHP, new Color(1f, 1f, 1f, 1f), 1, Vector3.zero, NGCDataMgr.Instance.DataVar.hitText.ownRestoreHPScale, true, "hudText _restorehp");
		}
	}

	public static void CreateHudTextTowerHP(ComBSUIHudHitText text, int damage)
	{
		text.HudText.AddWithFont(text.target, damage, new Color(1f, 1f, 1f, 1f), 0, Vector3.zero, NGCDataMgr.Instance.DataVar.hitText.towerDmgScale, false, null);
	}

	public static void CreateHudTextGetGold(ComBSUnit unit, int gold)
	{
		if (unit.HitTextUI != null)
		{
			unit.HitTextUI.HudText.AddWithFont(NGCUIInGamePanelPlay.root.playerHPBarImg.transform, "g", new Color(1f, 1f, 1f, 1f), 3, NGCDataMgr.Instance.DataVar.hitText.goldImgOffsetPos, NGCDataMgr.Instance.DataVar.hitText.goldImgScale, false, null);
			unit.HitTextUI.HudText.AddPlayPreAniWithFont(NGCUIInGamePanelPlay.root.playerHPBarImg.transform, gold, new Color(1f, 1f, 1f, 1f), 3, NGCDataMgr.Instance.DataVar.hitText.goldNumOffsetPos, NGCDataMgr.Instance.DataVar.hitText.goldNumScale, false);
		}
		else
		{
			unit.HitText.HudText.AddWithFont(unit.HitText.target, "g", new Color(1f, 1f, 1f, 1f), 3, NGCDataMgr.Instance.DataVar.hitText.goldImgOffsetPos, NGCDataMgr.Instance.DataVar.hitText.goldImgScale, false, null);
			unit.HitText.HudText.AddPlayPreAniWithFont(unit.HitText.target, gold, new Color(1f, 1f, 1f, 1f), 3, NGCDataMgr.Instance.DataVar.hitText.goldNumOffsetPos, NGCDataMgr.Instance.DataVar.hitText.goldNumScale, false);
		}
	}

	/// <summary>
	/// Skipped unless the isShowCriAbsorb setting is on.
	/// </summary>
	public static void CreateHudTextCriAbsorbDmg(ComBSUnit unit, int criAbsorb)
	{
		if (!NGCDataMgr.Instance.DataVar.hitText.isShowCriAbsorb)
		{
			return;
		}
		unit.HitText.HudText.AddWithFont(unit.HitText.target, criAbsorb, new Color(1f, 1f, 1f, 1f), 1, NGCDataMgr.Instance.DataVar.hitText.criAbsorbNumOffsetPos, NGCDataMgr.Instance.DataVar.hitText.criAbsorbNumScale, true, null);
	}

	/// <summary>
	/// Hides only the pvpUIOn elements; the pvpUIOff ones keep their scene state.
	/// </summary>
	private void HidePvPUI()
	{
		GameObject[] pvpUIOn = this.pvpElems.pvpUIOn;
		for (int i = 0; i < pvpUIOn.Length; i++)
		{
			GameObject gameObject = pvpUIOn[i];
			gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// An element with no player gets an empty slot widget, and the local player goes to the Mine
	/// widget. Each other player fills the slot widget that GetPosFromSlotIdxOnPvP picks, and that
	/// index is saved under the player's UID. The ally flag compares the element's team with the
	/// local player's team.
	/// </summary>
	private void SetBaseOtherPlayerInfoOnPvP()
	{
		foreach (NGCPvPTeam team in NGCPvPMgr.Instance.TeamMgr.Teames)
		{
			foreach (NGCPvPTeamElem elem in team.ElemList)
			{
				if (elem.PlayerInfo == null)
				{
					int posFromSlotIdxOnPvP = this.GetPosFromSlotIdxOnPvP(elem);
					this.pvpElems.pvpUIComChaInfos[posFromSlotIdxOnPvP].SetEmptyInfo();
				}
				else if (elem.PlayerInfo.IsMine)
				{
					this.pvpElems.pvpUIComChaInfosMine.SetBaseInfo(elem.PlayerInfo.DBCharacter.ICON_NAME, elem.PlayerInfo.ComBSPvPCha.HPAmount, elem.PlayerInfo.Name, elem.PlayerInfo.Level, elem.Team == NGCPvPMgr.Instance.InGame.MyPlayerInfo.TeamElem.Team, elem.PlayerInfo.ConnectState == NGCPvPPlayerInfo.CONNECT_STATE.CONNECT);
				}
				else
				{
					int posFromSlotIdxOnPvP2 = this.GetPosFromSlotIdxOnPvP(elem);
					this.pvpElems.pvpSaveUIPosFromSlotIdx[elem.PlayerInfo.UID] = posFromSlotIdxOnPvP2;
					this.pvpElems.pvpUIComChaInfos[posFromSlotIdxOnPvP2].SetBaseInfo(elem.PlayerInfo.DBCharacter.ICON_NAME, elem.PlayerInfo.ComBSPvPCha.HPAmount, elem.PlayerInfo.Name, elem.PlayerInfo.Level, elem.Team == NGCPvPMgr.Instance.InGame.MyPlayerInfo.TeamElem.Team, elem.PlayerInfo.ConnectState == NGCPvPPlayerInfo.CONNECT_STATE.CONNECT);
				}
			}
		}
		this.pvpElems.respawnRoot.SetActive(false);
	}

	/// <summary>
	/// The tower widget's flag is true for the RED team. The HP is shown against MaxTowerHP.
	/// </summary>
	public void SetBaseInfoTowerOnPvP()
	{
		this.pvpElems.pvpUIComTower.gameObject.SetActive(true);
		ComNGCPvPTower myTower = NGCPvPMgr.Instance.InGame.GetMyTower();
		if (NGCPvPMgr.Instance.InGame.GetMyTower().TeamType == DefineNGCNetPvP.TEAM_TYPE.RED)
		{
			this.pvpElems.pvpUIComTower.SetValue(true);
		}
		else
		{
			this.pvpElems.pvpUIComTower.SetValue(false);
		}
		this.pvpElems.pvpUIComTower.SetHP(myTower.curHitPoint, NGCPvPMgr.Instance.InGame.MaxTowerHP);
	}

	/// <summary>
	/// Updates the HP and replays the bar animation on each change.
	/// </summary>
	public void SetTowerHPOnPvP(int myTowerHP)
	{
		this.pvpElems.pvpUIComTower.SetHP(myTowerHP, NGCPvPMgr.Instance.InGame.MaxTowerHP);
		this.pvpElems.pvpUIComTower.PlayBar();
	}

	public void ChangeAwakeFaceToOtherPlayOnPvP(int slotIdx, bool isAwake, bool isMine)
	{
		if (isMine)
		{
			this.pvpElems.pvpUIComChaInfosMine.SetChangeFace(isAwake);
		}
		else
		{
			this.pvpElems.pvpUIComChaInfos[this.pvpElems.pvpSaveUIPosFromSlotIdx[slotIdx]].SetChangeFace(isAwake);
		}
	}

	public void SetHPToOtherPlayOnPvP(int slotIdx, float amount, bool isMine)
	{
		if (isMine)
		{
			this.pvpElems.pvpUIComChaInfosMine.SetHP(amount);
		}
		else
		{
			this.pvpElems.pvpUIComChaInfos[this.pvpElems.pvpSaveUIPosFromSlotIdx[slotIdx]].SetHP(amount);
		}
	}

	public void SetChangeFaceOtherPlayOnPvP(int slotIdx, bool isAwake, bool isMine)
	{
		if (isMine)
		{
			this.pvpElems.pvpUIComChaInfosMine.SetChangeFace(isAwake);
		}
		else
		{
			this.pvpElems.pvpUIComChaInfos[this.pvpElems.pvpSaveUIPosFromSlotIdx[slotIdx]].SetChangeFace(isAwake);
		}
	}

	public void StartRespawnTimeToMainOnPvP(bool isStart)
	{
		this.pvpElems.respawnRoot.SetActive(isStart);
		this.pvpElems.pvpUILabelMainRespawnTime.gameObject.SetActive(isStart);
		this.pvpElems.pvpUIComChaInfosMine.StartRespawnTime(isStart, true);
	}

	public void DeadToOtherPlayOnPvP(int slotIdx, bool isDead)
	{
	}

	public void SetRespawnTimeToMainOnPvP(int sec)
	{
		this.pvpElems.pvpUILabelMainRespawnTime.text = sec.ToString();
	}

	public void StartRespawnTimeToOtherPlayOnPvP(int slotIdx, bool isStart, bool isConnect)
	{
		this.pvpElems.pvpUIComChaInfos[this.pvpElems.pvpSaveUIPosFromSlotIdx[slotIdx]].StartRespawnTime(isStart, isConnect);
	}

	public void SetRespawnTimeToOtherPlayOnPvP(int slotIdx, int sec, bool isMine)
	{
		if (isMine)
		{
			this.pvpElems.pvpUIComChaInfosMine.SetRespawnTime(sec);
		}
		else
		{
			this.pvpElems.pvpUIComChaInfos[this.pvpElems.pvpSaveUIPosFromSlotIdx[slotIdx]].SetRespawnTime(sec);
		}
	}

	/// <summary>
	/// Maps a team element to a widget index. Enemies go to slot + 2, so slots 0..2 map to 2..4.
	/// Teammates skip the local player's own slot: if your slot is 0, they get slot - 1 (1→0, 2→1);
	/// if it is 1, slot 0 stays 0 and the other gets 1; if it is 2, their slot is unchanged. Any
	/// other own slot also falls through unchanged.
	/// </summary>
	public int GetPosFromSlotIdxOnPvP(NGCPvPTeamElem elem)
	{
		if (NGCPvPMgr.Instance.InGame.MyPlayerInfo.TeamElem.Team == elem.Team)
		{
			if (NGCPvPMgr.Instance.InGame.MyPlayerInfo.TeamElem.SlotPosition == 0)
			{
				return elem.SlotPosition - 1;
			}
			if (NGCPvPMgr.Instance.InGame.MyPlayerInfo.TeamElem.SlotPosition == 1)
			{
				if (elem.SlotPosition == 0)
				{
					return elem.SlotPosition;
				}
				return 1;
			}
			else
			{
				if (NGCPvPMgr.Instance.InGame.MyPlayerInfo.TeamElem.SlotPosition == 2)
				{
					return elem.SlotPosition;
				}
			}
		}
		else
		{
			return elem.SlotPosition + 2;
		}
		return elem.SlotPosition;
	}

	public void DropOtherPlayerOnPvP(int slotIdx, bool isMine)
	{
		if (isMine)
		{
			this.pvpElems.pvpUIComChaInfosMine.DropPlayer();
		}
		else
		{
			this.pvpElems.pvpUIComChaInfos[this.pvpElems.pvpSaveUIPosFromSlotIdx[slotIdx]].DropPlayer();
		}
	}

	public void SetTimeOnPvP(string time)
	{
		this.pvpElems.timerLabel.text = time;
	}

	/// <summary>
	/// Switches from the normal timer to the warning timer: hides the story label and the regular
	/// timer, then plays the warning animation when there is one.
	/// </summary>
	public void SetTimeWithAniOnPvP(string time)
	{
		this.storyMapIDLabel.gameObject.SetActive(false);
		this.pvpElems.warnningTimerGO.SetActive(true);
		this.pvpElems.timerLabel.gameObject.SetActive(false);
		this.pvpElems.warnningTimerLabel.text = time;
		if (this.pvpElems.warnningTimerGO.animation != null)
		{
			this.pvpElems.warnningTimerGO.animation.Play();
		}
	}

	/// <summary>
	/// Shows the time-over object, then plays its Animation component.
	/// </summary>
	public void TimeOverDirection()
	{
		this.pvpElems.timeOverDirection.SetActive(true);
		this.pvpElems.timeOverDirection.gameObject.animation.Play();
	}

	public void StartDirection()
	{
		this.pvpElems.startDirection.SetActive(true);
	}

	/// <summary>
	/// PvP uses its own buff widget.
	/// </summary>
	public NGCUIBtnPlayBuff GetPlayBuff()
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			return this.playBuffPvP;
		}
		return this.playBuff;
	}

	public void TutorialScreenMask(bool isActive)
	{
		if (this.tutorialMask != null)
		{
			this.tutorialMask.SetActive(isActive);
		}
	}

	/// <summary>
	/// Returns the texture so the caller can fill it after toggling it.
	/// </summary>
	public UITexture TutorialTextureLayoutTopLeft(bool isActive)
	{
		this.tutorialTextureLayout_TopLeft.gameObject.SetActive(isActive);
		return this.tutorialTextureLayout_TopLeft;
	}

	public UITexture TutorialTextureLayoutBottomRight(bool isActive)
	{
		this.tutorialTextureLayout_BottomRight.gameObject.SetActive(isActive);
		return this.tutorialTextureLayout_BottomRight;
	}
}
