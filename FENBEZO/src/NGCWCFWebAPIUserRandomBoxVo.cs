/*
 * Plain data holder with ID, Idx, ItemUID and Amount properties.
 */
using UnityEngine;

public class NGCWCFWebAPIUserRandomBoxVo
{
	public NGCWCFWebAPIUserRandomBoxVo() { }

    public int ID { get; set; }
    public string Idx { get; set; }
    public string ItemUID { get; set; }
    public int Amount { get; set; }
}
