using System.Security.Cryptography;
using System.DirectoryServices.Protocols;
using log4net;

namespace Mivolix.PrintAdmin.LdapServer.Internal
{
    /// <summary>
    /// Helper class for LdapServer class.
    /// </summary>
    internal class LdapServerHelper
    {
    }
}
