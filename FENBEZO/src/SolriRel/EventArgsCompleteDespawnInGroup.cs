/*
 * A plain data holder that pairs a spawn group with a group ID, both public fields set by the
 * constructor.
 */
namespace SolriRel
{
    public class EventArgsCompleteDespawnInGroup
    {
        public FLComSpawnElementGroup spawnGroup;
        public int groupID;        

        public EventArgsCompleteDespawnInGroup(FLComSpawnElementGroup spawnGroup, int groupID)
        {
            this.spawnGroup = spawnGroup;
            this.groupID = groupID;
        }
    }
}
