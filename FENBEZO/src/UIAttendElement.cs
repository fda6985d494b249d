/*
 * One day cell of the attendance board. Apply clears the mask, sets the check mark for days before
 * the current day, loads the cell's reward through ApplyItemInfo, and writes the day number into
 * every day label. Stamp, sometimes after a delay, marks the cell and may play the stamp
 * animation, and FinishStamp relays the finish message to msgObj. The day property should be set
 * before Apply, since it drives both the check mark and the reward lookup.
 */
using UnityEngine;
using SolriRel;

public class UIAttendElement : MonoBehaviour
{
    public UILabel[] m_uiDay;

    public UISprite m_uiMask;
    public UISprite m_uiCheckMark;
    public UI_ItemInfo m_uiItemInfo;
    public UIStamp m_uiStamp;

    public GameObject m_NormalBack;
    public GameObject m_SpecialBack;

    /// <summary>
    /// Receives the FinishStamp message relayed from this cell; nothing is sent while it is null.
    /// </summary>
    GameObject m_MsgObj;
    int m_Day;

	public GameObject msgObj
    {
        get { return m_MsgObj; }
        set { m_MsgObj = value; }
    }

	public int day
	{
		get { return m_Day; }
		set { m_Day = value; }
	}

    public void Apply( int curDay )
    {
        m_uiMask.enabled = false;

        // On an old board no day shows a check mark; otherwise, with curDay 3, days 1 and 2 are
        // checked and day 3 onward is not.
        if (NGCGameDocument.Instance.AttendanceData.OldBoard == true)
        {
            m_uiCheckMark.enabled = false;
        }
        else
        {
            if (day < curDay)
            {
                m_uiCheckMark.enabled = true;
            }
            else
            {
                m_uiCheckMark.enabled = false;
            }
        }

        ApplyItemInfo();

        foreach( var d in m_uiDay )
        {
            d.text = day.ToString();
        }
    }

    void ApplyItemInfo()
    {
        // Reward set 1 is searched by board modifier, user grade and day.
        var result = NGCDataMgr.Instance.DBNAttendEventSetDic.Get( 1 );
        if( result != null )
        {
            int modyfyBoard = NGCGameDocument.Instance.AttendanceData.ModifyAttendBoard;
            int userGrade = NGCGameDocument.Instance.AttendanceData.UserGradeType;
            int gradeChange = NGCGameDocument.Instance.AttendanceData.GradeChange;

            DBAttendEvent rewardInfo = result.Find( modyfyBoard, userGrade, day );

			if(rewardInfo != null)
			{
				// IconSize 2 shows the special background and any other size the normal one; with
				// no reward entry, both backgrounds keep their previous state.
				if(rewardInfo.IconSize == 2)
				{
					m_NormalBack.SetActive( false );
					m_SpecialBack.SetActive( true );
				}
				else
				{
					m_NormalBack.SetActive( true );
					m_SpecialBack.SetActive( false );
				}
			}

            if (gradeChange > 1)
            {
                // Days before gradeChange - 1 get the attend mark and skip the reward lookup: with
                // gradeChange 5, days 1 to 3 return here and day 4 onward load their reward.
                if (day < gradeChange - 1)
                {
                    m_uiCheckMark.enabled = false;
                    if (m_uiItemInfo != null)
                    {
                        m_uiItemInfo.SetAttendMark( LobbyMgr.root.preUIICon );
                        m_uiItemInfo.gameObject.SetActive( true );
                    }
                    return;
                }
                else
                {
                    m_uiItemInfo.gameObject.SetActive( true );
                }
            }
            else
            {
                m_uiItemInfo.gameObject.SetActive( true );
            }


            var result2 = result.FindRewardSet( modyfyBoard, userGrade, day );
            if( result2 != null &&
                result2.Items.Count > 0 )
            {
                if( m_uiItemInfo != null )
                {
                    // Only the first item of the reward set is shown.
                    m_uiItemInfo.SetItemData( LobbyMgr.root.preUIICon, (DefineNGCGamePlay.E_REWARD_TYPE)result2.Items[0].Type, result2.Items[0].ItemID, result2.Items[0].Min, null );
                }
            }
        }
    }    

    public void Stamp()
    {
        if( NGCGameDocument.Instance.IsOpenAttend == false && NGCGameDocument.Instance.IsAttendance == true )
        {
            // Invoke finds StartStamp by name, so renaming that method breaks this half-second
            // delay.
            Invoke( "StartStamp", 0.5f );
        }
        else
        {
            StartStamp();
        }
    }


    void StartStamp()
    {
        if( m_uiStamp != null )
        {
            if (NGCGameDocument.Instance.AttendanceData.OldBoard == true)
            {
                m_uiCheckMark.enabled = false;
            }
            else
            {
                m_uiCheckMark.enabled = true;

                m_uiStamp.msgObj = gameObject;
                // The animation plays only in the same state that caused the delay; otherwise the
                // check mark is set without it.
                if( NGCGameDocument.Instance.IsOpenAttend == false && NGCGameDocument.Instance.IsAttendance == true )
                {
                    m_uiStamp.Play();
                }
            }
        }
    }

    /// <summary>
    /// Takes no parameters, so a SendMessage named FinishStamp reaches it, such as one from the
    /// stamp that StartStamp gave this object as msgObj.
    /// </summary>
    void FinishStamp()
    {
        if( msgObj != null )
        {
            msgObj.SendMessage( "FinishStamp", SendMessageOptions.DontRequireReceiver );
        }
    }
}
