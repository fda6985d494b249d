//====================================================================================
//  텍스트 ID (값은 이름의 번호; DefineBuiltInTextID 참고)
//====================================================================================
public class DefineLocal
{
	public const int STR_ID_212200057 = 212200057;
	public const int STR_ID_212210012 = 212210012;
	public const int STR_ID_212210015 = 212210015;	// DefineBuiltInTextID.Summons_SelectMax_Count
	public const int STR_ID_212210016 = 212210016;	// DefineBuiltInTextID.Summons_Inventory_CannotSelect

	public enum STRING_INDEX
	{
		YES					= 1005002,	// DefineNGCGamePlay.TEXT_ID_OK
		NO					= 1005001,	// DefineNGCGamePlay.TEXT_ID_Cancel
		CHARACTER_SELECT	= 0,		// 값은 근거 없음: 캐릭터 선택 확인 텍스트 ID 를 찾지 못함
	}
}
