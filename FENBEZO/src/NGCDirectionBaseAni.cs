/*
 * Wraps an NGUIAnimationInfo bound to this object's Animation component and tracks a
 * NONE/PLAY/STOP state. Initialize registers a stop callback and runs from Awake only when
 * isRunOnAwake is set. Update forwards every frame to the info, and Play and Stop drive it and
 * record the state.
 */
using UnityEngine;

public class NGCDirectionBaseAni : MonoBehaviour {
    public enum STATE {
        NONE,
        
        PLAY,
        STOP
    }

    public bool isRunOnAwake = false;

    public NGUIAnimationInfo aniInfo = new NGUIAnimationInfo();

    private bool isInit = false;
    private NGCDirectionBaseAni.STATE _state = STATE.NONE;

    public STATE State {
        get {
            return _state;
        }
        set {
            _state = value;
        }
    }

    void Awake() {
        if (isRunOnAwake == true)
            Initialize();
    }

    public void Initialize() {
        aniInfo.Initialize(gameObject.animation, CallBackStopFunc);

        isInit = true;
    }

    void Update() {
        aniInfo.Update();
    }

    public void Play() {
        aniInfo.Play();

        _state = NGCDirectionBaseAni.STATE.PLAY;
    }

    public void Stop() {
        aniInfo.Stop();

        _state = NGCDirectionBaseAni.STATE.STOP;

        // Stop also deactivates the whole GameObject, so Update stops running until something
        // reactivates it.
        gameObject.SetActive(false);
    }

    public void ApplyAniInfo() {
        aniInfo.ApplyAniInfo();
    }

    /// <summary>
    /// Passed to aniInfo in Initialize; it only records STOP and, unlike Stop, leaves the object
    /// active.
    /// </summary>
    private void CallBackStopFunc() {
        _state = NGCDirectionBaseAni.STATE.STOP;
    }
}
