/*
 * Controls the card dictionary panel by driving an array of UI_BaseEntity children that are looked
 * up by tag. Opening the panel initialises each entity, builds the card list in ascending order
 * and enters the collection-book tutorial location. Closing resets the character camera, releases
 * the entities and pops that location. Tag lookups return the first non-null entity whose tag
 * matches, or null if none does.
 */
using UnityEngine;
using System.Collections;

public class UI_Dictionary : MonoBehaviour {
	public enum SORT_PROC { ASC, DESC }

	public UI_BaseEntity[] m_EntityArray;
	public int m_Depth;

	public UILabel CurSortRule;

	// Use this for initialization
	void Start () { }

	void OnDestroy() {	release();		}
	void init() {
		UI_BaseEntity entity_ = null;
		// Entity i gets depth m_Depth + i, so with m_Depth 10 the third entity draws at 12; null
		// slots are skipped but still use up their index.
		for (int i=0; i<m_EntityArray.Length; ++i) {
			entity_ = m_EntityArray[i];

			if (entity_ == null) { continue; }

			entity_.init();
			entity_.setDepth(m_Depth+i);
		}
	}
	void release() {
		foreach ( UI_BaseEntity entity_ in m_EntityArray) {
			if (entity_ == null) { continue; }

			entity_.release();
		}
	}
	void reset() {
		foreach ( UI_BaseEntity entity_ in m_EntityArray) {
			if (entity_ == null) { continue; }

			entity_.reset();
		}
	}

	public void setDictionaryActive(bool active_) {
		// Icon textures are released both when opening and when closing, before the object is
		// toggled.
		LobbyMgr.root.Texture_Loader_Icon.ReleaseAll();
		gameObject.SetActive(active_);


		if (active_ == true) {
			init();
			// Every opening rebuilds the view in ascending order, whatever sort was chosen last
			// time.
			setCardView(SORT_PROC.ASC);

			// 콜렉션북 튜토리얼 on
			TutorialMgr.Instance.PushLocation(DefineTutorial.DATA_LOCATION.Lobby_CollectionBook);
		}
		else {
			ComNGCSceneLobby.root.chaRootWithUIGO.resetCharModelCamera();
			release();
			// 콜렉션북 튜토리얼 off
			TutorialMgr.Instance.PopLocation();
		}
	}

	void setActiveEntity(string tag_, bool active_) {
		foreach ( UI_BaseEntity entity_ in m_EntityArray) {
			if (entity_ == null) { continue; }

			if (entity_.isThisTag(tag_) == true) {
				entity_.setActive(active_);
				break;
			}
		}
	}

	public UI_BaseEntity getEntity(string tag_) {
		foreach ( UI_BaseEntity entity_ in m_EntityArray) {
			if (entity_ == null) { continue; }

			if (entity_.isThisTag(tag_) == true) {
				return entity_;
			}
		}

		return null;
	}

	public UI_DictionaryBaseScrollViewCard getScrollView() {
		return getEntity("UI_DictionaryBaseScrollViewCard") as UI_DictionaryBaseScrollViewCard;
	}

	public bool getOpenCard(int id_) {
		bool ret_ = false;

		// A card counts as open when its DBJinn row exists and its ImageUniqueNo is a key of the
		// open-card table; an unknown id returns false.
		DBJinn db_ = NGCDataMgr.Instance.DBNJinnDic.Get(id_);
    	if (db_ != null && NGCGameDocument.Instance.CardDic.OpenCardDB.ContainsKey(db_.ImageUniqueNo)) {
    		ret_ = true;
    	}

    	return ret_;
	}


	public void exitButton() {
		setDictionaryActive(false);
	}


	public void shopButton() {
	}


	public void invenMyCardButton() {
		LobbyMgr.root.BN_Inven_Jinn();

		// The close is delayed by 0.1 seconds through a coroutine run on this object, after the
		// inventory call.
		StartCoroutine(waitAndCloseDictionary(0.1f));

	}

	IEnumerator waitAndCloseDictionary(float waitTime_) {
		yield return new WaitForSeconds(waitTime_);
        setDictionaryActive(false);
    }


	public void setCardView(SORT_PROC sortProc = SORT_PROC.ASC) {
		UI_BaseEntity entity_ = getEntity("UI_DictionaryBaseScrollViewCard");
		UI_DictionaryBaseScrollViewCard scrollView_ = entity_ as UI_DictionaryBaseScrollViewCard;
		if ( scrollView_ != null )
		{
			scrollView_.setCardView( sortProc );
		}
		
		entity_ = getEntity("UI_DictionaryBase");
		UI_DictionaryBase dicBase_ = entity_ as UI_DictionaryBase;
		if ( dicBase_ != null )
		{
			dicBase_.show();
		}

		// ASC picks the StarCost_Low text for the label; any other value picks StarCost_High.
		if ( (int)sortProc == (int)SORT_PROC.ASC )
		{
			CurSortRule.text = SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.StarCost_Low );
		}
		else
		{
			CurSortRule.text = SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.StarCost_High );
		}
	}

	public void selectCard(int id_, bool isOwned_) {
		if (-1 == id_) {
			return;
		}
	}

	public NGCItemJinn makeLv1Jinn(int id_) {
    	NGCItemJinn returnItemJinn_ = null;
    	// Builds a display-only item for the id with level 1 and the fixed StatCode 11.
    	returnItemJinn_ = NGCItem.CreateJinn( new NGCWCFWebAPIUserJinnVo() { ID=id_ , Level=1 , StatCode=11 } );

    	return returnItemJinn_;
	}
}
