/*
 * Holds a trigger state string together with the previous one, and an ID comparer for sorting
 * triggers. Setting State moves the old curState into preState, while writing curState directly or
 * setting PreState skips that shift.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("SolriRel/Trigger/State")]
public class FLComTriggerState : MonoBehaviour {
	
    /// <summary>
    /// 트리거 시스템에서 사용할 상태. 이 값을 FLTriggerEventElementState에서 사용한다. 
    /// </summary>
	public string curState;
	
	string preState;
	
	public string State
	{
		set
		{
			preState = curState;
			curState = value;
		}
		
		get
		{
			return curState;
		}
	}
	
	public string PreState
	{
		set
		{
			preState = value;
		}
		
		get
		{
			return preState;
		}
	}
	
}

namespace SolriRel
{
    /// <summary>
    /// ID 우선순위 정렬
    /// </summary>
    public class FLTriggerComparer : IComparer<FLTrigger>
    {
        /// <summary>
        /// Orders triggers by ascending triggerID, and equal IDs compare as 0.
        /// </summary>
        public int Compare( FLTrigger x , FLTrigger y )
        {
            if( x.triggerID > y.triggerID )
            {
                return 1;
            }
            else if( x.triggerID < y.triggerID )
            {
                return -1;
            }

            return 0;
        }
    }
}
