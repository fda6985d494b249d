/*
 * Manages purchasable and server-granted buffs for one game mode. init builds the buff catalogue
 * from the in-game buff option table, keeps only entries for the current map type or for every map
 * type, and keys them by id in cashBuffDic. The lobby then marks entries as selected and reserves
 * their gold through selectBuff. Server buff records arrive through setBuffInfo into
 * globalBuffList, and setGlobalBuff copies each record's active flag onto every catalogue entry
 * with the same option type; for the guild buff it also copies the guild level value. The
 * getCashBuffDataList overloads return filtered snapshots of the catalogue.
 */
using System.Collections.Generic;
using UnityEngine;

public class NGCCashBuff
{
	/// <summary>
	/// makeData uses this as both the id and the buff id of the extra entry it appends after the
	/// table rows.
	/// </summary>
	public const int CASH_BUFF_AVOID_MEZ_PER = 7;

	/// <summary>
	/// makeData gives every option type at or above this value this cash buff type.
	/// </summary>
	public const int LEADER_BUFF_PVP = 2;
	public const int LEADER_BUFF_DEFENSE = 3;
	public const int LEADER_BUFF_TOWERBATTLE = 4;
	public const int GUILD_BUFF = 5;

	/// <summary>
	/// Catalogue keyed by option id. It is null until setData or setCashBuffDataList runs, and most
	/// readers return null in that case.
	/// </summary>
	private Dictionary<int, NGCCashBuffData> cashBuffDic;
	private DefineNGCGamePlay.MAP_TYPE gamePlayMode;
	/// <summary>
	/// Gold reserved by the buffs selected so far. selectBuff keeps it at zero or above, and init
	/// resets it.
	/// </summary>
	private int totalCash;

	private NGCCashBuffData[] buffDataList;

	private List<NGCBuffInfo> globalBuffList = new List<NGCBuffInfo>();

	private bool isUpdate;

	public NGCCashBuff()
	{
	}

	public NGCCashBuff(NGCCashBuffData[] data_)
	{
		setData(data_);
	}

	public DefineNGCGamePlay.MAP_TYPE GamePlayMode
	{
		get
		{
			return gamePlayMode;
		}
	}

	public bool IsUpdate
	{
		get
		{
			return isUpdate;
		}
		set
		{
			isUpdate = value;
		}
	}

	public void updateEndTime()
	{
		for (int i = 0; i < globalBuffList.Count; i++)
		{
			globalBuffList[i].UpdateEndTime();
		}
	}

	/// <summary>
	/// The cash buff status and totalCash are reset first, so a mode change starts with nothing
	/// reserved. gamePlayMode is assigned before setData because setData filters the table rows by
	/// it.
	/// </summary>
	public void init(DefineNGCGamePlay.MAP_TYPE mode_)
	{
		NGCCharacterMgr.Instance.ChaInfo.UnitStatus.initCashBuffStatus();
		totalCash = 0;
		buffDataList = null;

		gamePlayMode = mode_;

		setData(makeData());
	}

	public void setBuffInfo(NGCWebAPIBuffVo[] info_)
	{
		// Only the first record is used, and its buff id is passed as both the first and the third
		// argument. A null or empty array changes nothing.
		if (info_ != null && info_.Length > 0)
		{
			NGCBuffInfo buffInfo = new NGCBuffInfo(info_[0].BuffId, info_[0].BuffEndTime, info_[0].BuffId, info_[0].Level);
			setBuffInfo(buffInfo);
		}
	}

	public void clearBuffInfo()
	{
		if(globalBuffList != null)
		globalBuffList.Clear();
	}

	public void setBuffInfo(NGCBuffInfo info_)
	{
		// The end time is refreshed before matching. If an existing entry accepts the record
		// through Contain, it is updated in place and the method returns without refreshing the
		// lobby UI. Only a newly appended entry triggers UpdateLobbyUI.
		info_.UpdateEndTime();
		for (int i = 0; i < globalBuffList.Count; i++)
		{
			if (globalBuffList[i].Contain(info_))
			{
				globalBuffList[i].Update(info_);
				return;
			}
		}

		globalBuffList.Add(info_);

		UpdateLobbyUI();
	}

	public void removeBuff(int id)
	{
		// Builds a level 0 record whose end time is the current base timestamp and sends it
		// through setBuffInfo. A matching entry is updated with it; if none matches, it is
		// appended.
		NGCBuffInfo buffInfo = new NGCBuffInfo(id, ComNGCApp.root.BaseTime.TimeStamp, id, 0);
		setBuffInfo(buffInfo);
	}

	public void resetLocalCashBuffDataList()
	{
		if (cashBuffDic == null)
			return;

		foreach (NGCCashBuffData data in cashBuffDic.Values)
		{
			// Only LOCAL entries are deselected; isGlobalSelected flags set from server buffs are
			// left as they are.
			if (data.buff_type != DefineNGCGamePlay.CASH_BUFF_TYPE.LOCAL)
				continue;

			data.isSelected = false;
		}
	}

