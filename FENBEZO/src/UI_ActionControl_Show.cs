/*
 * Plays aniClip on this object each time it is enabled and tracks when it finishes, even while
 * Time.timeScale is 0. Awake gets or adds the Animation component and sets it to play the clip
 * automatically. Without a clip nothing is set up, and enabling never starts tracking. Update also
 * runs in edit mode. It re-checks the component, then either steps the clip by hand while paused
 * or waits for normalizedTime to reach 1.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
[ExecuteInEditMode]
public class UI_ActionControl_Show : MonoBehaviour
{
    public AnimationClip aniClip;
    private Animation animationComponent;
    private bool isReady;
    private float aniNormalizedTime;
    private bool isPlay;

    private void Awake()
    {
        if (aniClip == null)
        {
            return;
        }

        CheckAnimationComponent();
        isReady = true;
    }

    /// <summary>
    /// Sets up the component only when the cached reference is empty, so the per-frame calls from
    /// Update cost just a null check.
    /// </summary>
    private void CheckAnimationComponent()
    {
        if (animationComponent == null)
        {
            animationComponent = gameObject.GetComponent<Animation>();
            if (animationComponent == null)
            {
                animationComponent = gameObject.AddComponent<Animation>();
            }

            animationComponent.playAutomatically = true;
            animationComponent.clip = aniClip;
        }
    }

    private void OnEnable()
    {
        // isReady is set in Awake only when a clip exists, so enabling without a clip starts no
        // tracking.
        if (isReady == false)
        {
            return;
        }

        isPlay = true;
        aniNormalizedTime = 0.0f;
    }

	private void Update()
	{
        if (aniClip == null)
        {
            return;
        }

        CheckAnimationComponent();

        if(isPlay == false)
        {
            return;
        }

        // The counter is written to time, which is in seconds. A paused run therefore shows about
        // the first second of the clip in 0.033 s steps, then clears isPlay.
        if(Time.timeScale == 0.0f)
        {
           if(aniNormalizedTime < 1.0f)
           {
               animationComponent.Play(animationComponent.clip.name);
               animationComponent[animationComponent.clip.name].time = aniNormalizedTime;
               aniNormalizedTime += 0.033f;
           }
           else
           {
               isPlay = false;
           }
        }
        else
        {
            if (animationComponent[animationComponent.clip.name].normalizedTime >= 1.0f)
            {
                isPlay = false;
            }
        }
	}
}
