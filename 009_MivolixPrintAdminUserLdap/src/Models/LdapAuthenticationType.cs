/*
 * Lists four LDAP bind methods numbered from 1, so zero names none.
 */
namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    public enum LdapAuthenticationType : int
    {
        Anonymous = 1,
        Plain = 2,
        Kerberos = 3,
        DigestMd5 = 4,
    }
}
