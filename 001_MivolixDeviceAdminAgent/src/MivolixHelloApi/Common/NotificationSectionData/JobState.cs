/*
 * Turns one dynamic job entry from a notification section into a JobState, mapping its state and
 * job_type strings to enums through two static lookup tables. The job_id, user_id, sso_user_id,
 * state and job_type fields are read unconditionally. The logged_in_server, surfaces, sheets,
 * count and info fields are read only when the entry defines them. Nested surfaces and sheets go
 * through the SurfaceData and SheetData parsers, and a negative job_id, num_sheets or
 * num_impressions raises a section parsing exception that names the field.
 */
using System.Collections.Generic;
using System.Dynamic;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.Exception;

namespace Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData
{
    public class JobState : JobBase
    {
        /// <summary>
        /// Lookup from wire job_type strings to JobType; the six keys are exact lowercase strings.
        /// </summary>
        private static readonly Dictionary<string, JobType> JobTypeMap = new Dictionary<string, JobType>
        {
            {"copy", JobType.Copy },
            {"scan", JobType.Scan },
            {"fax", JobType.Fax },
            {"mem_print", JobType.MemPrint },
            {"network_print", JobType.NetworkPrint },
            {"usb_print", JobType.UsbPrint },
        };

        /// <summary>
        /// Only these four state strings map to UnfinishedJobStateType; any other state value is
        /// not a key here.
        /// </summary>
        private static readonly Dictionary<string, UnfinishedJobStateType> JobStateTypeMap = new Dictionary<string, UnfinishedJobStateType>
        {
            {"pending", UnfinishedJobStateType.Pending },
            {"approved", UnfinishedJobStateType.Approved },
            {"denied", UnfinishedJobStateType.Denied },
            {"canceling", UnfinishedJobStateType.Canceling },
        };

        public UnfinishedJobStateType State { get; set; }

        /// <summary>
        /// A null entry fails with the API argument exception before any field is read.
        /// </summary>
        internal static JobState Parse(dynamic item)
        {
            if (item == null)
            {
                throw new MivolixHelloApiArgumentException();
            }

            var jobState = new JobState
            {
                JobId = (int)item.job_id
            };

            // The check runs after the object is built, and zero passes; only a negative id is
            // rejected.
            if (jobState.JobId < 0)
            {
                throw new MivolixHelloSectionParsingException("job_id");
            }

            jobState.UserId = item.user_id;
            jobState.SsoUserId = item.sso_user_id;
            if (item.IsDefined("logged_in_server"))
            {
                jobState.LoggedInServer = item.logged_in_server;
            }

            // An unrecognized state or job_type string is not in the map, so the indexer throws
            // KeyNotFoundException rather than MivolixHelloSectionParsingException; the match is
            // case-sensitive.
            jobState.State = JobStateTypeMap[item.state];
            jobState.JobType = JobTypeMap[item.job_type];

            // The list is assigned even when the key is missing, so Surfaces and Sheets are empty
            // lists rather than null.
            var surfaces = new List<SurfaceData>();
            if (item.IsDefined("surfaces"))
            {
                foreach (var surfaceItem in item.surfaces)
                {
                    surfaces.Add(SurfaceData.Parse(surfaceItem));
                }
            }

            jobState.Surfaces = surfaces;

            var sheets = new List<SheetData>();
            if (item.IsDefined("sheets"))
            {
                foreach (var sheetItem in item.sheets)
                {
                    sheets.Add(SheetData.Parse(sheetItem));
                }
            }

            jobState.Sheets = sheets;

            // An absent count defaults to 0, which passes the check below; for example, num_sheets
            // of -1 throws with "num_sheets".
            jobState.NumSheets = item.IsDefined("num_sheets") ? (int)item.num_sheets : 0;
            if (jobState.NumSheets < 0)
            {
                throw new MivolixHelloSectionParsingException("num_sheets");
            }

            jobState.NumImpressions = item.IsDefined("num_impressions") ? (int)item.num_impressions : 0;
            if (jobState.NumImpressions < 0)
            {
                throw new MivolixHelloSectionParsingException("num_impressions");
            }

            // Only network and USB print jobs get PrintInfo, and only scan jobs get ScanInfo;
            // copy, fax and mem_print jobs leave both unset.
            if (jobState.JobType == JobType.NetworkPrint || jobState.JobType == JobType.UsbPrint)
            {
                if (item.IsDefined("print_info"))
                {
                    jobState.PrintInfo = PrintInfoData.Parse(item.print_info);
                }
                else
                {
                    // A print job without print_info gets empty-string document fields instead of
                    // a null PrintInfo.
                    jobState.PrintInfo = new PrintInfoData()
                    {
                        DocumentName = string.Empty,
                        DocumentUserName = string.Empty
                    };
                }
            }
            else if (jobState.JobType == JobType.Scan)
            {
                if (item.IsDefined("scan_info"))
                {
                    jobState.ScanInfo = ScanInfoData.Parse(item.scan_info);
                }
                else
                {
                    // A scan job without scan_info gets an Unknown destination type with null
                    // Destinations, so readers of Destinations must handle null.
                    jobState.ScanInfo = new ScanInfoData()
                    {
                        DestinationType = ScanToDestinationType.Unknown,
                        Destinations = null
                    };
                }
            }

            return jobState;
        }
    }
}
