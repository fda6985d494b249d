/*
 * Unity component that gathers references to the skill, skill info, action function, function,
 * buff, skill tree, skill link and stiff data components, so they can all be reached from one
 * object.
 */
using UnityEngine;

//-------------------------------------------------------------
/// <summary>
/// 스킬 데이터 Prefabs
/// </summary>
[AddComponentMenu("BS/SystemData/Skill/All")]
public class ComBSDBSkillPrefabs : MonoBehaviour
{
    public ComBSDBSkill skillPrefab;
    public ComBSDBSkillInfo skillInfoPrefab;
    public ComBSDBSkillActionFunctionInfo skillActionFunctionInfoPrefab;
    public ComBSDBSkillFunctionInfo skillFunctionInfoPrefab;
    public ComBSDBBuffInfo buffInfoPrefab;

    public ComBSDBSkillTree skillTreePrefab;
    public ComBSDBSkillLink skillLinkPrefab;

    public ComDBSkillStiff skillStiffPrefab;
}
