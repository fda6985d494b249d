/*
 * Tracks a character's awakening gauge through three states. The gauge fills in STOP, becomes
 * CAN_AWAKE when full, and drains over time in AWAKING until End returns it to STOP. AddBlood and
 * SetCurBlood fill the gauge; Start enters awakening and applies the character's two awake status
 * bonuses; Update advances the elapsed time each frame and ends awakening when time runs out; End
 * removes the bonuses recorded in saveAbilities. While awakening, curBlood and curElapsedTime stay
 * consistent through awakeTime = maxBlood / consumeGagePerSec, and in PvP most of this is skipped
 * so the caller drives the timing.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

public class NGCChaAwake
{
	public enum STATE
	{
		STOP = 0,
		CAN_AWAKE,
		AWAKING,
	};

	public class NGCDataAwakeAbility
	{
		public DefineNGCGamePlay.STATUS_TYPE statusType;
		public DefineNGCGamePlay.AWAKE_OP_TYPE opType;
		public float valRate;

		public NGCDataAwakeAbility(DefineNGCGamePlay.STATUS_TYPE statusType, DefineNGCGamePlay.AWAKE_OP_TYPE opType, float valRate)
		{
			this.statusType = statusType;
			this.opType = opType;
			this.valRate = valRate;
		}
	}

	public delegate void DelegateCompleteFunc();

	/// <summary>
	/// Filled by Initialize with the two ADD bonuses from the character table.
	/// </summary>
	private List<NGCDataAwakeAbility> dataAbilities = new List<NGCDataAwakeAbility>();

	public struct SaveAbilityInfo
	{
		public DefineNGCGamePlay.STATUS_TYPE statusType;
		public int val;

		public SaveAbilityInfo(DefineNGCGamePlay.STATUS_TYPE statusType, int val)
		{
			this.statusType = statusType;
			this.val = val;
		}
	}
	/// <summary>
	/// Bonuses actually applied by SetAwakeAbility(true), so that End can subtract the same
	/// amounts.
	/// </summary>
	private List<SaveAbilityInfo> saveAbilities = new List<SaveAbilityInfo>();

	private int maxBlood;
	private int curBlood;
	private float consumeGagePerSec;
	private float awakeGageDecRatePerSec;

	private ComBSCharacter bsCharacter;
	private STATE state;
	private float awakeTime;
	private float curElapsedTime;
	private DelegateCompleteFunc completeFunc;

	private bool isStop;

	public NGCChaAwake()
	{
	}

	public int CurBlood
	{
		get
		{
			return curBlood;
		}
	}
	public float BloodAmount
	{
		get
		{
			return (float)curBlood / (float)maxBlood;
		}
	}
	public float Progress
	{
		get
		{
			// 0 at the start of awakening and 1 once awakeTime has passed.
			return curElapsedTime / awakeTime;
		}
	}
	public bool IsAwaking
	{
		get
		{
			return state == STATE.AWAKING;
		}
	}
	public STATE State
	{
		get
		{
			return state;
		}
	}

	public bool IsStop
	{
		get
		{
			return isStop;
		}
	}

	/// <summary>
	/// While stopped, Update returns at once, which freezes the awakening timer.
	/// </summary>
	public void Stop()
	{
		isStop = true;
	}

	public void Resume()
	{
		isStop = false;
	}

	public void Initialize(ComBSCharacter bsCharacter, int curBlood)
	{
		DBCharacter db = bsCharacter.DBCharacter;

		dataAbilities.Add(new NGCDataAwakeAbility(
			(DefineNGCGamePlay.STATUS_TYPE)db.DefAwakeStatusType1,
			DefineNGCGamePlay.AWAKE_OP_TYPE.ADD,
			db.DefAwakeValue1));

		dataAbilities.Add(new NGCDataAwakeAbility(
			(DefineNGCGamePlay.STATUS_TYPE)db.DefAwakeStatusType2,
			DefineNGCGamePlay.AWAKE_OP_TYPE.ADD,
			db.DefAwakeValue2));

		this.bsCharacter = bsCharacter;
		this.curBlood = curBlood;

		maxBlood = db.DefAwakeGauge;
		consumeGagePerSec = db.DefAwakeDecrease;

		state = STATE.STOP;

		// The UI gets the unclamped ratio before the gauge is capped at maxBlood below.
		if (NGCUIInGamePanelPlay.root != null)
			NGCUIInGamePanelPlay.root.SetAwakeAmount((float)curBlood/(float)maxBlood);

		if (curBlood >= maxBlood)
		{
			this.curBlood = maxBlood;
			state = STATE.CAN_AWAKE;
			if (NGCUIInGamePanelPlay.root != null)
				NGCUIInGamePanelPlay.root.ShowAwakeBtn(true);
		}
		saveAbilities.Clear();
	}

	// 각성 시간 강제 조절.(pvp)
	public void SetAwakeTimeForPvP(float time)
	{
		awakeTime = time;
		NGCUIInGamePanelPlay.root.SetAwakeAmount(1f);
	}

	public void SetCurBlood(int blood)
	{
		// In PvP a full gauge is capped but does not switch to CAN_AWAKE. A call in the CAN_AWAKE
		// state changes nothing.
		if (DefineNGCGamePlay.IS_PVP() && state == STATE.STOP)
		{
			curBlood = blood;

			if (curBlood >= maxBlood)
			{
				curBlood = maxBlood;
			}

			NGCUIInGamePanelPlay.root.SetAwakeAmount((float)curBlood / (float)maxBlood);
		}
		else if (state == STATE.STOP)
		{
			curBlood = blood;

			if (curBlood >= maxBlood)
			{
				curBlood = maxBlood;
				state = STATE.CAN_AWAKE;
				NGCUIInGamePanelPlay.root.ShowAwakeBtn(true);

				//유닛이 꽉참 (각성)
				if (TutorialMgr.Instance.IsReadyMgr)
				{
					TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_MSG.SHAPE_CHANGE, 0);
				}
			}

			NGCUIInGamePanelPlay.root.SetAwakeAmount((float)curBlood / (float)maxBlood);
		}
		else if (state == STATE.AWAKING)
		{
			curBlood = blood;

			if (curBlood >= maxBlood)
			{
				curBlood = maxBlood;
			}

			NGCUIInGamePanelPlay.root.SetAwakeAmount((float)curBlood / (float)maxBlood);

			// Re-derives the timer from the new gauge. With maxBlood 1000 and 100 per second,
			// awakeTime is 10, and a gauge of 400 sets the elapsed time to 6, leaving 4 seconds.
			awakeTime = maxBlood / consumeGagePerSec;
			curElapsedTime = awakeTime - ((float)curBlood / consumeGagePerSec);
		}
	}

	public void Clear()
	{
		state = STATE.STOP;
		curBlood = 0;

		saveAbilities.Clear();
	}

	public bool AddBlood()
	{
		// In PvP the gauge is not filled here, and true is returned.
		if (DefineNGCGamePlay.IS_PVP())
		{
			return true;
		}

		if (state == STATE.STOP)
		{
			NGCStatus status = NGCCharacterMgr.Instance.ChaInfo.UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.CASH_BUFF);
			float valRate = status.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.AWAKE_ADD_ABSORB_RATE_PER);

			// Gain is DefGetAwakePoint × (1 + the character's absorb rate, capped at
			// LimitedGetAwakePoint / 10000) × (1 + the cash buff absorb rate), truncated. For
			// example, 100 points, a cap of 0.6, a rate of 0.5 and a cash rate of 0.25 give 100 ×
			// 1.5 × 1.25 = 187.5, so the gain is 187.
			curBlood += (int)((float)NGCCharacterMgr.Instance.ChaInfo.DBCharacter.DefGetAwakePoint *
			(1f + Mathf.Min(NGCCharacterMgr.Instance.ChaInfo.DBCharacter.LimitedGetAwakePoint / 10000f, NGCCharacterMgr.Instance.ChaInfo.Status.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.AWAKE_ADD_ABSORB_RATE_PER))) *
			(1f + valRate));

			NGCUIInGamePanelPlay.root.SetAwakeAmount(((float)curBlood / (float)maxBlood));

			if (curBlood >= maxBlood)
			{
				curBlood = maxBlood;
				state = STATE.CAN_AWAKE;
				NGCUIInGamePanelPlay.root.ShowAwakeBtn(true);

				//유닛이 꽉참 (각성)
				if (TutorialMgr.Instance.IsReadyMgr)
				{
					TutorialMgr.Instance.recvEvent((int)DefineTutorial.TUTORIAL_MSG.SHAPE_CHANGE, 0);
				}
				// Returns true only on the call that fills the gauge; later calls in CAN_AWAKE
				// fall through and return false.
				return true;
			}

			return false;
		}
		else if (state == STATE.AWAKING)
		{
			// During awakening the gauge is first rebuilt from the remaining time. Then a fixed
			// base of 100, scaled by the same rates, is added, and the elapsed time is moved back
			// so the extra gauge becomes extra seconds.
			curBlood = (int)((awakeTime - curElapsedTime) * consumeGagePerSec);

			NGCStatus status = NGCCharacterMgr.Instance.ChaInfo.UnitStatus.GetStatus(DefineNGCGamePlay.STATUS_BIND_TYPE.CASH_BUFF);
			float valRate = status.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.AWAKE_ADD_ABSORB_RATE_PER);

			curBlood += (int)((float)100f *
				   (1f + Mathf.Min(NGCCharacterMgr.Instance.ChaInfo.DBCharacter.LimitedGetAwakePoint / 10000f, NGCCharacterMgr.Instance.ChaInfo.Status.GetValueToRate(DefineNGCGamePlay.STATUS_TYPE.AWAKE_ADD_ABSORB_RATE_PER))) *
				   (1f + valRate));

			if (curBlood >= maxBlood)
			{
				curBlood = maxBlood;
			}

			NGCUIInGamePanelPlay.root.SetAwakeAmount((float)curBlood / (float)maxBlood);

			curElapsedTime = awakeTime - ((float)curBlood / consumeGagePerSec);
		}

		return false;
	}

	public void Start(bool keepAwake = true)
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			// PvP does not recompute awakeTime here; SetAwakeTimeForPvP sets it.
			state = STATE.AWAKING;

			if (keepAwake == false)
			{
				curElapsedTime = 0f;
				curBlood = maxBlood;
			}
		}
		else
		{
			state = STATE.AWAKING;

			// With keepAwake true, the current gauge, elapsed time and awakeTime are kept, so
			// awakening carries on from where it was. With false, it restarts full and fires the
			// awake skill.
			SetAwakeAbility(true);

			if (keepAwake == false)
			{
				curElapsedTime = 0f;
				curBlood = maxBlood;

				awakeTime = (float)maxBlood / consumeGagePerSec;
				bsCharacter.UnitSkill.UseSkill(DefineNGCGamePlay.AWAKE_SKILL_ID); // awake
			}

			NGCUIInGamePanelPlay.root.StartAwake();
		}

	}
	public void End(bool isConsumeGage = true)
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			state = STATE.STOP;

			curElapsedTime = 0f;
			curBlood = 0;

		}
		else
		{
			// The bonuses are removed before the state leaves AWAKING, because SetAwakeAbility
			// subtracts them only while the state is still AWAKING.
			SetAwakeAbility(false);

			state = STATE.STOP;
			curElapsedTime = 0f;

			// With isConsumeGage false, the gauge keeps its value.
			if (isConsumeGage)
			{
				curBlood = 0;
				NGCUIInGamePanelPlay.root.SetAwakeAmount(0f);
			}

			NGCUIInGamePanelPlay.root.EndAwake();

		}
	}
	public bool Update(float elapsedTime)
	{
		if (isStop)
			return false;

		if (state != STATE.AWAKING)
			return false;

		curElapsedTime += elapsedTime;

		// Returns true only when a non-PvP awakening ends on this frame. In PvP the state stays
		// AWAKING past awakeTime.
		if (curElapsedTime >= awakeTime)
		{
			if (DefineNGCGamePlay.IS_PVP())
			{
				return false;
			}

			End();
			return true;			
		}
		else
		{
			NGCUIInGamePanelPlay.root.SetAwakeAmount(1f - (curElapsedTime / awakeTime));
			curBlood = (int)((awakeTime - curElapsedTime) * consumeGagePerSec);
		}
		return false;
	}

	private void SetAwakeAbility(bool isAwake)
	{
		if (DefineNGCGamePlay.IS_PVP())
		{
			return;
		}

		if (isAwake)
		{
			int bloodAdd = 0;
			foreach (NGCDataAwakeAbility dataAbility in dataAbilities)
			{
				if (dataAbility.opType == DefineNGCGamePlay.AWAKE_OP_TYPE.ADD)
				{
					// Values are truncated to int, and only positive ones are applied and
					// recorded.
					bloodAdd = (int)dataAbility.valRate;
				}

				if (bloodAdd > 0)
				{
					bsCharacter.UnitStatus.AddOption(DefineNGCGamePlay.STATUS_BIND_TYPE.AWAKE, dataAbility.statusType, bloodAdd);
					saveAbilities.Add(new SaveAbilityInfo(dataAbility.statusType, bloodAdd));
				}
			}
			bsCharacter.UnitStatus.Refresh();
		}
		else
		{
			if (state == STATE.AWAKING)
			{
				foreach (SaveAbilityInfo saveInfo in saveAbilities)
				{
					// Subtracts exactly the recorded amounts, refreshes the status, then clears
					// the record.
					bsCharacter.UnitStatus.AddOption(DefineNGCGamePlay.STATUS_BIND_TYPE.AWAKE, saveInfo.statusType, -saveInfo.val, true);
				}
				bsCharacter.UnitStatus.Refresh();
				saveAbilities.Clear();
			}
		}
	}
}
