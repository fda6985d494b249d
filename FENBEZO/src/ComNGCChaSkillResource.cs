/*
 * Component holding editable lists of active and buff skill resource entries for a character.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("BS/Resource/NGCChaSkillResource")]
public class ComNGCChaSkillResource : MonoBehaviour
{
    public List<NGCChaActiveSkillResourceInfo> activeSkillList = new List<NGCChaActiveSkillResourceInfo>();
    public List<NGCChaBuffSkillResourceInfo> buffSkillList = new List<NGCChaBuffSkillResourceInfo>();
}
