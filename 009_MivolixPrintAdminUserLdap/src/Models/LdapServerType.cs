/*
 * Two supported directory server kinds, numbered 1 and 2; zero names neither.
 */
namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    public enum LdapServerType : int
    {
        ActiveDirectory = 1,
        OpenLdap = 2
    }
}
