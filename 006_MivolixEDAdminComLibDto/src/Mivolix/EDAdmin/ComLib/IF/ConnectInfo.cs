/*
 * Value type bundling server name, port, receive timeout and a secure-connection flag.
 */
namespace Mivolix.EDAdmin.ComLib.IF
{
    public struct ConnectInfo
    {
        public bool IsSecure;
        public string ServerName;
        public uint PortNum;
        public uint RecvTimeout;
    }
}
