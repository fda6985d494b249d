/*
 * Drives the resource patch through one shared object. startProcess opens the first state; each
 * PatchStateEntity is entered through OpenPatchState and stepped by ExecutePatchState. After the
 * server's version reply, MakePatchList reads the local version file, asks the resource list which
 * entries need updating, and drops entries already on disk at full size. It then starts the
 * DownloadProcess coroutine on the MonoBehaviour given to init. Next, InstallProcess unpacks each
 * archive, DeleteFiles removes the archives and SaveVersionToLocal records the new resource
 * version, each calling the next unless a completion delegate is passed. The UI reads Progress,
 * Percent and Counter while the coroutines update them.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps all patch progress in fields so that state objects, coroutines and the patch scene share
/// the same values through the accessors. init must run before any download or install, because it
/// creates the resource list and the unzipper.
/// </summary>
public class PatchMgr
{
	public const string DOWNLOADING = "Downloading";
	public const string INSTALLING = "Installing";
	
	/// <summary>
	/// Seconds without any change in TotalSize before CheckCDNTimeOut reports a stall.
	/// </summary>
	private const int TIMEOUT_SECONDS = 15; // seconds
	
	private static PatchMgr instance = null;
	
	/// <summary>
	/// Column indexes into the array parsed from the local version file, with VERSION_CLIENT 0 by
	/// default. MakePatchList reads column VERSION_RESOURCE, so with the default 3 the fourth field
	/// holds the installed resource version.
	/// </summary>
	public int VERSION_CLIENT;
	public int VERSION_CHATTING = 1;
	public int VERSION_PVP = 2;
	public int VERSION_RESOURCE = 3;
	public int VERSION_SERVER = 4;
	
	/// <summary>
	/// Every list is consumed from its front: the item at this index is processed and then removed,
	/// so the loops run until the list is empty.
	/// </summary>
	public int HEAD_OF_LIST = 0;
	private int ChecksumErrorCnt = 0;
	
	/// <summary>
	/// The state now entered; ExecutePatchState forwards to it and OpenPatchState(null) clears it.
	/// </summary>
	private PatchStateEntity	openPatchStateEntity = null;
	private PatchStateEntity	closePatchStateEntity = null;
	public bool isInit = false;
	
	/// <summary>
	/// Set while a file downloads; after ContinueDownloader stops, DownloadProcess reads
	/// IsDownSuccess and IsDownPass to decide whether to drop the head of patchList.
	/// </summary>
	private bool isDownSuccess = false;
	private long resumeSize = 0;
	private bool isDownPass = false;
	private int downloading_callback_byte = 0;
	private bool isInstallProcess = false;
	private bool isDownloadProcess = false;
	
	//% >> CDN 타임아웃에 사용할 변수 
	private long totalSize = 0;
	/// <summary>
	/// The last TotalSize seen and the Time.time when it last changed; a start time of zero or less
	/// makes CheckCDNTimeOut restart the clock.
	/// </summary>
	private long BackupTotalSizeForTimeOut;
	private float BackupStartTime;
	
	/// <summary>
	/// DownloadSize is the byte total for all files that still need fetching, while FileSize is the
	/// size of the file now downloading.
	/// </summary>
	private long downloadSize = 0;
	private long fileSize = 0;
	
	/// <summary>
	/// Reused as a cursor by every loop, so it always describes the entry most recently looked up.
	/// </summary>
	private CDN_ResourceInfo fileInfo = null;
	
	private int totalCount = 0;
	private int installCount = 0;
	
	/// <summary>
	/// Denominator and numerator of the install percent in UseInstallCallBack; DownloadIsFinished
	/// zeroes both.
	/// </summary>
	private int fileCount = 0;
	private int installedFileCount = 0;
	
	/// <summary>
	/// Hosts every coroutine this class starts.
	/// </summary>
	private MonoBehaviour mono = null;
	private ComDownloadMgr continueDownloader = new ComDownloadMgr();
	private ComSimpleTextDownload textDownloader = new ComSimpleTextDownload();
	private VersionInfo	version = new VersionInfo();
	private ComUnZip installer = null;
	
	private CDN_ResourceList resourceList = null;
	/// <summary>
	/// Each list holds resource ids that ResourceList.getResourceInfo maps to file details: ids
	/// still to download, ids still to unpack, and ids whose archives are to be deleted.
	/// </summary>
	private List<int> patchList = null;
	private List<int>	installList = null;
	private List<int> deleteList = null;
	
	private string counter = string.Empty;
	private string stateDesc = DOWNLOADING;
	
	/// <summary>
	/// percent is the fraction of the current step, from 0 to 1; progressCnt is the 1-based step
	/// number and progressMaxCnt the step count, combined by Progress.
	/// </summary>
	private float percent = 0;
	private float progressCnt = 1;
	private float progressMaxCnt = 1;
	
	private DateTime downloadStartTime;	
	private DateTime installStartTime;
	
	private NGCPluginResultSDCardSpace spaceInfo = null;

	/// <summary>
	/// checkVersionDelegate is stored by init; finishCBDelegate is called by FinishPatchState once
	/// the state machine stops.
	/// </summary>
	public DelegateBaseFunc checkVersionDelegate = null;
	public DelegateBaseFunc finishCBDelegate = null;
	
	//+ Test
	public string editMessage = null;
	//- Test
	
	private PatchMgr()
	{
	}

	/// <summary>
	/// Created on first access; Destroy sets it back to null, so the next access builds a fresh
	/// object.
	/// </summary>
	public static PatchMgr Instance
	{
		get
		{
			if ( instance == null ) 
			{
				instance = new PatchMgr();
			} // end if
			
			return instance;
		} // end get
	} // end Instance

	public void Destroy()
	{
		release();
		instance = null;
	} // end Destroy
	
	// Function: init
	public void init( MonoBehaviour mono_, DelegateBaseFunc checkVersionDelegate_ )
	{
		// The ComUnZip receives the same MonoBehaviour, so its install coroutine runs on the same
		// host.
		mono = mono_;
		
		checkVersionDelegate = checkVersionDelegate_;
		
		resourceList = new CDN_ResourceList();
		
		installer = new ComUnZip( mono );
		
		isInit = true;
	} // end init

	/// <summary>
	/// Drops the states, lists and resource list and destroys the installer, but keeps the
	/// downloader objects and version info. isInit false marks that init must run again.
	/// </summary>
	public void release()
	{
		// state
		openPatchStateEntity = null;
		closePatchStateEntity = null;	
		
		// etc
		fileInfo = null;
		
		deleteList = null;
		installList = null;
		patchList = null;
		
		if( resourceList != null )
		{
			resourceList.Destroy();
		} // end if
		resourceList = null;
		
		if ( installer != null )
		{
			installer.Destroy();
		} // end if
		installer = null;

		if ( ContinueDownloader != null )
		{
			ContinueDownloader.Release();
		} // end if
		
		isInit = false;
	} // end release

	// Function: startProcess
	public void startProcess( DelegateBaseFunc finishCBDelegate_ = null )
	{
		// Stored here so that FinishPatchState can call it at the end of the whole run.
		finishCBDelegate = finishCBDelegate_;
		
		ChecksumErrorCnt = 0;
		
		// The first state checks free storage; later states are opened by the state objects and by
		// ResultServerVersionCallBack.
		OpenPatchState( new PatchStateCheckFreeSpace() );
	} // end StartProcess

	#region DELEGATE
	#endregion

	#region ACCESSOR
	public bool IsDownSuccess { get{ return isDownSuccess; } set{ isDownSuccess = value; } }
	public long ResumeSize { get{ return resumeSize; } set{ resumeSize = value; } }
	public bool IsDownPass { get{ return isDownPass; } set{ isDownPass = value; } }


	public int Downloading_callback_byte { get{ return downloading_callback_byte; } set{ downloading_callback_byte = value; } }
	
	public bool IsInstallProcess{ get{ return this.isInstallProcess; } }
	
	public bool IsDownloadProcess { get{ return this.isDownloadProcess; } set{ this.isDownloadProcess = value; } }
	
	//% >> CDN 타임아웃에 사용할 변수
	public long TotalSize { get{ return this.totalSize; } set{ this.totalSize = value; } }
	
	public long DownloadSize{ get{ return downloadSize; } set{ downloadSize = value; } }
	public long FileSize{ get{ return fileSize; } set{ fileSize = value; } }
	
	public CDN_ResourceInfo FileInfo{ get{ return fileInfo; } set{ fileInfo = value; } }
	
	public int TotalCount{ get{ return totalCount; } set{ totalCount = value; } }
	public int InstallCount{ get{ return installCount; } set{ installCount = value; } }
	
	public int FileCount{ get{ return fileCount; } set{ fileCount = value; } }
	public int InstalledFileCount{ get{ return installedFileCount; } set{ installedFileCount = value; } }
	
	public MonoBehaviour Mono{ get{ return mono; } }
	public ComDownloadMgr ContinueDownloader{ get{ return continueDownloader; } }
	public ComSimpleTextDownload TextDownloader{ get{ return textDownloader; } }
	
	public ComUnZip Installer{ get{ return installer; } }
	
	public VersionInfo Version{ get{ return version; } }
	
	public CDN_ResourceList ResourceList{ get{ return resourceList; } }
	
	public List<int> PatchList{ get{ return patchList; } set{ patchList = value; } }
	public List<int> InstallList{ get{ return installList; } set{ installList = value; } }
	public List<int> DeleteList{ get{ return deleteList; } set{ deleteList = value; } }
	
	public float Percent { get{ return percent; } set{ percent = value; } }
	/// <summary>
	/// Maps the current step onto the whole bar. With progressMaxCnt 4, progressCnt 2 and percent
	/// 0.5, the result is (1 + 0.5) / 4 = 0.375. During download both counts are 1, so Progress
	/// equals percent.
	/// </summary>
	public float Progress
	{
		get
		{
			float tmp = 1.0f / progressMaxCnt;
			float tmp2 = (( progressCnt - 1 ) + percent) * tmp;
			
			return tmp2;
		}
	}
	public string Counter { get{ return counter; } }
	
	public DateTime DownloadStartTime { get{ return downloadStartTime; } set{ downloadStartTime = value; } }
	public DateTime InstallStartTime { get{ return installStartTime; } }
	
	public string StateDesc { get{ return stateDesc; } }
	
	/// <summary>
	/// Creates a zero-filled result on first read, so callers never get null before a real space
	/// query is stored.
	/// </summary>
	public NGCPluginResultSDCardSpace SpaceInfo { get{ if( spaceInfo == null ){ spaceInfo = new NGCPluginResultSDCardSpace(0,0,0); } return spaceInfo; } set{ spaceInfo = value; } }
	
	// persistantDataPath를 리턴.
	public string GetPersistentDataPath { get{ return Application.persistentDataPath; } }

	// persistantDataPath/AssetBundle를 리턴.
	public string GetAssetBundlePath
	{
		get
		{
			// The folder is created on each read, so any path built from it has an existing
			// directory to write into.
			string tmp = string.Format( "{0}/AssetBundle", GetPersistentDataPath );
			TextFileIO.MakeDirectory( tmp );
			// 에셋 폴더 생성
			TextFileIO.MakeDirectory( tmp );
			return tmp;
		} // end get
	} // end GetAssetBundlePath

	// 다운로드해야할 파일의 주소를 리턴.
	public string GetCDNPath
	{
		// The root switches to the _KOR constant when the app's useTestCDN flag is set. The folder
		// comes from the contents number, e.g. contents 7 gives root/Contents_7.
		get
		{
			string tmp = DefineSystem.CDN_URL_ROOT_USA;
			if( ComNGCApp.root.useTestCDN )
			{
				tmp = DefineSystem.CDN_URL_ROOT_KOR;
			} // end if
			return string.Format( "{0}/Contents_{1}", tmp, version.contents );
		} // end get
	} // end GetCDNPath
	
	// 파일의 로컬 주소를 리턴.
	public string GetPath( string fileName_ )
	{
		return string.Format( "{0}/{1}", this.GetAssetBundlePath, fileName_ );
	}
	
	// 파일의 CDN 주소를 리턴.
	public string GetUrl( string fileName_ )
	{
		string tmp = string.Format( "{0}/{1}", this.GetCDNPath, fileName_ );
		return tmp;
	} // end GetUrl
	
	// unity상에서 패치 테스트할 때의 패치 폴더 경로를 리턴.
	public string GetPatchFilePathInEditor()
	{
		// Replaces every occurrence of "Assets" in the data path, so Project/Assets becomes
		// Project/AssetBundle.
		string tmp = Application.dataPath;
		tmp = tmp.Replace( "Assets", "AssetBundle" );
		return tmp;
	} // end GetPatchFileInEditor
	
	// 플랫폼 타입을 리턴.
	public string GetPlatform()
	{
		string tmp = AssetBundleResToolDefine.PLATFORM.ANDROID.ToString();
		
		tmp = AssetBundleResToolDefine.PLATFORM.ANDROID.ToString();
		
		return tmp;
	} // end GetPlatform
	#endregion

	#region VIRTUAL
	#endregion

	#region PUBLIC METHOD
	// 패치 씬을 리로딩한다.
	public void ReStartPatch()
	{
		// Afterwards installer and resourceList are null, so init has to run again before the next
		// download or install.
		release();
		NGCResMgr.Instance.LoadSet( NGCResMgr.PROC_SET_TYPE.SCENE_PATCH, ComNGCScenePatch.LoadResultScene, true, true );
	} // end ReStartPatch
	
	// open, close.
	public void OpenPatchState( PatchStateEntity newEntity_ )
	{
		if( openPatchStateEntity != null )
		{
			openPatchStateEntity.Exit( this );
			closePatchStateEntity = openPatchStateEntity;
		} // end if
		
		// Passing null leaves no state open; this is how FinishPatchState stops further Execute
		// calls.
		openPatchStateEntity = newEntity_;
		
		if( openPatchStateEntity != null )
		{
			openPatchStateEntity.Enter( this );
		} // end if
	} // end OpenPatchState
	
	/// <summary>
	/// Does nothing when no state is open, so it can be called every frame.
	/// </summary>
	public void ExecutePatchState()
	{
		if( openPatchStateEntity != null )
		{
			openPatchStateEntity.Execute( this );
		} // end if
	} // end ExecutePatchState
	
	public void FinishPatchState()
	{
		OpenPatchState( null );
		
		if( finishCBDelegate != null )
		{
			finishCBDelegate();
		} // end if
	} // end FinishPatchState
	
	// 서버(Login)에서 버전 비교 후 처리해야 할 메시지 응답을 처리하는 함수.
	public void ResultServerVersionCallBack( DefineError.ERROR_NO recvMsg_ )
	{
		// 응답 메시지 처리.
		if( recvMsg_ == DefineError.ERROR_NO.NO_ERROR || recvMsg_ == DefineError.ERROR_NO.VERSION_MISMACH_RESOURCE || recvMsg_ == DefineError.ERROR_NO.VERSION_MISMACH_SERVER )
		{
			// OK and both resource and server mismatches continue the patch: asset bundle builds
			// request the download list, and any other load type completes at once.
			if( ComNGCApp.root.resourceLoadType == SolriRel.FL_RESOURCE_LOAD_TYPE.ASSET_BUNDLE )
			{
				OpenPatchState( new PatchStateReqDownloadListToCDN() );
			}
			else
			{
				ComNGCScenePatch.root.CompletePatchProcess();
			} // end if
		}
		else if( recvMsg_ == DefineError.ERROR_NO.VERSION_MISMACH_CLIENT )
		{
			// A client mismatch cannot be patched. The dialog's action finishes the state machine,
			// opens the app page and terminates. Other error codes get no handling here.
			ComNGCApp.root.BuiltInSystemText.ShowDlg( DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.UPDATE_CLIENT_NOTICE, string.Empty, LinkToAppPage, null );
		} // end if
	} // end ResultServerVersionCallBack
	
	private void LinkToAppPage()
	{
		PatchMgr.Instance.FinishPatchState();
		
		ComNGCApp.root.LinkToAppPage();
		this.Terminate();
	} // end LinkToAppPage
	
	// app 자체를 종료하는 함수.
	public void Terminate()
	{
		// Clears both flags first, so nothing reads the patch as still running during shutdown.
		this.isDownloadProcess = false;
		this.isInstallProcess = false;
		
		ComNGCApp.root.Terminate();
	}	
	#endregion

	#region COMMON
	// 패치 씬 종료 후 다음 씬 진입.
	private void GoToNextScene()
	{
	} // end GoToNextScene
	
	// 로컬에서 파일을 제거.
	public void DeletePrevDownloadedFiles()
	{
		// Deletes the local file of every id still in patchList, so each one is fetched anew;
		// patchList must already be filled.
		for( int ii=0; ii<patchList.Count; ++ii )
		{
			FileInfo = this.ResourceList.getResourceInfo( patchList[ii] );
			TextFileIO.Delete( GetPath(FileInfo.fileName) ); // 파일을 지워도 되는건 파일의 해쉬값이 변하면 지우고 다시 받아야 함. 또한 클라이언트에서 파싱 실패 시 또한 지우고 다시 받아야 함.
		} // end for
	} // end DeletePrevDownloadedFiles

	// 다운로드 시작.
	public void StartDownload()
	{
		this.TotalCount = patchList.Count;
		this.percent = 0;
		this.isDownloadProcess = true;
		this.downloadStartTime = DateTime.Now;
		this.OpenPatchState( new PatchStateDownload() );
	} // end StartDownload
	
	// 다운로드 재시도
	public void RetryDownload()
	{
		// The retry goes back through the patch scene, so the whole chain starts again from the
		// current lists.
		ComNGCScenePatch.root.StartPatchProcess();
	} // end RetryDownload
	
	// 다운로드할 파일의 전체 사이즈를 계산.
	public void CalculateTotalDownloadSize()
	{
		// Entries whose local file passes Installer.checkSize are removed from patchList. For the
		// rest, the expected size is added to DownloadSize and the bytes already on disk to
		// TotalSize. Example: files of 10 MB and 20 MB, with 5 MB of the second present, give
		// DownloadSize 30 MB and TotalSize 5 MB, so the bar starts near 17%.
		this.DownloadSize = 0;
		this.TotalSize = 0;
		
		List<int> tmpPatchList = new List<int>();
		for( int ii=0; ii<patchList.Count; ++ii )
		{
			this.FileInfo = this.ResourceList.getResourceInfo( patchList[ii] );

			if( !Installer.checkSize( GetAssetBundlePath, this.FileInfo.fileName, this.FileInfo.size ) )
			{
				this.DownloadSize += this.FileInfo.size;
				
				string tmp = string.Format( "{0}/{1}", GetAssetBundlePath, this.FileInfo.fileName  );
				if( TextFileIO.Exist(tmp) )
				{
					FileStream fileStream = new FileStream( tmp, FileMode.Open, FileAccess.Read );
					this.TotalSize += fileStream.Length;

					fileStream .Close();
				} // end if
			}
			else
			{
				// Collected and removed after the loop, because removing inside it would shift the
				// indexes and skip items.
				tmpPatchList.Add( patchList[ii] );
			} // end if
		} // end for
		
		for( int ii=0; ii<tmpPatchList.Count; ++ii )
		{
			patchList.Remove( tmpPatchList[ii] );
		} // end for
		
		// 최초 다운로드 시작 시 패치바의 게이지 숫자 때문에 콜백을 날림.
		this.UseDownloadingCallBack();
	} // end CalculateTotalDownloadSize

	// 다운로드 리스트를 만든다.
	public void MakePatchList( DelegateBaseFunc updateCallback_, DelegateBaseFunc pathIsFinishedCallback_ )
	{
		string tmp = string.Format( "{0}/{1}", GetAssetBundlePath, DefineSystem.LOCAL_VERSION_FILE );

		string[] tmpVersion = TextFileIO.MetaDataToArray( TextFileIO.Load( tmp ) );

		// If the version file is missing, -1 is passed to doUpdate as the local version.
		int localResourceVer = -1;
		if( tmpVersion != null )
		{
			localResourceVer = Convert.ToInt32( tmpVersion[VERSION_RESOURCE] );
		} // end if

		// doUpdate fills patchList through out. installList is a separate copy because downloads
		// remove ids from patchList while install still needs them.
		if( this.ResourceList.doUpdate( localResourceVer, out patchList ) )
		{
			installList = new List<int>();
			for( int ii=0; ii<patchList.Count; ++ii )
			{
				installList.Add( patchList[ii] );
			}

			// Runs after the copy, so ids already present at full size leave patchList but are
			// still installed.
			this.CalculateTotalDownloadSize();
			
			this.TotalCount = patchList.Count;

			this.isDownloadProcess = true;
			this.downloadStartTime = DateTime.Now;
			
			// A null callback goes straight into downloading; otherwise the caller decides when to
			// start.
			if( updateCallback_ == null )
			{
				DoUpdate( null );
			}
			else
			{
				updateCallback_();
			} // end if
		}
		else
		{		
			// 패치 끝.
			if( pathIsFinishedCallback_ == null )
			{
				Test_PatchIsFinished();
			}
			else
			{ 
				pathIsFinishedCallback_();
			} // end if
		} // end if
	} // end MakePatchList

	// 다운로드 시작.
	public void DoUpdate( DelegateBaseFunc completeCallback_ )
	{
		if( ComNGCScenePatch.root != null )
		{
			ComNGCScenePatch.root.StartDownload();
		} // end if
		
		// Download counts as a single step, so Progress equals percent.
		this.progressCnt = 1;
		this.progressMaxCnt = 1;
		
		this.stateDesc = DOWNLOADING;
		this.mono.StartCoroutine( this.DownloadProcess( completeCallback_ ) );
	} // end DoUpdate

	private IEnumerator DownloadProcess( DelegateBaseFunc completeCallback_ )
	{
		while( patchList.Count != 0 )
		{
			this.FileInfo = this.ResourceList.getResourceInfo( patchList[this.HEAD_OF_LIST] );
			this.FileSize = this.FileInfo.size;
			
			// One percent of the file size in bytes, truncated by the int cast: 2,000,000 bytes
			// gives 20,000.
			this.Downloading_callback_byte = (int)(FileSize / 100);
			
			bool isDownloadFinished = ContinueDownloader.DownloadFile( GetUrl( FileInfo.urlPath ), GetPath( FileInfo.fileName ), this.FileInfo.fileName, this.FileInfo.size );
			
			// Polls once per frame while the downloader runs. A lost network is turned into an
			// error, so it takes the same exit path.
			while( this.ContinueDownloader.downloading )
			{
				if( NGCPluginUtils.GetNetwork() == DefineSystem.NETWORK_TYPE.NOT_AVAILABLE )
				{
					this.ContinueDownloader.Error = "NetWorkFailure";
				} // end if
				
				// On error or stall the coroutine ends with the unfinished id still at the head of
				// patchList, and the dialog's retry restarts the patch through the scene.
				if( !String.IsNullOrEmpty( ContinueDownloader.Error ) )
				{
					ContinueDownloader.Reset();
					ComNGCApp.root.BuiltInSystemText.ShowDlg( DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.NETWORK_FAILURE, string.Empty, this.RetryDownload, null );
					yield break;
				} // end if
				
				if( CheckCDNTimeOut() )
				{
					ContinueDownloader.Reset();
					ComNGCApp.root.BuiltInSystemText.ShowDlg( DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.CDN_NETWORK_FAILURE, string.Empty, this.RetryDownload, Instance.ReStartPatch );
					yield break;
				} // end if
				yield return new WaitForEndOfFrame();
			} // end while

			// If neither flag is set, the head stays in patchList and the same file is downloaded
			// again on the next pass.
			bool removePatchItem = false;
			// 다운로드 성공시
			if( this.IsDownSuccess )
			{
				removePatchItem = true;
			} // end if
			
			// 5차에서 추가됨. 다운로드 실패인데 제거되어야 할 때( NO_DOWNLOAD_FILE )를 위함.
			if( this.IsDownPass )
			{
				removePatchItem = true;
			} // end if
			
			if( removePatchItem )
			{
				patchList.RemoveAt(HEAD_OF_LIST);
			}
		} // end while

		if ( patchList.Count == 0 )
		{
			editMessage = "download is finished. Install process is ready!!";
			// Setting percent to 1 fills the download bar before the install step resets the
			// counts.
			percent = 1;
			
			DownloadIsFinished();
			
			if( completeCallback_ == null )
			{
				StartInstallProcess( null );
			}
			else
			{
				completeCallback_();
			} // end if
		}
	} // end DownloadProcess
	
	/// <summary>
	/// Any change in TotalSize restarts the clock, so only TIMEOUT_SECONDS without new bytes count
	/// as a stall. Example: TotalSize stays at 4 MB from Time.time 100 until past 115; the call
	/// returns true and zeroes the start time, so the next call starts a new clock.
	/// </summary>
	private bool CheckCDNTimeOut()
	{
		if( this.BackupStartTime <= 0 )
		{
			this.BackupStartTime = Time.time;
		} // end if
		
		if( BackupTotalSizeForTimeOut != this.TotalSize )
		{
			BackupTotalSizeForTimeOut = this.TotalSize;
			this.BackupStartTime = Time.time;
		} // end if
		
		if( (Time.time - this.BackupStartTime) > TIMEOUT_SECONDS )
		{
			this.BackupStartTime = 0;
			return true;
		} // end if
		
		return false;
	} // end CheckCDNTimeOut
	
	// 다운로드 모두 완료시 다른 프로세스를 준비.
	private void DownloadIsFinished()
	{
		// Counts come from installList, which still holds every id, including those skipped by
		// CalculateTotalDownloadSize.
		this.InstallCount = this.InstallList.Count;
		
		this.FileCount = 0;
		this.InstalledFileCount = 0;
		this.deleteList = new List<int>();

		this.isDownloadProcess = false;
		this.isInstallProcess = true;
		this.installStartTime = DateTime.Now;

		ContinueDownloader.Release();
	} // end DownloadIsFinished
	
	// 설치 시작.
	public void StartInstallProcess( DelegateBaseFunc completeCallback_ )
	{
		// Install has one step per resource list entry, so Progress moves 1/listCount per archive.
		// The installer error is cleared so an earlier failure does not stop the new run.
		this.progressCnt = 1;
		this.progressMaxCnt = resourceList.listCount;
		
		this.stateDesc = INSTALLING;
		installer.Error = string.Empty;
		this.Mono.StartCoroutine( this.InstallProcess( completeCallback_ ) );
	} // end StartInstallProcess
	
	// checksum을 비교하는 과정에서 다를 때.
	private IEnumerator ChecksumError()
	{
		// Puts the failing head of installList back into patchList and deletes its local file, so
		// the retry downloads it again. installList keeps the id, so the next install pass starts
		// with it.
		this.isInstallProcess = false;		  
		this.UseInstallCallBack(0);

		this.FileInfo = ResourceList.getResourceInfo( this.InstallList[HEAD_OF_LIST] );

		this.patchList.Add( InstallList[HEAD_OF_LIST] );

		bool res = TextFileIO.Delete(GetPath( this.FileInfo.fileName ));
		if( !res )
		{
		} // end if
		
		ComNGCApp.root.BuiltInSystemText.ShowDlg( DefineSystem.BUILT_IN_SYSTEM_TEXT_TYPE.CRC_MISMATCH, string.Empty, this.RetryDownload, null );
		
		yield return false;
	} // end ChecksumError	
	
	private IEnumerator InstallProcess( DelegateBaseFunc completeCallback_ )
	{
		// Each archive is checked for size, unpacked by a nested coroutine that is awaited, and
		// then moved from installList to deleteList. Any failure stops the loop with the failing
		// id still at the head.
		while( this.InstallList.Count != 0 )
		{
			this.FileInfo = this.ResourceList.getResourceInfo( this.InstallList[HEAD_OF_LIST] );
			
			if( !this.Installer.checkSize( GetAssetBundlePath, this.FileInfo.fileName, this.FileInfo.size ) )
			{			
				this.InvaliedDownloadFile( this.FileInfo );
				yield return Mono.StartCoroutine(ChecksumError());
				yield break;
			} // end if

			yield return Mono.StartCoroutine( this.Installer.Install( GetAssetBundlePath, FileInfo.fileName ) );
			
			if( !String.IsNullOrEmpty( installer.Error ) )
			{			
				this.InvaliedDownloadFile( this.FileInfo );
				yield return this.Mono.StartCoroutine(ChecksumError());
				yield break;
			} // end if
			
			this.DeleteList.Add( this.InstallList[HEAD_OF_LIST] );
			
			this.InstallList.RemoveAt( HEAD_OF_LIST );
			
			// Moves Progress to the next step and resets the fraction for it.
			++progressCnt;
			
			Percent = 0;
		} // end while
	
		if( this.InstallList.Count == 0 )
		{		
			this.isInstallProcess = false;			
			this.UseInstallCallBack(0);
			
			if( completeCallback_ == null )
			{
				this.DeleteFiles( null );
			}
			else
			{
				completeCallback_();
			} // end if
		} // end if
	} // end InstallProcess

	// 불필요한 파일을 제거
	public void DeleteFiles( DelegateBaseFunc completeCallback_ )
	{
		// A null or empty list returns without the follow-up call, so SaveVersionToLocal does not
		// run in that case.
		if( this.DeleteList == null )
		{
			return; // 추후 Resource 서브모듈로 엔진 측 업데이트를 할 경우 제거, 클라 업데이트에서 리소스 다운도 되서 리소스업에서 또 다운받는 경우가 발생함. 방어.
		} // end if
		
		if( this.DeleteList.Count == 0 )
		{
			return; // 추후 Resource 서브모듈로 엔진 측 업데이트를 할 경우 제거, 클라 업데이트에서 리소스 다운도 되서 리소스업에서 또 다운받는 경우가 발생함. 방어.
		} // end if
		
		while( this.DeleteList.Count != 0 )
		{
			this.FileInfo = this.ResourceList.getResourceInfo( this.DeleteList[this.HEAD_OF_LIST] );
			
			bool res = TextFileIO.Delete( GetPath( this.FileInfo.fileName ) ); // 파일을 지워도 되는건 파일의 해쉬값이 변하면 지우고 다시 받아야 함. 또한 클라이언트에서 파싱 실패 시 또한 지우고 다시 받아야 함.
			if( !res )
			{
			} // end if
			
			this.deleteList.RemoveAt( this.HEAD_OF_LIST );
		}
		// Set to null once emptied, so a second call returns early.
		this.deleteList = null;
		
		if( completeCallback_ == null )
		{
			SaveVersionToLocal( null );			
		}
		else
		{
			completeCallback_();
		} // end if
	} // end DeleteFiles

	// 실제 사용 폴더에 버전 저장.
	public void SaveVersionToLocal( DelegateBaseFunc completeCallback_ )
	{
		// latestVersion becomes the installed resource version. The file is deleted and written
		// fresh, and MakePatchList reads its VERSION_RESOURCE column on the next run.
		Version.resource = ResourceList.latestVersion;
		
		string tmp = string.Format( "{0}/{1}", this.GetAssetBundlePath, DefineSystem.LOCAL_VERSION_FILE );
		TextFileIO.Delete( tmp );
		TextFileIO.Save( Version.GetVersionInfoToArray(), tmp );
		
		if( completeCallback_ == null )
		{
			Test_PatchIsFinished();
		}
		else
		{
			completeCallback_();
		} // end if
	} // end SaveVersionToLocal

	// 용량단위를 Byte->Mb로 변환 처리.
	public long ConvertToMB( long value_ )
	{
		// Integer division truncates: 1,572,864 bytes (1.5 MB) gives 1.
		return (((value_/1024)/1024));
	} // end ConvertMB

	// 다운로드 라벨 세팅.
	public void UseDownloadingCallBackPerFile( long total )
	{
		// Adds bytes received to the running total; this change also restarts the CheckCDNTimeOut
		// clock.
		TotalSize += total;
		UseDownloadingCallBack();
	} // end UseDownloadingCallBack

	public void UseDownloadingCallBack()
	{
		if( DownloadSize == 0 )
		{
			Percent = 0;
		}
		else
		{
			// Example: 5,242,880 of 20,971,520 bytes gives 0.25 and the counter "(5/20 mb)".
			Percent = (float)TotalSize / (float)DownloadSize;
		}
		counter = string.Format("({0}/{1} mb)", ConvertToMB(TotalSize), ConvertToMB(DownloadSize));
	} // end UseDownloadingCallBack
	
	// 설치 라벨 세팅.
	public void UseInstallCallBack( int installedFile )
	{
		// Adds the newly unpacked count; when FileCount is 0, the percent stays 0 and no division
		// happens.
		InstalledFileCount += installedFile;
		
		if( FileCount == 0 )
		{
			Percent = 0;
		}
		else
		{
			percent = (float)InstalledFileCount / (float)FileCount;
		} // end if
		
		counter = string.Format("{0:F2}%", Percent );
	} // end UseInstallCallBack
	
	// 패치 파일 설치 실패 시
	private void InvaliedDownloadFile( CDN_ResourceInfo fileInfo_ )
	{
		editMessage = string.Format( "downloaded {0} file is invalied! install process is stop!", fileInfo_.fileName );
	} // end InvaliedDownloadFile
	
	// testCDN and CDN
	public void CheckVersion()
	{
		// Each key is looked up in the BuildSettings text asset; a missing asset or key leaves -1.
		LoadSettingFile( ref this.Version.client, "ClientVersion" );
		LoadSettingFile( ref this.Version.contents, "Contents" );
		LoadSettingFile( ref this.Version.resource, "ResourceVersion" );
		LoadSettingFile( ref this.Version.buildCount, "BuildCount" );
		
		Version.chatting = Convert.ToInt32( "01" );
		Version.pvp = Convert.ToInt32( "01" );
		Version.server = Convert.ToInt32( "01" );
	} // end CheckVersion
	
	// 버전 번호를 가져온다.
	private void LoadSettingFile( ref int version, string key )
	{
		// The asset is loaded again on every call, once per key.
		TextAsset tmp = Resources.Load( "BuildSettings", typeof(TextAsset) ) as TextAsset;
		
		if( tmp != null )
		{
			version = MakeSettingDic( tmp.text, key );
		}
		else
		{			
			version = -1;
		} // end if
	} // end LoadSetting
	
	private int MakeSettingDic( string settingData, string key )
	{
		// Lines are "key,value" pairs, and carriage returns are removed so CRLF files match.
		// Example: "Contents,7" with key Contents returns 7. The first match wins, no match
		// returns -1, and a value that is not a number throws in Convert.ToInt32.
		string[] split = settingData.Split( '\n' );
		
		for( int ii=0; ii<split.Length; ++ii )
		{
			split[ii] = split[ii].Replace("\r",string.Empty);
			string[] settingKeyValue = split[ii].Split(',');
			if( settingKeyValue[0].Equals( key ) )
			{
				return Convert.ToInt32( settingKeyValue[1] );
			} // end if
		} // end for
		
		return -1;
	}
	#endregion

	#region TEST
	public void Test_DownLoadResourceListFromCDN()
	{
		textDownloader.DownLoadResourceListFromCDN();
	} // end Test_DownLoadResourceListFromCDN
	
	public void Test_ResourceListCallBack( object metaData_ )
	{
		// Parses the fetched list into ResourceList, then builds the patch list with default
		// follow-ups, so download, install, delete and save run one after another.
		ResourceList.setResourceInfo( TextFileIO.MetaDataToArray( (string)metaData_ ) );
		
		MakePatchList( null, null );
	} // end Test_ResourceListCallBack
	
	private void Test_PatchIsFinished()
	{
		// Setting percent to 1 shows a full bar when nothing is left to patch.
		editMessage = "patch is finished.";
		
		percent = 1;
	} // end Test_PatchIsFinished
	#endregion
	#region MSGFUNC
	#endregion
} // end class    
