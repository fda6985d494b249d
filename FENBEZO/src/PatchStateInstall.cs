/*
 * Hands the install process to the manager. When it reports completion, it logs download-complete
 * statistics and moves on to deleting the downloaded files.
 */
using UnityEngine;

public class PatchStateInstall : PatchStateEntity
{
	public PatchStateInstall()
	{
		 Tag = ToString();
	}

	public override void Enter(PatchMgr patchMain_)
	{
		base.Enter(patchMain_);
		patchMain_.StartInstallProcess(installComplete);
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
	/// インストール処理終了
	/// </summary>
	private void installComplete()
	{
		// These events pair with the start events sent from the download notice's StartDownload.
		NGCStatisticsMgr.Instance.Send_NewUserFunnel(DefineStatistics.NewUserFunnel_Event.Content_Download_Complete);
		NGCStatisticsMgr.Instance.Send_Mat(DefineStatistics.Mat.Content_DL_End);
		PatchMgr.Instance.OpenPatchState(new PatchStateDeleteDownloadFiles());
	}
}
