/*
 * Outcomes of an LDAP connection check: Success is 0, the default, and four failure kinds follow.
 */
namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    public enum LdapConnectionStatus : int
    {
        Success,
        LdapConnectionFailed,
        LdapAuthenticationFailed,
        LdapServerUnknownState,
        LdapDbAccessFailed
    }
}
