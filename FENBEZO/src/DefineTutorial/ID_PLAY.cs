namespace DefineTutorial
{
	// 진행 중 튜토리얼 ID: 값은 근거 없음 (다른 튜토리얼 ID 와 겹치지 않게 음수)
	public enum ID_PLAY
	{
		s4LS_Lobby_Inven_ChangeOption_Result_Select	= -1,
		IP_NET_FAIL_POP_OK							= -2,
		IP_NET_FAIL_POP_CANCEL						= -3,
	}
}
