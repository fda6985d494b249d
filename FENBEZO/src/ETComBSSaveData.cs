/*
 * A component whose serialized UI record keeps three window positions and an effect list index for
 * the editor.
 */
using UnityEngine;

public class ETComBSSaveData : MonoBehaviour 
{
	[System.Serializable]
	public class UIInfo
	{
		public int effectIdx; // PVP, PVE 에디터의 파일 리스트 인덱스
		public float windowViewX;
		public float windowViewY;
		public float windowEffectX;
		public float windowEffectY;
		public float windowSkillX;
		public float windowSkillY;
	}
	
	public UIInfo	uiInfo;
}
