/*
 * Manages one part of a UI particle effect. SetupEffect, called from UIEffectProcess.Startup,
 * collects the particle systems, emitters and renderers below this object, prewarms them and
 * schedules the end. When the end comes, emission stops and Update waits until no particles remain
 * before destroying the object, so live particles fade out instead of vanishing. A negative
 * destroyTime schedules no end; such parts are removed only through Destroy.
 */
using UnityEngine;

[AddComponentMenu( "BS/UIEffect/UIEffectChild" )]
public class UIEffectChild : MonoBehaviour
{
    #region 傾
    bool isDestroyEffect = false;
    ParticleSystem[]	particleSystems;
    ParticleEmitter[]   particleEmitters;
    ParticleRenderer[]  particleRenderers;
    /// <summary>
    /// Seconds until emission stops. Zero still schedules the end, and a negative value leaves
    /// removal to Destroy.
    /// </summary>
    public float destroyTime = 0.0f;//[s]
    /// <summary>
    /// Seconds of simulation run in advance at setup; values of zero or less skip prewarming.
    /// </summary>
    public float warmingTime = 0.0f;//[s]
    #endregion 傾
    #region 5計
    public void SetupEffect()
    {
        //ParticleSystem
        particleSystems = base.gameObject.GetComponentsInChildren<ParticleSystem>();
        //ParticleEmitter
        particleEmitters = base.gameObject.GetComponentsInChildren<ParticleEmitter>();
        //ParticleRenderer
        particleRenderers = base.gameObject.GetComponentsInChildren<ParticleRenderer>();

        SetupWarmingTime();
        SetupDestroyTime();
    }
    #endregion
    #region 準策
    void SetupWarmingTime()
    {
        if ( 0f < warmingTime ) {
            if ( particleEmitters != null ) {
                foreach ( ParticleEmitter emit in particleEmitters ) {
                    // Simulate advances the particles by warmingTime so the effect appears already
                    // running. Emitters are only simulated, while particle systems are also
                    // played.
                    emit.Simulate( warmingTime );
                }
            }
            if ( particleSystems != null ) {
                foreach ( ParticleSystem sys in particleSystems ) {
                    sys.Simulate( warmingTime );
                    sys.Play();
                }
            }
        }
    }
    #endregion
    #region 茅峙
    void SetupDestroyTime()
    {
        // Invoke by name requires DestroyEffect to keep that exact name.
        if ( 0f <= destroyTime ) {
            base.Invoke( "DestroyEffect", destroyTime );
        }
    }
    void DestroyEffect()
    {
        bool isDestroyParticleEmitter = false;
        //ParticleSystem
        if ( particleSystems != null ) {
            foreach ( ParticleSystem sys in particleSystems ) {
                sys.enableEmission = false;
            }
            // GetComponentsInChildren returns arrays, not null, so after SetupEffect this flag is
            // true and removal waits for UpdateDestroy. Immediate destruction happens only if
            // setup never ran.
            isDestroyParticleEmitter = true;
        }
        //ParticleEmitter
        if ( particleEmitters != null ) {
            foreach ( ParticleEmitter emit in particleEmitters ) {
                emit.emit = false;
            }
            isDestroyParticleEmitter = true;
        }
        
        if ( isDestroyParticleEmitter == false ) {
            Destroy( base.gameObject );
        }
        isDestroyEffect = true;
    }
    #endregion

    #region 厮仝
    void Update()
    {
        UpdateDestroy();
    }
    #region 厮仝 - 茅峙
    void UpdateDestroy()
    {
        if ( !isDestroyEffect ) {
            return;
        }
        // Any live particle keeps the object alive another frame. Emitters are checked only when
        // every particle system is already empty.
        bool isAllFinished = true;
        //ParticleSystem
        if ( particleSystems != null ) {
            foreach ( ParticleSystem sys in particleSystems ) {
                if ( sys.particleCount != 0 ) {
                    isAllFinished = false;
                    break;
                }
            }
        }
        //ParticleEmitter
        if ( particleEmitters != null && isAllFinished == true ) {
            foreach ( ParticleEmitter emit in particleEmitters ) {
                if ( emit.particleCount != 0 ) {
                    isAllFinished = false;
                    break;
                }
            }
        }
        if ( isAllFinished ) {
            Destroy( base.gameObject );
        }
    }
    #endregion
    #endregion

    #region * 獅爾
    /// <summary>
    /// Removes only parts with no timed end; timed parts keep their own stop-and-drain sequence.
    /// </summary>
    public void Destroy()
    {
        if ( destroyTime < 0 ) {
            Destroy( base.gameObject );
        }
    }
    #endregion
}
