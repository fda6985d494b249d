/*
 * Dissolves a dead monster away and, after a delay, launches an absorb projectile toward the main
 * player's character. Monsters whose spawn element has isStageClearWhenDead set skip all of this,
 * and the update finishes at once. Otherwise enter adds a dissolve component with timings from the
 * data tables and a material chosen by shader type. It also turns off shadows, plays the die
 * effect, ends stun, and may switch a TPS stage back to the quarter-view camera. The dissolve's
 * callback despawns the spawn element.
 */
using UnityEngine;
using SolriRel;
using FENBEZO;

public class BSFSMActionMonDisappear :
	MyFSMAction
{
	private ComBSMonster	oneself;

	private float	curTime;
	private float	absorbTime;
	private bool	isAbsorb;
	private bool	isApplyDisappear;


	public BSFSMActionMonDisappear()
	{
		name	= "BSFSMActionMonDisappear";
	}

	protected override bool OnInitialize()
	{
		oneself = (ComBSMonster)agent.GetComponent(typeof(ComBSMonster));
		
		if(oneself == null)
		{
			return false;
		}
		
		return true;
	}

	protected override void OnEnterToState(object args)
	{
		isApplyDisappear	= false;

		// 클리어시 사망하는 몬스터의 경우 소멸 처리를 하지 않는다
		if (oneself.SpawnElement != null && oneself.SpawnElement.isStageClearWhenDead == true)
		{
			return;
		}

		// Set only after the stage-clear check, so skipped monsters make OnUpdate return FINISH.
		isApplyDisappear	= true;

		// 사망 후 몬스터가 모습이 소멸
		ComBSDissolveDisappear	comDissolve	= agent.gameObject.AddComponent<ComBSDissolveDisappear>();

		Renderer[] renderers = oneself.Rendereres;
		foreach (Renderer render in renderers)
		{
			render.castShadows		= false;
			render.receiveShadows	= false;
		}

		if (comDissolve != null)
		{
			Material	dissolveMaterial	= null;

			// Only DEFAULT and BUMP_SPEC_SELF_RIM get a material; any other shader type passes
			// null.
			if (oneself.DBMonster.SHADER_TYPE == DefineNGCGamePlay.SHADER_TYPE.DEFAULT)
			{
				dissolveMaterial	=
					NGCDataMgr.Instance.DefaultMaterials.Find(DefineSystem.DEFAULT_MATERIAL_TYPE.DISAPPEAR);

			}
			else if (oneself.DBMonster.SHADER_TYPE == DefineNGCGamePlay.SHADER_TYPE.BUMP_SPEC_SELF_RIM)
			{
				ComBSShaderRim	comShaderRim = oneself.GetComponent<ComBSShaderRim>();
				if (comShaderRim != null)
				{
					comShaderRim.Destroy();
				}
				
				dissolveMaterial	=
					NGCDataMgr.Instance.DefaultMaterials.Find(DefineSystem.DEFAULT_MATERIAL_TYPE.RIM_DISAPPEAR);
			}

			// CompleteDisappear is passed as the callback and despawns the spawn element when it
			// runs.
			comDissolve.Initailize(oneself, ComBSDissolveDisappear.FADE_TYPE.FADE_IN_OUT,
								   ComBSDissolveDisappear.COMPLETE_TYPE.DESTORY_SCRIPT,
								   NGCDataMgr.Instance.DataVar.monster.info.monDisappearStartTime,
								   NGCDataMgr.Instance.DataVar.monster.info.monDisappearTime,
								   CompleteDisappear, dissolveMaterial);
		}

		isAbsorb	= false;
		curTime		= 0.0f;
		absorbTime	= NGCDataMgr.Instance.DataVar.monster.info.absorbStartTimeWhenDisappear;

		GameObject	specter	= oneself.gameObject;

		FLEffectMgr.Instance.MakeEffect(oneself.effectInfo.dieEffectID, specter, specter, null);

		oneself.EndStun();

		// 티피에스모드일 경우 몬스터가 죽으면 TPS 카메라를 강제적으로 QView카메라로 변경
		if( oneself.SpawnElement != null && oneself.SpawnElement.isTPS == true)
		{
			BSControlMgr.Instance.ChangeQViewCameraView();
		}
	}

	protected override void OnExitToState()
	{

	}

	protected override MY_FSM_ACTION_RESULT OnUpdate()
	{
		// 소멸 사라지지 않고 일정 시간후 흡수를 합니다..
		if (isApplyDisappear == false)
		{
			return MY_FSM_ACTION_RESULT.FINISH;
		}

		// Absorb fires once; after that, update returns RUNNING without counting time.
		if (isAbsorb == true)
		{
			return MY_FSM_ACTION_RESULT.RUNNING;
		}

		curTime	+= Time.deltaTime;

		// 흡수시작!
		if (absorbTime <= curTime && oneself.IsFall == false)
		{
			Absorb();

			isAbsorb	= true;
		}

		return MY_FSM_ACTION_RESULT.RUNNING;
	}

	protected override MY_FSM_ACTION_RESULT OnLateUpdate()
	{
		return MY_FSM_ACTION_RESULT.RUNNING;
	}

	protected override MY_FSM_ACTION_RESULT OnFixedUpdate()
	{
		return MY_FSM_ACTION_RESULT.RUNNING;
	}

	void	Absorb()
	{
		// 몬스터가 죽으면 캐릭터가 홉수..
		if(ComBSMainPlayer.root.BSCharacter != null)
		{
			BSGSAbsorb.CreateProjectileAbsorb(oneself, ComBSMainPlayer.root.BSCharacter);
		}
	}

	void	CompleteDisappear()
	{
		if (oneself.SpawnElement != null)
		{
			oneself.SpawnElement.Despawn();
		}
	}
}
