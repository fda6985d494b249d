/*
 * Serializable pairing of a resource load ID with a name, stored in serialized Unity data.
 */
using UnityEngine;

[System.Serializable]
public class ZENREROResourceNameInfo
{
    public DefineSystem.NGC_RESOURCE_LOAD_ID loadID;
    public string name;
}
