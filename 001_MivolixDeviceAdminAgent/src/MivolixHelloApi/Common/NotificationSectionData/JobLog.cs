/*
 * Builds a JobLog from one dynamic job-log record. It reads the required fields, rejects negative
 * counts, and turns string codes into enums through the three static lookup tables. Nested
 * surfaces, sheets and the per-type print or scan info are handed to the Parse methods of their
 * own data classes. Fields such as JobId, UserId and Surfaces are set here but not declared, so
 * they come from JobBase.
 */
using System;
using System.Collections.Generic;
using Mivolix.Core;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
    public class JobLog : JobBase
    {
        /// <summary>
        /// Lookups use the default case-sensitive string comparer, so a state such as "Done" or any
        /// unlisted value throws KeyNotFoundException during parsing.
        /// </summary>
        private static readonly Dictionary<string, FinishedJobStateType> StateMap = new Dictionary<string, FinishedJobStateType>()
        {
            {"done", FinishedJobStateType.Done},
            {"aborted", FinishedJobStateType.Aborted}
        };

        /// <summary>
        /// Consulted only for aborted jobs whose record defines aborted_reason; an unlisted reason
        /// string throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<string, JobAbortedReason> AbortedReasonMap =
            new Dictionary<string, JobAbortedReason>()
            {
                {"canceled", JobAbortedReason.Canceled},
                {"quota_exceeded", JobAbortedReason.QuotaExceeded},
                {"network_error", JobAbortedReason.NetworkError},
                {"device_busy", JobAbortedReason.DeviceBusy},
                {"device_error", JobAbortedReason.DeviceError},
                {"power_failure", JobAbortedReason.PowerFailure}
            };

        private static readonly Dictionary<string, JobType> JobTypeMap = new Dictionary<string, JobType>()
        {
            {"copy", Common.NotificationSectionData.JobType.Copy},
            {"scan", Common.NotificationSectionData.JobType.Scan},
            {"fax", Common.NotificationSectionData.JobType.Fax},
            {"mem_print", Common.NotificationSectionData.JobType.MemPrint},
            {"network_print", Common.NotificationSectionData.JobType.NetworkPrint},
            {"usb_print", Common.NotificationSectionData.JobType.UsbPrint}
        };

        public uint SequentialNumber { get; set; }
        public DateTime StartTime { get; set; }
        public FinishedJobStateType State { get; set; }
        /// <summary>
        /// Stays null for done jobs and for aborted jobs that carry no aborted_reason.
        /// </summary>
        public JobAbortedReason? AbortedReason { get; set; }

        /// <summary>
        /// Throws MivolixHelloApiArgumentException on a null item and
        /// MivolixHelloSectionParsingException for a negative required count.
        /// </summary>
        internal static JobLog Parse(dynamic item)
        {
            if (item == null) throw new MivolixHelloApiArgumentException();
            var log = new JobLog();
            // Unlike job_id and the counts, the sequence number gets no range check here.
            log.SequentialNumber = (uint)item.sequential_number;

            // Required
            log.JobId = (int)item.job_id;
            if (log.JobId < 0) throw new MivolixHelloSectionParsingException("job_id");

            log.UserId = item.user_id;
            log.SsoUserId = item.sso_user_id;

            // If the option is undefined, user_account_settings/usage_restriction_of_user_group/departmrnt is invalid.
            if (item.IsDefined("department"))
            {
                log.Department = item.department;
            }

            DateTimeOffset startTime = DateTimeOffset.Parse(item.start_time);
            // A zero offset keeps the clock time as written, with DateTimeKind Unspecified. Any
            // other offset, for example +09:00, is converted to this machine's local time with
            // Kind Local.
            log.StartTime = startTime.Offset == TimeSpan.Zero ? startTime.DateTime : startTime.LocalDateTime;

            log.State = StateMap[item.state];

            // `logged_in_server` might not be present on network and usb copies
            if (item.IsDefined("logged_in_server"))
            {
                log.LoggedInServer = item.logged_in_server;
            }

            // An aborted_reason sent with a done job is ignored.
            if (log.State == FinishedJobStateType.Aborted)
            {
                // `aborted_reason` is not always present
                if (item.IsDefined("aborted_reason"))
                {
                    log.AbortedReason = AbortedReasonMap[item.aborted_reason];
                }
            }

            // If job type is not defined in `JobTypeMap`, throws a KeyNotFoundException.
            log.JobType = JobTypeMap[item.job_type];

            var surfaces = new List<SurfaceData>();
            // Unlike sheets, surfaces is enumerated without an IsDefined check, so the record must
            // carry it.
            foreach (var surface in item.surfaces) surfaces.Add(SurfaceData.Parse(surface));

            log.Surfaces = surfaces;

            var sheets = new List<SheetData>();
            // When sheets is missing, Sheets becomes an empty list, not null.
            if (item.IsDefined("sheets"))
            {
                foreach (var sheet in item.sheets) sheets.Add(SheetData.Parse(sheet));
            }

            log.Sheets = sheets;

            // Required
            log.NumSheets = (int)item.num_sheets;
            // Zero passes; only negative values are rejected.
            if (log.NumSheets < 0) throw new MivolixHelloSectionParsingException("num_sheets");

            // Required
            log.NumImpressions = (int)item.num_impressions;
            if (log.NumImpressions < 0) throw new MivolixHelloSectionParsingException("num_impressions");

            // Only network and USB prints get PrintInfo and only scans get ScanInfo; copy, fax and
            // mem_print jobs leave both unset.
            if (log.JobType == JobType.NetworkPrint || log.JobType == JobType.UsbPrint)
            {
                log.PrintInfo = PrintInfoData.Parse(item.print_info);
            }
            else if (log.JobType == JobType.Scan)
            {
                log.ScanInfo = ScanInfoData.Parse(item.scan_info);
            }

            return log;
        }
    }
}
