/// <summary>
/// Carries a single float named normalize in a public field.
/// </summary>
public class NGCArgsStateStiff
{
	public float normalize;

	public NGCArgsStateStiff( float normalize )
	{
		this.normalize	= normalize;
	}
}
