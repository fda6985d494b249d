//====================================================================================
//  맵 Define (맵 데이터의 SubType / StageNo 와 비교)
//====================================================================================
public class DefineMap
{
	public enum MAPSUBTYPE
	{
		STORY = (int)DefineNGCGamePlay.MAP_TYPE.STORY,
	}

	public enum MAPNUM
	{
		STORY_1_36 = 36,	// 스테이지 번호 (이름의 번호)
	}
}
