/*
 * Serializable skill function record: an effect ID, a self-target flag and five float effect
 * parameters.
 */
using UnityEngine;

[System.Serializable]
public class BSDBSkillFunctionInfo
{
	public int ID;
	public int Effect_ID;
	public bool Is_Self;
	public float Efffect_Para1;
	public float Efffect_Para2;
	public float Efffect_Para3;
	public float Efffect_Para4;
	public float Efffect_Para5;
}
