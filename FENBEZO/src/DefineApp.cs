//====================================================================================
//  앱 Define
//====================================================================================
public class DefineApp
{
	// 몬스터 데미지 종류 (데이터 값; DefineNGCGamePlay.DAMAGE_FORMULA_TYPE 처럼 0부터; 값은 근거 없음)
	public enum MONSTER_DAMAGE_TYPE
	{
		FOLMULA = 0,
		FIXED,
	}
}
