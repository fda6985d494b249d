using System.Collections.Generic;

namespace SolriRel
{
	/// <summary>
	/// 에셋번들이 의존하는(함께 로드된) 다른 에셋번들 하나.
	/// FLResourceMgr.UnLoad 는 이 목록을 따라 assetType, key 로 포함된 번들을 함께 언로드한다.
	/// </summary>
	public class IncludedAssetBundle {
		
		public string			key;
		public FL_ASSET_TYPE	assetType;
		
		public IncludedAssetBundle( string key, FL_ASSET_TYPE assetType ) {
			this.key		= key;
			this.assetType	= assetType;
		}
		
		/// <summary>
		/// 목록에 자신을 추가한다. 목록이 없으면 만들고, 같은 key, assetType 이 이미 있으면 추가하지 않는다.
		/// </summary>
		public void addMember( ref List<IncludedAssetBundle> list ) {
			if ( list == null ) {
				list = new List<IncludedAssetBundle>();
			}
			
			for ( int i = 0; i < list.Count; i++ ) {
				if ( list[i].assetType == this.assetType && list[i].key == this.key ) {
					return;
				}
			}
			
			list.Add( this );
		}
	}
}
