/*
 * Shows a list of MaxCount entries using only the few row objects found under this object, moving
 * rows from one end of the list to the other as the view scrolls. Init must run first: it collects
 * the rows, hides those past MaxCount, sorts them by Index and lays them out Gap apart from
 * vecFirstItemPos. OverPos_Up and OverPos_Down each move one row and give it the next or previous
 * Index. m_funcChangeIndexItem is called so the row can be refilled for its new Index, and
 * m_funcShowLastItem is called when the final entry is reached. The drag direction stored by
 * DragDelegate decides which of the two moves may run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_InfiniteScrollView : MonoBehaviour
{
    public delegate void CHANGE_INDEX_ITEM(UI_InfiniteScrollItem item);
    public CHANGE_INDEX_ITEM m_funcChangeIndexItem;
    /// <summary>
    /// Called when the last entry comes into view; m_bShowLastIndex keeps UpdateScroll from calling
    /// it twice.
    /// </summary>
    private DefineNGCGamePlay.FUNC_DEFAULT m_funcShowLastItem = null;
    
    public Transform Top;
    public Transform Bottom;
    public Transform Left;
    public Transform Rigth;

    public int Gap;
    public UI_InfiniteScrollItem objItem;
    public UIScrollView ScrollView;

    public float fTop;
    public float fBottom;
    public float fLeft;
    public float fRigth;

    public Vector3 vecFirstItemPos;

    public UIScrollBar bar;

    private List<UI_InfiniteScrollItem> m_listItem = new List<UI_InfiniteScrollItem>();
    private bool m_bShowLastIndex = false;
    /// <summary>
    /// Last drag value from the scroll view; it stays 0 until the first drag.
    /// </summary>
    private float moveDir = 0.0f;

    public int MaxCount = 100;

    public CHANGE_INDEX_ITEM FuncChangeIndexItem
    {
        set { m_funcChangeIndexItem = value; }
    }

    public List<UI_InfiniteScrollItem> ListItem
    {
        get { return m_listItem; }
    }

    public void Init(int nMaxCount, CHANGE_INDEX_ITEM funcChangeIndexItem, DefineNGCGamePlay.FUNC_DEFAULT funcShowLastItem = null, bool bIsResetposition = true)
    {
        MaxCount = nMaxCount;

        m_funcChangeIndexItem = funcChangeIndexItem;
        m_funcShowLastItem = funcShowLastItem;
        m_bShowLastIndex = false;

        // Rows are collected only on the first Init, including inactive ones, so later calls reuse
        // the same set.
        if (m_listItem.Count < 1)
        {
            UI_InfiniteScrollItem[] item = gameObject.GetComponentsInChildren<UI_InfiniteScrollItem>(true);
            if (null == item || item.Length < 1)
                NGCErrorCodeMgr.Instance.ProcessClientFatalError(NGCErrorCodeMgr.CLIENT_ERR_CODE.UI_INITIALIZE_ERROR, gameObject);

            for (int i = 0; i < item.Length; ++i)
                m_listItem.Add(item[i]);
        }

        for (int i = 0; i < m_listItem.Count; ++i)
        {
            m_listItem[i].Init(i);
            // Rows whose slot is at or past MaxCount are hidden, so a list shorter than the row
            // set shows only MaxCount rows.
            m_listItem[i].gameObject.SetActive( i < MaxCount );

            if(i < MaxCount && null != m_funcChangeIndexItem)
                m_funcChangeIndexItem(m_listItem[i]);
        }

        if (bIsResetposition)
            ResetPosition();

           
        // Sorting puts rows in ascending Index order, which the layout below and both OverPos
        // methods depend on.
        m_listItem.Sort(new NGCSortInfibiteScrollItem());

        for (int i = 0; i < m_listItem.Count; ++i)
        {
            if( 0 == i )
                m_listItem[i].transform.localPosition = vecFirstItemPos;
            else
            {
                // Each row is placed relative to the first one; with Gap 100 in a vertical view,
                // row 2 sits 200 below it.
                Vector3 vecItemPos = m_listItem[0].transform.localPosition;

                if(ScrollView.movement == UIScrollView.Movement.Vertical)
                    m_listItem[i].transform.localPosition = new Vector3(vecItemPos.x, vecItemPos.y - (i * Gap), vecItemPos.z);
                else
                    m_listItem[i].transform.localPosition = new Vector3(vecItemPos.x + (i * Gap), vecItemPos.y, vecItemPos.z);
            }
        }

        ScrollView.setDragDelegate(DragDelegate);
        UpdateScroll();
    }

    private bool IsUpdateScrollUp = true;
    private void DragDelegate(object val)
    {
        moveDir = (float)val;
        // A drag value of zero or more counts as scrolling up, which lets OverPos_Up run and
        // blocks OverPos_Down.
        IsUpdateScrollUp = moveDir >= 0.0f ? true : false;
    }

    public void ResetPosition()
    {
        ScrollView.ResetPosition();
    }

    public void UpdateScroll()
    {
        if (null != m_funcShowLastItem && false == m_bShowLastIndex)
        {
            int nTotalCount = 0;
            // The last active row in list order gives the highest Index in view.
            for (int i  =0 ; i < m_listItem.Count ; ++i)
            {
                if (m_listItem[i].gameObject.activeInHierarchy)
                    nTotalCount = m_listItem[i].Index;
            }

            // Fires only when the bar is at its end and that Index is the final entry, for example
            // 99 when MaxCount is 100.
            if (bar.value >= 0.999f && nTotalCount == (MaxCount - 1))
            {
                m_funcShowLastItem();
                m_bShowLastIndex = true;
            }
        }
    }

    public void SetMaxCount(int nMaxCount)
    {
        MaxCount = nMaxCount;
        // Clearing the flag lets the last-item callback fire again for the new count.
        m_bShowLastIndex = false;

        for (int i = 0; i < m_listItem.Count; ++i)
        {
            // Rows past the new count are hidden, and every remaining row is refilled for its
            // Index.
            if( m_listItem[i].Index >= MaxCount)
            {
                m_listItem[i].gameObject.SetActive(false);
                continue;
            }
            
            if(false == m_listItem[i].gameObject.activeInHierarchy)
                m_listItem[i].gameObject.SetActive(true);
            
            if( null != m_funcChangeIndexItem)
                m_funcChangeIndexItem(m_listItem[i]);
        }
    }

    public void OverPos_Up()
    {
        if (!IsUpdateScrollUp)
            return;

        // Stops once any row already shows the final entry, so the Index never goes past
        // MaxCount-1.
        for (int i = 0; i < m_listItem.Count; ++i)
        {
            if (m_listItem[i].Index >= (MaxCount-1))
                return;
        }

        UI_InfiniteScrollItem moveItem;

        // The top row is recycled to the bottom. With rows 10..17 shown, the row for 10 moves one
        // Gap below 17 and becomes 18.
        moveItem = m_listItem[0];   
        m_listItem.RemoveAt(0);

        Vector3 vecItemPos = moveItem.transform.localPosition;
        moveItem.transform.localPosition = new Vector3(vecItemPos.x, m_listItem[m_listItem.Count - 1].transform.localPosition.y - Gap, vecItemPos.z);

        moveItem.Index = m_listItem[m_listItem.Count - 1].Index + 1;
        moveItem.name =  moveItem.Index.ToString();

        m_listItem.Add(moveItem);

        if (null != m_funcChangeIndexItem)
            m_funcChangeIndexItem(moveItem);

        if (null != m_funcShowLastItem && moveItem.Index+1 == MaxCount)
            m_funcShowLastItem();
    }

    public void OverPos_Down()
    {
        // Runs when the drag is downward or no drag has happened yet.
        if ( (IsUpdateScrollUp) && moveDir != 0.0f)
            return;

        // Nothing lies above entry 0.
        if (0 == m_listItem[0].Index)
            return;

        UI_InfiniteScrollItem moveItem;

        moveItem = m_listItem[m_listItem.Count-1];
        m_listItem.RemoveAt(m_listItem.Count - 1);

        Vector3 vecItemPos = moveItem.transform.localPosition;
        moveItem.transform.localPosition = new Vector3(vecItemPos.x, m_listItem[0].transform.localPosition.y + Gap, vecItemPos.z);

        // The first row's name must parse as an integer, or Convert.ToInt32 throws.
        moveItem.name = (System.Convert.ToInt32(m_listItem[0].name) - 1).ToString();
        moveItem.Index = m_listItem[0].Index - 1;

        m_listItem.Insert(0,moveItem);

        // Reactivated because this row may have been hidden by Init or SetMaxCount.
        moveItem.gameObject.SetActive(true);

        if (null != m_funcChangeIndexItem)
            m_funcChangeIndexItem(moveItem);
    }
}

/// <summary>
/// Orders rows by ascending Index; equal Indexes compare as 0.
/// </summary>
public class NGCSortInfibiteScrollItem : IComparer<UI_InfiniteScrollItem>
{
    public int Compare(UI_InfiniteScrollItem x, UI_InfiniteScrollItem y)
    {
        if( x.Index > y.Index)
            return 1;
        else if( x.Index < y.Index )
            return -1;

        return 0;
    }
}
