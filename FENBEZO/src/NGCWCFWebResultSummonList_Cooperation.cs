/*
 * Reply shape for a cooperation summon list: an error code, a string list and a NewMissing flag.
 */
using SolriRel;
using JsonFx.Json;
using UnityEngine;

public class NGCWCFWebResultSummonList_Cooperation {
    public NGCWCFWebResultSummonList_Cooperation() {
    }

    public int ErrorCode { get; set; }
    public string[] cooperationList { get; set; }
    public bool NewMissing { get; set; } //신규 실종자가 있는지 확인
}
