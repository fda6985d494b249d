/// <summary>
/// Generic holder for two values of the same type T.
/// </summary>
public class NGCArgsTwoValue<T>
{
	public T val1;
	public T val2;

	public NGCArgsTwoValue( T val1, T val2 )
	{
		this.val1	= val1;
		this.val2	= val2;
	}
}
