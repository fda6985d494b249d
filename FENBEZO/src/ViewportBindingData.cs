/*
 * This holds a setting string, a rect, a camera and a game object.
 */
using UnityEngine;
using System;


[Serializable]
public class ViewportBindingData
{
	public string			strSetting;
	public Rect				areaSize;
	public Camera			bindingCamera;
	public GameObject	bindingGameObject;
}
