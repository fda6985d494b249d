/*
 * MsgEvent is a callback taking one untyped object argument, which handlers must cast themselves.
 */
namespace FENBEZO.Core
{
	public delegate void MsgEvent(object args);
}// namespace FENBEZO.Core 관련 Class 정의 End
