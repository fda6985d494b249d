using UnityEngine;

[System.Serializable]
public class ZENREROResourceNameInfo
{
    public DefineSystem.ZENRERO_RESOURCE_LOAD_ID loadID;
    public string name;
}
