using System.Collections.Generic;

namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    /// <summary>
    /// Test connection information.
    /// </summary>
    public class LdapTestConnectionResult
    {
        /// <summary>
        /// LDAP user list
        /// </summary>
        public IList<LdapUserBasicInfo> UsersInfo { get; set; }

        /// <summary>
        /// State of the test connection.
        /// </summary>
        public LdapConnectionStatus ConnectionStatus { get; set; }

        /// <summary>
        /// Error message
        /// </summary>
        public string Details { get; set; }
    }
}
