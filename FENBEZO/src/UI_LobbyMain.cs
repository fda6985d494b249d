/*
 * Fills the lobby header from NGCCharacterMgr: name, level, class icon, experience bar, gold,
 * jewels, both key counts and up to MAX_GLOBAL_BUFF_CNT global buff icons. It also offers setters
 * that turn the new-content badges on or off, mostly in both the normal and the story-mode layout.
 * ShowCharacter runs on Start, on every OnEnable and after a bundle download, and redraws
 * everything. Every frame, Update checks the buffs in two ways. updateTime holds the tick at which
 * CashBuff.updateEndTime must run, and the CashBuff.IsUpdate flag, which UpdateBuff clears,
 * triggers a redraw of the icons.
 */
using UnityEngine;

public class UI_LobbyMain : MonoBehaviour 
{
	public UILabel			m_laKey_R;
	public UILabel			m_laKey_B;
	
	public UILabel			m_laGold;
	public UILabel			m_laJewel;

	public UILabel			m_laName;
	public UILabel			m_laLv;
	public UISprite			m_spIcon;
	public UISprite			m_spLvPer;
	public UILabel			m_laLvPer;

	public GameObject	m_objNewMail;
	public GameObject	m_objNewQuest;

	public Animation	m_aniNewMail;
	public Animation	m_aniNewQuest;
	
	public GameObject	m_objNewFriend;
	public GameObject	m_objNewInven;
	public GameObject	m_objNewInvenSummon;
	public GameObject	m_objNewChallenge;
	public GameObject	m_objNewGuild;

	public GameObject	m_objNewMail_StoryMode;
	public GameObject	m_objNewQuest_StoryMode;
	public GameObject	m_objNewFriend_StoryMode;
	public GameObject	m_objNewInven_StoryMode;
	public GameObject	m_objNewInvenSummon_StoryMode;
	public GameObject	m_objNewGuild_StoryMode;

	/// <summary>
	/// This is also the smallest length buffIconPos may have, because both loops in UpdateBuff
	/// index it up to this count.
	/// </summary>
	static int	MAX_GLOBAL_BUFF_CNT	= 4; //scene안에 셋팅 된 숫자의 개수랑 일치

	public UISprite[]	buffIconPos;

	/// <summary>
	/// Tick value that is compared against ComNGCApp.root.BaseTime.Tick; a zero here makes
	/// CheckUpdateTime rebuild the buff icons every frame.
	/// </summary>
	long updateTime;

	void Start () 
	{
		ShowCharacter();
	}

	void OnEnable()
	{
		ShowCharacter();
	}

	void ShowCharacter()
	{
		m_laName.text	= NGCCharacterMgr.Instance.ChaInfo.Name;
		m_laLv.text		= NGCCharacterMgr.Instance.ChaInfo.Level.ToString();
		m_spIcon.spriteName	= DefineNGCGamePlay.GET_CLASS_ICON_NAME( NGCCharacterMgr.Instance.ChaInfo.Class );
		
		m_spLvPer.fillAmount	= NGCCharacterMgr.Instance.ChaInfo.GetExpAmountNextLevelUp();
		// The label reads the fill back, so a fill of 0.4567 shows as "45.67%", because {0:F2}
		// rounds the percentage to two decimals.
		m_laLvPer.text			= string.Format("{0:F2}%", m_spLvPer.fillAmount * 100f );

		UpdateMoney();
		UpdateSpecialKey();
		UpdateWorldBossKey();

		UpdateBuff();
	}	

	///<summary>번들 다운로드 후에 데이터를 다시 리로드</summary>
	public void SetDataAfterCompleteDownload()
	{
		ShowCharacter();
	}

	public void UpdateGold(long gold_)
	{
		DefineNGCGamePlay.ShowWealth( m_laGold, NGCUIWealthTooltip.WealthType.GOLD, gold_, 10, true );
	}

	public void UpdateMoney()
	{
		DefineNGCGamePlay.ShowWealth( m_laGold,  NGCUIWealthTooltip.WealthType.GOLD, NGCCharacterMgr.Instance.Gold, 10, true );
		DefineNGCGamePlay.ShowWealth( m_laJewel, NGCUIWealthTooltip.WealthType.JEWEL, NGCCharacterMgr.Instance.Jewel, 10, true );
	}

	public void UpdateSpecialKey()
	{
		DefineNGCGamePlay.ShowWealth( m_laKey_B, NGCUIWealthTooltip.WealthType.COMMON, NGCCharacterMgr.Instance.SpecialKey, 4, true );
	}
	
	public void UpdateWorldBossKey()
	{
		DefineNGCGamePlay.ShowWealth( m_laKey_R, NGCUIWealthTooltip.WealthType.COMMON, NGCCharacterMgr.Instance.WorldBossKey, 4, true );
	}
	
	public void UpdateName()
	{
		if( m_laName != null )
		{
			m_laName.text	= NGCCharacterMgr.Instance.ChaInfo.Name;
		}		
	}
	
