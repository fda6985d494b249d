/*
 * Component holding a list of Shader references that can be filled in the inspector.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ComDBShader : MonoBehaviour
{
	// ---------------------------------------------------------
	// data
	public List<Shader> dataList = new List<Shader>() ;
}
