/*
 * Names two ways of associating LDAP users, under three names.
 */
namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    public enum LdapAssociationMethod : int
    {
        UserLdapOuId,
        UseSpecificAttribute,
        /// <summary>
        /// Alias sharing value 0 with UserLdapOuId, so both compare equal.
        /// </summary>
        PairingWithOrganizationUnit = UserLdapOuId
    }
}
