// 経験値バーの値 (レベルとそのレベル内の割合 0～1)
public class ExpData
{
	public int level;
	public float rate;

	public ExpData(int level, float rate)
	{
		this.level = level;
		this.rate = rate;
	}
}
