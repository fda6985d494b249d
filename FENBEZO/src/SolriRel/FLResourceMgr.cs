/*
 * Caches loaded Unity assets and asset bundles in a process-wide singleton, with one string-keyed
 * dictionary per asset type, and unloads them using reference counts and protection flags.
 * Initialize must run first. It stores the MonoBehaviour that runs every load coroutine and builds
 * the dictionaries that all lookups index. Loading is handed to FLResourceLoad, which receives
 * this manager. The Download methods fetch a bundle with WWW, register it through AddBundleList
 * and report failures by writing the shared error field. Unloading walks each entry's
 * includedAssetBundle list recursively, so dependency bundles are released along with the bundle
 * that lists them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


namespace SolriRel
{
	public class FLResourceMgr {
		
		public const string	EXT_NAME_SHADER			= ".shader";
		public const string	EXT_NAME_MATERIAL		= ".mat";
		public const string	EXT_NAME_ANIMATION_CLIP	= ".anim";
		public const string EXT_NAME_FBX			= ".fbx";
		public const string EXT_NAME_PREFAB			= ".prefab";
		public const string EXT_NAME_SCENE			= ".unity";
		
		public const string ERROR_MSG_DOWNLOAD				= "error download";
		public const string ERROR_MSG_NOT_FOUND_RESOURCE_NAME = "not found resource name ";
		public const string ERROR_MSG_SCENE					= "fail to download scene ";
		public const string ERROR_MSG_SYSTEM_DATA			= "fail to download system data ";
				
		/// <summary>
		/// Created on the first read of Instance. The private constructor leaves every other member
		/// at its default until Initialize runs.
		/// </summary>
		private static volatile FLResourceMgr instance = null;		
		private bool				isInit = false;
		
		
		/// <summary>
		/// Indexed by (int)FL_ASSET_TYPE. Initialize creates nine dictionaries, so asset type
		/// values must lie in 0..8 or the list indexer throws. Keys are the names passed to
		/// AddBundleList.
		/// </summary>
		private List<Dictionary<string, FLAssetBundleInfo>>	bundleList;
		
		// Setting ==========================================================
		private FL_RESOURCE_LOAD_TYPE	resourceLoadType;
		private string					exportExtFileName;
		
		private MonoBehaviour		mono;
		private string				urlPath;
		
		private AsyncOperation		async;
		
		/// <summary>
		/// Points at the most recent non-texture entry added by any AddBundleList overload; texture
		/// entries never replace it.
		/// </summary>
		private FLAssetBundleInfo	lastDownlaodAsset;
		
		public delegate void DelegateCompleteDownloadFunc(FLAssetBundleInfo asset);
		private DelegateCompleteDownloadFunc		completeDownloadFunc;
		
		/// <summary>
		/// Written by the Download methods on failure and read by the single-name Load coroutine
		/// after it finishes.
		/// </summary>
		public string					error;
		
		private FLResourceMgr() {
	    }
		
		public static FLResourceMgr Instance {
			get {
				if (instance == null) {
		            instance = new FLResourceMgr();
		        }
				return instance;
			}
		}
		
		public FL_RESOURCE_LOAD_TYPE ResourceLoadType {
			get {
				return resourceLoadType;
			}
		}
		
		public string ExportExtFileName {
			get {
				return exportExtFileName;
			}
		}
		
		public MonoBehaviour Mono {
			get {
				return mono;
			}
		}
		
		public FLAssetBundleInfo LastDownlaodAsset {
			get {
				return lastDownlaodAsset;
			}
			set {
				lastDownlaodAsset = value;				
			}
		}
		
		public AsyncOperation Async {
			get {
				return async;
			}
			
			set {
				async = value;
			}
		}

		private ABTool_CategoryFile	m_ABCategoryFile;
		public ABTool_CategoryFile	ABCategoryFile { get { return this.m_ABCategoryFile; } set { this.m_ABCategoryFile = value; } }

		private bool	m_IsDownloadingABCategoryFile;
		public bool		IsDownloadingABCategoryFile { get { return this.m_IsDownloadingABCategoryFile; } set { this.m_IsDownloadingABCategoryFile = value; } }

		private bool	m_IsUsingDependency;
		public bool		IsUsingDependency { get { return this.m_IsUsingDependency; } set { this.m_IsUsingDependency = value; } }

		/// <summary>
		/// Initialize the specified urlPath, mono and resourceLoadType.
		/// </summary>
		/// <param name='urlPath'>
		/// URL path of Asset bunle or path of Resources folder.
		/// </param>
		/// <param name='mono'>
		/// mono class for doing Coroutine. 
		/// </param>
		/// <param name='resourceLoadType'>
		/// Resource load type. ( Asset bunle or Resources ) 
		/// </param>
		public bool Initialize( string urlPath, MonoBehaviour mono, FL_RESOURCE_LOAD_TYPE resourceLoadType, DelegateCompleteDownloadFunc completeDownloadFunc ) {
			// A second call changes nothing and keeps the first settings, yet still returns true;
			// the method has no path that returns false.
			if ( !this.isInit ) {
				this.urlPath 			= urlPath;
				this.resourceLoadType 	= resourceLoadType;
				this.mono				= mono;
				this.completeDownloadFunc = completeDownloadFunc;
				
	            this.bundleList = new List<Dictionary<string, FLAssetBundleInfo>>();
				
				// Nine dictionaries, one per asset type slot, matching the indexing used by every
				// lookup.
				for ( int i = 0; i < 9; i++ ) {
					this.bundleList.Add( new Dictionary<string, FLAssetBundleInfo>() );
				}
				
				this.isInit = true;

			}
			return true;
		}
		
		/// <summary>
		/// Dependencies listed in includedAssetBundle are unloaded first, recursively, even when
		/// this entry only has its count lowered. With a count above 1 the entry is released once
		/// and stays cached. At 1 or below, UnLoadAsset runs, and the entry is removed only if that
		/// succeeds, so a protected entry stays registered unless isForce is set. An unknown key
		/// does nothing.
		/// </summary>
		public void UnLoad( FL_ASSET_TYPE assetType, string keyName,bool isForce = false ) {
			if ( this.bundleList[(int)assetType].ContainsKey( keyName ) ) {
				FLAssetBundleInfo info = this.bundleList[(int)assetType][keyName];
				
				if ( info.includedAssetBundle != null ) {
					for ( int j = 0; j < info.includedAssetBundle.Count; j++ )
					{
						IncludedAssetBundle iab = info.includedAssetBundle[j];
						
						this.UnLoad(iab.assetType, iab.key,isForce);
					}
				}
				
				if ( info.ReferenceCount > 1 ) {
					info.ReleaseCnt();
				}
				else{
					if ( this.UnLoadAsset( info,isForce ) ) {
						this.bundleList[(int)assetType].Remove( keyName );
					}						
				}
			}
		}

		/// <summary>
		/// Frees only the bundle's file data, through Unload(false), for this entry and its listed
		/// dependencies. Loaded objects stay alive and every entry stays registered. Does nothing
		/// when the entry holds no bundle.
		/// </summary>
		public void ReleaseMemory( FLAssetBundleInfo info,bool isForce = false ) {
			if ( info.assetBundle != null ) {
				this.ReleaseAssetMemoryWithDependency( info, isForce );
			}
		}
		
		void ReleaseAssetMemoryWithDependency(FLAssetBundleInfo info,bool isForce = false)
		{
			if ( info == null )
			{
				return;
			}
			
			if ( info.includedAssetBundle != null )
			{
				for ( int j = 0; j < info.includedAssetBundle.Count; j++ )
				{
					IncludedAssetBundle iab = info.includedAssetBundle[j];
					
					// Dependency keys must be registered here: the dictionary indexer throws
					// KeyNotFoundException for a missing key, unlike the ContainsKey check used in
					// UnLoad.
					FLAssetBundleInfo iabInfo = this.bundleList[(int)iab.assetType][iab.key];
					this.ReleaseAssetMemory(iabInfo,isForce);
				}
			}
			
			this.ReleaseAssetMemory(info,isForce);
		}
		
		void ReleaseAssetMemory(FLAssetBundleInfo info,bool isForce = false)
		{
			if ( info.assetBundle != null ) {
				// IsProtectedReleaseInAsset blocks this release unless isForce is true.
				if ( isForce || !info.IsProtectedReleaseInAsset ) {
					info.assetBundle.Unload( false );
				}
			}
		}

		/// <summary>
		/// Overload keyed by the entry's own type and name; a null entry is ignored.
		/// </summary>
		public void UnLoad( FLAssetBundleInfo info,bool isForce = false ) {
			if ( info != null ) {
				this.UnLoad(info.assetType,info.name,isForce);
			}
		}
		
		/// <summary>
		/// Returns false only when the entry is protected and isForce is false; otherwise it clears
		/// the entry's references and returns true. A bundle is unloaded with Unload(true), which
		/// also destroys the objects loaded from it.
		/// </summary>
		bool UnLoadAsset( FLAssetBundleInfo info, bool isForce = false ) {
			if ( !isForce && info.IsProtectedUnloadInAsset ) {
				return false;
			}
			
			if ( info.assetBundle != null ) {
				info.assetBundle.Unload( true );
				info.assetBundle = null;
			}
			else if ( info.asset != null && this.resourceLoadType != FL_RESOURCE_LOAD_TYPE.RESOURCE ) {
				info.asset = null;
			}
			
			// In Resources mode, non-FBX, non-prefab assets are freed explicitly with
			// Resources.UnloadAsset. FBX and prefab assets only lose the reference in the step
			// after this.
			if ( info.asset != null && this.resourceLoadType == FL_RESOURCE_LOAD_TYPE.RESOURCE && info.assetType != FL_ASSET_TYPE.FBX && info.assetType != FL_ASSET_TYPE.PREFAB ) {
				Resources.UnloadAsset( info.asset );
				info.asset = null;
			}
			
			if ( info.asset != null ) {
				info.asset = null;
			}
			
			return true;
		}
		
		/// <summary>
		/// Forces every entry out regardless of protection flags or reference counts, and empties
		/// each dictionary while keeping all nine slots.
		/// </summary>
		public void UnLoadAll() {
			if ( this.bundleList != null ) {
				foreach( Dictionary<string,FLAssetBundleInfo> li2 in this.bundleList) {
					foreach( FLAssetBundleInfo li in li2.Values) {
						this.UnLoadAsset( li,true);			
					}
					
					li2.Clear();
				}
			}
			
			// References dropped in Resources mode are only reclaimed once Unity collects unused
			// assets.
			if ( this.resourceLoadType == FL_RESOURCE_LOAD_TYPE.RESOURCE ) {
				Resources.UnloadUnusedAssets();
			}
		}
		
		//------------------------------------------------------------------------------------------
		//
		// middle function
		//
		//------------------------------------------------------------------------------------------

		public bool AddBundleList( FL_ASSET_TYPE assetType, string keyName, AssetBundle assetBundle ) {
			// A key already present for this type returns false and leaves the cached entry
			// untouched, so a second add under the same name never replaces the first.
			if (this.bundleList[(int)assetType].ContainsKey(keyName)) {
				return false;
			}

			// Texture entries are stored without becoming LastDownlaodAsset. For example, adding
			// material "b" and then texture "a" leaves LastDownlaodAsset on "b".
			if ( assetType == FL_ASSET_TYPE.TEXTURE ) {
				FLAssetBundleInfo info = new FLAssetBundleInfo( assetType, keyName, assetBundle );
				
				this.bundleList[(int)assetType].Add( keyName, info );
			}
			else {
				this.lastDownlaodAsset = new FLAssetBundleInfo( assetType, keyName, assetBundle );
				this.bundleList[(int)assetType].Add( keyName, this.lastDownlaodAsset );
			}
			
			return true;
		}
		
		/// <summary>
		/// Same rules as the bundle overload, for an asset held without a bundle.
		/// </summary>
		public bool AddBundleList( FL_ASSET_TYPE assetType, string keyName, UnityEngine.Object asset ) {
			if ( this.bundleList[(int)assetType].ContainsKey(keyName) ) {
				return false;
			}
			
			if ( assetType == FL_ASSET_TYPE.TEXTURE ) {
				FLAssetBundleInfo info = new FLAssetBundleInfo( assetType, keyName, asset );
				
				this.bundleList[(int)assetType].Add( keyName, info );
			}
			else {
				this.lastDownlaodAsset = new FLAssetBundleInfo( assetType, keyName, asset );
				this.bundleList[(int)assetType].Add( keyName, this.lastDownlaodAsset );
			}
			
			return true;
		}
		
		/// <summary>
		/// Stores a prebuilt entry under keyName, taking the dictionary slot from info.assetType.
		/// UnLoad(FLAssetBundleInfo) looks entries up by info.name, so an entry stored under a
		/// different key is only reachable through the key-based overloads.
		/// </summary>
		public bool AddBundleList( string keyName, FLAssetBundleInfo info ) {
			if ( this.bundleList[(int)info.assetType].ContainsKey(keyName) ) {
				return false;
			}
			
			if ( info.assetType == FL_ASSET_TYPE.TEXTURE ) {
				FLAssetBundleInfo _info = info;
				
				this.bundleList[(int)info.assetType].Add( keyName, _info );
			}
			else {
				this.lastDownlaodAsset = info;
				this.bundleList[(int)info.assetType].Add( keyName, this.lastDownlaodAsset );
			}
			
			return true;
		}
		
		/// <summary>
		/// Returns null for an unknown key rather than throwing.
		/// </summary>
		public FLAssetBundleInfo GetAssetBunlde( FL_ASSET_TYPE assetType, string keyName ) {
			if ( this.bundleList[(int)assetType].ContainsKey( keyName ) ) {
				return this.bundleList[(int)assetType][keyName];
			}
			
			return null;
		}
		
		public bool checkAssetBundle( FL_ASSET_TYPE assetType, string keyName ) {
			if ( this.bundleList[(int)assetType].ContainsKey(keyName) ) {
				return true;
			}
			
			return false;
		}
		
		
		//------------------------------------------------------------------------------------------
		//
		// Load
		//
		//------------------------------------------------------------------------------------------
		
		// Load single resource
		public delegate void DelegateResultFunc(string err, FLAssetBundleInfo asset );
		/// <summary>
		/// Every Load overload runs on the MonoBehaviour given to Initialize, so calling one before
		/// Initialize throws NullReferenceException.
		/// </summary>
		public void Load( FL_ASSET_TYPE assetType, string path, string name, DelegateResultFunc func) {
			this.mono.StartCoroutine( FLResourceLoad.Load( this, this.resourceLoadType, assetType, path, name, func) );
		}
		
		// Load with dependency resources
		public delegate void DelegateResultListFunc(string err, List<FLAssetBundleInfo> assetList );
		public void Load( FL_ASSET_TYPE assetType, string path, List<string> name, DelegateResultListFunc func) {
			this.mono.StartCoroutine( FLResourceLoad.Load( this, this.resourceLoadType, assetType, path, name, func) );
		}
		
		/// <summary>
		/// Coroutine form for callers that yield on it. It waits for the load, then reports any
		/// text in the shared error field to Bugsnag together with the requested name.
		/// </summary>
		public IEnumerator Load( FL_ASSET_TYPE assetType, string path, string name) {
			yield return this.mono.StartCoroutine( FLResourceLoad.Load( this, this.resourceLoadType, assetType, path, name, (DelegateResultFunc)null) );

			if ( !string.IsNullOrEmpty( this.error ) ) {
				string strNotify = string.Format( "FLResourceMgr.Load : ( {0} )  //  Error : {1}", name, error );
				Bugsnag.Notify(new System.Exception(strNotify));
			}
		}
		
		/// <summary>
		/// Waits for the list load without a callback and, unlike the single-name form, reports
		/// nothing.
		/// </summary>
		public IEnumerator Load( FL_ASSET_TYPE assetType, string path, List<string> name) {
			yield return this.mono.StartCoroutine( FLResourceLoad.Load( this, this.resourceLoadType, assetType, path, name, (DelegateResultListFunc)null) );
		}
		

		
		#region Temp
		//------------------------------------------------------------------------------------------
		//
		// Temp
		//
		//------------------------------------------------------------------------------------------
		
		public IEnumerator Download( FL_ASSET_TYPE assetType, string keyName, string path, string fileName, bool isScene ) {
			// An already registered key skips the download; the coroutine still yields one frame
			// before it ends.
			if ( this.checkAssetBundle( assetType, keyName ) ) {
				yield return null;
				yield break;
			}
			
			WWW download = null;
			
			// Example: path "bundles" and fileName "hero" give "bundles/hero". No root prefix is
			// added here, unlike in DownloadAssetBundle.
			string fullPath = string.Format( "{0}/{1}", path, fileName );
			
			download = new WWW( fullPath );

			yield return download;
			
			if ( !string.IsNullOrEmpty( download.error ) ) {
				// The file name is appended so the failing file can be identified, for example
				// "<WWW error> : hero".
				this.error = download.error + " : " + fileName;
				download.Dispose();
				
				yield break;
			}
			
			AssetBundle assetBundle = download.assetBundle;
			
			if ( assetBundle != null ) {
				// Scene bundles are registered without checking mainAsset. Other bundles must
				// expose a main asset, or they are unloaded and reported as ERROR_MSG_DOWNLOAD.
				if ( isScene ) {
					this.AddBundleList( assetType, keyName, assetBundle );

					download.Dispose();
					download = null;
				}
				else {
					UnityEngine.Object go = assetBundle.mainAsset;

					if ( go != null ) {
						this.AddBundleList( assetType, keyName, assetBundle );

						if ( download != null ) {
							download.Dispose();
							download = null;
						}
					}
					else {
						this.error = ERROR_MSG_DOWNLOAD;
						assetBundle.Unload( true );
						download.Dispose();
						download = null;
					}
				}
			}
			else {
				// WWW reported no error, but the data did not load as an asset bundle.
				this.error = ERROR_MSG_DOWNLOAD;
			}
		}
		#endregion
		
		/// <summary>
		/// Same flow as Download, but the URL is rooted at rootPath(). When dependencyData is
		/// given, the new entry also records the bundles it depends on, so that UnLoad and
		/// ReleaseMemory can follow them.
		/// </summary>
		public IEnumerator DownloadAssetBundle( FL_ASSET_TYPE assetType, string keyName, string path, string fileName, bool isScene, ABTool_LightResourceInfoData dependencyData = null ) {
			if ( this.checkAssetBundle( assetType, keyName ) ) {
				yield return null;
				yield break;
			}
			
			WWW download = null;
			
			string fullPath = string.Format( "{0}/{1}/{2}", rootPath(), path, fileName );
			
			download = new WWW( fullPath );
			
			yield return download;
			
			if ( !string.IsNullOrEmpty( download.error ) ) {
				this.error = download.error + " : " + fileName;
				
				yield break;
			}
			
			AssetBundle assetBundle = download.assetBundle;
			
			if ( assetBundle != null ) {
				if ( isScene ) {
					this.AddBundleList( assetType, keyName, assetBundle );

					download.Dispose();
					download = null;
				}
				else {
					UnityEngine.Object go = assetBundle.mainAsset;

					if ( go != null ) {
						this.AddBundleList( assetType, keyName, assetBundle );
						
						if ( dependencyData != null ) {
							// The lookup finds an entry whether AddBundleList just added it or
							// another coroutine registered the same key during the download.
							FLAssetBundleInfo info = this.GetAssetBunlde( assetType, keyName );
							
							// Every objData element except the last becomes a dependency. With a
							// Count of 3, elements 0 and 1 are added and element 2 is not.
							for ( int i = 0; i < dependencyData.objData.Count - 1; i++ )
							{
								string childKeyName = dependencyData.objData[i].name;
								
								// The child's key is its objData name, and its type comes from
								// ConvertToolFileTypeToAssetType. UnLoad recursion therefore looks
								// it up in that type's dictionary.
								IncludedAssetBundle iab = new IncludedAssetBundle( childKeyName, FLResourceLoad.ConvertToolFileTypeToAssetType( dependencyData.objData[i].fileType ) );
								
								// Passed by ref, so addMember can assign the entry's list field
								// itself.
								iab.addMember( ref info.includedAssetBundle );
							}
						}

						if ( download != null ) {
							download.Dispose();
							download = null;
						}
					}
					else {
						this.error = ERROR_MSG_DOWNLOAD;
						assetBundle.Unload( true );
						download.Dispose();
						download = null;
					}
				}
			}
			else {
				this.error = ERROR_MSG_DOWNLOAD;
			}
		}
		
		public string rootPath(){
			string path  = Application.dataPath.Replace("/Assets","");
			string rootPath = string.Format( "file://{0}/{1}/{2}", path, "AssetBundle", ComNGCApp.root.platform.ToString() );
			path  = Application.persistentDataPath;
			rootPath = string.Format( "file://{0}/{1}", path, "AssetBundle" );
			
			return rootPath;
		}

		//------------------------------------------------------------------------------------------
		//
		// Complete Download Function
		//
		//------------------------------------------------------------------------------------------
		public void CompleteDownloadAsset(FLAssetBundleInfo asset) {
			if ( this.completeDownloadFunc != null ) {
				this.completeDownloadFunc( asset );	
			}
		}
		
	}
}
