namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    /// <summary>
    /// Container class for a LDAP user.
    /// </summary>
    public class LdapUserCredential
    {
        /// <summary>
        /// The user ID.
        /// </summary>
        public string UserID { get; set; }

        /// <summary>
        /// Ldap User Account encrypted password.
        /// </summary>
        public string PasswordEncrypted { get; private set; }

        /// <summary>
        /// The user domain.
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Ldap User Account encrypted password.
        /// </summary>
        public string UserPassword
        {
            // This property is only another name for PasswordEncrypted, whose own setter is
            // private.
            get { return this.PasswordEncrypted; }
            set { PasswordEncrypted = value; }
        }
    }
}
