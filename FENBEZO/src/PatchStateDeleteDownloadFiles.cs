/*
 * Asks the patch manager to delete the downloaded files, and moves on to saving the version once
 * its callback fires.
 */
using UnityEngine;

public class PatchStateDeleteDownloadFiles : PatchStateEntity
{
	public PatchStateDeleteDownloadFiles()
	{
		 Tag = ToString();
	}

	public override void Enter(PatchMgr patchMain_)
	{
		base.Enter(patchMain_);
		
		// The state only advances when DeleteFiles invokes deleteComplete, not on return.
		patchMain_.DeleteFiles(deleteComplete);
	}
	
	public override void Execute(PatchMgr patchMain_)
	{
		base.Execute(patchMain_);
	}
	
	public override void Exit(PatchMgr patchMain_)
	{
		base.Exit(patchMain_);
	}

	private void deleteComplete()
	{	
		// セーブ
		PatchMgr.Instance.OpenPatchState(new PatchStateSaveVersion());
	}
}
