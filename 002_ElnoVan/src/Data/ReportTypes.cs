using System;
using System.Collections.Generic;

namespace ElnoVan.Data
{
    /// <summary>
    /// Report types of the report wizard. ReportFormatData.ReportType holds the value and indexes Types.
    /// 0-3 follow the data collected for them (006 ReportConditionCode 1-4: device usage, hourly peak,
    /// supply, accessory); the values of the other types are not in the repository and follow in order.
    /// </summary>
    public class ReportTypes
    {
        public enum ReportTypeCode
        {
            DeviceUsage = 0,
            HourlyPeakUsage = 1,
            SupplyUsage = 2,
            AccessaryInvantory = 3,
            UsagePerUser,
            UsagePerDepartment,
            JobHistory,
            ScannerJobHistory,
            AuthUserTotalUsage,
            AuthGuestTotalUsage,
            AuthDeviceTransitionUsage,
            AuthUserJobHistory,
            StatsHourlyByDevice,
            StatsHourlyByUser,
            Email,
            Fax,
            SharePoint,
            S3,
        }

        /// <summary>
        /// Names of the report types by value; their display texts are not in the repository.
        /// </summary>
        public static readonly List<string> Types = new List<string>(Enum.GetNames(typeof(ReportTypeCode)));
    }
}
