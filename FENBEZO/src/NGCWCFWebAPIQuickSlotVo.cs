/// <summary>
/// A quick-slot entry that pairs a byte key with an int value.
/// </summary>
public class NGCWCFWebAPIQuickSlotVo
{
	public byte				Key { get; set; }
	public int				Value { get; set; }
}