	public void setData(NGCCashBuffData[] data_)
	{
		// The catalogue is rebuilt from scratch on each call. data_ must not be null, and null
		// elements are skipped. Dictionary.Add throws if two kept rows share an id.
		if (cashBuffDic != null)
		{
			cashBuffDic.Clear();
			cashBuffDic = null;
		}

		cashBuffDic = new Dictionary<int, NGCCashBuffData>();
		for (int i = 0; i < data_.Length; i++)
		{
			if (data_[i] == null)
				continue;

			if (gamePlayMode == data_[i].mode)
				cashBuffDic.Add(data_[i].id, data_[i]);
			if (data_[i].mode == DefineNGCGamePlay.MAP_TYPE.ALL)
				cashBuffDic.Add(data_[i].id, data_[i]);
		}
	}


	public void UpdateLobbyUI()
	{
		if (LobbyMgr.root != null)
		{
			LobbyMgr.root.UI_Main.UpdateBuff();
		}
	}

	public void setCashBuffData(int id_, bool isSelected_)
	{
		// Ids not in the catalogue are ignored.
		if (!cashBuffDic.ContainsKey(id_))
			return;

		NGCCashBuffData data = cashBuffDic[id_];
		data.isSelected = isSelected_;
	}

	public void setCashBuffDataList(NGCCashBuffData[] data_)
	{
		// Unlike setData, this keeps every element whatever its mode. A null or empty array leaves
		// the current catalogue untouched.
		if (data_ == null || data_.Length == 0)
			return;

		if (cashBuffDic == null)
			cashBuffDic = new Dictionary<int, NGCCashBuffData>();

		cashBuffDic.Clear();

		for (int i = 0; i < data_.Length; i++)
		{
			cashBuffDic.Add(data_[i].id, data_[i]);
		}
	}

	public NGCCashBuffData[] getCashBuffDataList()
	{
		if (cashBuffDic == null)
			return null;

		NGCCashBuffData[] array = new NGCCashBuffData[cashBuffDic.Count];
		int index = 0;
		foreach (NGCCashBuffData data in cashBuffDic.Values)
			array[index++] = data;
		return array;
	}

	public NGCCashBuffData[] getCashBuffDataList(DefineNGCGamePlay.CASH_BUFF_TYPE type_, bool isActive_)
	{
		if (cashBuffDic == null)
			return null;

		List<NGCCashBuffData> list = new List<NGCCashBuffData>();

		foreach (NGCCashBuffData data in cashBuffDic.Values)
		{
			// CASH_BUFF_TYPE.ALL matches every entry. With isActive_ set, an entry passes if it is
			// selected locally or by a server buff.
			if (type_ != DefineNGCGamePlay.CASH_BUFF_TYPE.ALL
				&& data.buff_type != type_)
				continue;

			if (isActive_
				&& !data.isSelected
				&& !data.isGlobalSelected)
				continue;

			list.Add(data);
		}

		NGCCashBuffData[] array = list.ToArray();
		return array;
	}


	public void setGlobalBuff()
	{
		if (cashBuffDic == null)
		{
			return;
		}

		// Server buffs are matched to catalogue entries by option type. If two server buffs share
		// an option type, the later one in the list decides isGlobalSelected.
		for (int i = 0; i < globalBuffList.Count; i++)
		{
			foreach (NGCCashBuffData data in cashBuffDic.Values)
			{
				if (globalBuffList[i].BuffOptionType == data.buffOptionType)
				{
					data.isGlobalSelected = globalBuffList[i].IsActive;
					if(globalBuffList[i].BuffId == DefineNGCGamePlay.InGameBuffType.GUILD)
					{
						// For the guild buff, the entry's value is replaced by the guild level
						// table value for that buff's level. If no table row exists, the old value
						// stays.
						DBGuildLevel db = NGCDataMgr.Instance.DBNGuildLevelDic.Get(globalBuffList[i].guildLevel);
						if(db != null)
						{
							data.val = db.GuildBuffValue;
						}
					}
				}
			}
		}
	}

	public NGCCashBuffData[] getCashBuffDataList(DefineNGCGamePlay.MAP_TYPE mode_, bool isActive_)
	{
		if (cashBuffDic == null)
			return null;

		List<NGCCashBuffData> list = new List<NGCCashBuffData>();

		foreach (NGCCashBuffData data in cashBuffDic.Values)
		{
			// Mode is matched exactly, so entries stored with MAP_TYPE.ALL are returned only when
			// mode_ is ALL.
			if (data.mode != mode_)
				continue;

			if (isActive_
				&& !data.isSelected
				&& !data.isGlobalSelected)
				continue;

			list.Add(data);
		}

		NGCCashBuffData[] array = list.ToArray();
		return array;
	}

