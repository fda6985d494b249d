/*
 * Component holding a table of banned-word records with their source file and table names.
 */
using System.Collections.Generic;
using UnityEngine;

public class FLComBanWord : MonoBehaviour
{
    public string fileFullName;
    public string tableName;
    public List<FLDBBanWord> dataInfoList = new List<FLDBBanWord>();
}
