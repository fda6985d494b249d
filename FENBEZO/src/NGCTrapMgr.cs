/*
 * Caches the trap and tower components found under the scene objects named "Trap_All" and
 * "Tower_All". Callers can then send "RMSInActive" to every cached object in one call.
 * CollectTrapObject drops any earlier cache first, so a root missing from the scene leaves its
 * arrays null, and AllTrapInactive then skips them.
 */
using UnityEngine;
using System;


public class NGCTrapMgr 
{
    private static volatile NGCTrapMgr instance;

    private ComBSDynamicTrapObject[] m_DynamicTrapArray;
    private ComBSStaticTrapObject[] m_StaticTrapArray;
    private ComBSTowerObject[] m_TowerObjectArray;

	private NGCTrapMgr() {} 
	
	public static NGCTrapMgr Instance
	{
		get 
		{ 
			if( instance == null ) 
			{ 
				instance = new NGCTrapMgr(); 
			} 
			
			return instance;  
		} 
	} 

    /// <summary>
    /// GameObject.Find only returns active objects, and GetComponentsInChildren called without its
    /// include-inactive flag skips inactive children. Disabled traps or roots are therefore not
    /// collected.
    /// </summary>
    public void CollectTrapObject()
    {
        // Clearing first means a scene lacking one root does not keep that root's components from
        // an earlier collection.
        Clear();

        GameObject trapRoot = GameObject.Find("Trap_All");
        if (null != trapRoot)
        {
            m_DynamicTrapArray = trapRoot.GetComponentsInChildren<ComBSDynamicTrapObject>();
            m_StaticTrapArray = trapRoot.GetComponentsInChildren<ComBSStaticTrapObject>();
        }

        GameObject towerRoot = GameObject.Find("Tower_All");
        if (null != towerRoot)
        {
            m_TowerObjectArray = towerRoot.GetComponentsInChildren<ComBSTowerObject>();
        }
    }

    public void Clear()
    {
        // Entries are zeroed before the fields are nulled. After this call every array is null
        // until CollectTrapObject runs again.
        if (null != m_DynamicTrapArray)
            Array.Clear(m_DynamicTrapArray, 0, m_DynamicTrapArray.Length);
        if (null != m_StaticTrapArray)
            Array.Clear(m_StaticTrapArray, 0, m_StaticTrapArray.Length);
        if (null != m_TowerObjectArray)
            Array.Clear(m_TowerObjectArray, 0, m_TowerObjectArray.Length);

        m_DynamicTrapArray = null;
        m_StaticTrapArray = null;
        m_TowerObjectArray = null;
    }

    public void AllTrapInactive()
    {
        if (null != m_DynamicTrapArray)
        { 
            foreach (ComBSDynamicTrapObject trap in m_DynamicTrapArray)
            {
                // DontRequireReceiver lets objects without an RMSInActive method pass silently
                // instead of logging a Unity error.
                trap.gameObject.SendMessage("RMSInActive", SendMessageOptions.DontRequireReceiver);
            }
        }

        if (null != m_StaticTrapArray)
        {    
            foreach (ComBSStaticTrapObject trap in m_StaticTrapArray)
            {
                trap.gameObject.SendMessage("RMSInActive", SendMessageOptions.DontRequireReceiver);
            }
        }
        
        if (null != m_TowerObjectArray)
        {
            foreach (ComBSTowerObject tower in m_TowerObjectArray)
            {
                tower.gameObject.SendMessage("RMSInActive", SendMessageOptions.DontRequireReceiver);
            }
        }
    }

}
