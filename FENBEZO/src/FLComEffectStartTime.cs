/*
 * Fast-forwards a particle system by a given time, plays it, and deactivates the GameObject once
 * no particles remain; Initialize must run first, since Update reads the cached system.
 */
using UnityEngine;

public class FLComEffectStartTime : MonoBehaviour
{
    private ParticleSystem ps = null;
    private float startTime = 0.0f;
    private float curStartTime = 0.0f;

    public void Initialize(float startTime)
    {
        ps = this.GetComponent<ParticleSystem>();
        curStartTime = startTime;
        ps.time = curStartTime;
        ps.Simulate(curStartTime);
        ps.Play();
    }

    private void Update()
    {
        if (ps.particleCount <= 0)
        {
            this.gameObject.SetActive(false);
        }
    }
}
