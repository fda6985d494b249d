/*
 * Static ID lists searched with BinarySearch, which needs them sorted, so Register must run first
 * and sorts after adding.
 */
using UnityEngine;
using System.Collections.Generic;
public class NGCPvPSkillFunctionCheck
{
	static List<int> m_FunctionExcpetCheckList = new List<int>();
	static List<int> m_BuffCheckOnceList = new List<int>();
	static List<int> m_BuffCheckRepeatList = new List<int>();

	public static void Register()
	{
		m_FunctionExcpetCheckList.Add(0);
		//추가되는것은 정렬해서 추가해야한다. 나중에 바이너리 서치한다.
		m_FunctionExcpetCheckList.Sort();
		
		m_BuffCheckOnceList.Add(3);
		m_BuffCheckOnceList.Add(4);
		
		//추가되는것은 정렬해서 추가해야한다. 나중에 바이너리 서치한다.
		m_BuffCheckOnceList.Sort();
	}

	public static bool IsContainFunction(int funcID)
	{
		// True for any function ID not in the exception list, so after Register only 0 returns
		// false.
		return m_FunctionExcpetCheckList.BinarySearch(funcID) >= 0 ? false : true;
	}
	
	public static bool IsContainBuff(DefineGamePlay.SKILL_BUFF_APPLY_TYPE applyType, int funcID)
	{
		// Only the ONCE apply type is checked, against IDs 3 and 4; every other type passes.
		if(applyType == DefineGamePlay.SKILL_BUFF_APPLY_TYPE.ONCE)
			return m_BuffCheckOnceList.BinarySearch(funcID) >= 0 ? true : false;
		return true;
	}
}
