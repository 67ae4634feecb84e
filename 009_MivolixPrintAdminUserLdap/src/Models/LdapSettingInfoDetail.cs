using System.ComponentModel.DataAnnotations;

namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    /// <summary>
    ///  LDAP sync entry information
    ///  Please follow sequence in sample_setting_file.
    ///  
    /// </summary>
    public class LdapSettingInfoDetail
    {
        /// <summary>
        /// LDAP Setting Detail entity Id
        /// </summary>
        [Key]
        public int SettingDetailID { get; set; }

        /// <summary>
        /// Distinghuished name of LDAP root folder.
        /// </summary>
        public string SyncScope { get; set; }

        /// <summary>
        ///  Display name of the synchronization entry.
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        ///  User to be synchronized with LDAP.
        /// </summary>
        public LdapSyncTargetUser TargetUser { get; set; }

        /// <summary>
        /// Search filter used when LdapSyncTargetUser.Custom is selected.
        /// </summary>
        public string SearchFilter { get; set; }

        /// <summary>
        ///  Synchronization entry description.
        /// </summary>
        public string Description { get; set; }
    }
}
