/*
 * Keeps a lighter, serializable list of ABTool_LightResourceInfoData, built one for one from a
 * full ABTool_ResourceInfo or from another light list. setData only appends, so calling it again
 * on a filled object adds the entries twice; call reset first to empty it. reset keeps the list
 * usable, while release nulls it, after which setData, getData and findIndexFromInfo throw.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ABTool_LightResourceInfo {
	/////////////////////////////////////////////////////////////////////////////////
	#region 변수
	public List<ABTool_LightResourceInfoData> data = new List<ABTool_LightResourceInfoData>();
	#endregion
	/////////////////////////////////////////////////////////////////////////////////
	#region 초기화/해제 처리
	//초기화
	public ABTool_LightResourceInfo() {

	}
	public ABTool_LightResourceInfo( ref ABTool_ResourceInfo resInfo_ ) {
		setData( ref resInfo_ );
	}
	public ABTool_LightResourceInfo( ref ABTool_LightResourceInfo resInfo_ ) {
		setData( ref resInfo_ );
	}

	//리셋
	public void reset() {
		// Unlike release, this expects a live list with no null items and leaves data ready for a
		// new setData.
		for( int ii = 0; ii < data.Count; ++ii ) {
			data[ii].release();
		}

		data.Clear();
	}

	//릴리즈
	public void release() {
		if ( data != null ) {
			for( int ii = 0; ii < data.Count; ++ii ) {
				if ( data[ii] != null ) {
					data[ii].release();
				}
			}
			
			data.Clear();
		}
		
		data = null;
	}
	#endregion
	/////////////////////////////////////////////////////////////////////////////////
	#region 인터페이스
	//리소스 정보에서 데이터를 가져온다.
	public void setData( ref ABTool_ResourceInfo resInfo_ ) {
		// Entries are converted in list order, so on an empty list the indexes here match those of
		// resInfo_.data.
		for( int ii = 0; ii < resInfo_.data.Count; ++ii ) {
			ABTool_LightResourceInfoData _data = new ABTool_LightResourceInfoData( resInfo_.data[ii] );

			data.Add( _data );
		}
	}

	public void setData( ref ABTool_LightResourceInfo resInfo_ ) {
		for( int ii = 0; ii < resInfo_.data.Count; ++ii ) {
			ABTool_LightResourceInfoData _data = new ABTool_LightResourceInfoData( resInfo_.data[ii] );

			data.Add( _data );
		}
	}

	//키에 의한 리소스 데이터를 획득한다.
	public ABTool_LightResourceInfoData getData( string key_ ) {
		ABTool_LightResourceInfoData tempData = null;
		foreach( ABTool_LightResourceInfoData _data in data ) {
			// Equals is called on key_, so a null key_ throws once the list has an entry; a null
			// entry key simply does not match.
			if ( !key_.Equals( _data.key )) continue;

			tempData = _data;

			break;
		}

		return tempData;
	}

	//GUID를 이용하여 리소스 데이터의 인덱스를 찾아온다.
	public int findIndexFromInfo( string guid_ ) {
		int idx = -1;
		// No type filter here: the first entry whose objData holds guid_ wins whatever its type,
		// and -1 means no entry has it.
		for( int ii = 0; ii < this.data.Count; ++ii ) {
			//해당 리소스 리스트에서 일치하는 GUID를 찾아본다.
			foreach( ABTool_ObjectData objData in data[ii].objData ) {
				if ( objData.guid == guid_ ) {
					//찾았음
					idx = ii;
					break;
				}
			}
			
			//찾았는지 여부 판단.
			if ( idx != -1 ) break;
		}
		
		return idx;
	}
	#endregion
	/////////////////////////////////////////////////////////////////////////////////
}
