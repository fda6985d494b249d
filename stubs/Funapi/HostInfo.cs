/*
 * Plain data holders for a server endpoint: HostAddr keeps a host name and a port (0 to 65535),
 * HostHttp adds an HTTPS flag that is off by default, and HostIP adds an already resolved
 * IPAddress.
 */
using System.Net;


namespace Fun
{
    public class HostAddr
    {
        public string host;
        public ushort port;
        public HostAddr(string host, ushort port)
        {
            this.host = host;
            this.port = port;
        }
    }

    public class HostHttp : HostAddr
    {
        public bool https;
        public HostHttp(string host, ushort port, bool https = false) : base(host, port)
        {
            this.https = https;
        }
    }

    public class HostIP : HostAddr
    {
        public IPAddress ip;
        public HostIP(string host, IPAddress ip, ushort port) : base(host, port)
        {
            this.ip = ip;
        }
    }

}
