// Stand-in for PoolManager (PathologicalGames): the table of every spawn pool, by name.
public static class PoolManager
{
	public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
}
