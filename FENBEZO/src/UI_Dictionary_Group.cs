/*
 * One scroll-view row of the dictionary: a grade label plus a fixed set of thumbnails filled from
 * a slice of card IDs, with any unused thumbnails hidden.
 */
using UnityEngine;

public class UI_Dictionary_Group : MonoBehaviour {
	public UILabel labelCardGrade;
	public System.Collections.Generic.List<UI_Dictionary_Thumbnail> m_Thumbnails;
	public int index;
	public int Index
	{
		get
		{ 
			return index;
		}
		set
		{
			index = value;
		}
	}
	
	// 최상위 포인트
	static public float PIVOT_POINT = 153.0f;
	// 구역별 간격
	static public float SPACE_POINT = -420.0f;

	public void init() { }

	public void release() {
		if (m_Thumbnails != null) {
			for (int i = 0; i < m_Thumbnails.Count; ++i) {
				m_Thumbnails[i].Release();
			}
		}
	}

	public void setActive(bool isActive_) {
		gameObject.SetActive(isActive_);
	}

	public void setData(int order_, int grade_, System.Collections.Generic.List<int> cards_) {
		labelCardGrade.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.Album_Stargrade, grade_);

		for (int i = 0; i < cards_.Count; ++i) {
			// cards_ must not hold more IDs than m_Thumbnails, since each ID is matched to a
			// thumbnail by index; ownership comes from UI_Dictionary.getOpenCard.
			m_Thumbnails[i].setCard(cards_[i], LobbyMgr.root.UI_Dictionary.getOpenCard(cards_[i]));
		}
		for (int i = cards_.Count; i < m_Thumbnails.Count; ++i) {
			m_Thumbnails[i].gameObject.SetActive(false);
		}

		Index = order_;
	}

	static public Vector3 GetPosition(int grade_) {
		// With grade 2, y = 153 + (-420 * 2) = -687.
		float y = PIVOT_POINT + SPACE_POINT * grade_;
		return new Vector3(0, y, 0);
	}

	public void selectFirstThumnail() {
		m_Thumbnails[0].setSelectCard(true);
	}

	void setGroupObjectName(int grade_) {
		// Grade 3 gives the name 03_group.
		name = string.Format("{0:D2}_group", grade_);
	}
}
