/*
 * Builds the mission rows for one quest in a scrollable list. GatherQuestDescInfo removes the old
 * rows and asks QuestMgr for the quest's mission ids. It instantiates one element per id, passes
 * each the quest, selected quest and mission ids before Apply, then stacks the rows. Rows are
 * keyed by mission id, so duplicates are skipped and single rows can be looked up or removed.
 */
using System.Collections.Generic;
using SolriRel;

public class UIQuestDescInfo : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject m_ElementPrefab;
	public UnityEngine.GameObject m_Scroll;
	public UnityEngine.GameObject m_Grid;
	
	public float m_ElementYPosition;
	public float m_ElementHeight;
	
	private Dictionary<int, UnityEngine.GameObject> m_dicQuestDescInfoList = new Dictionary<int, UnityEngine.GameObject>();
	public UnityEngine.Vector3 m_ElementScale = UnityEngine.Vector3.one;

	#region Public 
	public void GatherQuestDescInfo(int questID, int selQuestID)
	{
		// Clearing first keeps the previous quest's rows from mixing with the new ones. The old
		// objects are destroyed at the end of the frame.
		ClearQuestDescInfo();
		
		List<int> missionIDs = QuestMgr.Instance.GetMissionIDs(questID);
		foreach (int missionID in missionIDs) {
			AddQuestDescInfo(questID, selQuestID, missionID);
		}
		
		AdjustElementPosition();
	}

	public void AddQuestDescInfo(int questID, int selQuestID, int missionID)
	{
		UnityEngine.Vector3 newPos = UnityEngine.Vector3.zero;
		
		// Does nothing when no prefab is assigned or the mission id already has a row.
		if ((m_ElementPrefab != null) && (m_dicQuestDescInfoList.ContainsKey(missionID) == false)) {
			UnityEngine.GameObject element = UnityEngine.Object.Instantiate(m_ElementPrefab,
			                                                                newPos,
			                                                                UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
			element.transform.parent = m_Grid.transform;
			element.transform.localScale = m_ElementScale;
			
			UIQuestDescInfoElement questDescInfoElement = element.GetComponent<UIQuestDescInfoElement>();
			if (questDescInfoElement != null) {
				// All three ids must be set before Apply, because Apply reads them to fill the
				// labels.
				questDescInfoElement.questID = questID;
				questDescInfoElement.selQuestID = selQuestID;
				questDescInfoElement.missionID = missionID;
				
				questDescInfoElement.Apply();
			}
			
			// # ScrollView Bind
			UIScrollView scrollView = m_Scroll.GetComponent<UIScrollView>();
			UIDragScrollView dragScrollView = element.GetComponent<UIDragScrollView>();
			if (scrollView != null && dragScrollView != null) {
				dragScrollView.scrollView = scrollView;
			}
 			
			// # Dictionary Mapping
			m_dicQuestDescInfoList.Add(missionID, element);
		}
	}
	
	public void RemoveQuestDescInfo(int missionID)
	{
		UnityEngine.GameObject findElement = GetQuestDescInfo(missionID);
		if (findElement != null) {
			// Removing a row does not restack the others. Call AdjustElementPosition afterwards to
			// close the gap.
			m_dicQuestDescInfoList.Remove(missionID);
			UnityEngine.Object.Destroy(findElement);
		}
	}
	
	public UnityEngine.GameObject GetQuestDescInfo(int missionID)
	{
		UnityEngine.GameObject findElement = null;
		if (m_dicQuestDescInfoList.ContainsKey(missionID) == true) {
			findElement = m_dicQuestDescInfoList[missionID];
		}
		
		return findElement;
	}
	
	public void ClearQuestDescInfo()
	{
		foreach (KeyValuePair<int, UnityEngine.GameObject> kvp in m_dicQuestDescInfoList) {
			UnityEngine.Object.Destroy(kvp.Value);
		}
		
		m_dicQuestDescInfoList.Clear();
	}
	
	public void AdjustElementPosition()
	{
		int position = 0;
		
		foreach (KeyValuePair<int, UnityEngine.GameObject> kvp in m_dicQuestDescInfoList) {
			if (kvp.Value != null) {
				// For example, with m_ElementYPosition 0 and m_ElementHeight 50, rows sit at 0,
				// -50 and -100. Null entries do not use up a slot.
				kvp.Value.transform.localPosition = new UnityEngine.Vector3(0, m_ElementYPosition - (m_ElementHeight * position), 0);
				++position;
			}
		}
	}

	public void ResetViewPosition()
	{
		if (m_Scroll != null) {
			UIScrollView scrollView = m_Scroll.GetComponent<UIScrollView>();
			if (scrollView != null) {
				scrollView.ResetPosition();
			}
		}
	}

	public void EnableDescInfo()
	{
		gameObject.SetActive(true);
		// The scroll object is toggled together with this object, in both this method and
		// DisableDescInfo.
		m_Scroll.gameObject.SetActive(true);
	}
	
	public void DisableDescInfo()
	{
		gameObject.SetActive(false);
		m_Scroll.gameObject.SetActive(false);
	}
	#endregion
}
