/*
 * Synchronization schedule: Manual is 0, the default value; Daily is 1.
 */
namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    public enum LdapSynchronizationInterval
    {
        Manual              = 0,
        Daily               = 1
    }
}
