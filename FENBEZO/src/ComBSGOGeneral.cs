/*
 * Marks a general gameplay object: awake sets its type before base setup, and start runs base
 * start and then reloads its data.
 */
using UnityEngine;
using System;
using static DefineGamePlay; // 영웅 모두 사용 

[AddComponentMenu ("BS/Object/ComBSGOGeneral")]
public class ComBSGOGeneral : ComBSGameObject
{
	private void Awake()
	{	
		// ID Number -------------------------------------
		this.bsOBType = (DefineGamePlay.BS_OBJECT_TYPE.GPOBJECT_GENERAL);

		OnAwake();
	}

	private void Start()
	{
		OnStart();
		
		// 데이터베이스에서 데이터 초기화 ---------------------------------
		OnResetData();
	}
}
