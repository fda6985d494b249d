/*
 * Maps game concepts to numeric text IDs. The nested enums hold the IDs directly, and the two
 * static methods turn buff effects and PvP modes from other definition classes into IDs, with no
 * shared state or call order.
 */
using UnityEngine;

public class DefineLanguageID
{
	public enum NGC_IN_LOADING_TEXT_UI
	{
		CHRACTER = 2201010,
		SYSTEM_DATA = 2201017,
		MAP = 2201011,
		UI = 2201012,
		MONSETER = 2201013,
		SOUND = 2201014,
		FX = 2201015,
		ETC = 2201016,
		/// <summary>
		/// TEXTURE reuses UI's ID 2201012, so both show the same text.
		/// </summary>
		TEXTURE = 2201012
	}

	public enum NGC_LOCALIZE_ID_MAP_IN_LOBBY
	{
		COOLTIME = 1601009,
		INVEN_SPACE_MAP_ENTRY = 1606006,
		COOLTIMEING = 1006003
	}

	public enum NGC_LOCALIZE_ID_LOBBY_SKILL
	{
		COOL_TIME = 1313002,
		/// <summary>
		/// Same ID as COOL_TIME, so both show the same text.
		/// </summary>
		EFFECT_KEEP_TIME = 1313002
	}

	public enum NGC_LOCALIZE_ID_REWARD_ITEM
	{
		KEY_COUNT_TEXT = 1526004
	}

	public enum NGC_LOCALIZE_ID_IN_GAME
	{
		STAGE_CLEAR_NOT_SELECT_REWARD = 1526006,
		STAGE_CLEAR_NOT_ENOUGH_INVEN_SPACE = 1526001,
		STAGE_CLEAR_OVER_MAX_COUNT_FOR_ITEM = 1526007,
		DIE_REVIVAL = 1536001,
		LEARN_SKILL = 1523002,
		LEVEL_UP = 1523004
	}

	public enum NGC_ERROR_TEXT_UI
	{
		SERVER_ERROR = 9999001,
		/// <summary>
		/// Takes the next value, 9999002.
		/// </summary>
		CLIENT_ERROR
	}

	public enum NGC_PVP_MODE
	{
		FRIENDSHIP = 100001,
		/// <summary>
		/// Later members count up implicitly: INDIVIDUAL 100002, GUILD 100003, GUILD_TOURNARMENT
		/// 100004.
		/// </summary>
		INDIVIDUAL,
		GUILD,
		GUILD_TOURNARMENT
	}

	public static int BUFF_TEXT_ID(DefineNGCGamePlay.BUFF_EFFECT_ID effectID)
	{
		// Stays 0 for any effect without a case below, so unlisted buffs get ID 0.
		int result = 0;
		switch (effectID)
		{
		case DefineNGCGamePlay.BUFF_EFFECT_ID.ATTACK_UP:
			result = (int)DefineBuiltInTextID.Ingame_Buff_AttackUp;
			break;
		case DefineNGCGamePlay.BUFF_EFFECT_ID.GUARD_UP:
			result = (int)DefineBuiltInTextID.Ingame_Buff_DeffenseUp;
			break;
		case DefineNGCGamePlay.BUFF_EFFECT_ID.CRITICAL:
			result = (int)DefineBuiltInTextID.Ingame_Buff_CriticalUp;
			break;
		case DefineNGCGamePlay.BUFF_EFFECT_ID.RESTORE_HP:
			result = (int)DefineBuiltInTextID.Ingame_Buff_RecoveryUp;
			break;
		case DefineNGCGamePlay.BUFF_EFFECT_ID.AWAKE:
			result = (int)DefineBuiltInTextID.Ingame_Buff_AwaketimeUp;
			break;
		case DefineNGCGamePlay.BUFF_EFFECT_ID.MAX_HP:
			result = (int)DefineBuiltInTextID.Ingame_Buff_MaxHpUp;
			break;
		}
		return result;
	}

	public static int GET_TEXT_ID_FROM_PVP_MODE(DefineNGCNetPvP.PVP_MODE mode)
	{
		if (mode == DefineNGCNetPvP.PVP_MODE.FRIENDSHIP)
		{
			return (int)NGC_PVP_MODE.FRIENDSHIP;
		}
		if (mode == DefineNGCNetPvP.PVP_MODE.GUILD)
		{
			return (int)NGC_PVP_MODE.GUILD;
		}
		if (mode == DefineNGCNetPvP.PVP_MODE.GUILD_TOURNARMENT)
		{
			return (int)NGC_PVP_MODE.GUILD_TOURNARMENT;
		}
		// Every other mode shows the individual mode's text.
		return (int)NGC_PVP_MODE.INDIVIDUAL;
	}
}
