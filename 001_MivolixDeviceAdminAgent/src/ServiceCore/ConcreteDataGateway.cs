/*
 * Answers the scheduler's and alert watcher's questions by reading the option settings anew on
 * each property access and querying DBAccessProcedure for schedules, with nothing cached in the
 * class. Time settings pass through FromUtcTime, which pins a stored clock time to the current UTC
 * date and converts it to local time. On/off settings are integer flags that count as on only when
 * equal to 1. Regular discovery also depends on the local weekday.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.EDAdmin.ComLib.Dto.Option;

namespace Mivolix.DeviceAdmin.Agent.ServiceCore
{
    /// <summary>
    /// Reads the scheduler's and alert watcher's settings from the option settings and the
    /// schedule tables. The option times are stored as UTC "HH:mm" and are given back as local
    /// times of today.
    /// </summary>
    public sealed class ConcreteDataGateway : IDataGateway
    {
        /// <summary>
        /// Fetched from the accessor on every use, so a changed setting shows up on the next read.
        /// </summary>
        private static OptionSettings Options
        {
            get { return AppSettingAccessor.GetInstance().OptionSettings; }
        }

        private static DateTime FromUtcTime(string utcTime)
        {
            // The string must match two-part hours and minutes exactly, or ParseExact throws
            // FormatException.
            var time = TimeSpan.ParseExact(utcTime, @"hh\:mm", CultureInfo.InvariantCulture);
            // The UTC date is used, not the local one. Example: "15:30" in a UTC+9 zone becomes
            // 00:30 local time on the day after the UTC date.
            return DateTime.SpecifyKind(DateTime.UtcNow.Date + time, DateTimeKind.Utc).ToLocalTime();
        }

        public int AlertWatchIntervalMilliseconds
        {
            get { return Options.Alert.CheckInterval; }
        }

        public DateTime ReportDataCollectingTimeForDeviceUsage
        {
            get { return FromUtcTime(Options.DeviceDataCollection.DeviceUsageCollectTime); }
        }

        /// <summary>
        /// Hourly peak data has no time of its own; it is collected every hour.
        /// </summary>
        public TimeSpan ReportDataCollectingTimeSpanForHourlyPeakUsage
        {
            get { return TimeSpan.FromHours(1); }
        }

        public DateTime ReportDataCollectingTimeForSupplyUsage
        {
            get { return FromUtcTime(Options.DeviceDataCollection.SupplyUsageCollectTime); }
        }

        public DateTime ReportDataCollectingTimeForAccessaryInventory
        {
            get { return FromUtcTime(Options.DeviceDataCollection.AccessaryCollectTime); }
        }

        public DateTime ReportDataCollectingTimeForJobLog
        {
            get { return FromUtcTime(Options.DeviceDataCollection.JobLogCollectTime); }
        }

        public bool IsCollectReportDataForDeviceUsage
        {
            // Only the value 1 turns a flag on; 0 or any other number counts as off.
            get { return Options.DeviceDataCollection.CollectDeviceUsage == 1; }
        }

        public bool IsCollectReportDataForHourlyPeak
        {
            get { return Options.DeviceDataCollection.CollectHourlyPeak == 1; }
        }

        public bool IsCollectReportDataForJobLog
        {
            get { return Options.DeviceDataCollection.CollectJobLog == 1; }
        }

        public bool IsCollectReportDataForSupplyUsage
        {
            get { return Options.DeviceDataCollection.CollectSupplyUsage == 1; }
        }

        public bool IsCollectReportDataForAccessaryInventory
        {
            get { return Options.DeviceDataCollection.CollectAccessary == 1; }
        }

        public DateTime RegularDeviceDiscoveryTime
        {
            get { return FromUtcTime(Options.RegularDiscovery.DiscoveryTime); }
        }

        /// <summary>
        /// On when regular discovery is on and today's weekday is one of its days.
        /// </summary>
        public bool IsEnableRegularDiscovery
        {
            get
            {
                var setting = Options.RegularDiscovery;
                if (setting.IsEnableRegularDiscovery != 1)
                {
                    return false;
                }
                // Ordered from Sunday because DayOfWeek numbers Sunday as 0 and Saturday as 6.
                var days = new[] { setting.SetOnSunday, setting.SetOnMonday, setting.SetOnTuesday, setting.SetOnWednesday,
                    setting.SetOnThursday, setting.SetOnFriday, setting.SetOnSaturday };
                // The weekday comes from local time, while the discovery time itself is stored as
                // UTC.
                return days[(int)DateTime.Now.DayOfWeek] == 1;
            }
        }

        public IEnumerable<ReportSchedule> GetReportSchedules()
        {
            return DBAccessProcedure.GetReportSchedule(-1);
        }

        public IEnumerable<FwUpdateSchedule> GetFwUpdateSchedules()
        {
            // The query returns detail rows, and only the schedule part of each row is passed on.
            return DBAccessProcedure.GetFWUpdateNotCompleteSchedule("-1").Select(x => x.FirmwareUpdateSchedule);
        }

        public IEnumerable<FwUpdateSchedule> GetRecurrentFwUpdateSchedules()
        {
            return DBAccessProcedure.GetRecurrentFWUpdateNotCompleteSchedule().Select(x => x.FirmwareUpdateSchedule);
        }

        public IEnumerable<FwUpdateScheduleDevice> GetSendCompleteFwUpdateScheduleDevices()
        {
            return DBAccessProcedure.GetFWUpdateSendCompleteDeviceDetail().Select(x => x.FirmwareUpdateScheduleDevice);
        }
    }
}
