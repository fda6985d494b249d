/*
 * Animates a dissolve-style material value. The value climbs by m_fDestruktionSpeed per second, so
 * with the default 0.1 it rises from 0 to 1.5 over 15 seconds and then restarts at 0.
 */
using UnityEngine;

public class Timed : MonoBehaviour
{
    public Material m_Mat;
    public float m_fTime;

    public float m_fDestruktionSpeed = 0.1f;
	// Use this for initialization
	void Start () 
    {
        // Reading renderer.material makes a per-object material copy, so the animation affects
        // only this object.
        m_Mat = renderer.material;
	}
	
	// Update is called once per frame
	void Update () 
    {
        m_fTime += Time.deltaTime * m_fDestruktionSpeed;

        if (m_fTime >= 1.5)
        {
            // The value resets to 0 rather than wrapping the overshoot, so any excess above 1.5 is
            // dropped.
            m_fTime = 0;
        }

        m_Mat.SetFloat("_Amount", m_fTime);

	}
}
