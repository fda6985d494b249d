/*
 * Chooses how to start the download from the current network type. With no network it shows a
 * failure dialog whose button re-runs the check. On mobile it asks for consent and shows the size.
 * On Wi-Fi or other networks it starts right away, and starting logs statistics events before
 * calling the manager.
 */
using UnityEngine;

public class PatchStateDownloadNotice : PatchStateEntity
{
	public PatchStateDownloadNotice()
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
		// The dialog's button loops back here, so it repeats until a network is available; each
		// branch queries the network again.
		if (NGCPluginUtils.GetNetwork() == DefineSystem.NETWORK_TYPE.NOT_AVAILABLE)
			ComNGCApp.root.BuiltInSystemText.ShowDlg(DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.NETWORK_FAILURE, string.Empty, new BSModalDlgMgr.DelegateFunc(CheckNetworkState), null);
		else if (NGCPluginUtils.GetNetwork() == DefineSystem.NETWORK_TYPE.MOBILE)
		{
			// The size shown is DownloadSize minus TotalSize, converted to MB; if that gives 0,
			// the prompt shows 1 instead of 0.
			long size= PatchMgr.Instance.ConvertToMB(PatchMgr.Instance.DownloadSize - PatchMgr.Instance.TotalSize);
			if(size == 0) size = 1;
			// Accepting starts the download, while declining restarts the whole patch flow.
			ComNGCApp.root.BuiltInSystemText.ShowDlg(DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.WIFI_PATCH_NOTICE , 
			                                         size.ToString(),
			                                         new BSModalDlgMgr.DelegateFunc(StartDownload),
			                                         new BSModalDlgMgr.DelegateFunc(PatchMgr.Instance.ReStartPatch));
		}
		else if (NGCPluginUtils.GetNetwork() == DefineSystem.NETWORK_TYPE.WIFI)
			StartDownload();
		else if (NGCPluginUtils.GetNetwork() == DefineSystem.NETWORK_TYPE.OTHER)
			StartDownload();
	}
	
	public void StartDownload()
	{
		NGCStatisticsMgr.Instance.Send_NewUserFunnel(DefineStatistics.NewUserFunnel_Event.Content_Download_Start);
		NGCStatisticsMgr.Instance.Send_Mat(DefineStatistics.Mat.Content_DL_Start);
		PatchMgr.Instance.StartDownload();
	}
}
