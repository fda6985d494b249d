/*
 * On entry it asks for the resource list from the CDN. Its callback parses the returned text into
 * the resource list and then moves on to building the patch list.
 */
using UnityEngine;

public class PatchStateReqDownloadListToCDN : PatchStateEntity
{
	public PatchStateReqDownloadListToCDN() 
	{
		Tag = ToString();
	}
	
	public override void Enter(PatchMgr patchMain_)
	{
		base.Enter(patchMain_);
		patchMain_.TextDownloader.DownLoadResourceListFromCDN(completeCallback);
	}
	
	public override void Execute(PatchMgr patchMain_)
	{
		base.Execute(patchMain_);	
	}
	
	public override void Exit(PatchMgr patchMain_)
	{
		base.Exit(patchMain_);
	}
	
	public void completeCallback(object arg_)
    {
        // The argument must be a string. The singleton is used here because the callback does not
        // get the PatchMgr that Enter received.
        PatchMgr.Instance.ResourceList.setResourceInfo( TextFileIO.MetaDataToArray((string)arg_) );
        PatchMgr.Instance.OpenPatchState( new PatchStateMakePatchList() );   
    }
}
