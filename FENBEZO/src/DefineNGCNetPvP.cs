/*
 * Holds PvP constants, display colors and helpers that build face sprite names from a base name,
 * and looks up a character's PvP data by class.
 */
using System;
using FENBEZO.Network;
using UnityEngine;

public class DefineNGCNetPvP
{
	public enum PVP_MODE
	{
		NONE = 0,
		FRIENDSHIP,	// 친선전(친구초대 매칭)
		INDIVIDUAL,	// 개인전(임의매칭)
		GUILD,		// 원정대전(길드소속 매칭)
		GUILD_TOURNARMENT 	// 길드 토너먼트
	}
	
	public enum TEAM_TYPE
	{
		RED = 0,
		BLUE,
		END
	}
	
	public const int MEMBER_COUNT = 3;
	public const int TEAM_COUNT = 2;
	/// <summary>
	/// Holds 6, the product of MEMBER_COUNT and TEAM_COUNT, but it is a mutable static set on its
	/// own rather than computed from them.
	/// </summary>
	public static int TOTAL_MEMBER = 6;
	
	public static Color PVP_MY_NICK_NAME_COLOR = new Color(1f, 0f, 0f);
	public static Color PVP_ENEMY_NICK_NAME_COLOR = new Color(0f, 0.6117647f, 1f);

	public static Color PVP_GRAY_NICK_NAME_COLOR = new Color(0.27450982f, 0.27450982f, 0.27450982f);
	public static Color PVP_RES_DISCONNECT_TEXT_COLOR = new Color(0.3529412f, 0.3529412f, 0.3529412f);
	public static Color PVP_RES_DISCONNECT_FACE_COLOR = new Color(0.54901963f, 0.54901963f, 0.54901963f);
	public static Color PVP_RES_DISCONNECT_BG_COLOR = new Color(0.47058824f, 0.47058824f, 0.47058824f);

	/// <summary>
	/// Scans the pvp.chaInfos list in order and returns the first entry whose class matches, or
	/// null when none does.
	/// </summary>
	public static NGCDataPvPChaInfo GetChaSystemDataInfo(DefineNGCGamePlay.CHARACTER_CLASS chaClass)
	{
		foreach(NGCDataPvPChaInfo info in NGCDataMgr.Instance.DataVar.pvp.chaInfos)
		{
			if(info.chaClass == chaClass)
				return info;
		}

		return null;
	}

	public static string GET_AWAKE_FACE_NAME(string oriName)
	{
		// Replaces every "1", not just the last one, so "face_1" becomes "face_2" and "face_11"
		// becomes "face_22".
		return oriName.Replace("1", "2");
	}
	public static string GET_PVP_EMPTY_FACE_NAME()
	{
		return "pvp_empty_slot";
	}
	public static string GET_PVP_AWAKE_FACE_NAME(string name)
	{
		return name + "_PvP_Awake";
	}
	public static string GET_PVP_FACE_NAME(string name)
	{
		return name + "_PvP_Ori";
	}
	public static string GET_PVP_FACE_GRAY_NAME(string name)
	{
		return name + "_PvP_Gray";
	}
}
