/*
 * Retry counterpart of the download notice, with the same network branching. Every branch that can
 * proceed first calls DownloadAsset on the patch view when one exists. The mobile prompt shows no
 * size, and starting sends no statistics.
 */
using UnityEngine;

public class PatchStateDownloadRetryNotice : PatchStateEntity
{
	public PatchStateDownloadRetryNotice()
	{
		 Tag = ToString();
	}

	public override void Enter(PatchMgr patchMain_)
	{
		base.Enter(patchMain_);
		CheckNetworkState();
	}
	
	public override void Execute(PatchMgr patchMain_)
	{
		base.Execute(patchMain_);
	}
	
	public override void Exit(PatchMgr patchMain_)
	{
		base.Exit(patchMain_);
	}

	public void CheckNetworkState()
	{
		// The retry button re-enters this method, so with no network the dialog repeats until one
		// appears.
		if (NGCPluginUtils.GetNetwork() == DefineSystem.NETWORK_TYPE.NOT_AVAILABLE)
			ComNGCApp.root.BuiltInSystemText.ShowDlg(DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.NETWORK_FAILURE, string.Empty, new BSModalDlgMgr.DelegateFunc(CheckNetworkState), null);
		else if (NGCPluginUtils.GetNetwork() == DefineSystem.NETWORK_TYPE.MOBILE)
		{
			// Skipped when no patch view is present; the download prompt still follows.
			if (UIPatchView.root != null)
				UIPatchView.root.DownloadAsset();
			
			// Unlike the first notice, DownloadAsset has already run before the user answers, so
			// it happens even if they decline and the patch restarts.
			ComNGCApp.root.BuiltInSystemText.ShowDlg(DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.RETRY_WIFI_PATCH_NOTICE , 
			                                         string.Empty, 
			                                         new BSModalDlgMgr.DelegateFunc(StartDownload),
			                                         new BSModalDlgMgr.DelegateFunc(PatchMgr.Instance.ReStartPatch));
		}
		else if (NGCPluginUtils.GetNetwork() == DefineSystem.NETWORK_TYPE.WIFI)
		{
			if (UIPatchView.root != null)
				UIPatchView.root.DownloadAsset();
			
			StartDownload();
		}
		else if (NGCPluginUtils.GetNetwork() == DefineSystem.NETWORK_TYPE.OTHER)
		{
			if (UIPatchView.root != null)
				UIPatchView.root.DownloadAsset();
			
			StartDownload();
		}
	}
	
	public void StartDownload()
	{
		PatchMgr.Instance.StartDownload();
	}
}
