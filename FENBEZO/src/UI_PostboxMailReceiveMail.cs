using UnityEngine;

public class UI_PostboxMailReceiveMail : UI_PostboxMailEntity {
	public UILabel m_Title;
	public UILabel m_Time;
	public UILabel m_Message;
	public UISprite m_NewIcon;
	public Transform m_IconRoot;
	public NGCUIIcon m_IconScript;


	public UI_PostboxMailReceiveMail() {}

	/**
		reset
		어플리 시작시 1회 실행된다.
	*/
	public override void reset() {
		base.reset();
	}

	/**
		vo 데이터를 읽어서 내부 정보를 갱신해준다.
	*/
	public override void updateView(PostVO vo_) {
		m_Title.text = vo_.title;
		
		if (0 == vo_.time) {
			m_Time.text = SolriRel.FLLocalizeMgr.Instance.Find(DefineBuiltInTextID.PostBox_Receive_Period_Unlimited);
		}
		else {
			m_Time.text = UI_Postbox.Instance.convertTimeFormat(vo_.time);
		}

		vo_.amount = 0;

		m_NewIcon.gameObject.SetActive(vo_.isNew);
		if (vo_.attachType == (int)DefineNGCGamePlay.E_REWARD_TYPE.NONE) {
			m_IconRoot.gameObject.SetActive(false);
		}
		else if (vo_.attachType == (int)DefineNGCGamePlay.E_REWARD_TYPE.ITEM) {
			NGCItem tempItem = NGCItem.CreateItem(vo_.attachInfo);

			MakeIcon();

			m_IconScript.init(tempItem,null,false);		// 인벤데이터 수정 적용!!!
			vo_.amount = tempItem.TakeCount;
		}
		else {
			// 어차피 형변환 할거라서.. 사실 이 변수에 정보가 들어가도 된다.
			NGCWCFWebItemEtcVo tempEtc = new NGCWCFWebItemEtcVo();
			// etc류는 숫자 변형해서.
			vo_.amount = System.Convert.ToInt32(vo_.attachInfo);
					
			MakeIcon();
			m_IconScript.init((DefineNGCGamePlay.E_REWARD_TYPE)vo_.attachType, -1, null, false);

			m_IconScript.ChangeCount(vo_.amount);

			// 사탕주조시간 텍스트와 숫자를 나눠서, 숫자만 가공한다.
			if (vo_.attachType == (int)DefineNGCGamePlay.E_REWARD_TYPE.E_GET_BUMPERCANDY_ETERNITY_TIME) {
				m_IconScript.SetActive(NGCAccessIconInfo.IconInfoType.COUNT,false);
			}
		}
		


		// 내용 변환.. string -> format 으로 컨버팅.
		if (m_Message != null) {

			#region 에픽이벤트() region으로 버전별로 구분
			// !!! 주의 !!! 각 컬러 구분할 때 텍스트는 7자리까지만 된다. [ffffff] 요렇게.. 그 외의 텍스트가 있으면 2개 분리해서 사용할 것.
			// yyyy-MM-dd 이벤트 명은 정책에서 정해준 바 없으니, 요소 넣지 말 것.
			DefineNGCGamePlay.E_REWARD_TYPE rewardType;

			// 아이템일 때.
			if (vo_.attachType == (int)DefineNGCGamePlay.E_REWARD_TYPE.ITEM) {
				NGCWCFWebTempItem tempItem = null;
				NGCWCFWebResult<NGCWCFWebTempItem>.GetData(vo_.attachInfo, ref tempItem);

				// 행운상자, 명성훈장일 때만 아이템명이 들어간다.
				if (NGCItem.GetItemTypeByID(tempItem.ID) == DefineNGCGamePlay.ITEM_TYPE.RANDOM_BOX ||
					NGCItem.GetItemTypeByID(tempItem.ID) == DefineNGCGamePlay.ITEM_TYPE.FAME_MEDAL) {
					m_Message.text = string.Format(vo_.message, NGCItem.GetItemName(tempItem.ID), vo_.amount);
				}
				else {
					m_Message.text = string.Format(vo_.message, vo_.amount);
				}
			}
			else if (vo_.attachType == (int)DefineNGCGamePlay.E_REWARD_TYPE.E_GET_BUMPERCANDY_ETERNITY_TIME) {
				// 텍스트에 시간(분) 정보가 들어가는 경우.
				int tempAmount = vo_.amount;
				
				// 60보다 크면 시간으로 변환.
				if (tempAmount >= 60) {
					tempAmount /= 60;
				}

				m_Message.text = string.Format(vo_.message, tempAmount);

			}
			else {
				// 아이템이 아닐때.
				m_Message.text = string.Format(vo_.message, vo_.amount);
			}
			#endregion
		}




		base.updateView(vo_);
	}

	private void MakeIcon()
	{
		if ( m_IconScript == null )
		{
			GameObject eIconGO = (GameObject)GameObject.Instantiate( LobbyMgr.root.preUIICon.gameObject ) as GameObject;
			
			m_IconScript = eIconGO.GetComponent<NGCUIIcon>();
			m_IconScript.SetDepth( 20 );
			
			eIconGO.transform.parent = m_IconRoot.transform;
			eIconGO.transform.localPosition = Vector3.zero;
			eIconGO.transform.localScale = Vector3.one;
		}

		m_IconRoot.gameObject.SetActive(true);
	}

}
