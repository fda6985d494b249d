/*
 * Component that only holds a list of environment GameObjects set in the Inspector.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComSIETWBSEnvironment : MonoBehaviour
{
	public List<GameObject>	envs;

	public ComSIETWBSEnvironment()
	{

	}
}
