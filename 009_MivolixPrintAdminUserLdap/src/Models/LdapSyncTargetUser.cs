/*
 * Which users synchronization covers, numbered 1 to 3; zero names none.
 */
namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    public enum LdapSyncTargetUser : int
    {
        ValidUser = 1,
        AllUser = 2,
        Custom = 3
    }
}
