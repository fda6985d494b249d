/*
 * Draws the newest strings of a fixed-size queue as labels inside an IMGUI scroll view; once the
 * queue is full each new string drops the oldest. Init must run before List.
 */
using UnityEngine;

public class UGUIListQueue
{
    private const int SPACE = 20;

    private GUIX.ScrollData scrollData;

    private MS.Core.QueueFixCnt<string> items = new MS.Core.QueueFixCnt<string>(100);

    private float defaultHeight = 100;

    public UGUIListQueue()
    {
    }

    public MS.Core.QueueFixCnt<string> Items
    {
        get { return items; }
    }

    public void AddString(string data)
    {
        items.Enqueue(data);
    }

    public bool Init(GUIX.ScrollData scrollData, int listCount)
    {
        this.scrollData = scrollData;
        defaultHeight = scrollData.contentRect.height;
        items.SetFixCount(listCount);

        return true;
    }

    public void List(float posX, float posY)
    {
        scrollData.position.x = posX;
        scrollData.position.y = posY;
        scrollData.scrollPosition = GUI.BeginScrollView(new Rect(scrollData.position.x,
            scrollData.position.y, scrollData.position.width, scrollData.position.height), scrollData.scrollPosition,
            new Rect(0.0f, 0.0f, scrollData.contentRect.width, defaultHeight + (items.Count * SPACE)),
            scrollData.useHorizontal, scrollData.useVertical);

        float curPosY = 0;

        foreach (string item in items.MyQueue)
        {
            curPosY += SPACE;

            GUI.Label(new Rect(
               0.0f, curPosY, scrollData.contentRect.width, SPACE), item);
        }

        GUI.EndScrollView();
    }
}
