/*
 * Runs a character class selection screen. Startup reads which classes are open from base
 * equipment data and which classes the player already owns, then selects the default slot. The
 * arrow buttons and the per-class buttons ask the scene to rotate the carousel, and the scene's
 * Start and End callbacks hide the panel's buttons while the rotation plays and restore them
 * afterwards. SelectClass is the single place that changes the current index, the lock and class
 * images, the Select, Begin and Buy buttons, and the stat, description and score labels. Begin, or
 * an affordable Buy, opens the nickname window, and its accept handler checks the name and sends
 * the add request.
 */
using UnityEngine;
using System;

public class UICharSelPanel : MonoBehaviour
{
	public delegate void DelegateFunc();

	public UILabel m_ClassName;
	public UILabel m_ClassDescription;
	public UILabel m_Nickname;
	public UILabel m_Level;
	public UILabel m_Gold;
	public UILabel m_Score;
	public UILabel m_InputNickname;
	public UILabel m_InputNotice;
	public UILabel m_InfoClassName;
	public UILabel m_InfoClassDescription;

	public UISprite[] m_ClassImg;
	public UISprite[] m_LockImg;
	public UISprite[] m_GaugeImg;
	public TweenFillAmount[] m_FillAmount;

	public string[] m_ClassOnImgName;
	public string[] m_ClassOffImgName;

	public GameObject m_CameraObject;
	public GameObject m_NicknameObject;
	public GameObject m_InfoObject;
	public GameObject m_BtnRoot;
	public GameObject m_BtnBegin;
	public GameObject m_BtnSelect;
	public GameObject m_BtnBuy;

	public Color m_PossibleColor;
	public Color m_ImpossibleColor;

	private const int DEFAULT_SELECT_INDEX = 1;

	/// <summary>
	/// -1 means nothing is selected. SelectClass skips all work when the requested index equals
	/// this value, so Inactive resets it to let the next Startup refresh the default slot.
	/// </summary>
	private int m_CurSelectIndex = -1;
	private bool[] m_IsOpen = null;
	private bool[] m_IsCreated = null;
	// 조작하면서 몇개나 넘어갔는지
	private int m_RotateCount = 1;
	private int m_MaxClassCount = 0;
	/// <summary>
	/// Set only by SetupGold: true when the player's jewels cover the selected class's add cost.
	/// OnSelect then allows the nickname window to open for a purchase.
	/// </summary>
	private bool m_IsBuying = false;
	private DefineNGCGamePlay.CHARACTER_CLASS m_SelClassID;
	private bool m_IsRotating = false;
	/// <summary>
	/// Select sets this after it has already called SelectClass for the target, so the
	/// End*SelectClass callback that follows does not step the index a second time. That callback
	/// clears it again.
	/// </summary>
	private bool m_IsNotEndEvent = false;

	public DelegateFunc m_LockFunc;
	public DelegateFunc m_UnlockFunc;

	/// <summary>
	/// Must run before Active. It rebuilds both state arrays from current data on every call. A
	/// null base equipment entry leaves its class marked closed, and each character in
	/// MyCharacterList marks its job's index as created.
	/// </summary>
	public void Startup()
	{
		//========================================================
		//인덱스별 캐릭터 오픈 상태 확인
		//========================================================

		m_MaxClassCount = NGCDataMgr.Instance.DataVar.cha.equipmentInfo.baseEquipments.Length;
		m_IsOpen = new bool[m_MaxClassCount];
		for( int i1 = 0; i1 < NGCDataMgr.Instance.DataVar.cha.equipmentInfo.baseEquipments.Length; ++i1 )
		{
			NGCDataBaseEquipment baseCharacter = NGCDataMgr.Instance.DataVar.cha.equipmentInfo.baseEquipments[i1];
			if( baseCharacter != null )
			{
				m_IsOpen[i1] = baseCharacter.isOpen;
			}
		}

		m_IsCreated = new bool[m_MaxClassCount];
		for( int i1 = 0; i1 < NGCCharacterMgr.Instance.MyCharacterList.Length; ++i1 )
		{
			NGCWCFWebAPICharacterVo myCharacter = NGCCharacterMgr.Instance.MyCharacterList[i1];
			if( myCharacter != null )
			{
				m_IsCreated[NGCDataBaseEquipmentInfo.GetIndexFromClass((DefineNGCGamePlay.CHARACTER_CLASS)myCharacter.Job)] = true;
			}
		}

		// Assumes m_LockImg has no more entries than there are classes, because it indexes
		// m_IsCreated by the same position.
		for( int i1 = 0; i1 < m_LockImg.Length; i1++ )
		{
			m_LockImg[i1].enabled = !m_IsCreated[i1];
		}

		//========================================================
		//기본 정보 초기화
		//========================================================

		for( int i1 = 0; i1 < m_ClassImg.Length; i1++ )
		{
			// Every class image starts in the off state; SelectClass later switches the chosen one
			// on and the previous one off.
			m_ClassImg[i1].spriteName = m_ClassOffImgName[i1];
		}

		m_ClassName.text = string.Empty;
		m_ClassDescription.text = string.Empty;
		m_Nickname.text = string.Empty;
		m_Level.text = string.Empty;

		// 현재 선택된 캐릭터 정보를 체크

		SelectClass( DEFAULT_SELECT_INDEX );
	}

