/*
 * Holds a serialized list of shader data entries on a component.
 */
using System.Collections.Generic;
using UnityEngine;

//shader data 모아두는 곳
public class ABTool_ShaderDataList : MonoBehaviour 
{
	public List<ABTool_ShaderData> data = new List<ABTool_ShaderData>();
}
