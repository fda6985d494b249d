/*
 * Holds one NGCIconInfo per IconInfoType for an icon, so display code can fetch each part by type.
 * AddInfo registers or refreshes a part, GetProcess looks one up with a fallback, and Release
 * tears everything down and leaves the object unusable.
 */
using UnityEngine;
using System.Collections.Generic;

public class NGCAccessIconInfo 
{

	public enum IconInfoUpDownType
	{
		UP,
		DOWN,
	};


	public enum IconInfoType
	{
		ICON,
		UPGRADE_SUCCESS_CNT,
		GROWTH_LEVEL,
		ENCHANT_NUM,
		COUNT,
		CLASS,
		LOCK,
		UP_DOWN,
        MASK,
        MAX,
		
	};
	
	public enum IconInfoLockType
	{
		LOCK,
		UNLOCK,
	};
	
	public static string IconInfoDefault = "black_mask100%";
	public static string IconInfoLevelForm = "lv";
	public static string IconInfoStarGradeForm = "s";
	public static string IconInfoEnchantForm = "p";
	public static string IconUnKnown = "unknown_card";
	public static string IconLevelMax = "level_max";
	public static string IconInfoLockStr = "item_lock2";
	public static string IconInfoUpStr = "up_arrow";
	public static string IconInfoDownStr = "down_arrow";
	public static string[] IconInfoGrade = {"item_bg_nor", "item_bg_rare"};
	public static string[] IconInfoGradeDeco = {"item_bg_nor_2", "item_bg_rare2"};
	
	/// <summary>
	/// Holds at most one entry per type, and AddInfo never swaps out an entry object that is
	/// already stored.
	/// </summary>
	Dictionary<IconInfoType, NGCIconInfo> processer = new Dictionary<IconInfoType, NGCIconInfo>();
	/// <summary>
	/// GetProcess returns this for any missing type, and that one instance is shared by all such
	/// lookups.
	/// </summary>
	NGCIconInfo emptyProcess = new NGCIconInfo();

	public void AddInfo(IconInfoType infoType, NGCIconInfo process)
	{
		// If the type is already present, the stored object keeps its identity and only takes over
		// the passed object's data.
		if(true == processer.ContainsKey(infoType))
		{
			processer[infoType].CopyData(process);
            process = null;
			return;
		}
		
		processer.Add(infoType, process);
	}


    public bool CheckProcess(IconInfoType infoType)
	{
        if (true == processer.ContainsKey(infoType))
        {
            return true;
        }

        return false;
    }


	public NGCIconInfo GetProcess(IconInfoType infoType)
	{
        if (true == CheckProcess(infoType))
		{
			return processer[infoType];
		}
		
		return emptyProcess;
	}

	public void Release()
	{
		foreach(var i in processer.Values)
		{
			i.ReleaseDontDestroy();
		}
		processer.Clear();
		// Once this runs, AddInfo, CheckProcess and GetProcess throw NullReferenceException, so
		// Release must be the last call.
		processer = null;
	}
}
