/*
 * Base clear-direction step. Start arms it, and the next Update returns true exactly once to
 * signal that the direction finished. Subclasses override all three steps.
 */
using UnityEngine;

public class ZENREROInGameDirGameClear
{
    protected bool m_IsStart = false;

    public ZENREROInGameDirGameClear() { }
    
    public virtual bool Initialize()
    {
        return true;
    }

    public virtual void Start()
    {
        m_IsStart = true;
    }

    public virtual bool Update()
    {
        if (m_IsStart)
        {
            m_IsStart = false;

            return true;
        }

        return false;
    }
}
