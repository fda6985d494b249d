/*
 * Defines the reply shape for the PvP tournament rank: an error code and battle rooms, each with a
 * room ID and players carrying guild identity, rank and result.
 */
using UnityEngine;

/// <summary>
/// PvP Emperor 랭킹 진행 상황리스트 클래스
/// </summary>
public class NGCWCFWebResultPvPTournamentRankGuildInfo
{
	public string GuildUID { get; set; }
	public string GuildName { get; set; }
	public int GuildSymbol { get; set; }

	public int Rank { get; set; }
	public int Result { get; set; }
}

public class NGCWCFWebResultPvPTournamentRankInfo
{
	public int RoomID { get; set; }
	public NGCWCFWebResultPvPTournamentRankGuildInfo[] Player { get; set; }
}

public class NGCWCFWebResultPvPTournamentRank
{
	public int ErrorCode { get; set; }
	public NGCWCFWebResultPvPTournamentRankInfo[] BattleRooms { get; set; }
}
