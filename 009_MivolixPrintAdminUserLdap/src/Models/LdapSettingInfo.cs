using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    /// <summary>
    /// LDAP setting information entity
    /// Please follow sequence in sample_setting_file.
    ///  
    /// </summary>
    public class LdapSettingInfo
    {
        /// <summary>
        /// LDAP Setting entity Id
        /// </summary>
        [Key]
        public int LdapSettingID { get; set; }

        /// <summary>
        /// Use LDAP synchronization whether the
        /// </summary>
        /// 
        public bool UseLdapServer { get; set; }
        /// <summary>
        /// LDAP server type.
        /// </summary>
        public LdapServerType ServerType { get; set; }

        /// <summary>
        /// Domain name configuration.
        /// </summary>
        /// 
        public string DomainName { get; set; }

        /// <summary>
        ///  LDAP server host name.
        /// </summary>
        [StringLength(255)]
        public string HostName { get; set; }

        /// <summary>
        /// LDAP server port number.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// Encryption type settings.
        /// </summary>
        public LdapSecurityProtocolType EncryptionType { get; set; }

        /// <summary>
        /// Authentication type settings.
        /// </summary>
        public LdapAuthenticationType AuthenticationType { get; set; }

        /// <summary>
        /// Use anonymous authentication.
        /// </summary>
        public bool UseAnonymousAuth { get; set; }

        /// <summary>
        /// LDAP root folder.
        /// </summary>
        public string BaseDN { get; set; }

        /// <summary>
        /// LDAP server connected user.
        /// </summary>
        public string AdministratorDN { get; set; }

        /// <summary>
        /// LDAP Account Password.
        /// </summary>
        public string AdminPasswordEncrypted { get; private set; }

        /// <summary>
        /// LDAP user name.
        /// </summary>
        [StringLength(255)]
        public string SyncAttribUserId { get; set; }

        /// <summary>
        /// Attribute name of user.
        /// </summary>
        [StringLength(255)]
        public string SyncAttribUserName { get; set; }

        /// <summary>
        /// E-mail of user.
        /// </summary>
        [StringLength(255)]
        public string SyncAttribUserMailAddress { get; set; }

        /// <summary>
        /// Card Number of user.
        /// </summary>
        [StringLength(255)]
        public string SyncAttribUserCardNumber { get; set; }

        /// <summary>
        /// Department of user.
        /// </summary>
        [StringLength(255)]
        public string SyncAttribUserDepartment { get; set; }

        /// <summary>
        /// ID Authentication Number of user.
        /// </summary>
        [StringLength(255)]
        public string SyncAttribIdAuthNumber { get; set; }

        /// <summary>
        /// PersonalFolder Path of user.
        /// </summary>
        [StringLength(255)]
        public string SyncAttribUserFolderPath { get; set; }

        /// <summary>
        /// PersonalFolder Access Protocol of user.
        /// </summary>
        public int SyncUserFolderAccessProtocol { get; set; }

        /// <summary>
        /// Connection mode for PersonalFolder of user.
        /// </summary>
        public int SyncFTPConnectMode { get; set; }

        /// <summary>
        /// Port Number for PersonalFolder of user.
        /// </summary>
        public int SyncFTPPortNumber { get; set; }

        /// <summary>
        /// LDAP mode for obtaining belonging group.
        /// </summary>
        public LdapAssociationMethod AssociationMethod { get; set; }

        /// <summary>
        /// Base Organization Unit distinguished name.
        /// </summary>
        public string OrgUnitId { get; set; }

        /// <summary>
        /// Hierarchy depth for using belonging group.
        /// </summary>
        public int OrgUnitHierarchyDepth { get; set; }

        /// <summary>
        /// Attribute name of user's belonging group.
        /// </summary>
        [StringLength(255)]
        public string OrgUnitAttributeName { get; set; }

        /// <summary>
        /// LDAP synchronization interval.
        /// </summary>
        public LdapSynchronizationInterval SynchronizationInterval { get; set; }

        /// <summary>
        /// Synchronization time.
        /// </summary>
        public int SynchronizationTime { get; set; }

        /// <summary>
        /// Email of user who set the PrintAdmin web site.
        /// </summary>
        public string ConnectionAccount { get; set; }

        /// <summary>
        /// Last update information.
        /// </summary>
        public string LastUpdateInformation { get; set; }

        /// <summary>
        /// Ldap Account encrypted password.
        /// </summary>
        public string LdapAccountPassword
        {
            // This property is only another name for AdminPasswordEncrypted, whose own setter is
            // private, so this setter is the only public way to set that value from outside the
            // class.
            get { return this.AdminPasswordEncrypted; }
            set { AdminPasswordEncrypted = value; }
        }

        /// <summary>
        /// Setting skip
        /// </summary>
        public bool ConfigurationSkipped { get; set; }

        /// <summary>
        /// Location Path to both CSV file temporary save and UpLoad/DownLoad .
        /// </summary>
        public string SaveLocation { get; set; }

        /// <summary>
        /// Server UpDownload File Save Format: 0 for LDIF, 1 for CSV
        /// </summary>
        public int ExportFileSaveformat { get; set; }

        /// <summary>
        /// Specifies a time, in seconds, to wait for search results.
        /// </summary>
        public TimeSpan? TimeOut { get; set; }

        /// <summary>
        /// Count the number of records for display.
        /// </summary>
        public int RecordsCount { get; set; }

        /// <summary>
        /// LDAP user ID.
        /// </summary>
        [StringLength(255)]
        public string SyncAttribUserIDNumber { get; set; }

        /// <summary>
        /// The sync entries whose SyncScope, TargetUser and SearchFilter describe what is searched;
        /// LdapServer takes a single one of these as its optional syncEntry argument.
        /// </summary>
        public IList<LdapSettingInfoDetail> SettingInfoDetails { get; set; }
    }
}
