/*
 * Serializable pair of a type value and a sound ID, held in ComBSMapMgr's soundList.
 */
using UnityEngine;

[System.Serializable]
public class ZENREROMapSoundt
{
    public int type;
    public int soundId;
}
