/*
 * Base class for a save-data object. Save asks the subclass to fill its fields, then writes this
 * object under the platform save root for the game named in FLSaveDataHelpMgr. Load hands the read
 * object to the subclass. FLSaveDataHelpMgr.Initialize must run first so that GameName is set.
 */
using System;

// セーブデータ用のヘルパー
namespace SolriRel
{
	[Serializable]
	public abstract class FLSaveDataBase
	{

		// セーブデータを設定するさいのコールバック
		protected abstract void OnSetSaveData( object arg );

		// ロードデータの処理を行うさいのコールバック
		protected abstract void OnProcessFromLoadData( object loadData );

		// セーブ
		public bool Save( string fileName , object arg , int tryCnt )
		{
			this.OnSetSaveData( arg );

			fileName = MyUtilSaveLoadData.GetSaveRootPathByPlatform( FLSaveDataHelpMgr.Instance.GameName ) + fileName;

            return MyUtilSaveLoadData.SaveDataToFile( fileName, this, tryCnt);
		}

		// ロード
		public bool Load( string fileName , int tryCnt )
		{
			bool ret = false;
			
			fileName = MyUtilSaveLoadData.GetSaveRootPathByPlatform( FLSaveDataHelpMgr.Instance.GameName ) + fileName;
			
			// A missing file or a null read both give false, and the subclass callback is then
			// skipped.
			if( MyUtilSaveLoadData.IsExistSaveDataFromFile( fileName ) )
			{
				object loadData = MyUtilSaveLoadData.LoadDataToFile( fileName , tryCnt );
				if( loadData != null )
				{
					this.OnProcessFromLoadData( loadData );
					ret = true;
				}
			}
			
			return ret;
		}
	}
}
