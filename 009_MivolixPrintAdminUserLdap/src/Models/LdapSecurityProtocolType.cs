/*
 * LDAP transport security choices numbered from 1, so zero names no member.
 */
namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    public enum LdapSecurityProtocolType : int
    {
        None = 1,
        Ssl = 2,
        StartTls = 3
    }
}
