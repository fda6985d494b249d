//====================================================================================
//  레이어 번호 (GameObject.layer 와 비교; DefineSystem.LAYER_TYPE 참고)
//====================================================================================
public class CYTEZO
{
	public class LAYER
	{
		public const int WALL			= (int)DefineSystem.LAYER_TYPE.WALL;
		public const int WALL_COUNTER	= (int)DefineSystem.LAYER_TYPE.TRANSPARENT_WALL;	// 값은 근거 없음
	}
}
