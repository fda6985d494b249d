/*
 * Draws a list of strings as labels inside an IMGUI scroll view. Init must run before List,
 * because List uses the stored scroll data and Init takes the base content height from it.
 */
using UnityEngine;

using System.Collections.Generic;



public class UGUIList
{
    private const int SPACE = 20;

    private GUIX.ScrollData scrollData;

    private List<string> items = new List<string>();

    private float defaultHeight = 100;

    public UGUIList()
    {
    }

    public List<string> Items
    {
        get { return items; }
    }

    public void AddString(string data)
    {
        items.Add(data);
    }

    /// <summary>
    /// Replaces the list with the caller's own instance instead of copying it.
    /// </summary>
    public void AddString(List<string> items)
    {
        this.items = items;
    }

    public void Clear()
    {
        items.Clear();
    }

    public bool Init(GUIX.ScrollData scrollData)
    {
        this.scrollData = scrollData;
        defaultHeight = scrollData.contentRect.height;

        return true;
    }

    public void List(float posX, float posY)
    {
        scrollData.position.x = posX;
        scrollData.position.y = posY;
        // Content height is defaultHeight plus 20 per item. Example: with 100 and 3 items it is
        // 160, and the labels sit at y 20, 40 and 60.
        scrollData.scrollPosition = GUI.BeginScrollView(new Rect(scrollData.position.x,
            scrollData.position.y, scrollData.position.width, scrollData.position.height), scrollData.scrollPosition,
            new Rect(0.0f, 0.0f, scrollData.contentRect.width, defaultHeight + (items.Count * SPACE)));

        float curPosY = 0;

        foreach (string item in items)
        {
            curPosY += SPACE;

            GUI.Label(new Rect(
               0.0f, curPosY, scrollData.contentRect.width, SPACE), item);
        }

        GUI.EndScrollView();
    }
}
