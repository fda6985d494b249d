/*
 * Holds a unit's active buffs and debuffs in separate lists, where AddBuff keeps at most one entry
 * per Effect_Type_Level. AddBuff either adds a new entry and plays its effect or refreshes the
 * matching entry when the incoming level is high enough, and UpdateTick advances every entry and
 * drops the finished ones. Initialize must set the owning unit first, since new entries and
 * effects are attached to it.
 */
using System;
using System.Collections.Generic;
 
public class BSUnitBuff
{
	private ComBSUnit unit;

	private List<BSBuff> buffList = new List<BSBuff> ();
	private List<BSBuff> deBuffList = new List<BSBuff> ();

	public BSUnitBuff ()
	{
	}

	public List<BSBuff> BuffList {
		get {
			return this.buffList;
		}
	}

	public void Initialize (ComBSUnit unit)
	{
		this.unit = unit;
	}

	public void ResetData ()
	{
		foreach (BSBuff buff in this.buffList) {
			buff.Reset ();
		}
		foreach (BSBuff debuff in this.deBuffList) {
			debuff.Reset ();
		}
		this.buffList.Clear ();
		this.deBuffList.Clear ();
	}

	public bool AddBuff (ComBSUnit src, ComBSUnit dest, BSSkill bsSkill, BSDBBuffInfo info, BSBuffAttackerArgs attkerArgs = null)
	{
		if (info.Type == DefineGamePlay.SKILL_BUFF_TYPE.BUFF) {
				BSBuff buff = this.GetBuff (info);
				if (buff == null) {
						BSBuff newBuff = new BSBuff ();
						newBuff.Initialize (this.unit, bsSkill, attkerArgs, info);
						this.buffList.Add (newBuff);
						this.CreateEffect (info);
						return true;
				} else {
				// An equal or higher level refreshes an existing buff; a lower one leaves it
				// unchanged and returns false. No effect plays on refresh.
				if (buff.DBBuffInfo.Level <= info.Level && buff.DBBuffInfo.Type == info.Type) {
								buff.Reset (this.unit, bsSkill, attkerArgs, info);
								return true;
						}
				}
		} else {
				BSBuff deBuff = this.GetDeBuff (info);
				if (deBuff == null) {
						BSBuff newDeBuff = new BSBuff ();
						newDeBuff.Initialize (this.unit, bsSkill, attkerArgs, info);
						this.deBuffList.Add (newDeBuff);
						this.CreateEffect (info);
						return true;
				} else {
				// Debuffs refresh only on a strictly higher level, so an equal level is refused.
				if (deBuff.DBBuffInfo.Level < info.Level && deBuff.DBBuffInfo.Type == info.Type) {
								deBuff.Reset (this.unit, bsSkill, attkerArgs, info);
								return true;
						}
				}
		}
		return false;
	}

	public void RemoveBuffOnPvP(int pos)
	{
		// Used in PvP, where UpdateTick leaves finished buffs in the list; this removes one by
		// index along with its UI.
		if(pos < 0 || pos >= buffList.Count)
		{
			return;
		}
		
		buffList[pos].RemoveUI();
		buffList.RemoveAt(pos);
		
		return;
	}

	public void UpdateTick (float elapsedTime)
	{
		// buff
		for (int i = this.buffList.Count - 1; i >= 0; i--) {
			// The list is walked backwards so RemoveAt does not shift entries still to be visited.
			if(this.buffList[i].UpdateTick (elapsedTime))
			{
				// Outside PvP a finished buff is dropped here; debuffs below are dropped in every
				// mode.
				if (!DefineNGCGamePlay.IS_PVP() && this.buffList.Count > i)
				{
					this.buffList.RemoveAt(i);
				}
			}
		}
		
		// debuff
		for (int i = this.deBuffList.Count - 1; i >= 0; i--) {
			if (this.deBuffList[i].UpdateTick (elapsedTime) && this.deBuffList.Count > i ) 
			{
				this.deBuffList.RemoveAt (i);
			}
		}
	}

	private BSBuff GetBuff (BSDBBuffInfo dbuffInfo)
	{
		foreach (BSBuff current in this.buffList)
		{
			if (current.DBBuffInfo.Effect_Type_Level == dbuffInfo.Effect_Type_Level)
			{
				return current;
			}
		}
		return null;
	}

	private BSBuff GetDeBuff (BSDBBuffInfo dbuffInfo)
	{
		foreach (BSBuff current in this.deBuffList)
		{
			if (current.DBBuffInfo.Effect_Type_Level == dbuffInfo.Effect_Type_Level)
			{
				return current;
			}
		}
		return null;
	}

	private void CreateEffect (BSDBBuffInfo info)
	{
		// A positive effect ID picks the effect for the unit's size; other sizes, or IDs of 0 or
		// less, play nothing.
		if (info.Effect_General > 0 && this.unit.sizeType == DefineGamePlay.UNIT_SIZE_TYPE.GENERAL) {
			SolriRel.FLEffectMgr.Instance.MakeEffect (info.Effect_General, this.unit.gameObject, this.unit.gameObject, null, null, null, false);
		} else if (info.Effect_Huge > 0 && this.unit.sizeType == DefineGamePlay.UNIT_SIZE_TYPE.HUGE) {
			SolriRel.FLEffectMgr.Instance.MakeEffect (info.Effect_Huge, this.unit.gameObject, this.unit.gameObject, null, null, null, false);
		}
	}
}
