/*
 * Registry that ties a key name to a save-data object and derives its file name from the key and
 * the extension set in Initialize; Save and Load look the key up and delegate to that object.
 */
using System;
using System.Collections.Generic;

namespace SolriRel
{
	public class FLSaveDataEle
	{
		private string keyName;
		private FLSaveDataBase saveData;
		
		public FLSaveDataEle( string keyName , FLSaveDataBase saveData )
		{
			this.keyName	= keyName;
			this.saveData	= saveData;
		}
		
		public string KeyName
		{
			get{ return keyName; }
		}
		
		public FLSaveDataBase SaveData
		{
			get{ return saveData; }
		}
	}

	public class FLSaveDataHelpMgr
	{
		private static volatile FLSaveDataHelpMgr instance;
		private List<FLSaveDataEle> elementList = new List<FLSaveDataEle>();
		
		private string gameName;
		private string extFileName;
		
		private bool isInit;
		
		//constructor & destructor ------------------------------
		private FLSaveDataHelpMgr(){}
		
		//Public static
		public static FLSaveDataHelpMgr Instance
		{
			get
			{
				if( instance == null ) instance = new FLSaveDataHelpMgr();
				return instance;
			}
		}
		
		public string GameName
		{			
			get{ return gameName; }
		}
		
		// セーブデータ用のゲーム名・使用する拡張子を設定する
		public void Initialize( string gameName , string extFileName )
		{
			// NOTICE  拡張子に'.'は入らないでよい
			this.gameName		= gameName;
			this.extFileName	= extFileName;
			
			this.isInit	= true;
		}

		public void Add( string keyName , FLSaveDataBase saveData )
		{
			// Duplicates are not rejected; Save and Load use the first element with the key.
			elementList.Add( new FLSaveDataEle( keyName , saveData ) );
		}
		
		public bool Save( string keyName , object arg = null , int tryCnt = 1 )
		{
			foreach( FLSaveDataEle ele in elementList )
			{
				if( ele.KeyName == keyName )
				{
					return ele.SaveData.Save( this.GetFileName( keyName ) , arg , tryCnt );
				}
			}
			// An unregistered key is not an error, just false.
			return false;
		}
		
		public bool Load( string keyName, bool isDeleteWhenDiffData = true , int tryCnt = 1 )
		{
			foreach( FLSaveDataEle ele in elementList )
			{
				if( ele.KeyName == keyName )
				{
					if( !ele.SaveData.Load( this.GetFileName( keyName ) , tryCnt ) )
					{
                        string fullFileName = GetFileName(keyName);
                         // GetFileName gives only the name, e.g. key "player" with extension "sav"
                         // gives "player.sav"; the platform root is prefixed here the same way
                         // FLSaveDataBase does, so both point at the same file.
                         fullFileName = MyUtilSaveLoadData.GetSaveRootPathByPlatform(FLSaveDataHelpMgr.Instance.GameName) + fullFileName;
                        if (isDeleteWhenDiffData && MyUtilSaveLoadData.IsExistSaveDataFromFile(fullFileName))
                        {
                            // By default a file that exists but failed to load is deleted, so the
                            // next load finds no file.
                            MyUtilSaveLoadData.DeleteSaveDataFromFile(fullFileName);
                        }
						
						return false;
					}
					return true;
				}
			}
			return false;
		}

		public bool Contains( string keyName )
		{
			bool ret = false;
			
			for( int i = 0; i < elementList.Count; ++i )
			{
				// Null entries are skipped; a null keyName throws on the Equals call.
				if( elementList[ i ] == null ) continue;

				if( keyName.Equals( elementList[ i ].KeyName ) )
				{
					ret = true;
					break;
				}
			}
			
			return ret;
		}
		
		private string GetFileName( string keyName )
		{
			return (keyName + "." + extFileName );
		}

	}
}
