/*
 * Holds the parsed response of a card level-up request: the error code plus the resulting Exp and
 * Level.
 */
using SolriRel;
using Debug = UnityEngine.Debug;

public class NGCWCFWebResultItemCardLvUp
{
    public NGCWCFWebResultItemCardLvUp() { }

	public int					ErrorCode		{get; set;}
	public int					Exp		{get; set;}
	public int					Level		{get; set;}
}
