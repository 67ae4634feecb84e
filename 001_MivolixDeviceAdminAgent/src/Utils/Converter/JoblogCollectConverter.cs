/*
 * Converts job logs in both directions: device job logs become stored rows, and stored rows become
 * localized report lines. MivolixHelloJobLogToDBJoblogCollectJobInfo turns one JobLog into a
 * job-info row and surface rows, using the enum-to-int dictionaries for state, aborted reason, job
 * type, scan destination and paper size. JobLogToJobLogReportDataHistory reads those integer codes
 * back through the reverse dictionaries and resource keys. PaperSizeDbNumToResource picks
 * paper-size text by option.Forms.PaperSizeDescription. Both directions share the same integer
 * codes, so a change to a forward map must be matched in its reverse map and in the switch
 * statements.
 */
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.MivolixHelloApi.Common.NotificationSectionData;
using Mivolix.DeviceAdmin.Agent.Report;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    static class JoblogCollectConverter
    {


        /// <summary>
        /// Written in place of the document name when job-name masking is on, so a masked row is
        /// non-empty and the report shows these stars rather than "NoTitle".
        /// </summary>
        private const string HIDDEN_JOB_NAME = "****";
        /// <summary>
        /// Fills both out values from one job log; every surface row and the job row get the same
        /// collectedId and device.Id. Each enum value is read through a dictionary indexer, so a
        /// state, aborted reason, job type, scan destination or paper size missing from its map
        /// throws KeyNotFoundException partway through. The out values are already assigned by
        /// then. device and joblog are always dereferenced; option is read only when PrintInfo is
        /// present.
        /// </summary>
        public static void MivolixHelloJobLogToDBJoblogCollectJobInfo(long collectedId, Device device, JobLog joblog, OptionSettings option, out JoblogCollectJobinfo dbJobInfo, out List<JoblogCollectSurface> dbSurfaceList)
        {
            // Both outputs are created first, so callers get non-null objects even when the job
            // has no surfaces or print information.
            dbJobInfo = new JoblogCollectJobinfo();
            dbSurfaceList = new List<JoblogCollectSurface>();

            dbJobInfo.OapiJobId = joblog.JobId;
            dbJobInfo.UserLoginId = joblog.SsoUserId;
            dbJobInfo.GroupName = joblog.Department;
            dbJobInfo.StartTime = joblog.StartTime;

            //set states
            dbJobInfo.State = JobStateTypeToDbIntMap[joblog.State];
            // A finished job stores aborted reason 0 even if the device sent a reason. An aborted
            // job with no reason also stores 0, and the report side has no entry for 0, so that
            // row is read back with empty state and reason text.
            if (joblog.State == FinishedJobStateType.Done || joblog.AbortedReason == null)
            {
                dbJobInfo.AbortedReason = 0;
            }
            else
            {
                // Only an aborted job with a reason gets here. For example, Aborted with
                // DeviceBusy stores 4, which the report side turns into the DeviceBusy state and
                // reason texts.
                dbJobInfo.AbortedReason = JobAbortedReasonToDbIntMap[joblog.AbortedReason.Value];
            }
            //set job type
            dbJobInfo.JobType = JobTypeToDbIntMap[joblog.JobType];

            // Empty strings rather than null, so a job without PrintInfo stores an empty name,
            // which the report side shows as "NoTitle" for print job types.
            dbJobInfo.PrintDocumentName = string.Empty;
            dbJobInfo.UserName = string.Empty;
            if (joblog.PrintInfo != null)
            {
                // Only the value 1 masks. Masking replaces the name even when DocumentName is
                // null, but it does not touch the user name below.
                if (option.DeviceDataCollection.MaskJobName == 1)
                {
                    dbJobInfo.PrintDocumentName = HIDDEN_JOB_NAME;
                }
                else if (joblog.PrintInfo.DocumentName != null)
                {
                    dbJobInfo.PrintDocumentName = joblog.PrintInfo.DocumentName;
                }
                if (joblog.PrintInfo.DocumentUserName != null)
                {
                    dbJobInfo.UserName = joblog.PrintInfo.DocumentUserName;
                }
            }

            // Scan fields are set only for scan jobs that carry ScanInfo. A scan job with null
            // ScanInfo stores ScanType 0 and a null ScanTo, the same as non-scan jobs.
            if (joblog.JobType == JobType.Scan && joblog.ScanInfo != null)
            {
                //set scan type
                dbJobInfo.ScanType = ScanTypeToDbIntMap[joblog.ScanInfo.DestinationType];

                // Destinations are stored as given. The report side shows them unless ScanType is
                // 4 (Memory).
                dbJobInfo.ScanTo = joblog.ScanInfo.Destinations;
            }
            else
            {
                dbJobInfo.ScanType = 0;
                dbJobInfo.ScanTo = null;
            }

            //set job surface
            if (joblog.Surfaces == null || joblog.Surfaces.Count() == 0)
            {
                // With no surfaces, a single placeholder row is still written with all codes 0, so
                // the job keeps one surface row. Paper size 0 has no case in
                // PaperSizeDbNumToResource and reads back as an empty string.
                JoblogCollectSurface dbSurface = new JoblogCollectSurface();
                dbSurface.JoblogCollectId = collectedId;
                dbSurface.DeviceId = device.Id;
                dbSurface.PaperSize = 0;
                dbSurface.TwoSided = false;
                dbSurface.Color = false;
                dbSurface.NumSurfaces = 0;
                dbSurface.Report1Type = 0;
                dbSurfaceList.Add(dbSurface);
            }
            else
            {
                //Add job surface if it has atleast one surface.
                foreach (SurfaceData surface in joblog.Surfaces)
                {
                    JoblogCollectSurface dbSurface = new JoblogCollectSurface();
                    dbSurface.JoblogCollectId = collectedId;
                    dbSurface.DeviceId = device.Id;
                    // Each device surface becomes its own row, so a job with three surfaces yields
                    // three rows sharing collectedId.
                    dbSurface.PaperSize = PaperSizeToDbIntMap[surface.PaperSize];
                    dbSurface.TwoSided = surface.TwoSided;
                    dbSurface.Color = surface.Color;
                    dbSurface.NumSurfaces = surface.NumSurfaces;
                    // Computed per surface because copy and print codes depend on that surface's
                    // Color and TwoSided flags.
                    dbSurface.Report1Type = JobLogToReport1Type(joblog, surface);
                    dbSurfaceList.Add(dbSurface);
                }
            }

            dbJobInfo.DeviceId = device.Id;
            dbJobInfo.JoblogCollectId = collectedId;
        }

        /// <summary>
        /// Done is 1. The report side only tests State == 1, and any other state is handled through
        /// the aborted-reason code.
        /// </summary>
        private static readonly Dictionary<FinishedJobStateType, int> JobStateTypeToDbIntMap =
            new Dictionary<FinishedJobStateType, int>()
        {
            {FinishedJobStateType.Done, 1},
            { FinishedJobStateType.Aborted, 2 }
        };
        /// <summary>
        /// Codes 1 to 6 are the keys of the two report-side aborted maps below. Code 0 is kept for
        /// "no reason" and has no entry there.
        /// </summary>
        private static readonly Dictionary<JobAbortedReason, int> JobAbortedReasonToDbIntMap =
            new Dictionary<JobAbortedReason, int>()
        {
            { JobAbortedReason.Canceled, 1 },
            { JobAbortedReason.QuotaExceeded, 2 },
            { JobAbortedReason.NetworkError, 3 },
            { JobAbortedReason.DeviceBusy, 4 },
            { JobAbortedReason.DeviceError, 5 },
            { JobAbortedReason.PowerFailure, 6 }
        };

        /// <summary>
        /// Report-side lookup keyed by the stored aborted-reason code. Whether a key is present
        /// decides whether an aborted row gets state text at all.
        /// </summary>
        private static readonly Dictionary<int, string> DbToResourceMapJobStateAborted =
            new Dictionary<int, string>()
        {
            { 1, "JobLogAbortedCanceled" },
            { 2, "JobLogAbortedQuotaExceeded" },
            { 3, "JobLogAbortedNetworkError" },
            { 4, "JobLogAbortedDeviceBusy" },
            { 5, "JobLogAbortedDeviceError" },
            { 6, "JobLogAbortedPowerFailure" }
        };
        /// <summary>
        /// Same keys as the aborted-state map. The two are read together, so a code added to one
        /// must also be added to the other.
        /// </summary>
        private static readonly Dictionary<int, string> DbToResourceMapJobStateAbortedReason =
            new Dictionary<int, string>()
        {
            { 1, "JobLogAbortedCanceledReason" },
            { 2, "JobLogAbortedQuotaExceededReason" },
            { 3, "JobLogAbortedNetworkErrorReason" },
            { 4, "JobLogAbortedDeviceBusyReason" },
            { 5, "JobLogAbortedDeviceErrorReason" },
            { 6, "JobLogAbortedPowerFailureReason" }
        };

        /// <summary>
        /// Codes 4, 5 and 6 are all treated as print jobs by the report and by
        /// JobLogToReport1Type's default branch.
        /// </summary>
        private static readonly Dictionary<JobType, int> JobTypeToDbIntMap =
            new Dictionary<JobType, int>()
        {
            { JobType.Copy, 1 },
            { JobType.Scan, 2 },
            { JobType.Fax, 3 },
            { JobType.MemPrint, 4 },
            { JobType.NetworkPrint, 5 },
            { JobType.UsbPrint, 6 }
        };
        /// <summary>
        /// Reverse of JobTypeToDbIntMap. The three print codes share the "Print" key, so the report
        /// cannot tell them apart. Code 3 is shown as "FaxReceive", while a scan whose ScanType is
        /// 3 is relabelled "FaxSend" before this map is used.
        /// </summary>
        private static readonly Dictionary<int, string> DbToResourceMapJobType =
            new Dictionary<int, string>()
        {
            { 1, "Copy" },
            { 3, "FaxReceive" },
            { 4, "Print" },
            { 5, "Print" },
            { 6, "Print" },
            { 2, "Scan" }
        };

        /// <summary>
        /// Used forward when storing and searched by value when reporting. Values must stay unique,
        /// or the reverse search returns whichever entry matches first.
        /// </summary>
        private static readonly Dictionary<ScanToDestinationType, int> ScanTypeToDbIntMap =
            new Dictionary<ScanToDestinationType, int>()
        {
            { ScanToDestinationType.Email, 1 },
            { ScanToDestinationType.Folder, 2 },
            { ScanToDestinationType.Fax, 3 },
            { ScanToDestinationType.Memory, 4 },
            { ScanToDestinationType.Others, 5 },
            { ScanToDestinationType.Unknown, 6 }
        };

        /// <summary>
        /// Codes 1 to 8 must match the cases in PaperSizeDbNumToResource, which turns them back
        /// into text.
        /// </summary>
        private static readonly Dictionary<SurfacePaperSize, int> PaperSizeToDbIntMap =
            new Dictionary<SurfacePaperSize, int>()
        {
            { SurfacePaperSize.A3orLedger, 1 },
            { SurfacePaperSize.A4orLetter, 2 },
            { SurfacePaperSize.A5, 3 },
            { SurfacePaperSize.A6, 4 },
            { SurfacePaperSize.B4orLegal, 5 },
            { SurfacePaperSize.B5, 6 },
            { SurfacePaperSize.Envelope, 7 },
            { SurfacePaperSize.Other, 8 }
        };

        /// <summary>
        /// Chooses a per-surface category code. Fax jobs give 11, scan-to-fax gives 9, other scans
        /// give 10, copies give 5 to 8 and everything else gives 1 to 4. Within copy and the
        /// default branch, color comes before mono and two-sided before one-sided. Example: a mono
        /// one-sided copy returns 8, a color two-sided print returns 1.
        /// </summary>
        private static int JobLogToReport1Type(JobLog joblog, SurfaceData surface)
        {
            switch (joblog.JobType)
            {
                case JobType.Fax:
                    return 11;
                case JobType.Scan:
                    // ScanInfo can be null for a scan job, and such a job falls through to 10.
                    if (joblog.ScanInfo != null && joblog.ScanInfo.DestinationType == ScanToDestinationType.Fax)
                    {
                        return 9;
                    }
                    return 10;
                case JobType.Copy:
                    if (surface.Color)
                    {
                        if (surface.TwoSided)
                        {
                            return 5;
                        }
                        return 6;
                    }
                    else
                    {
                        if (surface.TwoSided)
                        {
                            return 7;
                        }
                        return 8;
                    }
                // Covers the three print types and any other JobType value. The numbering follows
                // the same pattern as copy, offset by four.
                default:
                    if (surface.Color)
                    {
                        if (surface.TwoSided)
                        {
                            return 1;
                        }
                        return 2;
                    }
                    else
                    {
                        if (surface.TwoSided)
                        {
                            return 3;
                        }
                        return 4;
                    }
            }
        }
        /// <summary>
        /// Builds one report line from a stored row. Only the column group that matches the job
        /// type is filled, and the other groups are set to empty strings. Unknown job-type codes
        /// throw from the dictionary lookup; unknown aborted-reason codes leave state and reason empty.
        /// </summary>
        public static JobLogReportDataHistory JobLogToJobLogReportDataHistory(JobLogHistoryData joblog, Dictionary<long, Device> deviceMap, OptionSettings option)
        {
            // The "set ... columns" blocks run one after another and each tests JobType
            // independently. Together they leave exactly one group filled for codes 1 to 6, and
            // none for other codes that reached this far.
            JobLogReportDataHistory detailData = new JobLogReportDataHistory();
            detailData.JobStartTime = joblog.StartTime;
            detailData.JobId = joblog.Id;
            detailData.OpenAPIJobId = joblog.OapiJobId;

            // Scan with ScanType 3 (Fax) mirrors the scan-to-fax case in JobLogToReport1Type and
            // gets its own label instead of "Scan".
            if (2 == joblog.JobType && 3 == joblog.ScanType)
            {
                detailData.JobType = Mivolix.PCC.GlobalResources.GetString("FaxSend");
            }
            else
            {
                detailData.JobType = Mivolix.PCC.GlobalResources.GetString(DbToResourceMapJobType[joblog.JobType]);
            }
            detailData.UserId = joblog.UserLoginId;
            detailData.Department = joblog.GroupName;
            // A done job ignores any stored aborted reason. The storing side writes 0 for it
            // anyway.
            if (1 == joblog.State)
            {
                detailData.State = Mivolix.PCC.GlobalResources.GetString("JobLogDone");
                detailData.AbortedReason = string.Empty;
            }
            else if (DbToResourceMapJobStateAborted.ContainsKey(joblog.AbortedReason))
            {
                // For aborted jobs the State column shows reason-specific text, not one generic
                // "aborted" label.
                detailData.State = Mivolix.PCC.GlobalResources.GetString(DbToResourceMapJobStateAborted[joblog.AbortedReason]);
                detailData.AbortedReason = Mivolix.PCC.GlobalResources.GetString(DbToResourceMapJobStateAbortedReason[joblog.AbortedReason]);
            }
            else
            {
                detailData.State = string.Empty;
                detailData.AbortedReason = string.Empty;
            }

            switch (joblog.JobType)
            {
                case 4:
                case 5:
                case 6:
                    // Empty covers rows stored without PrintInfo. A masked name is non-empty and
                    // is shown as the stars.
                    if (string.IsNullOrEmpty(joblog.PrintDocumentName))
                    {
                        detailData.PrintJobName = Mivolix.PCC.GlobalResources.GetString("NoTitle");
                    }
                    else
                    {
                        detailData.PrintJobName = joblog.PrintDocumentName;
                    }
                    detailData.PrintUserName = joblog.UserName;
                    // The paper, sides, color and count columns come from the single surface
                    // fields on this row, one report line per stored surface row.
                    detailData.PrintPaperSize = PaperSizeDbNumToResource(joblog.PaperSize, option);
                    detailData.PrintTwoSided = Mivolix.PCC.GlobalResources.GetString(joblog.TwoSided ? "TwoSided" : "OneSided");
                    detailData.PrintColor = Mivolix.PCC.GlobalResources.GetString(joblog.Color ? "Color" : "Mono");
                    detailData.PrintNumSurfaces = joblog.NumSurfaces.ToString();
                    break;
                default:
                    detailData.PrintJobName = string.Empty;
                    detailData.PrintPaperSize = string.Empty;
                    detailData.PrintTwoSided = string.Empty;
                    detailData.PrintColor = string.Empty;
                    detailData.PrintNumSurfaces = string.Empty;
                    break;
            }

            //set scan columns
            if (2 == joblog.JobType)
            {
                // Reverse search by value, giving the enum member name (for example ScanType 2
                // gives "Folder") unlocalized. With no match, such as a stored 0, FirstOrDefault
                // yields the default pair and its Key's ToString.
                detailData.ScanType = ScanTypeToDbIntMap.FirstOrDefault(x => x.Value == joblog.ScanType).Key.ToString();
                // Memory scans show a localized label instead of the stored destinations.
                if (4 == joblog.ScanType)
                {
                    detailData.ScanTo = Mivolix.PCC.GlobalResources.GetString("MemoryDevice");
                }
                else
                {
                    detailData.ScanTo = joblog.ScanTo;
                }
                detailData.ScanPaperSize = PaperSizeDbNumToResource(joblog.PaperSize, option);
                detailData.ScanTwoSided = Mivolix.PCC.GlobalResources.GetString(joblog.TwoSided ? "TwoSided" : "OneSided");
                detailData.ScanColor = Mivolix.PCC.GlobalResources.GetString(joblog.Color ? "Color" : "Mono");
                detailData.ScanNumSurfaces = joblog.NumSurfaces.ToString();
            }
            else
            {
                detailData.ScanType = string.Empty;
                detailData.ScanTo = string.Empty;
                detailData.ScanPaperSize = string.Empty;
                detailData.ScanTwoSided = string.Empty;
                detailData.ScanColor = string.Empty;
                detailData.ScanNumSurfaces = string.Empty;
            }

            //set copy columns
            if (1 == joblog.JobType)
            {
                detailData.CopyPaperSize = PaperSizeDbNumToResource(joblog.PaperSize, option);
                detailData.CopyTwoSided = Mivolix.PCC.GlobalResources.GetString(joblog.TwoSided ? "TwoSided" : "OneSided");
                detailData.CopyColor = Mivolix.PCC.GlobalResources.GetString(joblog.Color ? "Color" : "Mono");
                detailData.CopyNumSurfaces = joblog.NumSurfaces.ToString();
            }
            else
            {
                detailData.CopyPaperSize = string.Empty;
                detailData.CopyTwoSided = string.Empty;
                detailData.CopyColor = string.Empty;
                detailData.CopyNumSurfaces = string.Empty;
            }

            //set fax receive columns
            if (3 == joblog.JobType)
            {
                detailData.FaxReceivePaperSize = PaperSizeDbNumToResource(joblog.PaperSize, option);
                detailData.FaxReceiveTwoSided = Mivolix.PCC.GlobalResources.GetString(joblog.TwoSided ? "TwoSided" : "OneSided");
                detailData.FaxReceiveColor = Mivolix.PCC.GlobalResources.GetString(joblog.Color ? "Color" : "Mono");
                detailData.FaxReceiveNumSurfaces = joblog.NumSurfaces.ToString();
            }
            else
            {
                detailData.FaxReceivePaperSize = string.Empty;
                detailData.FaxReceiveTwoSided = string.Empty;
                detailData.FaxReceiveColor = string.Empty;
                detailData.FaxReceiveNumSurfaces = string.Empty;
            }

            //device columns
            Device device = null;
            // If DeviceId is not in deviceMap, the device columns are left as the new object set
            // them.
            if (deviceMap.TryGetValue(joblog.DeviceId, out device))
            {
                detailData.DeviceName = device.Modelname;
                detailData.DeviceIp = device.Ip;
                detailData.DeviceSerialNumber = device.Sn;
                detailData.DeviceDepartment = device.Userinput1;
                detailData.DeviceLocation = device.Userinput2;
                detailData.DeviceRemark1 = device.Userinput3;
                detailData.DeviceRemark2 = device.Userinput4;
            }

            return detailData;
        }

        /// <summary>
        /// Codes 1 to 8 from PaperSizeToDbIntMap select a category table, which is indexed by
        /// option.Forms.PaperSizeDescription to get a resource key. Case order does not matter; 7
        /// is Envelope and 8 is Other, as in the forward map.
        /// </summary>
        public static string PaperSizeDbNumToResource(int paperSize, OptionSettings option)
        {
            switch (paperSize)
            {
                case 1:
                    return Mivolix.PCC.GlobalResources.GetString(ReportConverter.CategoryA3[option.Forms.PaperSizeDescription]);
                case 2:
                    return Mivolix.PCC.GlobalResources.GetString(ReportConverter.CategoryA4[option.Forms.PaperSizeDescription]);
                case 3:
                    return Mivolix.PCC.GlobalResources.GetString(ReportConverter.CategoryA5[option.Forms.PaperSizeDescription]);
                case 4:
                    return Mivolix.PCC.GlobalResources.GetString(ReportConverter.CategoryA6[option.Forms.PaperSizeDescription]);
                case 5:
                    return Mivolix.PCC.GlobalResources.GetString(ReportConverter.CategoryB4[option.Forms.PaperSizeDescription]);
                case 6:
                    return Mivolix.PCC.GlobalResources.GetString(ReportConverter.CategoryB5[option.Forms.PaperSizeDescription]);
                case 8:
                    return Mivolix.PCC.GlobalResources.GetString(ReportConverter.CategoryOT[option.Forms.PaperSizeDescription]);
                case 7:
                    return Mivolix.PCC.GlobalResources.GetString(ReportConverter.CategoryEN[option.Forms.PaperSizeDescription]);
            }
            // Reached for 0, the placeholder code of a job with no surfaces, and for any code
            // outside 1 to 8.
            return string.Empty;
        }

    }
}
