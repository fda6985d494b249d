public class ZENREROEncryptBase
{
	public virtual string GetEncrpytSignature( string key )
	{
		return string.Empty;
	}
}
