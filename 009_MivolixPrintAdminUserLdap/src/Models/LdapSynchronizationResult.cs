using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Mivolix.PrintAdmin.User.Ldap.Models
{
    /// <summary>
    /// Synchronization result entity.
    /// </summary>
    public class LdapSynchronizationResult
    {
        /// <summary>
        /// Get / Set synchronization result eneity instance.
        /// </summary>
        [Key]
        public int ResultID { get; set; }

        /// <summary>
        /// Synchronization was whether the auto.
        /// </summary>
        public bool IsAutomatic { get; set; }

        /// <summary>
        /// Ldap server name host.
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// Synchronization result.
        /// </summary>
        public LdapSynchronizationStatus ResultStatus { get; set; }

        /// <summary>
        /// Synchronization date and time.
        /// </summary>
        public DateTime SyncDateTime { get; set; }

        /// <summary>
        /// Deleted user account.
        /// </summary>
        public int DeletedEntries { get; set; }

        /// <summary>
        /// Deleted user group.
        /// </summary>
        public int DeletedGroups { get; set; }

        /// <summary>
        /// Updated user account.
        /// </summary>
        public int UpdateEntriesTotalCount { get; set; }

        /// <summary>
        /// Registered user account.
        /// </summary>
        public int RegisteredEntriesTotalCount { get; set; }

        /// <summary>
        /// Result document.
        /// </summary>
        public string Details { get; set; }

        /// <summary>
        /// Registered user groub.
        /// </summary>
        public int RegisteredGroupsTotalCount { get; set; }

        /// <summary>
        /// Updated user groub.
        /// </summary>
        public int UpdatedGroupsTotalCount { get; set; }

        /// <summary>
        /// Error count
        /// </summary>
        public int ErrorCount { get; set; }

        /// <summary>
        /// A collection of a synchronization result.
        /// </summary>
        public virtual ICollection<LdapSyncResultDetail> LdapSyncResultDetails { get; set; }

        /// <summary>
        /// Creates a clone whose totals are summed from the result details.
        /// </summary>
        /// <returns></returns>
        public LdapSynchronizationResult CreateDetailBaseResult()
        {
            // Clone copies the identity, status and delete counts but leaves the registered,
            // updated and error totals at zero, so every total below starts from zero and is
            // rebuilt only from the details.
            LdapSynchronizationResult result = Clone();
            // With no detail collection the clone is returned with all five totals at zero, not
            // the totals of this instance.
            if (result.LdapSyncResultDetails != null)
            {
                // Each total is summed in its own try block, so a failure while enumerating one
                // leaves that total at zero and does not stop the others.
                try
                {
                    // Only positive counts are summed, so a negative detail value never lowers the
                    // total; details of 3, -1 and 2 give 5.
                    IEnumerable<LdapSyncResultDetail> resultsByPath = result.LdapSyncResultDetails.Where(x => x.RegisteredEntries > 0);
                    result.RegisteredEntriesTotalCount = resultsByPath.Sum(x => x.RegisteredEntries);
                }
                catch (System.Exception) { }
                try
                {
                    IEnumerable<LdapSyncResultDetail> resultsByPath = result.LdapSyncResultDetails.Where(x => x.UpdateEntries > 0);
                    result.UpdateEntriesTotalCount = resultsByPath.Sum(x => x.UpdateEntries);
                }
                catch (System.Exception) { }
                try
                {
                    IEnumerable<LdapSyncResultDetail> resultsByPath = result.LdapSyncResultDetails.Where(x => x.RegisteredGroups > 0);
                    result.RegisteredGroupsTotalCount = resultsByPath.Sum(x => x.RegisteredGroups);
                }
                catch (System.Exception) { }
                try
                {
                    IEnumerable<LdapSyncResultDetail> resultsByPath = result.LdapSyncResultDetails.Where(x => x.UpdatedGroups > 0);
                    result.UpdatedGroupsTotalCount = resultsByPath.Sum(x => x.UpdatedGroups);
                }
                catch (System.Exception) { }
                try
                {
                    IEnumerable<LdapSyncResultDetail> resultsByPath = result.LdapSyncResultDetails.Where(x => x.ErrorCount > 0);
                    // This uses += but the clone's ErrorCount starts at zero, so the outcome is
                    // the same as a plain assignment of the sum.
                    result.ErrorCount += resultsByPath.Sum(x => x.ErrorCount);
                }
                catch (System.Exception) { }
            }
            return result;
        }

        #region Clone
        /// <summary>
        /// Create a LdapSynchronizationResult object using Clone method
        /// </summary>
        /// <returns>
        /// Returns LdapSynchronizationResult object clone of calling class object.
        /// </returns>
        public LdapSynchronizationResult Clone()
        {
            // The detail collection is shared by reference, not copied, so adding to or removing
            // from it on the clone also changes the source result.
            var newSyncResult = new LdapSynchronizationResult()
            {
                ResultID = this.ResultID,
                IsAutomatic = this.IsAutomatic,
                HostName = this.HostName,
                ResultStatus = this.ResultStatus,
                SyncDateTime = this.SyncDateTime,
                Details = this.Details,
                DeletedEntries = this.DeletedEntries,
                DeletedGroups = this.DeletedGroups,
                LdapSyncResultDetails = this.LdapSyncResultDetails
            };

            return newSyncResult;
        }
        #endregion Clone
    }
}
