//====================================================================================
//  레이어 번호 (GameObject.layer 와 비교/대입; DefineSystem.LAYER_TYPE 참고)
//====================================================================================
public class GameObjectUtility
{
	public const int CWALL_LAYER_MASK	= (int)DefineSystem.LAYER_TYPE.WALL;				// 벽
	public const int YWALL_LAYER_MASK	= (int)DefineSystem.LAYER_TYPE.TRANSPARENT_WALL;	// 1방향 벽; 값은 근거 없음
	public const int GROUND_LAYER_MASK	= (int)DefineSystem.LAYER_TYPE.GROUND;			// 땅
	public const int POINT_LAYER_MASK	= (int)DefineSystem.LAYER_TYPE.OBJECT;			// 값은 근거 없음

	public class POINT
	{
		public enum LAYER
		{
			P_SELF		= (int)DefineSystem.LAYER_TYPE.PLAYER,
			PLAYER_FLEE	= (int)DefineSystem.LAYER_TYPE.IGNORE_UNIT,	// 회피중 (무적) 레이어 (추정)
			FLY			= (int)DefineSystem.LAYER_TYPE.CHA_HIT_UP,	// 공중에 뜬 캐릭터
		}
	}
}
