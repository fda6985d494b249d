using UnityEngine;
using System.Collections.Generic;

namespace SolriRel
{
	/// <summary>
	/// FLResourceMgr 가 키 이름별로 보관하는 로드된 리소스 하나.
	/// 에셋번들로 받았으면 assetBundle 과 그 mainAsset 을, Resources 로 읽었으면 asset 만 가진다.
	/// 같은 리소스를 다시 요청하면 참조 카운트가 늘고, UnLoad 는 카운트가 1 이 될 때까지 줄이기만 한다.
	/// </summary>
	public class FLAssetBundleInfo {
		
		public string			name;
		public FL_ASSET_TYPE	assetType;
		
		public AssetBundle		assetBundle;
		public Object			asset;
		
		// 이 번들과 함께 로드된 의존 번들 (없으면 null)
		public List<IncludedAssetBundle>	includedAssetBundle;
		
		private int		referenceCount = 1;
		
		private bool	isProtectedReleaseInAsset = false;	// true 이면 ReleaseMemory 에서 번들을 내리지 않는다.
		private bool	isProtectedUnloadInAsset = false;	// true 이면 강제가 아닌 UnLoad 에서 지우지 않는다.
		
		public FLAssetBundleInfo( FL_ASSET_TYPE assetType, string name, AssetBundle assetBundle ) {
			this.assetType		= assetType;
			this.name			= name;
			this.assetBundle	= assetBundle;
			
			// 씬 번들은 mainAsset 이 없다. 그 외에는 번들의 메모리를 내린 뒤에도 쓸 수 있도록 mainAsset 을 잡아둔다.
			if ( assetBundle != null && assetType != FL_ASSET_TYPE.SCENE && assetType != FL_ASSET_TYPE.SCENE_ASYNC ) {
				this.asset = assetBundle.mainAsset;
			}
		}
		
		public FLAssetBundleInfo( FL_ASSET_TYPE assetType, string name, Object asset ) {
			this.assetType	= assetType;
			this.name		= name;
			this.asset		= asset;
		}
		
		public int ReferenceCount {
			get {
				return referenceCount;
			}
		}
		
		public bool IsProtectedReleaseInAsset {
			get { return isProtectedReleaseInAsset; }
			set { isProtectedReleaseInAsset = value; }
		}
		
		public bool IsProtectedUnloadInAsset {
			get { return isProtectedUnloadInAsset; }
			set { isProtectedUnloadInAsset = value; }
		}
		
		/// <summary>
		/// 로드된 오브젝트 (프리팹, 텍스쳐, 오디오클립 ...). 없으면 null.
		/// </summary>
		public Object GetRef() {
			return asset;
		}
		
		// 이미 로드된 리소스를 다시 요청했을 때
		public void AddRefCnt() {
			referenceCount++;
		}
		
		public void ReleaseCnt() {
			if ( referenceCount > 0 ) {
				referenceCount--;
			}
		}
	}
}
