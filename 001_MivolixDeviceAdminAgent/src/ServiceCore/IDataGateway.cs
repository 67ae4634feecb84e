/*
 * Read-only contract for settings: the alert watch interval in milliseconds, a collection time and
 * an on/off flag for each report data kind, the regular discovery time and switch, and queries
 * returning report and firmware update schedules. Every member is a getter or a parameterless
 * query, so callers cannot change settings through this interface.
 */
using System;
using System.Collections.Generic;

using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.ServiceCore
{
    public interface IDataGateway
    {
        int AlertWatchIntervalMilliseconds { get; }

        DateTime ReportDataCollectingTimeForDeviceUsage { get; }

        /// <summary>
        /// Unlike the other collection settings, the hourly peak setting is a TimeSpan rather than
        /// a DateTime.
        /// </summary>
        TimeSpan ReportDataCollectingTimeSpanForHourlyPeakUsage { get; }

        DateTime ReportDataCollectingTimeForSupplyUsage { get; }

        DateTime ReportDataCollectingTimeForAccessaryInventory { get; }

        DateTime ReportDataCollectingTimeForJobLog { get; }

        bool IsCollectReportDataForDeviceUsage { get; }

        bool IsCollectReportDataForHourlyPeak { get; }

        bool IsCollectReportDataForJobLog { get; }

        bool IsCollectReportDataForSupplyUsage { get; }

        bool IsCollectReportDataForAccessaryInventory { get; }

        DateTime RegularDeviceDiscoveryTime { get; }
        bool IsEnableRegularDiscovery { get; }

        IEnumerable<ReportSchedule> GetReportSchedules();

        IEnumerable<FwUpdateSchedule> GetFwUpdateSchedules();

        IEnumerable<FwUpdateSchedule> GetRecurrentFwUpdateSchedules();

        IEnumerable<FwUpdateScheduleDevice> GetSendCompleteFwUpdateScheduleDevices();
    }
}
