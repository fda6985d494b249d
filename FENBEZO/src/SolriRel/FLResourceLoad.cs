using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace SolriRel
{
	/// <summary>
	/// FLResourceMgr.Load 의 실제 로드 코루틴.
	/// 
	/// 	ASSET_BUNDLE : {rootPath}/{path}/{name}{확장자}.unity3d 를 받는다. path 가 이미 주소("file://...")이면 rootPath 를 붙이지 않고,
	/// 				   name 이 ".unity3d" 로 끝나면 파일명 그대로 쓴다 (ABTool 카테고리 파일).
	/// 				   의존성 사용 중이면 카테고리 파일에서 name 의 의존 번들 목록을 찾아 먼저 받고, 루트 번들에 IncludedAssetBundle 로 기록한다.
	/// 	RESOURCE, EDITOR : Resources 폴더의 {path}{name} 을 읽는다. (EDITOR 도 여기서는 Resources 로 읽는다)
	/// 	SCENE, SCENE_ASYNC : 씬 번들(또는 빌드에 포함된 씬)을 받은 뒤 Application.LoadLevel(Async) 로 씬을 연다.
	/// 
	/// 이미 로드된 이름은 다시 받지 않고 참조 카운트만 올린다. 실패는 FLResourceMgr.error 에 남긴다 (시작할 때 비운다).
	/// </summary>
	public static class FLResourceLoad {
		
		// Load single resource
		public static IEnumerator Load( FLResourceMgr mgr, FL_RESOURCE_LOAD_TYPE loadType, FL_ASSET_TYPE assetType, string path, string name, FLResourceMgr.DelegateResultFunc func ) {
			mgr.error = null;
			
			yield return mgr.Mono.StartCoroutine( LoadOne( mgr, loadType, assetType, path, name ) );
			
			if ( func != null ) {
				if ( string.IsNullOrEmpty( mgr.error ) ) {
					func( null, mgr.GetAssetBunlde( assetType, name ) );
				}
				else {
					func( mgr.error, null );
				}
			}
		}
		
		// Load with dependency resources
		public static IEnumerator Load( FLResourceMgr mgr, FL_RESOURCE_LOAD_TYPE loadType, FL_ASSET_TYPE assetType, string path, List<string> name, FLResourceMgr.DelegateResultListFunc func ) {
			mgr.error = null;
			
			List<FLAssetBundleInfo> assetList = new List<FLAssetBundleInfo>();
			
			if ( name != null ) {
				for ( int i = 0; i < name.Count; i++ ) {
					yield return mgr.Mono.StartCoroutine( LoadOne( mgr, loadType, assetType, path, name[i] ) );
					
					if ( !string.IsNullOrEmpty( mgr.error ) ) {
						break;
					}
					
					FLAssetBundleInfo info = mgr.GetAssetBunlde( assetType, name[i] );
					if ( info != null ) {
						assetList.Add( info );
					}
				}
			}
			
			if ( func != null ) {
				func( mgr.error, assetList );
			}
		}
		
		/// <summary>
		/// ABTool 의 파일 종류를 로드용 에셋 종류로 바꾼다.
		/// </summary>
		public static FL_ASSET_TYPE ConvertToolFileTypeToAssetType( AssetBundleResToolDefine.FILE_TYPE fileType ) {
			switch ( fileType ) {
			case AssetBundleResToolDefine.FILE_TYPE.TEXTURE		: return FL_ASSET_TYPE.TEXTURE;
			case AssetBundleResToolDefine.FILE_TYPE.FBX			: return FL_ASSET_TYPE.FBX;
			case AssetBundleResToolDefine.FILE_TYPE.ANIMATION	: return FL_ASSET_TYPE.ANIMATION_CLIP;
			case AssetBundleResToolDefine.FILE_TYPE.SOUND		: return FL_ASSET_TYPE.AUDIO_CLIP;
			case AssetBundleResToolDefine.FILE_TYPE.MATERIAL	: return FL_ASSET_TYPE.MATERIAL;
			case AssetBundleResToolDefine.FILE_TYPE.SCENE		: return FL_ASSET_TYPE.SCENE;
			}
			
			// GAMEOBJECT, PREFAB, UI_FONT, UI_ATLAS, UI_ROOT, MAP_ROOT, LAYOUT, NGUI, OBJECT ... 은 프리팹으로 묶인다.
			return FL_ASSET_TYPE.PREFAB;
		}
		
		//------------------------------------------------------------------------------------------
		//
		// 내부
		//
		//------------------------------------------------------------------------------------------
		
		static IEnumerator LoadOne( FLResourceMgr mgr, FL_RESOURCE_LOAD_TYPE loadType, FL_ASSET_TYPE assetType, string path, string name ) {
			if ( string.IsNullOrEmpty( name ) ) {
				mgr.error = FLResourceMgr.ERROR_MSG_NOT_FOUND_RESOURCE_NAME;
				yield break;
			}
			
			bool isScene = ( assetType == FL_ASSET_TYPE.SCENE || assetType == FL_ASSET_TYPE.SCENE_ASYNC );
			
			// 이미 로드된 리소스 : 참조 카운트만 올린다.
			FLAssetBundleInfo loaded = mgr.GetAssetBunlde( assetType, name );
			if ( loaded != null ) {
				AddRef( mgr, loaded );
				mgr.LastDownlaodAsset = loaded;
			}
			else if ( loadType == FL_RESOURCE_LOAD_TYPE.ASSET_BUNDLE ) {
				yield return mgr.Mono.StartCoroutine( LoadAssetBundle( mgr, assetType, path, name, isScene ) );
			}
			else if ( isScene ) {
				// 씬은 Resources 에 들어가지 않는다. 빌드에 포함된 씬을 이름으로 연다.
				mgr.AddBundleList( assetType, name, (Object)null );
			}
			else {
				Object asset = Resources.Load( CombineResourcePath( path, name ) );
				if ( asset == null ) {
					mgr.error = FLResourceMgr.ERROR_MSG_NOT_FOUND_RESOURCE_NAME + name;
					yield break;
				}
				
				mgr.AddBundleList( assetType, name, asset );
			}
			
			if ( !string.IsNullOrEmpty( mgr.error ) ) {
				if ( isScene ) {
					mgr.error = FLResourceMgr.ERROR_MSG_SCENE + name + " : " + mgr.error;
				}
				yield break;
			}
			
			if ( isScene ) {
				yield return mgr.Mono.StartCoroutine( OpenScene( mgr, assetType, name ) );
			}
		}
		
		// 루트 번들과 그 의존 번들을 받는다.
		static IEnumerator LoadAssetBundle( FLResourceMgr mgr, FL_ASSET_TYPE assetType, string path, string name, bool isScene ) {
			// 카테고리 파일 자신이나 주소가 통째로 온 경우 : 주어진 경로 그대로
			if ( mgr.IsDownloadingABCategoryFile || IsUrl( path ) ) {
				yield return mgr.Mono.StartCoroutine( mgr.Download( assetType, name, TrimPath( path ), GetBundleFileName( assetType, name ), isScene ) );
				yield break;
			}
			
			ABTool_LightResourceInfoData dependencyData = null;
			if ( !isScene && mgr.IsUsingDependency && mgr.ABCategoryFile != null ) {
				dependencyData = FindDependencyData( mgr.ABCategoryFile, name );
			}
			
			string fileName = GetBundleFileName( assetType, name );
			
			if ( dependencyData != null && dependencyData.objData.Count > 0 ) {
				string depFolder = GetDependencyFolder( mgr.ABCategoryFile.resType );
				
				// 마지막이 루트, 그 앞은 의존 순서대로
				for ( int i = 0; i < dependencyData.objData.Count - 1; i++ ) {
					ABTool_ObjectData obj = dependencyData.objData[i];
					FL_ASSET_TYPE depType = ConvertToolFileTypeToAssetType( obj.fileType );
					
					FLAssetBundleInfo depInfo = mgr.GetAssetBunlde( depType, obj.name );
					if ( depInfo != null ) {
						AddRef( mgr, depInfo );
						continue;
					}
					
					string depPath = string.Format( "{0}/{1}", depFolder, obj.FilePath );
					yield return mgr.Mono.StartCoroutine( mgr.DownloadAssetBundle( depType, obj.name, depPath, obj.fileName + DefineSystem.EXPORT_EXT_FILE_NAME, false ) );
					
					if ( !string.IsNullOrEmpty( mgr.error ) ) {
						yield break;
					}
				}
				
				ABTool_ObjectData rootObj = dependencyData.objData[dependencyData.objData.Count - 1];
				if ( !string.IsNullOrEmpty( rootObj.fileName ) ) {
					fileName = rootObj.fileName + DefineSystem.EXPORT_EXT_FILE_NAME;
				}
			}
			else {
				dependencyData = null;
			}
			
			yield return mgr.Mono.StartCoroutine( mgr.DownloadAssetBundle( assetType, name, TrimPath( path ), fileName, isScene, dependencyData ) );
		}
		
		// 씬 열기 : LoadLevel 은 프레임 끝에 바뀌므로 바뀔 때까지 기다린다.
		static IEnumerator OpenScene( FLResourceMgr mgr, FL_ASSET_TYPE assetType, string name ) {
			string sceneName = name;
			if ( sceneName.EndsWith( FLResourceMgr.EXT_NAME_SCENE ) ) {
				sceneName = sceneName.Substring( 0, sceneName.Length - FLResourceMgr.EXT_NAME_SCENE.Length );
			}
			
			if ( assetType == FL_ASSET_TYPE.SCENE_ASYNC ) {
				mgr.Async = Application.LoadLevelAsync( sceneName );
				yield return mgr.Async;
			}
			else {
				Application.LoadLevel( sceneName );
				yield return null;
				
				while ( Application.isLoadingLevel ) {
					yield return null;
				}
			}
		}
		
		static void AddRef( FLResourceMgr mgr, FLAssetBundleInfo info ) {
			info.AddRefCnt();
			
			// 루트를 언로드하면 포함된 번들도 하나씩 언로드되므로 같이 올린다.
			if ( info.includedAssetBundle != null ) {
				for ( int i = 0; i < info.includedAssetBundle.Count; i++ ) {
					IncludedAssetBundle iab = info.includedAssetBundle[i];
					FLAssetBundleInfo iabInfo = mgr.GetAssetBunlde( iab.assetType, iab.key );
					if ( iabInfo != null ) {
						iabInfo.AddRefCnt();
					}
				}
			}
		}
		
		static ABTool_LightResourceInfoData FindDependencyData( ABTool_CategoryFile categoryFile, string key ) {
			if ( categoryFile.resInfo == null ) {
				return null;
			}
			
			if ( categoryFile.resDic == null ) {
				categoryFile.makeDictionary();
			}
			
			int index;
			if ( categoryFile.resDic.TryGetValue( key, out index ) ) {
				return categoryFile.resInfo.data[index];
			}
			
			return null;
		}
		
		// 의존 번들 폴더 : 맵 종류는 모두 "MAP" 폴더를 쓴다.
		static string GetDependencyFolder( AssetBundleResToolDefine.RESOURCE_TYPE resType ) {
			if ( AssetBundleResToolDefine.RESOURCE_MAP_TYPE( resType ) ) {
				return "MAP";
			}
			
			return resType.ToString();
		}
		
		static string GetBundleFileName( FL_ASSET_TYPE assetType, string name ) {
			if ( name.EndsWith( DefineSystem.EXPORT_EXT_FILE_NAME ) ) {
				return name;
			}
			
			string ext = GetExtName( assetType );
			if ( ext != null && !name.EndsWith( ext ) ) {
				return name + ext + DefineSystem.EXPORT_EXT_FILE_NAME;
			}
			
			return name + DefineSystem.EXPORT_EXT_FILE_NAME;
		}
		
		// 텍스쳐, 사운드처럼 원본 확장자가 하나로 정해지지 않은 종류는 null : {name}.unity3d
		static string GetExtName( FL_ASSET_TYPE assetType ) {
			switch ( assetType ) {
			case FL_ASSET_TYPE.SHADER			: return FLResourceMgr.EXT_NAME_SHADER;
			case FL_ASSET_TYPE.MATERIAL			: return FLResourceMgr.EXT_NAME_MATERIAL;
			case FL_ASSET_TYPE.ANIMATION_CLIP	: return FLResourceMgr.EXT_NAME_ANIMATION_CLIP;
			case FL_ASSET_TYPE.FBX				: return FLResourceMgr.EXT_NAME_FBX;
			case FL_ASSET_TYPE.PREFAB			: return FLResourceMgr.EXT_NAME_PREFAB;
			case FL_ASSET_TYPE.SCENE			: return FLResourceMgr.EXT_NAME_SCENE;
			case FL_ASSET_TYPE.SCENE_ASYNC		: return FLResourceMgr.EXT_NAME_SCENE;
			}
			
			return null;
		}
		
		static bool IsUrl( string path ) {
			return path != null && path.Contains( "://" );
		}
		
		static string TrimPath( string path ) {
			if ( string.IsNullOrEmpty( path ) ) {
				return string.Empty;
			}
			
			return path.TrimEnd( '/' );
		}
		
		// Resources.Load 경로 : "CHARACTER/" + "name" -> "CHARACTER/name"
		static string CombineResourcePath( string path, string name ) {
			string folder = TrimPath( path );
			if ( string.IsNullOrEmpty( folder ) ) {
				return name;
			}
			
			return folder + "/" + name;
		}
	}
}
