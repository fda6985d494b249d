/// <summary>
/// Generic holder for one value of type T, kept in a public field.
/// </summary>
public class NGCArgsOneValue<T>
{
	public T val1;

	public NGCArgsOneValue( T val1 )
	{
		this.val1	= val1;

	}
}
