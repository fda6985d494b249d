public enum PVP_Production_Data_KeyFrame_Type
{
	NULL,	//NULL
	EFFECT,
	ANIMATION,		//ANIMATION
	SOUND,
	EVENT,			//특정 행동에 대한처리를 하자.
	CAMERA,
	DIE,			//죽음
}
