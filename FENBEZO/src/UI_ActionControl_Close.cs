/*
 * Makes a button play a closing animation before its click message goes out. The UIButtonMessage
 * on the same object is disabled on enable and fired by hand with Send once the clip has finished.
 * When time runs, a coroutine waits the clip's length. When Time.timeScale is 0, scaled waits do
 * not advance, so Update steps the clip frame by frame instead.
 */
using UnityEngine;
using System.Collections;


public class UI_ActionControl_Close : MonoBehaviour
{
    public Animation animationRoot;
    public AnimationClip aniClip;
    private UIButtonMessage uiBtnMsg;
    private float aniNormalizedTime;
    private bool isPlay;

    private void Awake()
    {
        if (animationRoot == null)
        {
            return;
        }

        // The button message is looked up only when an animation root is set. Without one, every
        // later handler returns early.
        if (uiBtnMsg == null)
        {
            uiBtnMsg = gameObject.GetComponent<UIButtonMessage>();
        }
    }

    private void OnEnable()
    {
        if (uiBtnMsg == null)
        {
            return;
        }

        uiBtnMsg.enabled = false;
    }

    private void OnClick()
    {
        if (uiBtnMsg == null)
        {
            return;
        }

        // Adds the clip under its own name the first time, so later Play calls by name find it.
        if (animationRoot.GetClip(aniClip.name) == null)
        {
            animationRoot.AddClip(aniClip, aniClip.name);
        }

        isPlay = true;
        aniNormalizedTime = 0.0f;
        if (Time.timeScale != 0.0f)
        {
            StartCoroutine(StartAnimation());
        }
    }

    IEnumerator StartAnimation()
    {
        animationRoot.Play(aniClip.name);

        yield return new WaitForSeconds(aniClip.length);

        isPlay = false;
        uiBtnMsg.Send();
    }

    private void Update()
    {
        if (isPlay == false)
        {
            return;
        }

        // While paused, 0.033 is added each frame, so normalizedTime reaches 0.99 after 30 steps
        // and Send fires on the 32nd frame.
        if (Time.timeScale == 0.0f)
        {
            if (aniNormalizedTime < 1.0f)
            {
                animationRoot.Play(aniClip.name);
                animationRoot[aniClip.name].normalizedTime = aniNormalizedTime;
                aniNormalizedTime += 0.033f;
            }
            else
            {
                isPlay = false;
                uiBtnMsg.Send();
            }
        }
    }
}
