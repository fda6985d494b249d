/*
 * Animates a drop-down panel whose entries slide from a start to an end local position. Opening
 * activates the panel, moves each entry to its start and starts its tween; closing stops the
 * tweens and deactivates everything. Each Update first polls closeProc, where a true result closes
 * the panel, and then runs at most one deferred opening.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

[System.Serializable]
public class DropDownItemData
{
	public GameObject item;
	public float duration;
	public Vector3 from;
	public Vector3 to;
	
	/// <summary>
	/// Moving the item back to its start on every state change makes each opening tween begin from
	/// the same place.
	/// </summary>
	public void SetActive(bool isActive)
	{
		item.SetActive(isActive);
		item.transform.localPosition = from;
	}

	public void Play()
	{
		TweenPosition.Begin(item, duration, to);
	}
	
	public void Stop()
	{
		TweenPosition tp = item.GetComponent<TweenPosition>();
		if(tp != null)
		{
			tp.Reset();
		}
	}
}

public class DropDownListMgr : MonoBehaviour
{
	public List<DropDownItemData> items = new List<DropDownItemData>();
	
	void Start()
	{
		
	}
	
	UICloseProcWholeScreenTouch closeProc = new UICloseProcWholeScreenTouch();
	
	DelegateBaseFunc scheduledTask;
	
	void Update()
	{
		Test();
		
		if(this.closeProc.Process(null, null) == true)
		{
			Close();
		}
		
		if(this.scheduledTask != null)
		{
			this.scheduledTask();
			this.scheduledTask = null;
		}
	}
	
	void SetActive(bool isActive)
	{
		for(int i=0; i<items.Count; ++i)
		{
			items[i].SetActive(isActive);
		}
		
		this.gameObject.SetActive(isActive);
	}
	
	void Show()
	{
		SetActive(true);
	}
	
	void Hide()
	{
		SetActive(false);
	}
	
	public void init()
	{
		for(int i=0; i<items.Count; ++i)
		{
			items[i].Stop();
		}
		
		Hide();
	}
	
	public void Reset()
	{
		init();
	}
	
	public void Open()
	{
		// An inactive panel gets no Update, so it opens at once. An active panel opens on its next
		// Update, after that frame's close check, and further calls before then add nothing.
		if(this.gameObject.activeInHierarchy == false)
		{
			OpenProcess();
		}
		else
		{
			if(this.scheduledTask == null)
			{
				this.scheduledTask = OpenProcess;
			}
		}
	}
	
	void OpenProcess()
	{
		Show();

		for(int i=0; i<items.Count; ++i)
		{
			items[i].Play();
		}
	}
	
	void Close()
	{
		Reset();
	}
	
	public bool testOpen;
	public bool testClose;
	void Test()
	{
	}
}