	public void Active()
	{
		gameObject.SetActive( true );
	}

	public void Inactive()
	{
		gameObject.SetActive( false );

		m_CurSelectIndex = -1;
	}

	#region SELECT_CHARACTER
	/// <summary>
	/// Called when a rightward rotation begins. It hides the nickname, level and buttons and sets
	/// m_IsRotating, so scroll and class buttons are ignored until the matching End call.
	/// </summary>
	public void StartRightSelectClass()
	{
		// 안보여야 하는 것을 보이지 않게 처리
		m_Nickname.enabled = false;
		m_Level.enabled = false;

		m_IsRotating = true;

		m_BtnRoot.SetActive( false );
	}

	/// <summary>
	/// A right rotation moves the selection one slot back, wrapping from 0 to the last class; with
	/// 3 classes, index 0 becomes 2.
	/// </summary>
	public void EndRightSelectClass()
	{
		if( !m_IsNotEndEvent )
		{
			int sel1Index = m_CurSelectIndex;
			sel1Index--;
			if( sel1Index < 0 )
			{
				sel1Index = m_MaxClassCount - 1;
			}

			SelectClass( sel1Index );
		}

		m_IsRotating = false;

		m_IsNotEndEvent = false;

		m_BtnRoot.SetActive( true );
	}

	/// <summary>
	/// Same hiding as the right-rotation start.
	/// </summary>
	public void StartLeftSelectClass()
	{
		// 안보여야 하는 것을 보이지 않게 처리
		m_Nickname.enabled = false;
		m_Level.enabled = false;

		m_IsRotating = true;

		m_BtnRoot.SetActive( false );
	}

	/// <summary>
	/// A left rotation moves the selection one slot forward, wrapping past the last class to 0;
	/// with 3 classes, index 2 becomes 0.
	/// </summary>
	public void EndLeftSelectClass()
	{
		if( !m_IsNotEndEvent )
		{
			int sel3Index = m_CurSelectIndex;
			sel3Index++;
			if( sel3Index > m_MaxClassCount - 1 )
			{
				sel3Index = 0;
			}

			SelectClass( sel3Index );
		}

		m_IsRotating = false;

		m_IsNotEndEvent = false;

		m_BtnRoot.SetActive( true );
	}
	#endregion

	public void OnExit()
	{
	}

