/*
 * Inspector test driver for UITimeSchedulePlay: Start initializes the linked player with no
 * callback, and Update turns the testPlay and testReady checkboxes into one Play or Ready call on
 * playIdx.
 */
using UnityEngine;

public class TestUITimeSchedulePlay : MonoBehaviour
{
    bool isLinked = false;
    public UITimeSchedulePlay tsPlay;
    public bool testPlay = false;
    public bool testReady = false;

    public int playIdx = 0;

    void Start()
    {
        if (tsPlay != null)
        {
            isLinked = true;
            tsPlay.Init(null);
        }
    }

    void Update()
    {
        if (!isLinked) return;
        // Play wins when both flags are set, and Ready then runs on the next frame.
        if (testPlay)
        {
            testPlay = false;
            tsPlay.Play(playIdx);
        }
        else if (testReady)
        {
            testReady = false;
            tsPlay.Ready(playIdx);
        }
    }
}
