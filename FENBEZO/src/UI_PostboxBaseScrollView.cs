/*
 * Binds the postbox mail list to an infinite scroll view. Each visible row is filled from the mail
 * at its index, and reaching the end requests the next server page while more pages may exist.
 */
using UnityEngine;

public class UI_PostboxBaseScrollView : UI_BaseEntity {
	public UI_InfiniteScrollView m_scView;

	public override void init()
	{
		base.init();

		Tag = "UI_PostboxBaseScrollView";
		
		m_scView = GetComponent<UI_InfiniteScrollView>();

		reset();

		// Starts empty with no callbacks until setData supplies the mail count.
		m_scView.Init(0, null, null, true);
	}

	public override void release()
	{
		base.release();

		reset();
	}

	public override void reset()
	{
		base.reset();
	}

	void Update()
	{

	}

	public void createEmptyLayout()
	{
	}

	public void setData()
	{
		InitScrollView();
	}

	public void InitScrollView()
	{
		// reset page reqeust flag
		UI_Postbox.Instance.m_DownLoadingPage = false;

		// Uses the current local count, so rows appended by setMailData appear only after this
		// runs again.
		m_scView.Init(UI_Postbox.Instance.RecvMailCnt, ChangeScrollViewItem, GetNextPage, false);
	}

	public void ChangeScrollViewItem(UI_InfiniteScrollItem item)
	{
		UI_PostboxMail comp = item.GetComponent<UI_PostboxMail>();
		comp.setNormalItemData(item.Index);
	}

	/// <summary>
	/// Requests page GetPage()+1, for example page 3 when 14 mails are held.
	/// </summary>
	public void GetNextPage()
	{
		// 다운로딩이 끝나지 않았다면..
		if(UI_Postbox.Instance.m_DownLoadingPage)
			return;

		// 이미 마지막 페이지인가
		if(UI_Postbox.Instance.IsLastPage())
			return;

		/// 페이지가 가득차여있는지 확인
		if(!UI_Postbox.Instance.IsFullPage())
			return;

		// get Next Page
		NGCWCFWebMgr.Instance.Process(new NGCWCFWebPost(UI_Postbox.Instance.GetPage() + 1), DefineNGCGamePlay.WCFWEB_PROTOCOL_ID.POST_LIST);
	}
}
