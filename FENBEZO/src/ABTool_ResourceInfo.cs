/*
 * Holds the serializable list of ABTool_ResourceInfoData and searches it in list order, returning
 * the first match. findTreeRootDataFromInfo and findDataByResType filter by type and by
 * searchForDataByRootGUID, while findIndexFromInfo filters by type and by the guid of any object
 * in objData. release leaves data null, so it must come last: any lookup afterwards throws.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ABTool_ResourceInfo {
	/////////////////////////////////////////////////////////////////////////////////
	#region 변수
	//리소스 자료구조
	public List<ABTool_ResourceInfoData> data = new List<ABTool_ResourceInfoData>();
	#endregion
	/////////////////////////////////////////////////////////////////////////////////

	#region 초기화/해제 처리
	//생성자. 리소스 정보 객체를 생성한다.
	public ABTool_ResourceInfo() {

	}

	//리소스 정보를 릴리즈한다.
	public void release() {
		if( data != null ) {
			for( int ii = 0; ii < data.Count; ++ii ) {
				if ( data[ii] != null ) {
					data[ii].release();
				}
			}
			
			data.Clear();
		}
		
		// Nulling the list makes release final; a second release call is harmless because of the
		// null check above.
		data = null;
	}
	#endregion

	#region 구조 인터페이스
	//트리에 붙어있는 트리 데이터를 가져온다.
	public ABTool_TreeRootData findTreeRootDataFromInfo( AssetBundleResToolDefine.RESOURCE_TYPE resType_, string guid_ ) {
		ABTool_ResourceInfoData resData = null;
		foreach( ABTool_ResourceInfoData data in this.data ) {
			if ( resType_ != data.resType ) continue;

			//인포 데이터를 찾아온다.
			if ( !data.searchForDataByRootGUID( guid_ ) ) continue;

			resData = data;

			break;
		}

		// Null when no entry of resType_ passed the root check.
		if ( resData == null ) return null;
		
		return resData.DefaultTreeRootData;
	}

	//GUID를 이용하여 리소스 데이터의 인덱스를 찾아온다.
	public int findIndexFromInfo( AssetBundleResToolDefine.RESOURCE_TYPE resType_, string guid_ ) {
		int idx = -1;
		// Returns the position in the whole list, not among entries of that type: for [A, B, A
		// holding guid_], searching A gives 2; -1 when none matches.
		for( int ii = 0; ii < this.data.Count; ++ii ) {
			//리소스 타입이 다르면 찾아볼 필요가 없다.
			if ( resType_ != data[ii].resType ) continue;

			//해당 리소스 리스트에서 일치하는 GUID를 찾아본다.
			foreach( ABTool_ObjectData objData in data[ii].objData ) {
				if ( objData.guid == guid_ ) {
					//찾았음
					idx = ii;
					// This break leaves only the inner foreach; the idx check below ends the outer
					// loop.
					break;
				}
			}

			//찾았는지 여부 판단.
			if ( idx != -1 ) break;
		}
		
		return idx;
	}

	//리소스 타입에 의한 리소스 데이터를 찾아온다.
	public ABTool_ResourceInfoData findDataByResType( AssetBundleResToolDefine.RESOURCE_TYPE resType_, string guid_ ) {
		// Same search as findTreeRootDataFromInfo, but returns the matched entry itself (or null)
		// instead of its DefaultTreeRootData.
		ABTool_ResourceInfoData data = null;
		foreach ( ABTool_ResourceInfoData _data in this.data ) {
			if ( _data.resType != resType_ ) continue;
			
			//리소스 정보에서 해당 guid가 루트 인지를 검색한다.
			if ( !_data.searchForDataByRootGUID( guid_ ) ) continue;

			//찾았음
			data = _data;

			break;
		}

		return data;
	}
	#endregion
}
