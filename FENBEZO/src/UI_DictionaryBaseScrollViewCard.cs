/*
 * Builds the sorted list of dictionary card IDs and feeds it to an infinite scroll view in groups
 * of twelve. makeCardList keeps one DBJinn ID per ImageUniqueNo and sorts them with one of two
 * comparers. InitScrollView then sizes the view to the number of groups, and the view calls
 * ChangeScrollViewItem to fill each group. Selecting a thumbnail moves a shared selection sprite
 * onto it and passes the card to UI_DictionaryBase. init must run before setCardView, because
 * release and reset set m_CardID to null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CardSortInfo
{
	public int id;
	public int starGrade;
	public int uniqueNo;

	public CardSortInfo(int id_, int starGrade_, int uniqueNo_)
	{
		id = id_;
		starGrade = starGrade_;
		uniqueNo = uniqueNo_;
	}

	public int ScoreASC
	{
		// ScoreASC ignores star grade and orders by uniqueNo alone.
		get { return uniqueNo;}
	}

	public int ScoreDESC
	{
		// Orders by star grade first, with higher grades earlier, then by uniqueNo. Grade 5 with
		// uniqueNo 42 gives 995*10000+42 = 9950042, which sorts before any grade-4 value of
		// 996xxxx. This holds only while uniqueNo stays below 10000.
		get { return (1000 - starGrade) * 10000 + uniqueNo;}
	}

}

public class CardSortASCComparer : IComparer<CardSortInfo>
{
	public int Compare(CardSortInfo x, CardSortInfo y)
	{
		if( x.ScoreASC > y.ScoreASC )
		{
			return 1;
		}
		else
		if( x.ScoreASC < y.ScoreASC )
		{
			return -1;
		}
		
		return 0;
	}
};

public class CardSortDESCComparer : IComparer<CardSortInfo>
{
	public int Compare(CardSortInfo x, CardSortInfo y)
	{
		if( x.ScoreDESC > y.ScoreDESC )
		{
			return 1;
		}
		else
		if( x.ScoreDESC < y.ScoreDESC )
		{
			return -1;
		}
		
		return 0;
	}
};

public class UI_DictionaryBaseScrollViewCard : UI_BaseEntity {

	public float m_PageCheckStepf = 2.5f;
	private const int m_CardCntPerGroup = 12;

	private UI_InfiniteScrollView m_scView;
	public Transform m_StandardCenter;
	public List<int> m_CardID;
	public GameObject m_CardLayout;
	public UI_Dictionary_Group firstGroup;

	public int m_SelectCardIdx;
	public UI_Dictionary_Thumbnail m_SelectCard;

	public GameObject spriteSelection;
	
	private int maxGroupCount;
	private bool[] m_PageState;

	public List<UI_Dictionary_Group> groupList;

	List<int> sortASCIdx(ref Dictionary<int, int> cardDic_) {
		List<CardSortInfo> scoreList = new List<CardSortInfo>();
		foreach (int idx in cardDic_.Values) {
			// The dictionary values are DBJinn IDs, which are looked up again to read grade and
			// uniqueNo; an ID missing from Dic throws.
			DBJinn jinn_ = NGCDataMgr.Instance.DBNJinnDic.Dic[idx];
			CardSortInfo ab = new CardSortInfo(jinn_.ID, jinn_.StarGrade, jinn_.ImageUniqueNo);
			scoreList.Add(ab);
		}

		CardSortASCComparer com = new CardSortASCComparer();
		// Equal scores cannot occur here, because each uniqueNo is a dictionary key and so appears
		// only once.
		scoreList.Sort(com);

		List<int> returnCardId = new List<int>();
		foreach (CardSortInfo e in scoreList) {
			returnCardId.Add(e.id);
		}

		return returnCardId;
	}

	List<int> sortDESCIdx(ref Dictionary<int, int> cardDic_) {
		List<CardSortInfo> scoreList = new List<CardSortInfo>();
		foreach (int idx in cardDic_.Values) {
			DBJinn jinn_ = NGCDataMgr.Instance.DBNJinnDic.Dic[idx];
			CardSortInfo ab = new CardSortInfo(jinn_.ID, jinn_.StarGrade, jinn_.ImageUniqueNo);
			scoreList.Add(ab);
		}

		CardSortDESCComparer com = new CardSortDESCComparer();
		scoreList.Sort(com);

		List<int> returnCardId = new List<int>();
		foreach (CardSortInfo e in scoreList) {
			returnCardId.Add(e.id);
		}

		return returnCardId;
	}
	
	public override void init() {
		base.init();

		Tag = "UI_DictionaryBaseScrollViewCard";

		if (m_CardID == null) {
			m_CardID = new List<int>();
		}
	    m_scView = GetComponent<UI_InfiniteScrollView>();
		// The view starts with zero items; setCardView later reinitialises it with the real group
		// count.
		m_scView.Init( 0, ChangeScrollViewItem, null, false );
	}	
	
	public override void release() {
		base.release();

		if (m_CardID != null) {
			m_CardID.Clear();
		}
		// After release, m_CardID is null, so init has to run again before makeCardList, which
		// calls Clear on it.
		m_CardID = null;

		if( groupList != null )
		{
			for(int i = 0; i < groupList.Count; ++i)
			{
				groupList[i].release();
			}
		}

		m_PageState = null;
	}

	public override void reset() {
		base.reset();

		if (m_CardID != null) {
			m_CardID.Clear();
		}
		m_CardID = null;

		m_PageState = null;
	}	

	public int TotalCardCount {
		get {
			if (m_CardID != null) {
				return m_CardID.Count;
			}
			return 0;
		}
	}

	public void selectCard(UI_Dictionary_Thumbnail thumbnail_) {
		m_SelectCard = thumbnail_;

		// Selecting the same card ID again returns early, but only after m_SelectCard has already
		// been replaced.
		if( m_SelectCardIdx == m_SelectCard.m_ID )
		{
			return;
		}
		
		m_SelectCardIdx = m_SelectCard.m_ID;

		m_SelectCard.setSelectCard(true);
		// 카드 선택 표현

		Transform cParent = spriteSelection.transform.parent;
		// Parenting the sprite to the thumbnail and zeroing localPosition moves it onto the
		// thumbnail; restoring the old parent keeps that world position.
		spriteSelection.transform.parent = m_SelectCard.transform;
		spriteSelection.transform.localPosition = Vector3.zero;
		spriteSelection.transform.parent = cParent;

		UI_BaseEntity entity_ = LobbyMgr.root.UI_Dictionary.getEntity("UI_DictionaryBase");
		UI_DictionaryBase dicBase_ = entity_ as UI_DictionaryBase;
		dicBase_.setCard(m_SelectCardIdx, m_SelectCard.m_IsOwned);
	}

	public void setCardView(UI_Dictionary.SORT_PROC sortProc) {
        clear();

		// 리스트 만들기.
		makeCardList(sortProc);

		InitScrollView();
		// firstGroup is the group most recently filled for index 0 by ChangeScrollViewItem;
		// selecting its first thumbnail also updates UI_DictionaryBase.
		firstGroup.selectFirstThumnail();
		
        // The completion rate is computed against the number of distinct card images.
        NGCGameDocument.Instance.CardDic.calCompleteRate(TotalCardCount);
	}

	public void InitScrollView()
	{	
		// Ceiling division: 25 cards give (25+11)/12 = 3 groups, the last holding one card, and 0
		// cards give 0 groups.
		maxGroupCount = (m_CardID.Count + m_CardCntPerGroup - 1) / m_CardCntPerGroup;
		m_scView.Init( maxGroupCount, ChangeScrollViewItem, null, true );
	}

	public void ChangeScrollViewItem( UI_InfiniteScrollItem item )
	{
		UI_Dictionary_Group group = item.GetComponent<UI_Dictionary_Group>();

		// 할당해줄 자코의 일련번호를 뽑아낸다.
		int startIndex = item.Index * m_CardCntPerGroup;

		// The group label uses the star grade of its first card only, so later cards in the same
		// group may have a different grade.
		DBJinn dbJinn = NGCDataMgr.Instance.DBNJinnDic.Dic[m_CardID[startIndex]];
		int grade = dbJinn.StarGrade;

		List<int> selectCards = new List<int>();
		// The last group stops at the end of the list, so group 2 of 25 cards covers index 24
		// only.
		for( int i = startIndex; i < Mathf.Min(startIndex + m_CardCntPerGroup, m_CardID.Count); ++i)
		{
			selectCards.Add(m_CardID[i]);
		}

		group.setData(item.Index, grade, selectCards);
		// 첫 번째 그릅이라면
		if( item.Index == 0 )
		{
			firstGroup = group;
		}
	}
	
	private void makeCardList(UI_Dictionary.SORT_PROC sortProc) {
		Dictionary<int, int> cardDic = new Dictionary<int, int>();
		m_CardID.Clear();
		
		int endCharID_ = 0;
		int carryover_ = 0;

		foreach (DBJinn db in NGCDataMgr.Instance.DBNJinnDic.Dic.Values) {
			// Rows whose ImageUniqueNo is 0 are skipped. Among rows that share an image, the first
			// one enumerated keeps its ID and the rest are only counted in carryover_.
			if (db.ImageUniqueNo == endCharID_) {
				continue;
			}
			if (!cardDic.ContainsKey(db.ImageUniqueNo)) {
				cardDic.Add(db.ImageUniqueNo, db.ID);
			}
			else {
				carryover_++;
			}
		}
		if (sortProc == UI_Dictionary.SORT_PROC.ASC) {
			m_CardID = sortASCIdx(ref cardDic);
		} else if (sortProc == UI_Dictionary.SORT_PROC.DESC) {
			m_CardID = sortDESCIdx(ref cardDic);
		}
		cardDic.Clear();
		cardDic = null;
	}

	private void clear() {
        if (m_CardID != null) {
            m_CardID.Clear();
        }

        m_PageState = null;
	}

	private void selectCard(GameObject go_) {
		UI_Dictionary_Thumbnail thumbnail_ = go_.GetComponent<UI_Dictionary_Thumbnail>();
		thumbnail_.setSelectCard(true);
	}
}
