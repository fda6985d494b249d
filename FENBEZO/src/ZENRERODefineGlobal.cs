/*
 * Static definitions for video playback and web conversion. GET_VIDEO_FILENAME maps a VIDEO value
 * to a local file name. MAKE_VIDEO_PATH puts that name under an AssetBundle folder, inside the
 * part of the persistent data path that starts at its Android segment.
 */
using System;
using UnityEngine;

public static class DefineVideo
{
	public enum TYPE
	{
		WEB = 0,
		LOCAL,
		BY_DATA,
	}

	public enum VIDEO
	{
		TUTORIAL_START,
		TUTORIAL_END,
		STORY_ENDING_START,
		STORY_ENDING_END,
		END,
	}
	public const string TUTORIAL_START_WEB		= "";
	public const string TUTORIAL_END_WEB		= "";

	public const string TUTORIAL_START_LOCAL	= "Movie_Opening_01_Start.mp4";
	public const string TUTORIAL_END_LOCAL		= "Movie_Opening_01_End.mp4";
	public const string STORY_ENDING_START_LOCAL= "Movie_Ending_01_Start.mp4";
	public const string STORY_ENDING_END_LOCAL	= "Movie_Ending_01_End.mp4";


	/// <summary>
	/// Takes an int, so END or any unmatched value returns an empty name.
	/// </summary>
	public static string GET_VIDEO_FILENAME(int videoEnum)
	{
		string fileName = string.Empty;
		switch( videoEnum )
		{
		case (int)VIDEO.TUTORIAL_START:
			fileName = TUTORIAL_START_LOCAL;
			break;
		case (int)VIDEO.TUTORIAL_END:
			fileName = TUTORIAL_END_LOCAL;
			break;
		case (int)VIDEO.STORY_ENDING_START:
			fileName = STORY_ENDING_START_LOCAL;
			break;
		case (int)VIDEO.STORY_ENDING_END:
			fileName = STORY_ENDING_END_LOCAL;
			break;
		}

		return fileName;
	}

	public static string MAKE_VIDEO_PATH(VIDEO videoEnum)
	{
		return MAKE_VIDEO_PATH( GET_VIDEO_FILENAME( (int)videoEnum ) );
	}

	/// <summary>
	/// Keeps every path segment from the first "Android" onward. For example,
	/// "/storage/emulated/0/Android/data/pkg/files" gives
	/// "/Android/data/pkg/files/AssetBundle/name.mp4". With no Android segment, the result is
	/// "/AssetBundle/name.mp4".
	/// </summary>
	public static string MAKE_VIDEO_PATH(string fileName)
	{
		string path = string.Empty;

		string PersistentDataPath = string.Empty;
		PersistentDataPath = Application.persistentDataPath;
		char[] tokens = new char[] { '/' };
		string[] tokenList = PersistentDataPath.Split( tokens );
		
		string convertedPath = string.Empty;
		bool	isFind = false;
		for( int i = 0; i < tokenList.Length; ++i )
		{
			if( tokenList[i].Equals( "Android" ) )
			{
				isFind = true;
			}
				
			if( isFind )
			{
				convertedPath = string.Format("{0}/{1}", convertedPath, tokenList[i] );
			}
		}

		path = string.Format( "{0}/AssetBundle/{1}", convertedPath, fileName);		

		return path;
	}
}



public static class DefineWebConvert
{
	public enum SKILL_TYPE
	{
		ACTIVE = 1,
		BUFF,
	}

	public static int			OPTION_INTERVAL = 0;
}
