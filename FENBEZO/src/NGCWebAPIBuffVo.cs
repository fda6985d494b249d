/*
 * Plain data holder for a buff's ID, end time and level.
 */
using UnityEngine;

public class NGCWebAPIBuffVo
{
    public int BuffId { get; set; } // buff_pk임
    public long BuffEndTime { get; set; }
    public int Level { get; set; }
}
