// Stand-in for the iFun engine client plug-in (Fun.FunapiConfig): the plug-in's optional config of servers and
// transports. The game ships no such config (its roots build their TCP transports from the address the web API
// gives), so there is none to read: IsValid is false and CreateTransport makes no transport.
namespace Fun
{
	public static class FunapiConfig
	{
		public static bool IsValid
		{
			get { return false; }
		}

		public static FunapiTransport CreateTransport(TransportProtocol protocol, FunEncoding encoding, EncryptionType encryption)
		{
			return null;
		}
	}
}
