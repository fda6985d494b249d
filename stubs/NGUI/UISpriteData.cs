// Stand-in for NGUI (UISpriteData): one sprite's entry in an atlas (its name and pixel size).
public class UISpriteData
{
	public string name = "Sprite";
	public int width = 0;
	public int height = 0;
}
