/*
 * Shows the reward tiers of one ranking mode in an infinite scroll view, and fills the view only
 * after the popup's opening action has finished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Reward : UI_ActionControl_Popup 
{
	public UI_InfiniteScrollView m_scView;
	
	DBRankingSet	m_dbRankingSet;

	public void Show(DBRanking.RANKING_MODE_TYPE eType)
	{
		// The mode's int value is the dictionary key. The object is activated first because a
		// coroutine cannot start on an inactive object.
		m_dbRankingSet = NGCDataMgr.Instance.DBNRankingSetDic.Get((int)eType);
		gameObject.SetActive(true);

		StartCoroutine( ShowScrollView() );
	}

	IEnumerator ShowScrollView()
	{
		// Polls IsPlaying every 0.01 seconds until it returns false.
		while(true)
		{
			if( IsPlaying() )
			{
				yield return new WaitForSeconds(0.01f);	
			}
			else
			{
				break;
			}
		}
		 
		m_scView.Init( 
			m_dbRankingSet.list.Count, 
			new UI_InfiniteScrollView.CHANGE_INDEX_ITEM(ChangeScrollViewItem),
			null,
			true
			);

		m_scView.gameObject.SetActive( true );
		yield return null;
	}

	public void ChangeScrollViewItem( UI_InfiniteScrollItem item )
	{
		UI_Reward_Item scItem = item.GetComponent<UI_Reward_Item>();
		// item.Index selects the tier row, so it must stay below the list.Count passed to Init.
		scItem.Show( m_dbRankingSet.list[item.Index] );
	}

	protected override void Close()
	{
		m_scView.gameObject.SetActive(false);
		gameObject.SetActive(false);
	}
}
