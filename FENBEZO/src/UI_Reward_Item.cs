/*
 * Draws one ranking reward tier: a rank label or rank image, plus the first item of each of its
 * two reward sets, shown with an icon, a colored name and an amount.
 */
using UnityEngine;

public class UI_Reward_Item : MonoBehaviour 
{
	public UISprite		spRank;
	public UILabel		laRank;

	public GameObject[]		obj;
	public NGCUIIcon[]		scIcon;
	public UILabel[]			laName;
	public UILabel[]			laVal;

	public void Show( DBRanking db )
	{
		// The two icons are built once per row and reused each time the row is shown again, at x
		// -132 and 56, half scale, and depth 170 and 190.
		if( scIcon == null || scIcon.Length < 1 )
		{
			scIcon = new NGCUIIcon[2];
			for( int i = 0; i < 2; i++ )
			{
				scIcon[i] = LobbyMgr.root.Instantiate_Icon( obj[i].transform );
				scIcon[i].transform.localPosition = new Vector3( -132 + i * 188, -2 );
				scIcon[i].transform.localScale = new Vector3( 0.5f, 0.5f );
				scIcon[i].SetDepth( 170 + i * 20 );
			}
		}
		
		// A single-rank tier of RankType 1 shows an image when RANK_IMG_NAME returns one, and
		// otherwise localized text with the rank number.
		if( db.RankType == 1 && db.SectionMin == db.SectionMax )
		{
			string strImgName = DefineUIImgName.RANK_IMG_NAME( db.SectionMax );

			if(string.IsNullOrEmpty( strImgName ))
			{
				laRank.text = SolriRel.FLLocalizeMgr.Instance.Find((int)DefineBuiltInTextID.CardBattle_Ranker_RankCount, db.SectionMax.ToString());
				spRank.gameObject.SetActive( false );
			}
			else
			{
				laRank.text = string.Empty;
				spRank.gameObject.SetActive( true );
				spRank.spriteName = strImgName;
			}

			
			
			
		}
		else
		{
			// All other tiers are percentage ranges; for example, SectionMin 5 and SectionMax 10
			// print "5%", "~" and "10%" on three lines.
			if( db.SectionMin == 0 )
			{
				// "상위 {0}%까지"
				laRank.text = string.Format(SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.CardBattle_RankReward_ZeroPercent_Range ),db.SectionMax);
			}
			else 
			{
				//넘버%_n%
				laRank.text = string.Format("{0}%\n~\n{1}%", db.SectionMin, db.SectionMax );
			}
			spRank.gameObject.SetActive( false );
		}

		// A reward id with no DBRewardSet hides that half of the row.
		int[] nIDArray = new int[]{ db.RewardID1, db.RewardID2 };
		for( int i = 0; i < 2; i++ )
		{
			DBRewardSet DBReward = NGCDataMgr.Instance.DBNRewardSetDic.Get( nIDArray[i] );

			if( DBReward == null )
			{
				obj[i].SetActive(false);
				continue;
			}
				
			obj[i].SetActive(true);

			DefineNGCGamePlay.ITEM_TYPE eType;
			string	szIcon;
			int nNameId, nEfc, nLv;
			// Only Items[0] of each set is shown, so every set must hold at least one item.
			LinkItemIDToDBData.GetIconInfo( DBReward.Items[0].ItemID, out eType, out szIcon, out nNameId, out nEfc, out nLv );
			
			string color;
			// This NGUI color tag is prefixed to both the name and the amount; other types get the
			// color for the item's level.
			if( DBReward.Items[0].Type == 4 ) // 유료 재화
				color = "[52CC00]";
			else if( DBReward.Items[0].Type == 1 ) // 무료 재화
				color = "[FFB700]";
			else 
				color = DefineNGCGamePlay.ITEM_NAME_COLOR( nLv );

			scIcon[i].init( (DefineNGCGamePlay.E_REWARD_TYPE)DBReward.Items[0].Type, DBReward.Items[0].ItemID, null, false );
			scIcon[i].SetActive( NGCAccessIconInfo.IconInfoType.COUNT, false );

			// Types 1, 4, 5 and 6 use fixed name text IDs; every other type uses the item's own
			// name ID.
			if( DBReward.Items[0].Type == 1 )
			{
				laName[i].text = color + SolriRel.FLLocalizeMgr.Instance.Find(DefineUIImgName.GOLD_Name_Text_ID);
			}
			else if( DBReward.Items[0].Type == 4 )
			{
				laName[i].text = color + SolriRel.FLLocalizeMgr.Instance.Find(DefineUIImgName.JEWEL_Name_Text_ID);
			}
			else if( DBReward.Items[0].Type == 5 )
			{
				laName[i].text = color + SolriRel.FLLocalizeMgr.Instance.Find(DefineUIImgName.BOSSKEY_Name_Text_ID);
			}
			else if( DBReward.Items[0].Type == 6 )
			{
				laName[i].text = color + SolriRel.FLLocalizeMgr.Instance.Find(DefineUIImgName.SPECIALKEY_Name_Text_ID);
			}
			else
			{
				laName[i].text = color + SolriRel.FLLocalizeMgr.Instance.Find(nNameId);
			}

			// ShowWealth writes the amount first, and then the color tag is prefixed to that text.
			DefineNGCGamePlay.ShowWealth( laVal[i], (float)DBReward.Items[0].Min );
			laVal[i].text = color + laVal[i].text;

		}
		gameObject.SetActive(true);
	}
}
