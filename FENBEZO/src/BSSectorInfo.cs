/*
 * Serializable sector data: two corner GameObjects plus a width and height.
 */
using UnityEngine;

[System.Serializable]
public class BSSectorInfo
{
    public GameObject leftTopGo;
    public GameObject rightBottomGo;
    public float sectorWidth;
    public float sectorHeight;
}
