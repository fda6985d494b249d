using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 안드로이드 백 버튼으로 닫히는 창: 켜져 있는 동안 NGCBackBtnMgr 에 등록되고, 가장 나중에 켜진 창의
/// Close 가 불린다. onBack 이 있으면 그것을 (보통 창의 닫기 버튼 함수) 실행하고, 없으면 창을 끈다.
/// </summary>
public class UI_BackBtnObj : MonoBehaviour
{
	public List<EventDelegate> onBack = new List<EventDelegate>();

	void OnEnable()
	{
		NGCBackBtnMgr.Instance.Add_BackGameObj(this);
	}

	void OnDisable()
	{
		NGCBackBtnMgr.Instance.Delete_BackGameObj(this);
	}

	public void Close()
	{
		if (onBack != null && onBack.Count > 0)
		{
			EventDelegate.Execute(onBack);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}
}
