/*
 * Lazily created singleton that counts monsters for a stage. Initialize resets both counters and
 * takes the total from the length of FLComSpawnMgr.root's SpawnList. DieCount then adds one per
 * death, so Initialize must run first for each stage.
 */
using UnityEngine;

public class MonsterCounterMgr
{
    private static volatile MonsterCounterMgr instance;

    int m_TotalCount = 0;
    int m_DieCount = 0;


	private MonsterCounterMgr()
    {
    }

	public static MonsterCounterMgr Instance
    {
        get
        {
            if( instance == null )
			{	
				instance = new MonsterCounterMgr();
			}
			
			return instance;
        }
    }

    public int TotalCnt
    {
        get
        {
            return m_TotalCount;
        }
    }

    public int DieCnt
    {
        get
        {
            return m_DieCount;
        }
    }

    public void Initialize()
    {
        m_TotalCount = 0;
        m_DieCount = 0;

        FLComSpawnMgr sm = FLComSpawnMgr.root;

        // With no spawn manager present, the total stays 0.
        if (sm != null)
        {
            m_TotalCount = sm.SpawnList.Length;
        }
    }

    public void DieCount()
    {
        m_DieCount ++;
    }
}
