/*
 * Holds one resource entry read from a comma-separated line of six fields: version, platform,
 * category, file name, size and CRC. toString writes the fields back in the same order the
 * constructor reads them, and urlPath joins platform, category and file name as a relative path.
 */
using System;
using UnityEngine;

[Serializable]
public class CDN_ResourceInfo 
{
	public int version;
	public string platform;
	public string category;
	public string fileName;
	public long size;
	public long crc;

	#region Constructor
	/// <summary>
	/// A line with fewer than six parts throws on indexing, and a non-numeric version, size or crc
	/// throws from Convert.
	/// </summary>
	public CDN_ResourceInfo(string metaData_)
	{
		string[] split = metaData_.Split(',');
		
		version = Convert.ToInt32(split[0]);
		platform = split[1];
		category = split[2];
		fileName = split[3];
		size = Convert.ToInt64(split[4]);
		crc = Convert.ToInt64(split[5]);
	}

	public CDN_ResourceInfo()
	{
	}
	#endregion

	#region Method
	public void Destroy()
	{

	}

	public string toString()
	{
		return string.Format("{0},{1},{2},{3},{4},{5}", version, platform, category, fileName, size, crc);
	}
	#endregion

	#region Property
	public string urlPath
	{
		get
		{
			return string.Format("{0}/{1}/{2}", platform, category, fileName);
		}
	}
	#endregion
}
