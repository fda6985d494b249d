/*
 * Plays an intro storybook. Startup collects every DBStoryBook row with the given ID, shows the
 * first page and starts a coroutine that checks the page each frame. Each page change loads the
 * page's image in the background into a hidden buffer texture, sets the localized caption and
 * restarts the page timer. The coroutine then copies the loaded buffer to the visible texture and
 * moves to the next page after autoNextViewTime seconds. Stepping past the last page closes the
 * panel, frees the loader, empties the list and calls the finish callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class UIStoryBookPanel : UI_BaseEntity
{
	public delegate void DelegateFinishFunc();
	
	/// <summary>
	/// Set by Startup and called only from Close; it may be null.
	/// </summary>
	private DelegateFinishFunc finishFunc = null;
	
	/// <summary>
	/// Pages in the order the data dictionary gives them. GatherBookData appends to this list and
	/// only Close clears it.
	/// </summary>
	private List<DBStoryBook> storyBookList = new List<DBStoryBook>();

	public UITexture bgBuffer;
	public UITexture bgTexture;
	public UILabel storyText;
	public float autoNextViewTime= 10.0f; // 자동으로 카운트 하는 시간
	
	private int curID = -1;
	private TextureLoader texLoader = null;
	/// <summary>
	/// Time.time when the current page was shown; ChangeView measures the auto-advance delay from
	/// it.
	/// </summary>
	private float touchStartTime;

	/// <summary>
	/// Set by CompleteTextureLoad and consumed by ChangeView, which copies bgBuffer into bgTexture
	/// and then clears the flag.
	/// </summary>
	private bool isFinishLoading;
	
	public GameObject btnPrev;
	public GameObject btnNext;
	public GameObject btnFinish;

	public UIStoryBookPanel()
	{
		
	}

	public override void init()
	{
		base.init();
		
		Tag = typeof(UIStoryBookPanel).Name;
	}

	/// <summary>
	/// The list must be gathered before FirstView indexes it. The panel must be enabled before
	/// StartCoroutine, because a coroutine cannot start on an inactive GameObject.
	/// </summary>
	public void Startup(int storyBookID, DelegateFinishFunc finishFunc)
	{
		NGCStatisticsMgr.Instance.Send_NewUserFunnel(DefineStatistics.NewUserFunnel_Event.First_Intro_Animation);

		this.finishFunc = finishFunc;

		curID = -1;
		touchStartTime = 0.0f;
		isFinishLoading = false;
		
		bgBuffer.enabled = false;
		bgTexture.enabled = false;
		
		GatherBookData(storyBookID);
		FirstView();
		
		EnablePanel();
		
		StartCoroutine(ChangeView());
	}
	
	private void GatherBookData(int storyBookID)
	{
		List<DBStoryBook> tmp = NGCDataMgr.Instance.DBNStoryBookDic.Dic.Values.ToList();
		
		foreach(DBStoryBook data in tmp)
		{
			if(data.StoryBookID == storyBookID)
			{
				storyBookList.Add(data);
			}
		}
	}
	
	private void ClearBookData()
	{
		if(storyBookList != null)
		{
			storyBookList.Clear();
		}
	}
	
	#region Texture
	
	private void TextureLoad()
	{
		if(texLoader == null)
		{
			texLoader = new TextureLoader();
			texLoader.Init(NGCResMgr.NGC_RESOURCE_TYPE.IMG_ETC, 2);
		}
		
		if(texLoader != null)
		{
			// This first request only loads the image and sets no widget. CompleteTextureLoad then
			// assigns the image to bgBuffer, using whichever page is current when the callback
			// runs.
			texLoader.SetTexture(storyBookList[curID].ImageName, null, CompleteTextureLoad);
		}
	}
	
	private void CompleteTextureLoad()
	{
		texLoader.SetTexture(storyBookList[curID].ImageName, bgBuffer, null);
		this.isFinishLoading = true;
		
		// bgTexture stays hidden from Startup until the first image has loaded.
		bgTexture.enabled = true;
	}
	
	private void DestroyTexture()
	{
		if(texLoader != null)
		{
			texLoader.Destroy();
			texLoader = null;
		}
	}
	
	#endregion
	
	/// <summary>
	/// Runs until the panel is deactivated, which stops its coroutines. Example: with
	/// autoNextViewTime at 10 and a page shown at Time.time 3, the first end-of-frame check at or
	/// after 13 calls NextView.
	/// </summary>
	private IEnumerator ChangeView()
	{
		while(true)
		{
			yield return new WaitForEndOfFrame();
			
			if(this.isFinishLoading == true)
			{
				bgTexture.mainTexture = bgBuffer.mainTexture;
				this.isFinishLoading = false;
			}
			
			float time = Time.time - touchStartTime;
			
			if(time >= autoNextViewTime)
			{
				NextView();
			}
		}
	}
	
	private void FirstView()
	{
		curID = 0;
		
		ChangeButton();
		
		// With no matching pages nothing loads and ChangeButton shows Next. When the timer runs
		// out, NextView makes curID 1, which is at least the count of 0, so the panel closes.
		if(storyBookList.Count > 0 && storyBookList.Count > curID)
		{
			TextureLoad();
			storyText.text = SolriRel.FLLocalizeMgr.Instance.Find(storyBookList[curID].TextID);
		}
		
		touchStartTime = Time.time;
	}
		
	private void PrevView()
	{
		curID--;
		
		if(curID < 0)
		{
			curID = 0;
		}
		
		ChangeButton();
		
		if(storyBookList.Count > 0 && storyBookList.Count > curID)
		{
			TextureLoad();
			storyText.text = SolriRel.FLLocalizeMgr.Instance.Find(storyBookList[curID].TextID);
		}
		
		touchStartTime = Time.time;
	}
	
	private void NextView()
	{
		curID++;
		
		// Example: with 3 pages, advancing from index 2 makes curID 3, which is clamped back to 2,
		// and the book closes.
		if(curID >= storyBookList.Count)
		{
			// 더이상 갈곳이 없다
			curID = storyBookList.Count-1;
			Close();
			return;
		}
		
		ChangeButton();
		
		if(storyBookList.Count > 0 && storyBookList.Count > curID)
		{
			TextureLoad();
			storyText.text = SolriRel.FLLocalizeMgr.Instance.Find(storyBookList[curID].TextID);
		}
		
		touchStartTime = Time.time;
	}

	private void ChangeButton()
	{
		if(curID > 0)
		{
			EnableBtnPrev();
		}
		else
		{
			DisableBtnPrev();
		}
		
		// On the last page Finish replaces Next; with 3 pages this happens at curID 2.
		if(curID == storyBookList.Count-1)
		{
			DisableBtnNext();
			EnableBtnFinish();
		}
		else
		{
			EnableBtnNext();
			DisableBtnFinish();
		}
	}

	/// <summary>
	/// Deactivating the panel first also stops ChangeView, so no further auto-advance runs after
	/// the callback.
	/// </summary>
	private void Close()
	{
		DisablePanel();

		DestroyTexture();

		ClearBookData();

		if(finishFunc != null)
		{
			finishFunc();
		}
	}

	#region Button

	public void BN_PrevView()
	{
		PrevView();
	}
	
	public void BN_NextView()
	{
		NextView();
	}

	public void EnableBtnPrev()
	{
		btnPrev.SetActive(true);
	}
	
	public void DisableBtnPrev()
	{
		btnPrev.SetActive(false);
	}
	
	public void EnableBtnNext()
	{
		btnNext.SetActive(true);
	}
	
	public void DisableBtnNext()
	{
		btnNext.SetActive(false);
	}
	
	public void EnableBtnFinish()
	{
		btnFinish.SetActive(true);
	}
	
	public void DisableBtnFinish()
	{
		btnFinish.SetActive(false);
	}
	
	public void EnablePanel()
	{
		gameObject.SetActive(true);
	}
	
	public void DisablePanel()
	{
		gameObject.SetActive(false);
	}
	
	#endregion
}
