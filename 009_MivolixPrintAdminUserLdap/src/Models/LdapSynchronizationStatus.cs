/*
 * Synchronization outcomes: the first five names and values match LdapConnectionStatus, then mutex
 * and base DN failures follow.
 */
namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    public enum LdapSynchronizationStatus
    {
        Success,
        LdapConnectionFailed,
        LdapAuthenticationFailed,
        LdapServerUnknownState,
        LdapDbAccessFailed,
        LdapMutexFailed,
        LdapBaseDnNoMatch
    }
}
