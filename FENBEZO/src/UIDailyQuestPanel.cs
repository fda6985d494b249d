using UnityEngine;

/// <summary>
/// 추천 (일일) 퀘스트 팝업: 받은 퀘스트마다 제목과 설명을 한 줄씩 보여주고, 남는 줄은 끈다.
/// 퀘스트 버튼으로 퀘스트 창을 연다.
/// </summary>
public class UIDailyQuestPanel : MonoBehaviour
{
	public GameObject[] objLines;
	public UILabel[] labelTitles;
	public UILabel[] labelDescs;

	public void Show(int[] questIDs_)
	{
		int shown = 0;
		if (questIDs_ != null)
		{
			for (int i = 0; i < questIDs_.Length && shown < objLines.Length; i++)
			{
				DBQuest quest = NGCDataMgr.Instance.DBNQuestDic.Get(questIDs_[i]);
				if (quest == null)
					continue;

				objLines[shown].SetActive(true);
				labelTitles[shown].text = SolriRel.FLLocalizeMgr.Instance.Find(quest.QuestTitleTextID);
				if (labelDescs != null && shown < labelDescs.Length)
					labelDescs[shown].text = SolriRel.FLLocalizeMgr.Instance.Find(quest.QuestDescTextID);
				shown++;
			}
		}

		for (int i = shown; i < objLines.Length; i++)
		{
			objLines[i].SetActive(false);
		}

		// 보여줄 퀘스트가 없으면 열지 않는다.
		gameObject.SetActive(shown > 0);
	}

	public void BN_Quest()
	{
		gameObject.SetActive(false);
		LobbyMgr.root.BN_Quest();
	}

	public void BN_Close()
	{
		gameObject.SetActive(false);
	}
}
