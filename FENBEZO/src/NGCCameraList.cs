/*
 * Tracks cameras in two lists, scene and root, plus one modal camera, so callers can switch them
 * all on or off together. Remove and Clear touch only the scene list, so root cameras outlive
 * them.
 */
using UnityEngine;
using System.Collections.Generic;
using SolriRel;

public class NGCCameraList
{

	UnityEngine.Camera m_ModalCamera;
	
	List<Camera> m_CameraInRootList = new List<Camera>();
	List<Camera> m_CameraInScemeList = new List<Camera>();
	
	public UnityEngine.Camera ModalCamera
	{
		get{ return m_ModalCamera;}
	}
	
	public void AddCamera( UnityEngine.Camera ca, bool isScene = true )
	{
		if( isScene == true )
			m_CameraInScemeList.Add( ca );
		else
			m_CameraInRootList.Add( ca );
	}
	
	public void AddModalCamera( UnityEngine.Camera ca )
	{
		m_ModalCamera = ca;
		// The modal camera also goes in the root list, so Enable toggles it and Clear keeps it.
		m_CameraInRootList.Add( ca );
	}
	
	public void Remove( UnityEngine.Camera ca )
	{
		m_CameraInScemeList.Remove( ca );
	}
	
	public void Enable( bool isEnable )
	{
		foreach( UnityEngine.Camera ca in m_CameraInScemeList )
		{
			// Destroyed Unity cameras compare equal to null and are skipped.
			if( ca != null ) ca.enabled = isEnable;
		}
		
		foreach( UnityEngine.Camera ca in m_CameraInRootList )
		{
			if( ca != null ) ca.enabled = isEnable;
		}
	}
	
	public void EnableOnModalCamera( bool isEnable )
	{
		if( m_ModalCamera != null ) m_ModalCamera.enabled = isEnable;
	}
	
	public void Clear()
	{
		m_CameraInScemeList.Clear();
	}

}
