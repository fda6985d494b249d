/*
 * Starts the manager's update download and advances to the install state when the completion
 * callback is invoked.
 */
using UnityEngine;

public class PatchStateDownload : PatchStateEntity
{
	public PatchStateDownload()
	{
		Tag = ToString();
	}

	public override void Enter(PatchMgr patchMain_)
	{
		base.Enter(patchMain_);

		// アップデート
		patchMain_.DoUpdate(downloadComplete);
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
	/// ダウンロード終了
	/// </summary>
	private void downloadComplete()
	{
		// Uses the singleton because the callback receives no manager parameter.
		PatchMgr.Instance.OpenPatchState(new PatchStateInstall());
	}
}
