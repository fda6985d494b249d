/*
 * Shows newly completed quests as rows in a scrollable panel. SetData parses a web result holding
 * a NewQuest id array, makes one element under the grid per distinct id, stacks the rows
 * vertically, and optionally calls Show. Show closes the panel when a tutorial skip is pending or
 * a tutorial is active. Otherwise, if any row exists, it fills the special-quest banner and
 * activates the panel, and it returns whether the panel became visible. The banner shows the first
 * row whose quest has ClearAlarmType 2 and hides itself after m_SpecialQuestCloseTime seconds.
 * Closing destroys every row and deactivates the panel and the scroll.
 */
using System.Collections.Generic;
using SolriRel;

///=========================================================================================================
/// Quest Complete Element들의 Panel을 관리하는 UI 입니다.
/// UIQuestCompleteElement을 외부에서 직접 관리하지 않고 Panel 을 통해 처리합니다.
///=========================================================================================================
public class UIQuestCompletePanel : UI_BaseEntity
{	
	/////////////////////////////////////////////////////////////////////////
	/// Class
	public class NewQuestList
	{
		/// <summary>
		/// Quest ids parsed from the web data. When this is null, SetData adds no rows.
		/// </summary>
		public int[] NewQuest { get; set; }
	}
	/////////////////////////////////////////////////////////////////////////
	public UnityEngine.GameObject m_ElementPrefab;
	public UnityEngine.GameObject m_Scroll;
	public UnityEngine.GameObject m_Grid;
	
	/// <summary>
	/// Local y of the first row. Each following row sits m_ElementHeight lower.
	/// </summary>
	public float m_ElementYPosition;
	public float m_ElementHeight;
	
	/// <summary>
	/// Maps a quest id to its instantiated row. The key check in AddCompleteQuest keeps a repeated
	/// id from making a second row.
	/// </summary>
	private Dictionary<int, UnityEngine.GameObject> m_dicCompleteList = new Dictionary<int, UnityEngine.GameObject>();
	public UnityEngine.Vector3 m_ElementScale = UnityEngine.Vector3.one;
	
	/// special quest
	public UnityEngine.GameObject	m_SpecialQuestObject;
	public UILabel					m_SpecialQuestName;
	public UI_ItemInfo[] 			m_ItemInfos;
	public float					m_SpecialQuestCloseTime;
	public NGCUIIcon				m_IconPrefab;

	// 튜토리얼을 스킵할 것인가?
	private bool m_CheckSkip = false;
	/////////////////////////////////////////////////////////////////////////
	/// # Public


	public void TutorialSkip()
	{
		// Acts as a one-shot flag: the next Show consumes it and closes the panel instead of
		// showing it.
		m_CheckSkip = true;
	}

	/// <summary>
	/// Sets the data.
	/// UIPanelMgr.ShowPanel("UIQuestCompletePanel");
	///	UIQuestCompletePanel deviceObject = (UIQuestCompletePanel)UIPanelMgr.Instance.GetPanel("UIQuestCompletePanel");
	///
	/// </summary>
	/// <param name="webData">Web data.</param>
	public void SetData(string webData, bool isShow = true)
	{
		// Runs before any row is built, because each row's Apply reads group counts and order
		// numbers from QuestMgr.
		QuestMgr.Instance.GatherQuestData();
		NewQuestList webResult = null;
		// If parsing fails, no rows are added. Show still runs when isShow is true, and returns
		// false unless rows remain from an earlier call.
		if (NGCWCFWebResult<NewQuestList>.GetData(webData, ref webResult) == true) {
			if (webResult.NewQuest != null) {
				foreach (int questID in webResult.NewQuest) {
					AddCompleteQuest(questID);
				}
				
				// Nothing is cleared here. Rows from earlier SetData calls stay, and all rows are
				// restacked together.
				AdjustElementPosition();
			}
		}

		// Passing isShow as false lets a caller fill the list now and call Show later.
		if (isShow == true) {
			Show();
		}
	}
	
