/*
 * A lazily created singleton that records each active light's shadow mode, then turns shadows off
 * or back to the recorded mode. SetLight takes the snapshot, EnableShadow switches the recorded
 * lights, and Clear empties the record.
 */
using UnityEngine;
using System.Collections.Generic;

namespace SolriRel
{
	/// <summary>
	/// SolriRel's Light Manager.
	/// </summary>
	public class FLLightMgr
	{	
		private static volatile FLLightMgr instance;
			
		/// <summary>
		/// Instance.
		/// </summary>
		public static FLLightMgr Instance
		{
			get
			{
				if ( instance == null )
				{
					instance = new FLLightMgr();	
				}
				
				return instance;
			}
		}
		
		/// <summary>
		/// The light dic.
		/// Light dic.
		/// </summary>
		private Dictionary<Light, LightShadows> m_LightDic = new Dictionary<Light, LightShadows>();
		
		private FLLightMgr()
		{ }
		
		/// <summary>
		/// Sets the light.
		/// Light설정.
		/// </summary>
		public void SetLight()
		{
			Light[] l_lightes = GameObject.FindObjectsOfType( typeof(Light) ) as Light[];
			
			foreach( Light light in l_lightes )
			{
				// Dictionary.Add throws for a light that is already recorded, so Clear must run
				// before SetLight is called again.
				m_LightDic.Add(light, light.shadows);
			}
		}
		
		/// <summary>
		/// Clear light.
		/// Light초기화.
		/// </summary>
		public void Clear()
		{
			m_LightDic.Clear();
		}
		
		/// <summary>
		/// Whether to turn on the shadows.
		/// 그림자를 켜도록 할 것인지 여부.
		/// </summary>
		/// <param name="isOn">Whether On or off.</param>
		public void EnableShadow( bool isOn )
		{
			foreach( Light light in m_LightDic.Keys )
			{
				if( isOn && light.shadows == LightShadows.None )
				{
					// Turning shadows on restores only lights that are currently at None; a light
					// whose mode was changed to something else since the snapshot keeps that mode.
					light.shadows = m_LightDic[ light ];
				}
				else if( !isOn && light.shadows != LightShadows.None )
				{
					light.shadows = LightShadows.None;
				}				
			}
		}			
	}
}
