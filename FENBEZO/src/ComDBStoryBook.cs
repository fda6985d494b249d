/*
 * Unity component keeping DBStoryBook rows in one public list, without a menu entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class ComDBStoryBook : MonoBehaviour
{
    public System.Collections.Generic.List<DBStoryBook> dataInfoList = new List<DBStoryBook>();
}
