/*
 * Builds in-game cash buff icons from a template object. The constructor stores the template and
 * fills a one-entry table of parent path and local position. createIcons fetches all cash buff
 * data and builds a single icon from it; in PVP the data is first filtered to entries with option
 * type 5. Each icon is a copy of the template, parented under a path below the in-game UI root and
 * given the data and position through UI_InGameCashBuff.setData. release destroys every tracked
 * copy.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGCUIInGameCashBuffIconPosition
{
    public string parentPath;
    public Vector3 position;
}

public class NGCUIInGameCashBuffIconMgr
{
    private NGCUIInGameCashBuffIconPosition[] m_IconPositions = null;
    private GameObject m_CashBuffIcon = null;

    private List<GameObject> m_Icons = new List<GameObject>(); 

    public NGCUIInGameCashBuffIconMgr(GameObject cashBuffIcon_)
    {
        m_CashBuffIcon = cashBuffIcon_;
        setting();
    }

    public void release()
    {
        // The list is copied and then nulled before destroying, so release must be the last call:
        // afterwards m_Icons is null and createIcons cannot add to it.
        GameObject[] icons = m_Icons.ToArray();

        m_Icons.Clear(); 
        m_Icons = null;

        for (int i = 0; i < icons.Length; i++) {
            // Entries already destroyed elsewhere compare equal to null under Unity and are
            // skipped.
            if (icons[i] == null)
                continue;

            GameObject.Destroy(icons[i]);
        }
        icons = null;
    }

    public void createIcons(NGCGameDocument.PLAY_MODE mode)
    {
        NGCCashBuffData[] result = NGCCharacterMgr.Instance.CashBuff.getCashBuffDataList(
                                        DefineNGCGamePlay.CASH_BUFF_TYPE.ALL, true
                                    );

        if (mode == NGCGameDocument.PLAY_MODE.PVP)
        {
            // In PVP a null result creates no icon, while other modes pass the result on even when
            // null.
            if (result != null)
            {
                List<NGCCashBuffData> dataList = new List<NGCCashBuffData>();

                for (int i = 0; i < result.Length; i++) {
                    if (result[i].buffOptionType == 5) {
                        dataList.Add(result[i]);
                    }
                }
                createIcon(dataList.ToArray(), 0);
            }
        }
        else
        {
            createIcon(result, 0);
        }
        
        result = null;
    }


    private void createIcon(NGCCashBuffData[] data_, int iconPositionID_)
    {
        GameObject icon = (GameObject)GameObject.Instantiate( m_CashBuffIcon );
        m_Icons.Add(icon);
        icon.SetActive(true);
        // The parent is looked up by path under NGCUIInGameMgr.root, so that hierarchy must exist
        // when icons are created.
        icon.transform.parent = NGCUIInGameMgr.root.transform.Find(m_IconPositions[iconPositionID_].parentPath);
        icon.transform.localScale = Vector3.one;

        UI_InGameCashBuff ui = icon.GetComponent<UI_InGameCashBuff>();
        ui.setData(data_, m_IconPositions[iconPositionID_].position);
    }


    private void setting()
    {
        // Only index 0 exists, which is the only index createIcons uses.
        m_IconPositions = new NGCUIInGameCashBuffIconPosition[1];

        m_IconPositions[0] = new NGCUIInGameCashBuffIconPosition();
        m_IconPositions[0].parentPath = "Camera/1_PlayHUD(Panel)/Anchor(TopLeft)";
        m_IconPositions[0].position = new Vector3(118, -86, 0);
    }
}
