using UnityEngine;
using System.Collections.Generic;

//-------------------------------------------------------------
[System.Serializable]
public class DBStoryBook
{
    public int ID;
    public int StoryBookID;
    public int TextID;
    public string ImageName;
}
