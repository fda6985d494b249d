/**
 * @file   UI_ChatScrollView.cs
 * @brief  コミュニケーションメッセージのスクロールビュー画面
 */

using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The message list view keeps a pool of UI_ChatLine rows. setLineQueue hides them all, fills the
/// newest messages from row 0 upward, then restacks the active rows by their heights.
/// </summary>
public class UI_ChatScrollView : UI_BaseEntity
{	
	public Transform m_Root;
	public UI_ChatLine m_ChatLineLayout;
	private int m_LineCnt = 0;
	/// <summary>
	/// This is the initial pool size; setLineMsg creates more rows when an index goes past the
	/// pool.
	/// </summary>
	public int m_CycleCnt = 30;
    public float m_DefaultPoint = -264;
	public float m_LineSpace = 6f;
	private List<UI_ChatLine> m_ChatLineList;
	
	private UIScrollView m_ScrollView;
    private UIPanel m_Panel;

	public override void init()
	{
		base.init();
        Tag = typeof(UI_ChatScrollView).Name;
		// Calling init again destroys the old rows before the pool is rebuilt.
		if(m_ChatLineList != null) {
			for(int i=0; i<m_ChatLineList.Count; i++) {
				Destroy(m_ChatLineList[i].gameObject);
			}
			m_ChatLineList.Clear();
		}
		else {
			m_ChatLineList = new List<UI_ChatLine>();
		}
		
		// 扱いやすいようにコンポーネント情報を保持する
        m_ScrollView = GetComponent<UIScrollView>();
        m_Panel = GetComponent<UIPanel>();
		
		// カウンター分のレイアウトを作成する
		createEmptyLineLayout(m_CycleCnt);
	}
	
	public override void update()
	{
		base.update();
	}
	
	public override void release()
	{
		base.release();
		
		if(m_ChatLineList != null) {
			for(int i=0; i<m_ChatLineList.Count; i++) {
				Destroy(m_ChatLineList[i].gameObject);
			}
		}
		m_ChatLineList.Clear();
	}

	public override void reset()
	{
		base.reset();
		if(m_ChatLineList != null) {
			foreach(UI_ChatLine line in m_ChatLineList) {
				line.hide();
			}
		}
	}
	
	//`q--------------------------------------------------------------------------------------
	//! @brief  ショーハイド
	//`q--------------------------------------------------------------------------------------
	
	public void show()
	{
		setActive(true);
	}
	
	public void hide()
	{
		setActive(false);
	}
	
	//`q--------------------------------------------------------------------------------------
	//! @brief  行の配置
	//`q--------------------------------------------------------------------------------------

	private void createEmptyLineLayout(int addLineCnt_)
	{
		int current = m_ChatLineList.Count;
		for(int i=current; i<current+addLineCnt_; i++) {
		    GameObject line = GameObject.Instantiate(m_ChatLineLayout.gameObject) as GameObject;
		    line.transform.parent = m_Root;
			// Rows start at m_DefaultPoint + i * m_LineSpace. rearrangeLinePositions later
			// overwrites this for active rows.
			line.transform.localPosition = new Vector3(0, m_DefaultPoint + i * m_LineSpace, 0);
			line.transform.localScale = Vector3.one;
            // Rows are named by index with three digits, such as line_000 and line_012.
            line.name = string.Format("line_{0:D3}", i);
            m_ChatLineList.Add( line.GetComponent<UI_ChatLine>() );
		}
	}
	
	public void setLineQueue(Queue<NGCChatMsg> queue_, int lineCnt_)
	{	
		m_LineCnt = lineCnt_;
		// Only the newest lineCnt_ messages are shown. With 40 queued and 30 lines, start is 10,
		// so messages 11 to 40 are drawn.
		int start = queue_.Count - lineCnt_;
		int cnt = 0;
		if(start < 0) {
			start = 0;
		}
		// Every row is hidden first, so rows left over from a longer earlier queue do not stay
		// visible.
		reset();

		foreach(NGCChatMsg msg in queue_) {
			cnt++;
			if(cnt > start) {
				// The row index is Count - cnt, so the newest message lands in row 0. With 40
				// queued, message 11 goes to row 29 and message 40 to row 0.
				setLineMsg(msg, queue_.Count - cnt);
			}
		}
		rearrangeLinePositions();

        // CollepsBlockの設定
        m_Panel.clipRange = new Vector4( 0, 8, 980, 384 );

        // After refilling, the view's own transform goes back to the origin.
        transform.localPosition = new Vector3(0, 0, 0f);
	}
	
	
	private void setLineMsg(NGCChatMsg msg_, int lineIndex_)
	{
		if(lineIndex_ >= m_ChatLineList.Count) {
				// The pool grows just enough that lineIndex_ becomes a valid row.
				createEmptyLineLayout(lineIndex_ - m_ChatLineList.Count + 1);
		}
		m_ChatLineList[lineIndex_].show(msg_);
	}
	
	private void rearrangeLinePositions()
	{
		// Row 0 is placed at m_DefaultPoint plus its own height. Each later active row goes above
		// the previous row by its height plus m_LineSpace. For example, with -264, height 20 and
		// space 6, row 0 sits at -244 and row 1 at -218.
		float beginPoint = m_DefaultPoint + m_ChatLineList[0].getHeight();
		m_ChatLineList[0].transform.localPosition = new Vector3(0, beginPoint, 0);
		
		for(int i=1; i<m_ChatLineList.Count; i++) {
			if(!m_ChatLineList[i].IsActive) continue;
			m_ChatLineList[i].transform.localPosition = new Vector3(0, m_ChatLineList[i-1].transform.localPosition.y + (m_ChatLineList[i].getHeight() + m_LineSpace), 0);
		}
	}
	
	void Start()
	{
		
	}
}
