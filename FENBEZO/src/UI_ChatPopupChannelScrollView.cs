/**
 * @file   UI_ChatPopupChannelScrollView.cs
 * @brief  コミュニケーションポップアップのチャンネルスクロールビューの画面
 */

using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// A two-column channel picker: a pool of group rows, and a pool of unit rows for the group under
/// the cursor. Both pools grow on demand. The cursor group and the committed group/unit selection
/// are tracked separately, and getSelectedChannel reads the committed pair.
/// </summary>
public class UI_ChatPopupChannelScrollView : UI_BaseEntity {
	
	// とりあえず固定
	private const int DefaultChannelGroupLayoutCnt = 10;
	/// <summary>
	/// The initial size of the unit row pool, created in init before any channel data arrives.
	/// </summary>
	private const int DefaultChannelUnitLayoutCnt = 25; // 5*5
    /// <summary>
    /// Only the y value is used by resetGroupRoot; x is taken from the background root.
    /// </summary>
    private Vector3 ReSetGroupPosition = new Vector3( -43.91417f, -24.9481f, 0 );
	private const float DefaultGroupPointX = 2.482437f;
	private const float DefaultGroupPointY = 218.2535f;
	/// <summary>
	/// Row i sits at DefaultGroupPointY - i * 81, so row 2 sits at 218.2535 - 162 = 56.2535.
	/// </summary>
	private const float GroupLayoutSpaceY = 81f;
    private Vector3 ReSetUnitPosition = new Vector3(205.5868f, -24.9481f, 0 );
	private const float DefaultUnitPointX = 1.951248f;
	private const float DefaultUnitPointY = 218.2535f;
	private const float UnitLayoutSpaceY = 81f;

    public Transform m_ChannelGroupRoot;
	public Transform m_ChannelUnitRoot;
    public UI_ChatChannelGroup m_ChatChannelGroup;
    public UI_ChatChannelUnit m_ChatChannelUnit;
    public Transform m_ChannelGroupBGRoot;
	public Transform m_ChannelUnitBGRoot;
	
    private List<UI_ChatChannelGroup> m_ChannelGroupLayout;
    private List<UI_ChatChannelUnit> m_ChannelUnitLayout;
	
	/// <summary>
	/// This is the group whose units are currently listed (the cursor). It becomes the committed
	/// group only when selectUnit runs. The value -1 means none.
	/// </summary>
	private int m_storedGroup = -1;
	private int m_SelectedGroup = -1;
	private int m_SelectedUnit = -1;
	
    public override void init()
    {
		base.init();
        Tag = typeof(UI_ChatPopupChannelScrollView).Name;
        // Each list is created once and emptied on every init before the default pools are built.
        if(m_ChannelGroupLayout == null) {
			m_ChannelGroupLayout = new List<UI_ChatChannelGroup>();
		}
		m_ChannelGroupLayout.Clear();

		if(m_ChannelUnitLayout == null) {
			m_ChannelUnitLayout = new List<UI_ChatChannelUnit>();
		}
		m_ChannelUnitLayout.Clear();
		
		// 下添付ベースレイアウト
		createEmptyGroupLayout(DefaultChannelGroupLayoutCnt);
		createEmptyUnitLayout(DefaultChannelUnitLayoutCnt);
		
        resetGroupRoot();
		resetUnitRoot();
    }
    
    public override void update()
    {
		base.update();
    }
    
    public override void release()
    {
		base.release();
		
		// 削除
		if(m_ChannelGroupLayout != null) {
			// The instantiated rows are destroyed, while the template objects m_ChatChannelGroup
			// and m_ChatChannelUnit are left alone.
			for(int i=0; i<m_ChannelGroupLayout.Count; i++) {
				Destroy(m_ChannelGroupLayout[i].gameObject);
			}
		}
		m_ChannelGroupLayout.Clear();

		if(m_ChannelUnitLayout != null) {
			for(int i=0; i<m_ChannelUnitLayout.Count; i++) {
				Destroy(m_ChannelUnitLayout[i].gameObject);
			}
		}
		m_ChannelUnitLayout.Clear();
    }

