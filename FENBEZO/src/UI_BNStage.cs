using UnityEngine;

/// <summary>
/// 스토리 모드 지도 한 칸: 맵 아이콘, 이름, 별, 잠금을 보여주고, 누르면 그 맵으로 전투 준비 창을 연다.
/// </summary>
public class UI_BNStage : MonoBehaviour
{
	public UISprite spStageIcon;
	public UILabel labelMapName;
	public UISprite[] spStar;
	public GameObject objLock;

	private NGCMap m_map = null;

	public NGCMap MapInfo
	{
		get { return m_map; }
	}

	public void Show(NGCMap map_)
	{
		m_map = map_;

		spStageIcon.spriteName = map_.MapResID;
		if (labelMapName != null)
			labelMapName.text = SolriRel.FLLocalizeMgr.Instance.Find(map_.MapNameTextID);

		if (spStar != null)
		{
			for (int i = 0; i < spStar.Length; i++)
			{
				spStar[i].spriteName = (i < map_.StarCount) ? "star01@sprite" : "star03@sprite";
			}
		}

		if (objLock != null)
			objLock.SetActive(!map_.IsOpen);

		gameObject.SetActive(true);
	}

	public void BN_Click()
	{
		if (m_map == null || !m_map.IsOpen)
			return;

		NGCMapMgr.Instance.SelMapID = m_map.DBMap.ID;

		LobbyMgr.root.UI_BattleMode.UI_CashBuff.openCashBuffWindow(BattleStart, DefineNGCGamePlay.MAP_TYPE.STORY, m_map);
	}

	// 전투 시작: 친구 카드를 고른 뒤 스토리 맵 입장 요청
	private void BattleStart()
	{
		LobbyMgr.root.UI_BattleMode.UI_Card_Friend_Select.Show(NGCWCFWebMapStoryEntry.reqStoryMapEntry);
	}
}
