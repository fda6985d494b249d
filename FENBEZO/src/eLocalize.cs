//====================================================================================
//  텍스트 ID (FLLocalizeMgr.Find(int) 에 넘기므로 int 상수; 값은 이름의 번호)
//====================================================================================
public class eLocalize
{
	public const int NET_ERROR_DESC_1006001 = (int)DefineBuiltInTextID.DisconnectGame_Popup;	// 1006001
}