	public void UpdateBuff()
	{
		int idx = 0;

		NGCBuffInfo[] list = NGCCharacterMgr.Instance.CashBuff.getGlobalBuffList();

		//처리건수를 셋팅 개수 맞춤
		for( int i=0; i<MAX_GLOBAL_BUFF_CNT; i++ )
		{
			if( i >= list.Length )
			{
				buffIconPos[i].gameObject.SetActive( false );
			}
			else
			{
				buffIconPos[i].gameObject.SetActive( true );
			}
		}
			
		// The second pass sets sprites in order. Entries with an empty icon name are skipped
		// without using a slot, so idx can lag behind i, and the loop stops once every slot has
		// been filled.
		for( int i=0; i<list.Length; i++ )
		{
			string iconName = DefineNGCGamePlay.GetGameBuffIconName( list[i].BuffId );
			if( string.IsNullOrEmpty(iconName) )
			{
				continue;
			}

			buffIconPos[idx++].spriteName = iconName;
			
			// updateTime starts from the first drawn buff's converted end time. Later entries
			// overwrite it while it is zero; while it is nonzero, the only replacement is a
			// smaller converted end time from a buff whose BuffEndTime is nonzero.
			if( i == 0 )
			{
				updateTime = list[i].data.ConvertBuffEndTime;
			}
			else
			{
				if( updateTime != 0 )
				{
					if( list[i].data.BuffEndTime != 0 )
					{
						if( updateTime > list[i].data.ConvertBuffEndTime )
						{
							updateTime = list[i].data.ConvertBuffEndTime;
						}
					}
					else
					{
						//내용유지
					}
				}
				else
				{
					updateTime = list[i].data.ConvertBuffEndTime;
				}
			}

			if( idx >= MAX_GLOBAL_BUFF_CNT )
			{
				break;
			}
		}

		// Clearing the flag stops Update from redrawing again until CashBuff sets it.
		NGCCharacterMgr.Instance.CashBuff.IsUpdate = false;
	}
	
	public void UpdateNewMail( bool isNew )
	{
		m_objNewMail.SetActive( isNew );
		m_objNewMail_StoryMode.SetActive( isNew );

		m_aniNewMail.enabled	= isNew;
		// Turning the badge on also resets its scale to one; turning it off only disables the
		// animation.
		if( isNew ) m_aniNewMail.gameObject.transform.localScale = Vector3.one;
	}

	public void UpdateNewInven()
	{
		m_objNewInven.SetActive( NGCCharacterMgr.Instance.ChaInven.IsNew );
		m_objNewInven_StoryMode.SetActive( NGCCharacterMgr.Instance.ChaInven.IsNew );
	}
	
	public void UpdateNewInvenSummon()
	{
		m_objNewInvenSummon.SetActive( NGCCharacterMgr.Instance.ChaInvenSummon.IsNew );
		m_objNewInvenSummon_StoryMode.SetActive( NGCCharacterMgr.Instance.ChaInvenSummon.IsNew );
	}
	
	public void UpdateNewChallenge( bool isNew )
	{
		// Until this tutorial step is cleared, the call leaves the badge as it was and drops the
		// isNew passed in.
		if( TutorialMgr.Instance.CheckClearBaseTutorialNo( 51 ) == false )
		{
			return;
		}

		m_objNewChallenge.SetActive( isNew );
	}
	
	public void UpdateNewGuild( bool isNew )
	{
		m_objNewGuild.SetActive( isNew );
		m_objNewGuild_StoryMode.SetActive( isNew );
	}
	
	public void UpdateNewQuest( bool isNew )
	{
		m_objNewQuest.SetActive( isNew );
		m_aniNewQuest.enabled	= isNew;

		m_objNewQuest_StoryMode.SetActive( isNew );
		if( isNew ) m_aniNewQuest.gameObject.transform.localScale = Vector3.one;
	}

	public void UpdateNewFriend( bool isNew )
	{
		// The same tutorial gate as UpdateNewChallenge, here with step 31 and covering both
		// layouts.
		if( TutorialMgr.Instance.CheckClearBaseTutorialNo( 31 ) == false )
		{
			return;
		}

		m_objNewFriend.SetActive( isNew );
		m_objNewFriend_StoryMode.SetActive( isNew );
	}

	void CheckUpdateTime()
	{
		// With no end time stored, the icons are rebuilt every frame, and each rebuild may set
		// updateTime again from the current list.
		if(updateTime == 0)
		{
			UpdateBuff();
			return;
		}

		// Nothing happens before the stored tick. Once it is reached, CashBuff.updateEndTime is
		// called, and any redraw then waits for IsUpdate in Update.
		if(ComNGCApp.root.BaseTime.Tick < updateTime)
		{
			return;
		}

		NGCCharacterMgr.Instance.CashBuff.updateEndTime();
	}

	///<summary>버프 클라이언트 상에서 계산하는 무식하고 간단한 방법</summary>
	void Update()
	{
		// If CheckUpdateTime has just rebuilt the icons, IsUpdate is already cleared, so the
		// second redraw is skipped.
		CheckUpdateTime();

		if(NGCCharacterMgr.Instance.CashBuff.IsUpdate)
		{
			UpdateBuff();
		}
	}
}
