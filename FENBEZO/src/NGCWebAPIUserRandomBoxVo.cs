/*
 * Random box data kept on the client, built from an NGCWCFWebAPIUserRandomBoxVo plus client-only
 * fields such as level range, display ids and take counts. The converting constructor delegates to
 * ConvertUserRandomBoxVo.
 */
using UnityEngine;

public class NGCWebAPIUserRandomBoxVo
{
	public NGCWebAPIUserRandomBoxVo() { }

    public NGCWebAPIUserRandomBoxVo(NGCWCFWebAPIUserRandomBoxVo wcfVo)
    {
        ConvertUserRandomBoxVo(wcfVo);
    }

    public int ID { get; set; }
    public string Idx { get; set; }

    /* client data */
    public int level { get; set; }		// upgrade_seq
    public int min_lev { get; set; }
    public int max_lev { get; set; }
    public int unity_id { get; set; }								// 유니티 id
    public int skin_id { get; set; }								// 스킨 id
    public int name_text_id { get; set; }							// 이름
    public string icon_text_id { get; set; }						// 아이콘
    public string res_text_id { get; set; }							// 이미지
    public int tooltip_text_id { get; set; }						// 툴팁
    public int max_take { get; set; }
    /* client data */

    public int take_cnt { get; set; }
    public string reg_dt { get; set; }

    /// <summary>
    /// Copies only ID and Idx. The source's ItemUID and Amount are not carried over, and every
    /// other property keeps its default value.
    /// </summary>
    public void ConvertUserRandomBoxVo(NGCWCFWebAPIUserRandomBoxVo wcfVo)
    {
        ID = wcfVo.ID;
        Idx = wcfVo.Idx;
    }
}