    public override void reset()
    {
		base.reset();
		
		resetGroupRoot();
		resetUnitRoot();
		// reset hides the pooled rows but keeps them for reuse.
		resetGroupLayout();
		resetUnitLayout();
    }
    
    private void resetGroupRoot()
    {
		// x follows the background root, and y comes from the fixed constant, so the list returns
		// to its start position.
		m_ChannelGroupRoot.localPosition = new Vector3(m_ChannelGroupBGRoot.localPosition.x, ReSetGroupPosition.y, 0);
    }
    
    private void resetUnitRoot()
    {
		m_ChannelUnitRoot.localPosition = new Vector3(m_ChannelUnitBGRoot.localPosition.x, ReSetUnitPosition.y, 0);
    }
    
    private void resetGroupLayout()
    {
		if(m_ChannelGroupLayout != null) {
			foreach(UI_ChatChannelGroup layout in m_ChannelGroupLayout) {
				layout.hide();
			}
		}
    }
    
    private void resetUnitLayout()
    {
		if(m_ChannelUnitLayout != null) {
			foreach(UI_ChatChannelUnit layout in m_ChannelUnitLayout) {
				layout.hide();
			}
		}
    }
    
    //`q--------------------------------------------------------------------------------------
    //! @brief	外部処理
    //`q--------------------------------------------------------------------------------------
    
    public void show()
    {
		setActive(true);
        if (UI_Chat.root != null)
        {
            // This goes through UI_Chat.updateChannelInfo, which refreshes the rows here and then
            // copies the selected channel number to the base panel.
            UI_Chat.root.updateChannelInfo();
        }
    }
    
    public void updateChannelInfo()
    {
		// The rows are left untouched while the chat manager is not ready.
		if(!NGCChatMgr.Instance.IsReady) {
			return;
		}
		
		foreach(UI_ChatChannelGroup layout in m_ChannelGroupLayout) {
			// Each group row is checked against the current channel's group, and each unit row
			// against the current channel itself.
			layout.checkData(NGCChatMgr.Instance.CurChannel.Group);
		}
		
		foreach(UI_ChatChannelUnit layout in m_ChannelUnitLayout) {
			layout.checkData(NGCChatMgr.Instance.CurChannel);
		}
		
		// 選択中
		foreach(UI_ChatChannelGroup layout in m_ChannelGroupLayout) {
			// The committed selection highlight is applied after the data check.
			layout.setButtonSelection(m_SelectedGroup);
		}
		
		foreach(UI_ChatChannelUnit layout in m_ChannelUnitLayout) {
			layout.setButtonSelection(m_SelectedUnit);
		}
    }
    
    public void hide()
    {
		setActive(false);
    }
    
    
    //`q--------------------------------------------------------------------------------------
	//! @brief	レイアウトの配置
	//`q--------------------------------------------------------------------------------------

	/// <summary>
	/// チャンネルグループレイアウト登録
	/// </summary>
	public void setChannelGroupLayout(NGCChatChannelList channelList_)
	{
		// The pool grows so every group has a row. For example, 12 groups with 10 rows adds 2, and
		// equal counts add 0.
		if(channelList_.GroupList.Count >= m_ChannelGroupLayout.Count) {
			createEmptyGroupLayout(channelList_.GroupList.Count - m_ChannelGroupLayout.Count);
		}
		
		// All rows are hidden first, so pooled rows beyond the new group count stay hidden.
		resetGroupLayout();
		for(int i = 0; i < channelList_.GroupList.Count; i++) {
			m_ChannelGroupLayout[i].setData(channelList_.GroupList[i], i);
			m_ChannelGroupLayout[i].show();
		}
		
		resetGroupRoot();
	}
    
