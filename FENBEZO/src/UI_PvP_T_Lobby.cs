/*
 * Shows the guild tournament bracket. init builds the rows once: the prefab plus 15 clones, 16 in
 * all. Show resets the group to 32, looks up the schedule row for that group, and either blanks
 * the rows or requests tournament data, which arrives in SetWebData. Both fill paths show only as
 * many rows as half the group size.
 */
using UnityEngine;
using System.Collections.Generic;
public class UI_PvP_T_Lobby : MonoBehaviour {


    public UI_PvP_T_BattleRoomInfo prefabItem;
    private List<UI_PvP_T_BattleRoomInfo> m_list = new List<UI_PvP_T_BattleRoomInfo>();
    public UIScrollView m_View;

    System.DateTime m_timeGameStart;

    private DBSchedule m_dbEntrySetting = null;
    private DBSchedule m_dbSchedule = null;
    /// <summary>
    /// Bracket group size; the visible rows are half of it, so 32 gives 16 rows and 8 gives 4.
    /// </summary>
    private int m_nSelectGroup = 32;


    private bool m_isRepose=false;
    private void init()
    {
        // Rows are built only on the first call; the prefab itself serves as row 0.
        if (m_list.Count > 0)
            return;

        m_list.Add(prefabItem);

        for (int i = 1; i < 16; i++)
        {
            UI_PvP_T_BattleRoomInfo temp = Instantiate(prefabItem) as UI_PvP_T_BattleRoomInfo;
            m_list.Add(temp);
            temp.transform.parent = prefabItem.transform.parent;
            temp.transform.localScale = Vector3.one;
            // Each clone sits 70 units lower per index, so row 15 ends 1050 units below the
            // prefab.
            temp.transform.localPosition = new Vector3(temp.transform.localPosition.x, temp.transform.localPosition.y + (- i * 70));
           
        }

    }
    public void Show()
    {
        init();
        m_nSelectGroup = 32;

        SetTime();

        // When m_isRepose is set, rows are shown empty and no request is sent.
        if (true == m_isRepose)
        { SetEmpty(); }
        else
        { NGCWCFWebMgr.Instance.Process(new NGCWCFWebPvPTournamentRank(m_nSelectGroup), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.PVP_GUILD_T_RANK); }



        m_View.gameObject.SetActive(true);
        m_View.ResetPosition();
        gameObject.SetActive(true);
        
    }

    public void SetTime()
    {
        // The new DBSchedule only serves as a search key for the lookup below.
        DBSchedule sch = new DBSchedule();
        sch.Schedule_Type = 6;
        // Maps group size to Detail_Type: 32 to 0, 16 to 1, 8 to 2, 4 to 3, and any other size to
        // 4. Schedule_Type is always 6.
        if (m_nSelectGroup == 32)
        {
            sch.Detail_Type = 0;
        }
        else if (m_nSelectGroup == 16)
        {
            sch.Detail_Type = 1;
        }
        else if (m_nSelectGroup == 8)
        {
            sch.Detail_Type = 2;
        }
        else if (m_nSelectGroup == 4)
        {
            sch.Detail_Type = 3;
        }
        else
        {
            sch.Detail_Type = 4;
        }
        m_dbSchedule        = NGCDataMgr.Instance.DBNScheduleListB.Get(sch, new DBScheduleComparer());
            
    }

    public void SetEmpty()
    {
        for (int i = 0; i < m_list.Count; i++)
        {
            // Rows at or past half the group are hidden; with group 8, rows 4 to 15 are hidden.
            if (i + 1 > m_nSelectGroup / 2)
            {
                m_list[i].gameObject.SetActive(false);
                continue;
            }
                
            m_list[i].Show(null);
        }
    }

    public void SetWebData(NGCWCFWebResultPvPTournamentRank data)
    {

        for (int i = 0; i < m_list.Count; i++)
        {
            if (i + 1 > m_nSelectGroup / 2)
            {
                m_list[i].gameObject.SetActive(false);
                continue;
            }
                
            // BattleRooms is read by row index, for the first group/2 rows.
            m_list[i].Show(data.BattleRooms[i]);
        }
    }

    public void Close()
    {
        m_View.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
