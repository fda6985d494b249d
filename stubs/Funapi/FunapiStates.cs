// Stand-in for the iFun engine client plug-in (Fun.TransportState, Fun.ComponentState): the states of a
// transport's link. The game's roots test a transport's state against TransportState.kNone and, by number,
// against ComponentState.kDisabled; both mean "not linked" and are 0.
namespace Fun
{
	public enum TransportState
	{
		kNone = 0,       // not started, stopped, or failed
		kConnecting,     // the TCP connect is under way
		kConnected,      // linked: messages go out at once
	}

	public enum ComponentState
	{
		kDisabled = 0,
	}
}
