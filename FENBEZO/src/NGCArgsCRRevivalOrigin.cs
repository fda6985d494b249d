/// <summary>
/// Wraps one ComBSCharacter reference, set in the constructor and exposed through a read-only
/// property.
/// </summary>
public class NGCArgsCRRevivalOrigin
{
	private ComBSCharacter	bsCharacter;

	public NGCArgsCRRevivalOrigin( ComBSCharacter bsCharacter )
	{
		this.bsCharacter	= bsCharacter;
	}

	public ComBSCharacter BSCharacter
	{
		get
		{
			return	this.bsCharacter;
		}
	}
}
