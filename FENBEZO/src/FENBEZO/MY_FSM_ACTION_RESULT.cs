/*
 * State machine action results (RUNNING 0, FINISH implicitly 1) and action kinds (GENERAL 0,
 * SEQUENCE 1).
 */
namespace FENBEZO
{
public enum MY_FSM_ACTION_RESULT
{
	RUNNING	= 0,
	FINISH
}


public enum MY_FSM_ACTION_TYPE
{
	GENERAL			= 0,
	SEQUENCE
}
}// namespace FENBEZO END
