using System.Collections.Generic;
using UnityEngine;

//-------------------------------------------------------------
[AddComponentMenu( "BS/SystemData/Skill/DBBuffInfo" )]
public class ComBSDBBuffInfo : MonoBehaviour
{
	//---------------------------------------------------------------------
	public List<BSDBBuffInfo> datas = new List<BSDBBuffInfo>();
}
