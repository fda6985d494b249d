/*
 * Stores the device's free-space reading on the shared patch manager, then hands straight off to
 * the local version check state.
 */
using UnityEngine;

public class PatchStateCheckFreeSpace : PatchStateEntity
{
	public PatchStateCheckFreeSpace()
	{
		Tag = ToString();
	}

	public override void Enter(PatchMgr patchMain_)
	{
		base.Enter(patchMain_);
		
		// Read later by the free-space notice state to decide whether the download fits.
		PatchMgr.Instance.SpaceInfo = NGCPluginUtils.GetSpaceInfo();
		
		PatchMgr.Instance.OpenPatchState(new PatchStateLocalVersionCheck());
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
