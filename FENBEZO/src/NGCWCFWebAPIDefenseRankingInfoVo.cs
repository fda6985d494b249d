/// <summary>
/// 디펜스 모드 내 랭킹 정보 ( 최고 층, 다음 도전 층, 순위 )
/// </summary>
public class NGCWCFWebAPIDefenseRankingInfoVo
{
	public int		Ranking				{ get; set; }
	public int		LastFloor			{ get; set; }
	public int		NextTryFloor		{ get; set; }
	public int		HighlyFloor			{ get; set; }
}