	private void QuestSkipForTutorial()
	{
		// The tutorial is consulted only when no skip is already pending. Any ActiveTutorialNo
		// other than -1 turns the skip on.
		if (TutorialMgr.Instance != null && m_CheckSkip == false) {
			if (TutorialMgr.Instance.ActiveTutorialNo == -1)
				m_CheckSkip = false;
			else
				m_CheckSkip = true;
		}
	}

	public bool Show()
	{
		QuestSkipForTutorial();
		// A skip destroys the rows and deactivates the panel. The flag is reset so that a later
		// Show is not skipped unless a skip is requested again.
		if (m_CheckSkip) {
			m_CheckSkip = false;
			Close();

			return false;
		}


		bool isShow = false;
		// With no rows, Show returns false and leaves the panel inactive.
		if (m_dicCompleteList.Count > 0) {
			CheckSpecialQuest();
			Enable();
			
			isShow = true;
		}

		return isShow;
	}

	public void Clear()
	{
		ClearCompleteQuest();
	}
	/////////////////////////////////////////////////////////////////////////

	/////////////////////////////////////////////////////////////////////////
	/// # Private
	
	
	/// <summary>
	/// Adds the complete quest.
	/// </summary>
	/// <param name="questID">Quest I.</param>
	private void AddCompleteQuest(int questID)
	{
		UnityEngine.Vector3 newPos = UnityEngine.Vector3.zero;
		
		// Does nothing when no prefab is assigned or the id already has a row.
		if ((m_ElementPrefab != null) && (m_dicCompleteList.ContainsKey(questID) == false)) {
			UnityEngine.GameObject element = UnityEngine.Object.Instantiate(m_ElementPrefab,
			                                                                newPos,
			                                                                UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
			// The row is parented under the grid first, so the scale set next is relative to the
			// grid.
			element.transform.parent = m_Grid.transform;
			element.transform.localScale = m_ElementScale;
			
			UIQuestCompleteElement questCompleteElement = element.GetComponent<UIQuestCompleteElement>();
			if (questCompleteElement != null) {
				questCompleteElement.questID = questID;
				questCompleteElement.Apply();
			}
			
			// # ScrollView Bind
			UIScrollView scrollView = m_Scroll.GetComponent<UIScrollView>();
			UIDragScrollView dragScrollView = element.GetComponent<UIDragScrollView>();
			if (scrollView != null && dragScrollView != null) {
				// Binding the row's drag component lets dragging on a row scroll the panel's list.
				dragScrollView.scrollView = scrollView;
			}
			
			// # Dictionary Mapping
			m_dicCompleteList.Add(questID, element);
		}
	}
	
	/// <summary>
	/// Removes the complete quest.
	/// </summary>
	/// <param name="questID">Quest I.</param>
	private void RemoveCompleteQuest(int questID)
	{
		UnityEngine.GameObject findElement = GetCompleteQuest(questID);
		if (findElement != null) {
			m_dicCompleteList.Remove(questID);
			UnityEngine.Object.Destroy(findElement);
		}
	}
	
	/// <summary>
	/// Gets the complete quest.
	/// </summary>
	/// <returns>The complete quest.</returns>
	/// <param name="questID">Quest I.</param>
	private UnityEngine.GameObject GetCompleteQuest(int questID)
	{
		UnityEngine.GameObject findElement = null;
		if (m_dicCompleteList.ContainsKey(questID) == true) {
			findElement = m_dicCompleteList[questID];
		}
		
		return findElement;
	}
	
	/// <summary>
	/// Clears the complete quest.
	/// </summary>
	private void ClearCompleteQuest()
	{
		// Destroy takes effect at the end of the frame, but the dictionary is emptied right away,
		// so the ids can be added again in the same frame.
		foreach (System.Collections.Generic.KeyValuePair<int, UnityEngine.GameObject> kvp in m_dicCompleteList) {
			UnityEngine.Object.Destroy(kvp.Value);
		}
		
		m_dicCompleteList.Clear();
	}
	
	private void AdjustElementPosition()
	{
		int position = 0;
		
		foreach (System.Collections.Generic.KeyValuePair<int, UnityEngine.GameObject> kvp in m_dicCompleteList) {
			if (kvp.Value != null) {
				// For example, with m_ElementYPosition 100 and m_ElementHeight 40, rows sit at
				// 100, 60 and 20. A null entry is skipped without using up a slot.
				kvp.Value.transform.localPosition = new UnityEngine.Vector3(0, m_ElementYPosition - (m_ElementHeight * position), 0);
				++position;
			}
		}
	}
	
	private void ResetViewPosition()
	{
		if (m_Scroll != null) {
			UIScrollView scrollView = m_Scroll.GetComponent<UIScrollView>();
			if (scrollView != null) {
				scrollView.ResetPosition();
			}
		}
	}

	private void CheckSpecialQuest()
	{
		// The loop stops at the first match. When several quests qualify, the dictionary's
		// enumeration order decides which one is shown.
		foreach (UnityEngine.GameObject element in m_dicCompleteList.Values) {
			if (element != null) {
				UIQuestCompleteElement questCompleteElement = element.GetComponent<UIQuestCompleteElement>();
				if (questCompleteElement != null) {
					DBQuest dbQuest = NGCDataMgr.Instance.DBNQuestDic.Get(questCompleteElement.questID);
					if ((dbQuest != null) && (dbQuest.ClearAlarmType == 2)) {
						ApplySpecialQuest(dbQuest);
						EnableSpecialQuest();
						ReservedDisableSpecialQuest(m_SpecialQuestCloseTime);
						break;
					}
				}
			}
		}
	}

	private void ApplySpecialQuest(DBQuest dbQuest)
	{
		if (dbQuest != null) {
			int index = 0;
			// # 베이스 req50342 같은 이유로 그룹 갯수가 0도 1과 같다.
			if (QuestMgr.Instance.GetQuestGroupCount(dbQuest.ID) <= 1) {
				m_SpecialQuestName.text = FLLocalizeMgr.Instance.Find(dbQuest.QuestTitleTextID);
			} else {
				int questOrder = QuestMgr.Instance.GetQuestOrderNo(dbQuest.ID);
				string questTitle = FLLocalizeMgr.Instance.Find(dbQuest.QuestTitleTextID);
				m_SpecialQuestName.text = string.Format("[{0}]{1}", questOrder, questTitle);
			}
			
			// Each reward set fills one slot, and the loop stops when the slots run out. The index
			// still advances when a set is not found, so that slot keeps its old content. Only the
			// first item of each set is shown, with its Min value passed as the amount.
			foreach (int id in dbQuest.RewardSetIDs) {
				if (index >= m_ItemInfos.Length) {
					break;
				}
				
				DBRewardSet dbReward = NGCDataMgr.Instance.DBNRewardSetDic.Get(id);
				if ((dbReward != null) && (m_ItemInfos[index] != null)) {
					m_ItemInfos[index].SetItemData(m_IconPrefab, (DefineNGCGamePlay.E_REWARD_TYPE)dbReward.Items[0].Type,
					                               dbReward.Items[0].ItemID, dbReward.Items[0].Min, null);
				}
				
				++index;
			}
		}
	}
	
	private void EnableSpecialQuest()
	{
		m_SpecialQuestObject.SetActive(true);
	}
	
	private void DisableSpecialQuest()
	{
		m_SpecialQuestObject.SetActive(false);
	}

	public void ReservedDisableSpecialQuest(float time)
	{
		// Invoke calls the method by name after the given number of seconds.
		Invoke("DisableSpecialQuest", time);
	}

	private void Enable()
	{
		// The scroll object is activated along with the panel, so the rows become visible together
		// with it.
		gameObject.SetActive(true);
		m_Scroll.gameObject.SetActive(true);
	}
	
	private void Disable()
	{
		gameObject.SetActive(false);
		m_Scroll.gameObject.SetActive(false);
	}
	
	private void BN_Close()
	{
		ClearCompleteQuest();
		Disable();
	}
	/////////////////////////////////////////////////////////////////////////

	public override void init()
	{
		base.init();
		// The tag is the class name, which is the name used with UIPanelMgr in the SetData
		// remarks.
		Tag = typeof(UIQuestCompletePanel).Name;
	}
	
	public void Close()
	{
		// Does the same as the close button: it destroys the rows and deactivates the panel.
		BN_Close();
	}
}