	#region OLD
	/// <summary>
	/// An owned class is sent as a character select request with SelCharacter's UID. An unowned
	/// class that is open opens the nickname window when it is the default slot or SetupGold found
	/// it affordable. Any other unowned class shows the jewel shortage dialog.
	/// </summary>
	public void OnSelect()
	{
		if( m_IsCreated[m_CurSelectIndex] )
		{
            NGCWCFWebCharacterSelect a1_cs = new NGCWCFWebCharacterSelect(NGCCharacterMgr.Instance.SelCharacter.CharacterUID);
            NGCWCFWebMgr.Instance.Process(a1_cs, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CHARACTER_SELECT);
		}
		else if( m_IsBuying || m_CurSelectIndex == DEFAULT_SELECT_INDEX )
		{
			NGCDataBaseEquipment baseEquipment = NGCDataBaseEquipmentInfo.GetEquipmentInfo( m_SelClassID );
			if( baseEquipment != null )
			{
				if( baseEquipment.isOpen )
				{
					m_InputNotice.text = SolriRel.FLLocalizeMgr.Instance.Find( (int)DefineBuiltInTextID.Character_NameMinMax_Count
                        , NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Min
                        , NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Max );

                    m_InputNickname.text = string.Empty;		// UIInput과 동기화(사용자가 UIInput 텍스트 필드에 직접 입력 했을 수 있음)

					// 2014.02.25 UIInput 값 지우기 시도
					{
						UIInput clsInput = m_InputNickname.GetComponent<UIInput>();
						
						if( clsInput != null )
						{
							clsInput.value = string.Empty;
						}
					}

					if( m_NicknameObject != null )
					{
						m_NicknameObject.SetActive( true );	// 닉네임 입력창 열기
					}

					// 2013.09.04 추가.
					if( m_CameraObject != null )
					{
						m_CameraObject.SetActive( false );	// 캐릭터 선택창 닫기
					}

					if( m_LockFunc != null )
					{
						m_LockFunc();
					}
				}
			}
		}
		else
		{
			BSModalDlgMgr.root.ShowDlg( (int)DefineBuiltInTextID.Shortage_Jewel_SelectCharacterPage, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
		}
	}
	#endregion

	#region OLD
	public void OnOpenInfo()
	{
		if( m_InfoObject != null )
		{
			m_InfoObject.SetActive( true );
		}
	}

	public void OnCloseInfo()
	{
		if( m_InfoObject != null )
		{
			m_InfoObject.SetActive( false );
		}
	}
	#endregion

	/// <summary>
	/// Ignored while a rotation is running. The scene receives m_RotateCount, the slot count that
	/// Select last stored (1 until Select changes it).
	/// </summary>
	public void OnLeftScroll()
	{
		if( !m_IsRotating )
			ComNGCSceneCharacter.root.LeftScroll( m_RotateCount );
	}

	public void OnRightScroll()
	{
		if( !m_IsRotating )
			ComNGCSceneCharacter.root.RightScroll( m_RotateCount );
	}

	public void OnSelectWomanWarrior()
	{
		Select( DefineNGCGamePlay.CHARACTER_CLASS.WOMAN_WARRIOR );
	}

	public void OnSelectWarrior()
	{
		Select( DefineNGCGamePlay.CHARACTER_CLASS.WARRIOR );
	}

	public void OnSelectWizard()
	{
		Select( DefineNGCGamePlay.CHARACTER_CLASS.WIZARD );
	}

	/// <summary>
	/// Picks the shorter way round the carousel, using 1-based indices. If the distance is at most
	/// half the class count, the carousel turns that many slots directly; otherwise it turns the
	/// remaining slots the other way. With 3 classes, going from index 0 to index 2 gives a
	/// distance of 2, which is more than 3/2 = 1, so it turns 1 slot right and the index wraps from
	/// 0 to 2. A distance of 0 does nothing.
	/// </summary>
	private void Select( DefineNGCGamePlay.CHARACTER_CLASS classID )
	{
		if( !m_IsRotating )
		// 선택이 불가능 하면 뭘 해도 하지 않습니다.
		{
			int selectIndex1 = NGCDataBaseEquipmentInfo.GetIndexFromClass( classID ) + 1;
			int selectIndex2 = m_CurSelectIndex + 1;

			if( Mathf.Abs( selectIndex2 - selectIndex1 ) <= m_MaxClassCount / 2 )
			{
				int rotateCount1 = Mathf.Abs( selectIndex2 - selectIndex1 );

				if( rotateCount1 > 0 )
				{
					// Stored before scrolling because OnRightScroll and OnLeftScroll pass this
					// value to the scene.
					m_RotateCount = rotateCount1;

					// Moving to a lower index scrolls right, which matches EndRightSelectClass
					// decrementing the index.
					if( selectIndex2 > selectIndex1 )
					{
						OnRightScroll();
					}
					else
					{
						OnLeftScroll();
					}

					// The panel shows the target at once; m_IsNotEndEvent then stops the end
					// callback from stepping again.
					SelectClass( selectIndex1 - 1 );

					m_IsNotEndEvent = true;
				}
			}
			else
			{
				int rotateCount2 = m_MaxClassCount - Mathf.Abs( selectIndex2 - selectIndex1 );
				if( rotateCount2 > 0 )
				{
					m_RotateCount = rotateCount2;

					// Going the long way reverses the direction: a lower target index is reached
					// by scrolling left past the wrap.
					if( selectIndex2 > selectIndex1 )
					{
						OnLeftScroll();
					}
					else
					{
						OnRightScroll();
					}

					SelectClass( selectIndex1 - 1 );

					m_IsNotEndEvent = true;
				}
			}
		}
	}

	/// <summary>
	/// Checks the name in order. It trims the name, stops if ShowBanWord returns true, checks the
	/// length against the lobby minimum and maximum, then rejects the name if IsInRangeBanUnicode
	/// returns a non-empty result. Only an open class then gets a character add request with its
	/// class ID and the name.
	/// </summary>
	public void OnAccept_Nickname()
	{
		// 공백이 입력 되었으면 공백 문자 제거
		m_InputNickname.text = m_InputNickname.text.Trim();

		// 비속어 검사 하고
		if(!DefineNGCGamePlay.ShowBanWord( 1, m_InputNickname.text ))
		{
            if( m_InputNickname.text.Length >= NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Min && 
                m_InputNickname.text.Length <= NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Max )
			{
				if( !string.IsNullOrEmpty( ZENREROLanMgr.Instance.IsInRangeBanUnicode( m_InputNickname.text ) ) )
				{
					BSModalDlgMgr.root.ShowDlg( SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.NickName_Error_Other ), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
					return;
				}

				// 네트워크 선택으로.
				NGCDataBaseEquipment baseEquipment = NGCDataBaseEquipmentInfo.GetEquipmentInfo( m_SelClassID );
				if( baseEquipment != null )
				{
					if( baseEquipment.isOpen )
					{
						int classIDInt = (int)m_SelClassID;
                        NGCWCFWebCharacterAdd a1_ca = new NGCWCFWebCharacterAdd(classIDInt, m_InputNickname.text);
                        NGCWCFWebMgr.Instance.Process(a1_ca, DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.CHARACTER_ADD);
					}
				}
			}
            else if (NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Min > m_InputNickname.text.Length ||
                    NGCDataMgr.Instance.DataVar.lobbyInfo.UserCharacterName_Max < m_InputNickname.text.Length)
			{
				// Reached when the trimmed length is below the minimum or above the maximum, for
				// example a 1-character name with a minimum of 2.
				BSModalDlgMgr.root.ShowDlg( SolriRel.FLLocalizeMgr.Instance.Find( DefineBuiltInTextID.NickName_Error ), BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
			}
		}
	}
	
	/// <summary>
	/// Reverses what OnSelect did when it opened the window: hides the window, shows the character
	/// camera object again and calls m_UnlockFunc.
	/// </summary>
	public void OnExit_Nickname()
	{
		if( m_NicknameObject != null )
		{
			m_NicknameObject.SetActive( false );	// 닉네임 입력창 닫기
		}

		// 2013.09.04 추가.
		if( m_CameraObject != null )
		{
			m_CameraObject.SetActive( true );	// 캐릭터 선택창 열기
		}

		if( m_UnlockFunc != null )
		{
			m_UnlockFunc();
		}
	}

	public void OnFailMsg()
	{
		BSModalDlgMgr.root.ShowDlg( (int)DefineBuiltInTextID.Shortage_Jewel_SelectCharacterPage, BSModalDlgMgr.TYPE.OK, null, null, DefineNGCGamePlay.TEXT_ID_OK, DefineNGCGamePlay.TEXT_ID_Cancel );
	}

	/// <summary>
	/// Does nothing when the index is already selected. For an owned class it clears the lock,
	/// shows the nickname and level, passes the job to SelectCharacterFormJob and fills the labels;
	/// for an unowned class it shows the lock. An open, owned class shows Select; the open default
	/// slot shows Begin; any other open class shows Buy with its cost; a closed class shows no
	/// button.
	/// </summary>
	private void SelectClass( int p_iSelectIndex )
	{
		if( m_CurSelectIndex != p_iSelectIndex )
		{
			m_SelClassID = NGCDataBaseEquipmentInfo.GetClassFromIndex( p_iSelectIndex );

			// 선택된 캐릭터에 따른 정보 처리
			if( m_IsCreated[p_iSelectIndex] )
			{
				m_LockImg[p_iSelectIndex].enabled = false;
				m_Nickname.enabled = true;
				m_Level.enabled = true;
				
				// 2013.09.09 회전 종료 시에 넘겨야 캐릭터가 MainMenu 씬과 같은 자세로 나옴
				NGCCharacterMgr.Instance.SelectCharacterFormJob( (int)m_SelClassID );
				
				// 캐릭터 회전에 따른 Info Update
				SetupInfo( m_SelClassID );
			}
			else
			{
				m_LockImg[p_iSelectIndex].enabled = true;
				m_Nickname.enabled = false;
				m_Level.enabled = false;
			}

			// 버튼 활성화 체크
			if( m_IsOpen[p_iSelectIndex] )
			{
				if( m_IsCreated[p_iSelectIndex] )
				{
					m_BtnSelect.SetActive( true );
					m_BtnBuy.SetActive( false );
					m_BtnBegin.SetActive( false );
				}
				else if( p_iSelectIndex == DEFAULT_SELECT_INDEX )
				{
					m_BtnSelect.SetActive( false );
					m_BtnBuy.SetActive( false );
					m_BtnBegin.SetActive( true );
				}
				else
				{
					// 골드 정보 처리 이전에 호출되면 처리되지 않으므로 강제로 호출
					m_BtnSelect.SetActive( false );
					m_BtnBuy.SetActive( true );
					m_BtnBegin.SetActive( false );
					SetupGold( m_SelClassID );
				}
			}
			else
			{
				m_BtnSelect.SetActive( false );
				m_BtnBuy.SetActive( false );
				m_BtnBegin.SetActive( false );
			}

			// 능력치 그리기
			SetupAbility( m_SelClassID );

			// 설명, 이름 그리기
			SetupDescription(m_SelClassID);

			// 장비 점수 그리기 ( 닉네임 레벨이 먼저 setup되지 않도록 윗줄로 )
			SetupEquipmentScore(m_SelClassID);

			// Class Image 관련 처리.
			if( m_CurSelectIndex >= 0 )
			{
				// Turns the previous image off before m_CurSelectIndex is overwritten. This is
				// skipped on the first selection, while the index is still -1.
				m_ClassImg[m_CurSelectIndex].spriteName = m_ClassOffImgName[m_CurSelectIndex];
			}

			m_ClassImg[p_iSelectIndex].spriteName = m_ClassOnImgName[p_iSelectIndex];

			m_CurSelectIndex = p_iSelectIndex;
		}
	}

	/// <summary>
	/// If several characters share the job, the last one in MyCharacterList sets the labels; the
	/// level shows as, for example, "Lv. 12".
	/// </summary>
	private void SetupInfo( DefineNGCGamePlay.CHARACTER_CLASS classID )
	{
		foreach( NGCWCFWebAPICharacterVo character in NGCCharacterMgr.Instance.MyCharacterList )
		{
			if( character != null && character.Job == (int)classID )
			{
				m_Nickname.text = character.Name;
				m_Level.text = String.Format( "Lv. {0}", character.Level );
			}
		}
	}

	/// <summary>
	/// With a cost of 100, a balance of 100 jewels or more counts as affordable. A missing DB entry
	/// leaves the label and m_IsBuying unchanged.
	/// </summary>
	private void SetupGold( DefineNGCGamePlay.CHARACTER_CLASS classID )
	{
		DBCharacter dbCharacter = NGCDataMgr.Instance.DBNCharacterDic.Get( (int)classID );
		if( dbCharacter != null )
		{
            DefineNGCGamePlay.ShowWealth(m_Gold, dbCharacter.AddCharCost);
            
            if (NGCCharacterMgr.Instance.Jewel >= dbCharacter.AddCharCost)
			{
				m_Gold.color = m_PossibleColor;
				m_IsBuying = true;
			}
			else
			{
				m_Gold.color = m_ImpossibleColor;
				m_IsBuying = false;
			}
		}		
	}

	/// <summary>
	/// Adds up the TotalPoint of the armor, the weapon and each jinn item of every character with
	/// this job. The label is always written, so an unowned class shows 0.
	/// </summary>
	private void SetupEquipmentScore( DefineNGCGamePlay.CHARACTER_CLASS classID )
	{
		int score = 0;
		if(NGCCharacterMgr.Instance.MyCharacterList != null)
		{
			foreach( NGCWCFWebAPICharacterVo character in NGCCharacterMgr.Instance.MyCharacterList )
			{
				if( character!= null )
				{
					if( character.Job == (short) classID )
					{
						NGCItemArmor armor = NGCItem.CreateItem(character.ArmorItems) as NGCItemArmor;
						if(armor != null)
							score += armor.TotalPoint;

						NGCItemWeapon weapon = NGCItem.CreateItem(character.WeaponItems) as NGCItemWeapon;
						if(weapon != null)
							score += weapon.TotalPoint;
						
						foreach(NGCWCFWebAPICharacterVo.JinnItem jinnItem in character.JinnItems)
						{
							NGCItemJinn jinn = NGCItem.CreateItem(jinnItem.Value) as NGCItemJinn;
							if(jinn != null)
								score += jinn.TotalPoint;
						}
					}
				}
			}
		}
		m_Score.text = score.ToString();
	}

	/// <summary>
	/// The info description is the localized texts of infoDescriptionTextID joined with no
	/// separator, or empty when there are none.
	/// </summary>
	private void SetupDescription( DefineNGCGamePlay.CHARACTER_CLASS classID )
	{
		NGCDataBaseEquipment baseEquipment = NGCDataBaseEquipmentInfo.GetEquipmentInfo( classID );
		if( baseEquipment != null )
		{
			m_ClassName.text = SolriRel.FLLocalizeMgr.Instance.Find(baseEquipment.nameTextID);
			m_ClassDescription.text = SolriRel.FLLocalizeMgr.Instance.Find(baseEquipment.descriptionTextID);

			m_InfoClassName.text = SolriRel.FLLocalizeMgr.Instance.Find(baseEquipment.nameTextID);
			m_InfoClassDescription.text = string.Empty;
			if( baseEquipment.infoDescriptionTextID != null && baseEquipment.infoDescriptionTextID.Length > 0 )
			{
				foreach( int textID in baseEquipment.infoDescriptionTextID )
				{
					m_InfoClassDescription.text += SolriRel.FLLocalizeMgr.Instance.Find(textID);
				}
			}
		}
	}

	/// <summary>
	/// Animates up to three stat gauges from their current fill to paraA, paraB and paraC,
	/// resetting each tween before playing it forward. Any tween after the third is left alone.
	/// </summary>
	private void SetupAbility( DefineNGCGamePlay.CHARACTER_CLASS classID )
	{
		NGCDataBaseEquipment baseEquipment = NGCDataBaseEquipmentInfo.GetEquipmentInfo( classID );
		if( baseEquipment != null )
		{
			if( m_FillAmount != null && m_FillAmount.Length > 0 )
			{
				if( m_FillAmount.Length >= 1 )
				{
					m_FillAmount[0].from = m_FillAmount[0].FillAmount;
					m_FillAmount[0].to = baseEquipment.paraA;
                    m_FillAmount[0].Reset (); 
					m_FillAmount[0].PlayForward();
				}
				if( m_FillAmount.Length >= 2 )
				{
					m_FillAmount[1].from = m_FillAmount[1].FillAmount;
					m_FillAmount[1].to = baseEquipment.paraB;
                    m_FillAmount[1].Reset (); 
					m_FillAmount[1].PlayForward();
				}
				if( m_FillAmount.Length >= 3 )
				{
					m_FillAmount[2].from = m_FillAmount[2].FillAmount;
					m_FillAmount[2].to = baseEquipment.paraC;
                    m_FillAmount[2].Reset (); 
					m_FillAmount[2].PlayForward();
				}
			}
		}
	}
}
