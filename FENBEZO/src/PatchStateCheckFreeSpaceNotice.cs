/*
 * Compares twice the pending download size against the free space recorded earlier. It either
 * shows a lack-of-storage dialog whose button terminates patching, or moves on to the download
 * notice.
 */
using UnityEngine;

public class PatchStateCheckFreeSpaceNotice : PatchStateEntity
{
	public PatchStateCheckFreeSpaceNotice()
	{
		Tag = ToString();
	}

	public override void Enter(PatchMgr patchMain_)
	{
		base.Enter(patchMain_);
		
		// Example: a download converting to 300 MB requires 600 MB free, so with 450 MB free the
		// dialog reports 150.
		long patchSize = PatchMgr.Instance.ConvertToMB(PatchMgr.Instance.DownloadSize) * 2;
		if (patchSize > PatchMgr.Instance.SpaceInfo.SpaceMB) {
			long size = patchSize - PatchMgr.Instance.SpaceInfo.SpaceMB;
			ComNGCApp.root.BuiltInSystemText.ShowDlg(DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.LACK_OF_STORAGE, 
													size.ToString(), 
													new BSModalDlgMgr.DelegateFunc(PatchMgr.Instance.Terminate),
													null);
		}
		else
			PatchMgr.Instance.OpenPatchState(new PatchStateDownloadNotice());
	}
	
	public override void Execute(PatchMgr patchMain_)
	{
		base.Execute(patchMain_);
	}
	
	public override void Exit(PatchMgr patchMain_)
	{
		base.Exit(patchMain_);
	}
}
