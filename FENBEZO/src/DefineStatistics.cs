/*
 * Enum tables naming the events, parameters and categories used for statistics, plus fixed numeric
 * event IDs in Mat.
 */
using UnityEngine;

public class DefineStatistics
{
	public enum NewUserFunnel_Event
	{
		/// <summary>
		/// Values run from 0 in listed order; inserting or reordering entries changes the numbers
		/// of the ones after.
		/// </summary>
		First_Game_Loading,
		Content_Download_Start,
		Content_Download_Complete,
		Selecthero_NEEDSNRU,
		First_Intro_Animation,
		First_Tutorial_Dungeon,
		First_Use_Summon_Tutorial,
		Fisrt_Use_Skill_Chage_Tutorial,
		First_Use_Friend_Tutorial,
		First_Use_Item_Option_Change_Tutorial,
		Fisrt_Main_Lobby,
	}
	
	public enum Currency_Get_Mstone_Parameter
	{
		DailyAttendance,
		GM_gift,
		WeeklyRanking_PvP_Individual_R,
		WeeklyRanking_PvP_Guild_R,
		WeeklyRanking_Tower_R,
		WeeklyRanking_Defense_R,
		Quest,
	}
	
	public enum Currency_Get_Gold_Parameter
	{
		DailyAttendance_E,
		GM_gift_E,
		WeeklyRanking_PvP_Individual_R,
		WeeklyRanking_PvP_Guild_R,
		WeeklyRanking_Tower_R,
		WeeklyRanking_Defense_R,
		Quest,
		StoryMode_Stage,
		StoryMode_Lv,
		DefenseMode,
		SpecialDungeon,
	}
	
	public enum CashShop_ParameterType
	{
		/// <summary>
		/// Values are set explicitly rather than counted from 0.
		/// </summary>
		LEVEL = 1,
		STAGE = 2,
	}
	
	public enum Social_Guild_Parameter
	{
		Generate_Number_Sum,		//길드생성 횟수 합산
		Guild_Member_Sum,			//길드원 수   합산
		Join_Try_number_Sum,		//길드에 가입 요청 한 횟수 합산
		Join_Exit_number_Sum,		//길드 탈퇴 횟수 합산
	}
	
	public enum Social_Friend_Parameter
	{
		Friends_Request=0,
		Friends_Accept,
		Friends_Erasure,
	}
	
	public enum Placement
	{
		EnterLobby,	
		EnterLobbyMonthly,
		EnterLobbyShopLink,
		EnterChallengeLobby,
		EnterStoryStageWin, // win
		RequestReviewClearStoryStage,
		RequestAccountLinkedClearStoryStage,
		EnterSpecialStageResult,
		TitleScreen,
		EnterLobbyNoticeButton,
		
		/// <summary>
		/// End sits after the last real placement, so its value, 10, equals the number of
		/// placements.
		/// </summary>
		End,
	}
	
	public enum Category
	{
		/// <summary>
		/// Numbering starts at 1, so Currency_Buy_Gold is 10.
		/// </summary>
		NewUserFunnel = 1,
		Currency_Get_Mstone,
		Currency_Use_Mstone,
		Currency_Get_Gold,
		Currency_Use_Gold,
		Item,
		Scenario,
		Social,
		Currency_Buy_Mstone,	// 값은 근거 없음
		Currency_Buy_Gold,		// 값은 근거 없음
	}
	
	public enum Mat
	{
		Install 					= 933311724,
		Open 						= 933311728,
		Update 						= 933311726,
		Content_DL_Start			= 933320108,
		Content_DL_End 				= 933320110,
		Login							= 933320116,
		Registration 				= 933320120,
		/// <summary>
		/// Shares its value with Registration, so converting that number back to Mat cannot tell
		/// the two apart.
		/// </summary>
		Tutorial_Complete 			= 933320120,
		purchase						= 933320130,
		
		StoryMode_1_36_Clear			= 957907848,
	}
}
