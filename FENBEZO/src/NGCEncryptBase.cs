/// <summary>
/// Base signature provider whose virtual GetEncrpytSignature returns an empty string for any key
/// unless overridden.
/// </summary>
public class NGCEncryptBase
{
	public virtual string GetEncrpytSignature( string key )
	{
		return string.Empty;
	}
}