	public NGCCashBuffData[] getCashBuffDataList(DefineNGCGamePlay.CASH_BUFF_TYPE type_, DefineNGCGamePlay.MAP_TYPE mode_, bool isActive_ = true)
	{
		if (cashBuffDic == null)
			return null;

		List<NGCCashBuffData> list = new List<NGCCashBuffData>();

		foreach (NGCCashBuffData data in cashBuffDic.Values)
		{
			if (data.mode != mode_)
				continue;

			if (type_ != DefineNGCGamePlay.CASH_BUFF_TYPE.ALL
				&& data.buff_type != type_)
				continue;

			if (isActive_
				&& !data.isSelected
				&& !data.isGlobalSelected)
				continue;

			list.Add(data);
		}

		NGCCashBuffData[] array = list.ToArray();
		return array;
	}

	public NGCCashBuffData getCashBuffData(int id_)
	{
		if (!cashBuffDic.ContainsKey(id_))
			return null;

		NGCCashBuffData data = cashBuffDic[id_];

		return data;
	}

	private NGCCashBuffData[] makeData()
	{
		List<NGCCashBuffData> list = new List<NGCCashBuffData>();
		foreach (DBIngamePlayBuffOption db in NGCDataMgr.Instance.DBNIngamePlayBuffOptionDic.Dic.Values)
		{
			// Clamps the option type into a cash buff type. For example, a row with option type 4
			// gets cash buff type 2 (LEADER_BUFF_PVP), but the entry still records 4 as its option
			// type for setGlobalBuff matching.
			int type = db.BuffOptionType;
			if (type >= LEADER_BUFF_PVP)
				type = LEADER_BUFF_PVP;

			NGCCashBuffData data = new NGCCashBuffData(db.BuffOptionID, db.IngamePlayBuffID, (DefineNGCGamePlay.MAP_TYPE)db.MapType, db.BuffOptionType, (DefineNGCGamePlay.CASH_BUFF_TYPE)type, db.Value, db.Cost);
			list.Add(data);
		}

		// The extra entry has option type 5, the same value as GUILD_BUFF, so setGlobalBuff sets
		// its global flag from any server buff with that option type.
		NGCCashBuffData dataAvoidMez = new NGCCashBuffData(CASH_BUFF_AVOID_MEZ_PER, CASH_BUFF_AVOID_MEZ_PER, DefineNGCGamePlay.MAP_TYPE.ALL, 5, DefineNGCGamePlay.CASH_BUFF_TYPE.GLOBAL);
		dataAvoidMez.val = 2000;
		list.Add(dataAvoidMez);

		return list.ToArray();
	}

	public bool selectBuff(int gold_, bool isAdd_)
	{
		bool returnValue = false;

		if (isAdd_)
		{
			// Adding checks the new total against the player's gold. With 300 already reserved and
			// 200 requested, enoughGold is asked about 500. On failure the popup shows 500 as the
			// needed cost, and totalCash stays 300.
			if (NGCCharacterMgr.Instance.enoughGold(totalCash + gold_))
			{
				totalCash += gold_;
				returnValue = true;
			}
			else
			{
				DefineNGCGamePlay.CheckEnoughCostAndShowPopup(new Cost() { CostType = DefineNGCGamePlay.CostType.GOLD, NeedCost = totalCash + gold_ });
			}
		}
		else
		{
			// Removing never fails and clamps the total at zero.
			totalCash -= gold_;
			if (totalCash < 0) totalCash = 0;
			returnValue = true;
		}

		if (LobbyMgr.root != null)
		{
			// Runs after either branch and shows the gold left once the reservation is taken off.
			LobbyMgr.root.UI_Main.UpdateGold(NGCCharacterMgr.Instance.Gold - totalCash);
		}

		return returnValue;
	}

	public NGCBuffInfo getGlobalBuff(DefineNGCGamePlay.InGameBuffType buffType_)
	{
		NGCBuffInfo info = null;

		if (globalBuffList == null || globalBuffList.Count == 0)
			return null;

		// Returns the first entry with that buff id, or null if there is none.
		for (int i = 0; i < globalBuffList.Count; i++)
		{
			if (globalBuffList[i].BuffId == buffType_)
			{
				info = globalBuffList[i];
				break;
			}
		}

		return info;
	}

	public NGCBuffInfo[] getGlobalBuffList()
	{
		List<NGCBuffInfo> slist = new List<NGCBuffInfo>();
		// Builds the list in a fixed order (leader PvP, leader defense, leader tower battle,
		// guild) and skips missing or inactive buffs, so it holds at most four entries.
		NGCBuffInfo info = getGlobalBuff(DefineNGCGamePlay.InGameBuffType.LEADER_PVP);

		if (info != null && info.IsActive)
		{
			slist.Add(info);
		}

		info = getGlobalBuff(DefineNGCGamePlay.InGameBuffType.LEADER_DEFENSE);
		if (info != null && info.IsActive)
		{
			slist.Add(info);
		}

		info = getGlobalBuff(DefineNGCGamePlay.InGameBuffType.LEADER_TOWERBATTLE);
		if (info != null && info.IsActive)
		{
			slist.Add(info);
		}

		info = getGlobalBuff(DefineNGCGamePlay.InGameBuffType.GUILD);
		if (info != null && info.IsActive)
		{
			slist.Add(info);
		}

		return slist.ToArray();
	}
}
