/// <summary>
/// 클리어한 맵 정보 ( Key : 맵 ID, Value : 클리어 별 갯수 )
/// </summary>
public class NGCWCFWebDataClearMapInfo
{
	public string	Key		{ get; set; }
	public int		Value	{ get; set; }
}
