/*
 * Empty component with an empty constructor; it holds no state and runs no logic.
 */
using UnityEngine;

[AddComponentMenu("BS/Object/ComBSRewardGameObjectMgr")]
public class ComBSRewardGameObjectMgr : MonoBehaviour
{
	public ComBSRewardGameObjectMgr()
	{
	}
}
