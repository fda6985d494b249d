/// <summary>
/// 디펜스 모드 랭킹 리스트의 한 항목
/// </summary>
public class NGCWCFWebAPIDefenseRankingVo
{
	public string	CharacterUID		{ get; set; }
	public string	Name				{ get; set; }
	public string	Comment				{ get; set; }
	public int		Ranking				{ get; set; }
	public int		Floor				{ get; set; }
	public int		MonsterCount		{ get; set; }
	public int		GuildImageVersion	{ get; set; }
}