	/// <summary>
	/// チャンネルユニットレイアウト登録
	/// </summary>
	private void setChannelUnitLayout(NGCChatChannelGroup channelGroup_)
	{
		if(channelGroup_.ChannelList.Length > m_ChannelUnitLayout.Count) {
			createEmptyUnitLayout(channelGroup_.ChannelList.Length - m_ChannelUnitLayout.Count);
		}
		
		resetUnitLayout();
		for(int i = 0; i < channelGroup_.ChannelList.Length; i++) {
			// A null channel leaves its row hidden, so the remaining channels keep their own index
			// positions.
			if(channelGroup_.ChannelList[i] == null) continue;
			m_ChannelUnitLayout[i].setData(channelGroup_.ChannelList[i], i);
			m_ChannelUnitLayout[i].show();
		}	
		
		resetUnitRoot();
	}
	
	
	//`q--------------------------------------------------------------------------------------
	//! @brief	操作選択
	//`q--------------------------------------------------------------------------------------
	
	public void selectChannel(int groupIndex_, int unitIndex_)
	{
		// The cursor moves and that group's units load first. selectUnit then commits the cursor
		// group as the selected group.
		selectGroupCursor(groupIndex_);
		selectUnit( unitIndex_);
	}
	
	private void selectGroup(int index_)
	{
		m_SelectedGroup = index_;
	}
	
	public void selectUnit(int index_)
	{
		// The committed group is taken from the cursor, so a unit click commits whichever group is
		// currently listed.
		selectGroup(m_storedGroup);
		m_SelectedUnit = index_;
	}
	
	public void selectGroupCursor(int index_)
	{
		m_storedGroup = index_;
		
		// The index must address an existing row in m_ChannelGroupLayout.
		setChannelUnitLayout(m_ChannelGroupLayout[m_storedGroup].getData());
		
		foreach(UI_ChatChannelGroup layout in m_ChannelGroupLayout) {
			layout.setButtonSelection(m_storedGroup);
		}
		
		// The unit highlight is reapplied only when the listed group is the committed one.
		if(m_storedGroup == m_SelectedGroup) {
			foreach(UI_ChatChannelUnit layout in m_ChannelUnitLayout) {
				layout.setButtonSelection(m_SelectedUnit);
			}
		}
	}
	
	public NGCChatChannelGroup getSelectedGroup()
	{
		return m_ChannelGroupLayout[m_SelectedGroup].getData();
	}
	
    public NGCChatChannel getSelectedChannel()
    {
		// Both committed indices must be valid (not -1) before this is called.
		return m_ChannelGroupLayout[m_SelectedGroup].getData().ChannelList[m_SelectedUnit];
    }
    
	//`q--------------------------------------------------------------------------------------
	//! @brief	レイアウトの作成
	//`q--------------------------------------------------------------------------------------

	/// <summary>
	/// グループレイアウトを作成
	/// </summary>
	private void createEmptyGroupLayout(int addCount_)
	{
		int current = m_ChannelGroupLayout.Count;
		// Indices continue from the current count, so new rows stack below the existing ones.
		for(int i=current; i<current+addCount_; i++) {
		    GameObject layout = GameObject.Instantiate(m_ChatChannelGroup.gameObject) as GameObject;
		    layout.transform.parent = m_ChannelGroupRoot;
			layout.transform.localPosition = new Vector3(DefaultGroupPointX, DefaultGroupPointY - i * GroupLayoutSpaceY, 0);
			layout.transform.localScale = Vector3.one;
			UI_ChatChannelGroup uiLayout = layout.GetComponent<UI_ChatChannelGroup>();
			// init is called on each new row right after instantiation, before it is added to the
			// pool.
			uiLayout.init();
		    m_ChannelGroupLayout.Add(uiLayout);
		}
	}
	
	/// <summary>
	/// ユニットレイアウトを作成
	/// </summary>
	private void createEmptyUnitLayout(int addCount_)
	{
		int current = m_ChannelUnitLayout.Count;
		for(int i=current; i<current+addCount_; i++) {
		    GameObject layout = GameObject.Instantiate(m_ChatChannelUnit.gameObject) as GameObject;
		    layout.transform.parent = m_ChannelUnitRoot;
			layout.transform.localPosition = new Vector3(DefaultUnitPointX, DefaultUnitPointY - i * UnitLayoutSpaceY, 0);
			layout.transform.localScale = Vector3.one;
		    UI_ChatChannelUnit uiLayout = layout.GetComponent<UI_ChatChannelUnit>();
			uiLayout.init();
		    m_ChannelUnitLayout.Add(uiLayout);
		}
	}
}
