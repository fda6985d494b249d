/*
 * Unity component keeping DBUnicodeBanCharacters rows in one public list field.
 */
using System.Collections.Generic;
using UnityEngine;

public class ComDBUnicodeBanCharacters : MonoBehaviour
{
    public List<DBUnicodeBanCharacters> dataInfoList = new List<DBUnicodeBanCharacters>();
}
