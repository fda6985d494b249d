/*
 * The base for catalog searches: setting search runs OnInitialize, OnSearch and OnCompSearch once,
 * in that order, on the next Update.
 */
using UnityEngine;

public abstract class AB_Search : MonoBehaviour
{
	// 검색 시작
	public bool search = false;
	
	// 검색 대상이 되는 리스트들
	public ABTool_CategoryFile[] abDepRepository;

	private void Update()
	{
		if (search)
		{
			search = false;
			OnInitialize();
			OnSearch();
			OnCompSearch();
		}
	}

	protected abstract void OnInitialize();
	protected abstract void OnSearch();
	protected abstract void OnCompSearch();
}
