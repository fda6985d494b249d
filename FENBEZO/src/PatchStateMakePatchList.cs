/*
 * Has the manager build the patch list and continue through one of two callbacks. One leads to the
 * free-space notice and on to downloading, the other to the finished state.
 */
using UnityEngine;

public class PatchStateMakePatchList : PatchStateEntity
{
	/// <summary>
	/// コンストラクタ
	/// </summary>
	public PatchStateMakePatchList()
	{
		Tag = ToString();
	}

	public override void Enter(PatchMgr patchMain_)
	{
		base.Enter(patchMain_);
		// MakePatchList decides which callback fires; this state only supplies the two next-state
		// transitions.
		patchMain_.MakePatchList(doUpdate, patchIsFinished);
	}
	
	public override void Execute(PatchMgr patchMain_)
	{
		base.Execute(patchMain_);
	}
	
	public override void Exit(PatchMgr patchMain_)
	{
		base.Exit(patchMain_);
	}

	/// <summary>
	/// アップデート開始
	/// </summary>
	private void doUpdate()
	{
		PatchMgr.Instance.OpenPatchState(new PatchStateCheckFreeSpaceNotice());
	}

	/// <summary>
	/// パッチ処理終了
	/// </summary>
	private void patchIsFinished()
	{
		PatchMgr.Instance.OpenPatchState(new PatchStatePatchIsFinished());
	}
}
