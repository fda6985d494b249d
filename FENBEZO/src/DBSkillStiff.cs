/*
 * Serializable stiff data for one skill ID: a hit count and three lists holding stiff target
 * types, camera shakes (each a distance and a time), and stiff times.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class DBSkillStiffCameraShake
{
    public float Dist;
    public float Time;
}

[System.Serializable]
public class DBSkillStiff
{
    public int ID;
    public int HitCount;
    // 히트 타입
    public List<DefineNGCGamePlay.STIFF_APPLY_TARGET_TYPE> StiffType = new List<DefineNGCGamePlay.STIFF_APPLY_TARGET_TYPE>();
    public List<DBSkillStiffCameraShake> CameraShake = new List<DBSkillStiffCameraShake>();
    public List<float> StiffTime = new List<float>();
}
