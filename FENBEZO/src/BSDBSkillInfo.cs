/*
 * Serializable skill info record that links a skill type to action, apply-function and buff
 * records by integer IDs, with four apply-function slots.
 */
using UnityEngine;

[System.Serializable]
public class BSDBSkillInfo
{
    public int ID;
    public DefineGamePlay.SKILL_TYPE Type;
    
    public int Action_Function_ID;
    public int Action_Buff_ID;

    public int Apply_Function_ID_1;
    public int Apply_Function_ID_2;
    public int Apply_Function_ID_3;
    public int Apply_Function_ID_4;
    
    public int Buff_ID;
    public bool Buff_Apply_Is_Self;
    
    public int Buff_Apply_Type;

}
