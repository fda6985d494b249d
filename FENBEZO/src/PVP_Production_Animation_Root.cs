/// <summary>
/// Names UI, mesh, card and animation roots for PVP production; NULL is first, so
/// default(PVP_Production_Animation_Root) is NULL.
/// </summary>
public enum PVP_Production_Animation_Root
{
	NULL	,	
	UI_Root,
	Mesh_Root,
	Card00,
	Card01,
	Card02,
	Card03,
	Card00_Animation,
	UI_2D_Root,
	UI_Pivot_Root,
	UI_Ani_Root,
	UI_Ani_Root_One,
	UI_Ani_Root_Two,
	UI_Ani_Root_Three,
	UI_Ani_Root_Fight,
	UI_Ani_Root_Background,

	UI_Ani_Root_Skill,
	UI_Ani_Root_Skill_Char,
	UI_Ani_Root_Skill_Info,
	UI_Ani_Root_Skill_Layout,

	UI_Ani_Root_KO_Left,
	UI_Ani_Root_KO_Right,
	UI_Ani_Root_Ready,

	//팀세팅
	UI_Profile_Root,
	UI_Profile_Ani_Root,
}
