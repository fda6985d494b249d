//====================================================================================
//  카메라 Define
//====================================================================================
public class DefineCamera
{
	// 컷신 인덱스 (FLComCutSceneGenMgr.PlayCutScene(int) 에 넘기므로 int 상수)
	public class CUT_NODE
	{
		public const int CUT_NODE_IN_GAME_START = 0;	// 값은 근거 없음 (보스 컷신은 DefineGamePlay.ENDING_SCENE_CAMERA_IDX)
	}
}
