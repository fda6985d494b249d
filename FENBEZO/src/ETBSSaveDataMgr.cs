/*
 * A single instance, created on first access, that copies editor window positions and a selected
 * effect index into and out of a save data component. Initialize must succeed first, because until
 * it does every save or load call reaches a null saveData. Only the x and y of each rectangle are
 * stored, so width and height stay as the caller had them.
 */
using UnityEngine;

public class ETBSSaveDataMgr
{
	private static volatile ETBSSaveDataMgr instance;
	
	private ETComBSSaveData saveData = null;
	
	#region Singleton
	
	private ETBSSaveDataMgr() {}
	
	public static ETBSSaveDataMgr Instance
	{
		get
		{			
			if (instance == null) 
			{
				instance = new ETBSSaveDataMgr();
			}
			return instance;
		}
	}
	#endregion
	
	public bool Initialize(ETComBSSaveData saveData)
	{
		// A null argument is refused, and any earlier save data is kept.
		if (saveData == null)
			return false;
		
		this.saveData = saveData;
		
		return true;
	}
	
	public void SaveUIInfo(Rect windowViewRect, Rect windowEffectRect, Rect windowSkillRect)
	{
		saveData.uiInfo.windowViewX = windowViewRect.x;
		saveData.uiInfo.windowViewY = windowViewRect.y;
		saveData.uiInfo.windowEffectX = windowEffectRect.x;
		saveData.uiInfo.windowEffectY = windowEffectRect.y;
		saveData.uiInfo.windowSkillX = windowSkillRect.x;
		saveData.uiInfo.windowSkillY = windowSkillRect.y;
	}
	
	public void SaveUIInfo(int effectIdx)
	{
		saveData.uiInfo.effectIdx = effectIdx;
	}
	
	public void LoadUIInfo(ref Rect windowViewRect, ref Rect windowEffectRect, ref Rect windowSkillRect, ref int effectIdx)
	{
		windowViewRect.x =  saveData.uiInfo.windowViewX;
		windowViewRect.y =  saveData.uiInfo.windowViewY;
		windowEffectRect.x =  saveData.uiInfo.windowEffectX;
		windowEffectRect.y =  saveData.uiInfo.windowEffectY;
		windowSkillRect.x =  saveData.uiInfo.windowSkillX;
		windowSkillRect.y =  saveData.uiInfo.windowSkillY;
		effectIdx =  saveData.uiInfo.effectIdx;
	}
}
