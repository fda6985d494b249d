// Stand-in for PoolManager by Path-o-logical Games (PoolManager): the table of every spawn pool, by name.
public static class PoolManager
{
	public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
}
