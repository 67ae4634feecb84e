using System.ComponentModel.DataAnnotations;

namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    /// <summary>
    ///  Synchronization result entity.
    /// </summary>
    public class LdapSyncResultDetail
    {
        /// <summary>
        /// Get / Set Synchronization result entity Id
        /// </summary>
        [Key]
        public int ResultDetailID { get; set; }

        /// <summary>
        /// Holds the key of the parent LdapSynchronizationResult that this detail row belongs to.
        /// </summary>
        public int ResultID { get; set; }

        /// <summary>
        /// Get / Set Synchronization result entity name
        /// </summary>
        public string SyncName { get; set; }

        /// <summary>
        /// Get / Set Synchronization result entity path
        /// </summary>
        public string SyncPath { get; set; }

        /// <summary>
        /// Get / Set Updated user.
        /// </summary>
        public int UpdateEntries { get; set; }

        /// <summary>
        /// Get / Set Registered users.
        /// </summary>
        public int RegisteredEntries { get; set; }

        /// <summary>
        /// Get / Set Error count
        /// </summary>
        public int ErrorCount { get; set; }

        /// <summary>
        /// Result document.
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// Get / Set Registered groups.
        /// </summary>
        public int RegisteredGroups { get; set; }

        /// <summary>
        /// Get / Set Updated groups.
        /// </summary>
        public int UpdatedGroups { get; set; }

        /// <summary>
        /// Get / Set LdapSynchronizationResults details.
        /// </summary>
        public virtual LdapSynchronizationResult LdapSynchronizationResults { get; set; }

        /// <summary>
        /// Get / Set LdapSynchronization Result Status
        /// </summary>
        public LdapSynchronizationStatus ResultStatus { get; set; }

        /// <summary>
        /// Clone LdapSyncResultDetail.
        /// </summary>
        /// <returns>Return a newly created cloned LdapSyncResultDetail.</returns>
        public LdapSyncResultDetail Clone()
        {
            // ResultDetailID is not copied, so the clone has a key of zero; the parent result is
            // shared by reference, not cloned.
            var newResult = new LdapSyncResultDetail
            {
                ResultID = this.ResultID,
                UpdateEntries = this.UpdateEntries,
                RegisteredEntries = this.RegisteredEntries,
                ErrorCount = this.ErrorCount,
                Details = this.Details,
                RegisteredGroups = this.RegisteredGroups,
                UpdatedGroups = this.UpdatedGroups,
                SyncName = this.SyncName,
                SyncPath = this.SyncPath,
                LdapSynchronizationResults = this.LdapSynchronizationResults,
                ResultStatus = this.ResultStatus
            };

            return newResult;
        }
    }
}
