using UnityEngine;


/// <summary>
/// 전투중 캐릭터 경직 상태를 관리하는 클래스
/// </summary>
public class NGCChaStiffTrigger
{
	ComBSCharacter m_Attacker;
	int m_HitCount;
	BSSkill	m_CurSkill;

	#region 생성자
	public NGCChaStiffTrigger()
	{		
	}
	#endregion

	#region 함수
	/// <summary>
	/// 캐릭터 경직상태를 관리를 초기화한다.
	/// </summary>
	/// <param name="attacker">경직 효과를 지닌 스킬을 사용할 캐릭터</param>
	public void Initalize(ComBSCharacter attacker)
	{
		m_Attacker = attacker;
	}
	
	/// <summary>
	/// 경직 상태를 적용시킨다.
	/// </summary>
	/// <param name="skill">경직을 가진 스킬</param>
	/// <param name="target">경직을 시킬 대상</param>
	public void Apply(BSSkill skill, ComBSUnit target)
	{
		if (DefineNGCGamePlay.IS_PVP() == true) //PVP에서는 경직을 적용하지 않는다.
		{
			return;
		}

		if(skill.SkillStiff != null && skill.SkillStiff.HitCount > 0 && m_HitCount > 0 && m_HitCount <= skill.SkillStiff.HitCount)
		{
			//hitTable에 정의된 경직 타입이 경직이 아닌 경우 처리 없이 리턴
			if (skill.SkillStiff.StiffType[m_HitCount - 1] == DefineNGCGamePlay.STIFF_APPLY_TARGET_TYPE.NONE)
			{
				return;
			}

			ComBSMonster mon = target as ComBSMonster;
			DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE motionType = DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE.NONE_SKIP;

			//unity에 등록된 모션스킵 경직이펙트를 위한 처리
			motionType = DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE.SKIP_MOTION;

			float dist = skill.SkillStiff.CameraShake[m_HitCount - 1].Dist;
			float time = skill.SkillStiff.CameraShake[m_HitCount - 1].Time;
			float StiffTime = skill.SkillStiff.StiffTime[m_HitCount - 1];

			if (skill.SkillStiff.StiffType[m_HitCount - 1] == DefineNGCGamePlay.STIFF_APPLY_TARGET_TYPE.ATTACK)
			{
				if (m_Attacker.MyFsm.Fsm.CurState.TypeID == DefineNGCGamePlay.NGC_CHA_STATE.ATTACK)
				{
					m_Attacker.Stiff.SetStiffInfo(dist, time, StiffTime, skill.SkillStiff.StiffType[m_HitCount - 1], motionType);
					m_Attacker.Stiff.Apply(DefineNGCGamePlay.NGC_CHA_STATE.ATTACK);
				}
			}
			else if (skill.SkillStiff.StiffType[m_HitCount - 1] == DefineNGCGamePlay.STIFF_APPLY_TARGET_TYPE.ATTACK_AND_BE_ATTACKED)
			{
				if (ApplyStiffToTarget(skill, mon, motionType) == true)
				{
					m_Attacker.Stiff.SetStiffInfo(dist, time, StiffTime, skill.SkillStiff.StiffType[m_HitCount - 1], motionType);
					m_Attacker.Stiff.Apply(DefineNGCGamePlay.NGC_CHA_STATE.ATTACK);
				}
			}
			else
			{
				ApplyStiffToTarget(skill, mon, motionType);
			}
		}
	}

	/// <summary>
	/// 경직 상태를 대상에게 적용시킨다.
	/// </summary>
	/// <param name="skill">경직을 가진 스킬</param>
	/// <param name="bsMon">경직을 적용받을 대상</param>
	/// <param name="motionType">모션스킵값</param>
	/// <returns>Apply_Stiff 적용 결과(true : 정상 적용 되었음)</returns>
	private bool ApplyStiffToTarget(BSSkill skill, ComBSMonster bsMon, DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE motionType)
	{
		if (DefineNGCGamePlay.IS_PVP() == true) //PVP에서는 수동적인 be attacked를 사용하지 않는다.
		{
			return false;
		}

		//적용시킬 대상이 몹일 경우에만 처리(적용조건 1.현재 be_attacker상태, 2.BSSkill.SkillStiff 정의, 3.motionType은 SKIP_MOTION
		if (m_HitCount > 0 &&
			m_HitCount <= skill.SkillStiff.HitCount &&
			bsMon != null &&
			(motionType == DefineNGCGamePlay.STIFF_APPLY_SKIP_MOTION_TYPE.SKIP_MOTION) &&
			(bsMon.MyFsm.Fsm.CurState.TypeID == DefineNGCGamePlay.NGC_CHA_STATE.BE_ATTACKED) &&
			(bsMon.MonSkill.CurSkill.DBSkill.Apply_Stiff)
			)
		{
			//경직정보를 몬스터에게 적용시키고, BeAttackedState에서 처리하도록 상태발동.
			bsMon.Stiff.SetStiffInfo(skill.SkillStiff.CameraShake[m_HitCount - 1].Dist, skill.SkillStiff.CameraShake[m_HitCount - 1].Time, skill.SkillStiff.StiffTime[m_HitCount - 1], skill.SkillStiff.StiffType[m_HitCount - 1], motionType);
			return bsMon.Stiff.Apply(DefineNGCGamePlay.NGC_CHA_STATE.BE_ATTACKED);
		}
		return false;
	}



	public void AddHitCount()
	{
		m_HitCount++;
	}

	public void ClearHitCount()
	{
		m_HitCount = 0;
	}
	#endregion

}
