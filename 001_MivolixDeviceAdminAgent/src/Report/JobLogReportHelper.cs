/*
 * Builds job-log report rows (per-user usage, per-department usage, job history and scanner job
 * history) for the devices in a set of report groups over a range of days. Each public
 * Get…ReportData method first gathers the distinct qualifying devices from the group members, then
 * turns the inclusive day range into a half-open range [start of first day, start of day after
 * last day) and queries DBAccessProcedure. Usage methods fold the returned rows into one counter
 * object per key according to the row's report category. History methods convert each row using a
 * device lookup and the app settings, then sort by start time and job id. The non-scanner paths
 * also add every device sharing a serial number with a selected device, and the job history path
 * merges duplicate rows.
 */
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using Mivolix.PCC;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    /// <summary>
    /// One row of the per-user usage report, keyed by the pair of user login id and department;
    /// each counter is a sum of NumSurfaces over the DB rows of that category, and TotalNum sums
    /// the rows of every category.
    /// </summary>
    public class JobLogReportDataUserUsage
    {
        public string UserId { get; set; }
        public string Department { get; set; }
        public int TotalNum { get; set; }
        public int PrintOneSidedColorNum { get; set; }
        public int PrintTwoSidedColorNum { get; set; }
        public int PrintOneSidedMonoNum { get; set; }
        public int PrintTwoSidedMonoNum { get; set; }
        public int CopyOneSidedColorNum { get; set; }
        public int CopyTwoSidedColorNum { get; set; }
        public int CopyOneSidedMonoNum { get; set; }
        public int CopyTwoSidedMonoNum { get; set; }
        public int FaxSendNum { get; set; }
        public int FaxReceiveNum { get; set; }
        public int ScanNum { get; set; }
    }

    /// <summary>
    /// One row of the per-department usage report; it has the same counters as the per-user row,
    /// but they are summed over all users whose rows carry this department.
    /// </summary>
    public class JobLogReportDataDepartmentUsage
    {
        public string Department { get; set; }
        public int TotalNum { get; set; }
        public int PrintOneSidedColorNum { get; set; }
        public int PrintTwoSidedColorNum { get; set; }
        public int PrintOneSidedMonoNum { get; set; }
        public int PrintTwoSidedMonoNum { get; set; }
        public int CopyOneSidedColorNum { get; set; }
        public int CopyTwoSidedColorNum { get; set; }
        public int CopyOneSidedMonoNum { get; set; }
        public int CopyTwoSidedMonoNum { get; set; }
        public int FaxSendNum { get; set; }
        public int FaxReceiveNum { get; set; }
        public int ScanNum { get; set; }
    }

    /// <summary>
    /// One row of the job history report; it is filled per DB row by
    /// JoblogCollectConverter.JobLogToJobLogReportDataHistory, and only the fields of the row's job
    /// type feed the duplicate key in RemoveDuplicateFromJobLogHistoryReportData.
    /// </summary>
    public class JobLogReportDataHistory
    {
        public DateTime JobStartTime { get; set; }
        public long JobId { get; set; }
        public long OpenAPIJobId { get; set; }
        public string JobType { get; set; }
        public string UserId { get; set; }
        public string Department { get; set; }
        public string State { get; set; }
        public string AbortedReason { get; set; }

        public string PrintJobName { get; set; }
        public string PrintUserName { get; set; }
        public string PrintPaperSize { get; set; }
        public string PrintTwoSided { get; set; }
        public string PrintColor { get; set; }
        public string PrintNumSurfaces { get; set; }

        public string ScanType { get; set; }
        public string ScanTo { get; set; }
        public string ScanPaperSize { get; set; }
        public string ScanTwoSided { get; set; }
        public string ScanColor { get; set; }
        public string ScanNumSurfaces { get; set; }

        public string CopyPaperSize { get; set; }
        public string CopyTwoSided { get; set; }
        public string CopyColor { get; set; }
        public string CopyNumSurfaces { get; set; }

        public string FaxReceivePaperSize { get; set; }
        public string FaxReceiveTwoSided { get; set; }
        public string FaxReceiveColor { get; set; }
        public string FaxReceiveNumSurfaces { get; set; }

        public string DeviceName { get; set; }
        public string DeviceIp { get; set; }
        public string DeviceSerialNumber { get; set; }
        public string DeviceDepartment { get; set; }
        public string DeviceLocation { get; set; }
        public string DeviceRemark1 { get; set; }
        public string DeviceRemark2 { get; set; }
    }

    public static class JobLogReportHelper
    {
        /// <summary>
        /// Quotes a value as one CSV field by doubling each embedded double quote and wrapping the
        /// result in quotes, e.g. a"b becomes "a""b"; a null value gives an empty quoted field "".
        /// </summary>
        public static string ModifyCSVItem(string value)
        {
            //Return the specified CSV format value from the original value
            string modValue = string.Empty;
            if (value != null)
            {
                modValue = value.Replace("\"", "\"\"");
            }

            return "\"" + modValue + "\"";
        }

        public const string CSV_HEADER_PREFIX = "#";
        public const string CSV_HEADER_SEPARATOR = ":";

        /// <summary>
        /// Gets the per-user usage rows: selected devices, then same-serial devices, then a DB
        /// query over the day range, then accumulation into one JobLogReportDataUserUsage per user
        /// and department, returned sorted by department and then user.
        /// </summary>
        public static List<JobLogReportDataUserUsage> GetUserUsageReportData(ReportGroupSetItem[] groupItems, DateTime rangeFrom, DateTime rangeTo, Entity.ReportFormatContainer formatContainer)
        {
            var deviceList = GetDeviceList(groupItems);
            // Widens the selection to every device with the same serial number that also passes
            // the local authentication check, so jobs logged under another device record with that
            // serial are counted too.
            deviceList = AddMatchSerialDeviceList(deviceList);
            DateTime rangeFromDt = rangeFrom.Date;
            // Both bounds are cut to midnight, and the end moves one day forward, so the whole
            // last day is included: a rangeTo at any time on day D becomes midnight at the start
            // of D+1.
            DateTime rangeToDt = rangeTo.Date.AddDays(1);
            // This also catches the null that GetDeviceList and AddMatchSerialDeviceList return
            // for empty input, so no DB query is made without devices.
            if (deviceList == null || deviceList.Count == 0)
            {
                return new List<JobLogReportDataUserUsage>();
            }

            //Get data from the DB
            var jobLogUsagePerUserList = Mivolix.DeviceAdmin.Agent.DbAccess.DBAccessProcedure.GetReportJobLogUsagePerUser(deviceList, rangeFromDt, rangeToDt);

            //Process the user/department counter list
            Dictionary<Tuple<string, string>, JobLogReportDataUserUsage> userUsageDic = new Dictionary<Tuple<string, string>, JobLogReportDataUserUsage>();
            foreach (var item in jobLogUsagePerUserList)
            {
                // Tuple compares its items by value, so rows with the same login id but different
                // group names produce separate report rows.
                Tuple<string, string> key = new Tuple<string, string>(item.UserLoginId, item.GroupName);
                JobLogReportDataUserUsage target;
                // The first row for a key creates the report row; later rows with that key add to
                // the same object.
                if (!userUsageDic.TryGetValue(key, out target))
                {
                    target = new JobLogReportDataUserUsage { UserId = item.UserLoginId, Department = item.GroupName };
                    userUsageDic.Add(key, target);
                }

                // Each category adds NumSurfaces to one counter; a Report1Type value not listed
                // here changes no specific counter, but its surfaces still go into TotalNum below.
                switch ((JobLogCollectReport1Type)item.Report1Type)
                {
                    case JobLogCollectReport1Type.PrintOneColor:
                        target.PrintOneSidedColorNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.PrintOneMono:
                        target.PrintOneSidedMonoNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.PrintTwoColor:
                        target.PrintTwoSidedColorNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.PrintTwoMono:
                        target.PrintTwoSidedMonoNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.Scan:
                        target.ScanNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.CopyOneColor:
                        target.CopyOneSidedColorNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.CopyOneMono:
                        target.CopyOneSidedMonoNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.CopyTwoColor:
                        target.CopyTwoSidedColorNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.CopyTwoMono:
                        target.CopyTwoSidedMonoNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.FaxSend:
                        target.FaxSendNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.FaxReceive:
                        target.FaxReceiveNum += item.NumSurfaces;
                        break;
                }
                // TotalNum is added outside the switch, so for listed categories it equals the sum
                // of the specific counters, plus any unlisted ones.
                target.TotalNum += item.NumSurfaces;
            }

            // The dictionary's order is not defined, so the rows are sorted explicitly, by
            // department first and then by user id.
            return userUsageDic.Values.OrderBy(x => x.Department).ThenBy(x => x.UserId).ToList();
        }

        /// <summary>
        /// Gets the per-department usage rows; it works like GetUserUsageReportData but uses the
        /// per-department DB query and keys the accumulation on the group name alone.
        /// </summary>
        public static List<JobLogReportDataDepartmentUsage> GetDepartmentUsageReportData(ReportGroupSetItem[] groupItems, DateTime rangeFrom, DateTime rangeTo, Entity.ReportFormatContainer formatContainer)
        {
            var deviceList = GetDeviceList(groupItems);
            deviceList = AddMatchSerialDeviceList(deviceList);
            DateTime rangeFromDt = rangeFrom.Date;
            DateTime rangeToDt = rangeTo.Date.AddDays(1);
            if (deviceList == null || deviceList.Count == 0)
            {
                return new List<JobLogReportDataDepartmentUsage>();
            }

            //Get data from the DB
            var jobLogUsagePerUserList = Mivolix.DeviceAdmin.Agent.DbAccess.DBAccessProcedure.GetReportJobLogUsagePerDepartment(deviceList, rangeFromDt, rangeToDt);

            //Process the user/department counter list
            Dictionary<string, JobLogReportDataDepartmentUsage> deptUsageDic = new Dictionary<string, JobLogReportDataDepartmentUsage>();
            foreach (var item in jobLogUsagePerUserList)
            {
                // The department name is the only key, so rows from different users in one
                // department add to the same counters.
                var key = item.GroupName;
                JobLogReportDataDepartmentUsage target;
                if (!deptUsageDic.TryGetValue(key, out target))
                {
                    target = new JobLogReportDataDepartmentUsage { Department = item.GroupName };
                    deptUsageDic.Add(key, target);
                }

                switch ((JobLogCollectReport1Type)item.Report1Type)
                {
                    case JobLogCollectReport1Type.PrintOneColor:
                        target.PrintOneSidedColorNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.PrintOneMono:
                        target.PrintOneSidedMonoNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.PrintTwoColor:
                        target.PrintTwoSidedColorNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.PrintTwoMono:
                        target.PrintTwoSidedMonoNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.Scan:
                        target.ScanNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.CopyOneColor:
                        target.CopyOneSidedColorNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.CopyOneMono:
                        target.CopyOneSidedMonoNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.CopyTwoColor:
                        target.CopyTwoSidedColorNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.CopyTwoMono:
                        target.CopyTwoSidedMonoNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.FaxSend:
                        target.FaxSendNum += item.NumSurfaces;
                        break;
                    case JobLogCollectReport1Type.FaxReceive:
                        target.FaxReceiveNum += item.NumSurfaces;
                        break;
                }
                target.TotalNum += item.NumSurfaces;
            }

            // Sorted by department name alone, because there is one row per department.
            return deptUsageDic.Values.OrderBy(x => x.Department).ToList();
        }

        /// <summary>
        /// Gets the job history rows: selected and same-serial devices, then the DB history over
        /// the day range, each row converted with a device lookup and the app settings, then
        /// duplicates merged, then the result sorted.
        /// </summary>
        public static List<JobLogReportDataHistory> GetJobLogHistoryReportData(ReportGroupSetItem[] groupItems, DateTime rangeFrom, DateTime rangeTo, Entity.ReportFormatContainer formatContainer)
        {
            var deviceList = GetDeviceList(groupItems);
            deviceList = AddMatchSerialDeviceList(deviceList);
            DateTime rangeFromDt = rangeFrom.Date;
            DateTime rangeToDt = rangeTo.Date.AddDays(1);
            if (deviceList == null || deviceList.Count == 0)
            {
                return new List<JobLogReportDataHistory>();
            }

            List<Entity.JobLogHistoryData> historyDataList = Agent.DbAccess.DBAccessProcedure.GetReportJobLogHistory(deviceList, rangeFromDt, rangeToDt);
            Dictionary<long, Entity.Device> deviceDict = new Dictionary<long, Entity.Device>();
            // The lookup is built from the full device list and not just the selected devices, so
            // the converter can resolve any device id the history rows carry; the first device
            // seen for an id is kept and a repeated id is skipped instead of throwing.
            foreach (var item in DbAccess.DBAccessProcedure.GetDevice(-1, true))
            {
                if (!deviceDict.ContainsKey(item.Id))
                {
                    deviceDict.Add(item.Id, item);
                }
            }

            // The settings are read once and passed to every conversion, not re-read per row.
            OptionSettings appSettings = DbAccess.DBAccessProcedure.GetAppSetting();
            List<JobLogReportDataHistory> returnData = new List<JobLogReportDataHistory>();
            foreach (var job in historyDataList)
            {
                returnData.Add(Utils.Converter.JoblogCollectConverter.JobLogToJobLogReportDataHistory(job, deviceDict, appSettings));
            }

            // Duplicates are merged before the sort because the merge returns rows in dictionary
            // order.
            returnData = RemoveDuplicateFromJobLogHistoryReportData(returnData);
            return returnData.OrderBy(x => x.JobStartTime).ThenBy(x => x.JobId).ToList();
        }

        /// <summary>
        /// Merges history rows that describe the same job as seen on more than one device record.
        /// The first row with a given key is kept as is, and each later row with the same key only
        /// appends its DeviceIp with a "/" separator. For example, two Print rows with equal
        /// OpenAPIJobId, serial number and print fields but device IPs X and Y become one row whose
        /// DeviceIp is "X/Y".
        /// </summary>
        public static List<JobLogReportDataHistory> RemoveDuplicateFromJobLogHistoryReportData(List<JobLogReportDataHistory> reportData)
        {
            Dictionary<string, JobLogReportDataHistory> reportDataDic = new Dictionary<string, JobLogReportDataHistory>();
            foreach (var report in reportData)
            {
                // The base key joins OpenAPIJobId, print paper size and serial number with
                // backslashes, and a type-specific part is added below. Rows from different serial
                // numbers therefore never merge.
                string tempKey = report.OpenAPIJobId.ToString() + @"\" + report.PrintPaperSize.ToString() + @"\" + report.DeviceSerialNumber;
                //Copy Job Key
                if (report.JobType == GlobalResources.GetString("Copy"))
                {
                    tempKey += @"\" + report.CopyColor + @"\" + report.CopyPaperSize + @"\" + report.CopyTwoSided;
                }
                //Fax Receive Job Key
                if (report.JobType == GlobalResources.GetString("FaxReceive"))
                {
                    tempKey += @"\" + report.FaxReceiveColor + @"\" + report.FaxReceivePaperSize + @"\" + report.FaxReceiveTwoSided;
                }
                //Scan/Fax Send Job Key
                if (report.JobType == GlobalResources.GetString("Scan") || report.JobType == GlobalResources.GetString("FaxSend"))
                {
                    tempKey += @"\" + report.ScanColor + @"\" + report.ScanPaperSize + @"\" + report.ScanTwoSided;
                }
                //Print Job Key
                if (report.JobType == GlobalResources.GetString("Print"))
                {
                    tempKey += @"\" + report.PrintColor + @"\" + report.PrintPaperSize + @"\" + report.PrintTwoSided;
                }

                // Keeps the first row seen for the key, so which row's other fields survive
                // depends on the order of the DB result.
                if (!reportDataDic.ContainsKey(tempKey))
                {
                    reportDataDic.Add(tempKey, report);
                }
                else
                {
                    reportDataDic[tempKey].DeviceIp = reportDataDic[tempKey].DeviceIp + @"/" + report.DeviceIp;
                }
            }

            return reportDataDic.Values.ToList();
        }

        /// <summary>
        /// Gets the scanner job history rows; unlike GetJobLogHistoryReportData, it selects devices
        /// with the scanner local authentication check, adds no same-serial devices and does not
        /// merge duplicates.
        /// </summary>
        public static List<JobLogReportDataHistory> GetScannerJobLogHistoryReportData(ReportGroupSetItem[] groupItems, DateTime rangeFrom, DateTime rangeTo, Entity.ReportFormatContainer formatContainer)
        {
            var deviceList = GetScannerLocalAuthDeviceList(groupItems);
            DateTime rangeFromDt = rangeFrom.Date;
            DateTime rangeToDt = rangeTo.Date.AddDays(1);
            if (deviceList == null || deviceList.Count == 0)
            {
                return new List<JobLogReportDataHistory>();
            }

            List<Entity.JobLogHistoryData> historyDataList = Agent.DbAccess.DBAccessProcedure.GetReportJobLogHistory(deviceList, rangeFromDt, rangeToDt);
            Dictionary<long, Entity.Device> deviceDict = new Dictionary<long, Entity.Device>();
            // The lookup is built from the full device list; the first device seen for an id is
            // kept, as in the non-scanner history path.
            foreach (var item in DbAccess.DBAccessProcedure.GetDevice(-1, true))
            {
                if (!deviceDict.ContainsKey(item.Id))
                {
                    deviceDict.Add(item.Id, item);
                }
            }

            OptionSettings appSettings = DbAccess.DBAccessProcedure.GetAppSetting();
            List<JobLogReportDataHistory> returnData = new List<JobLogReportDataHistory>();
            foreach (var job in historyDataList)
            {
                returnData.Add(Utils.Converter.JoblogCollectConverter.JobLogToJobLogReportDataHistory(job, deviceDict, appSettings));
            }

            // Sorted by job start time, with the job id breaking ties between jobs that start at
            // the same moment.
            return returnData.OrderBy(x => x.JobStartTime).ThenBy(x => x.JobId).ToList();
        }

        /// <summary>
        /// Collects the group members that pass CanLocalAuthenticationConfig, with one entry per
        /// device id even when a device is in several groups. It returns null for no groups, but an
        /// empty list when the groups have no qualifying members; callers check for both.
        /// </summary>
        private static List<Entity.Device> GetDeviceList(ReportGroupSetItem[] groupItems)
        {
            if (groupItems == null || groupItems.Length == 0)
            {
                return null;
            }

            Dictionary<long, Entity.Device> deviceDict = new Dictionary<long, Entity.Device>();
            foreach (var item in groupItems)
            {
                // Groups without members are skipped, so an empty group does not stop the other
                // groups from being read.
                if (item.Members == null || item.Members.Length == 0)
                {
                    continue;
                }

                foreach (var device in item.Members)
                {
                    if (DeviceBasicInfoUtility.CanLocalAuthenticationConfig(device))
                    {
                        if (!deviceDict.ContainsKey(device.Id))
                        {
                            deviceDict.Add(device.Id, device);
                        }
                    }
                }
            }

            return deviceDict.Values.ToList();
        }

        /// <summary>
        /// Replaces the selection with every device from the full device list that shares a serial
        /// number (Sn) with a selected device and passes CanLocalAuthenticationConfig, with one
        /// entry per id. A selected device is kept only if it is also in the full list, and the
        /// cost grows with selected count times total count. It returns null for null or empty
        /// input.
        /// </summary>
        private static List<Entity.Device> AddMatchSerialDeviceList(List<Entity.Device> deviceList)
        {
            if (deviceList == null || deviceList.Count == 0)
            {
                return null;
            }

            Dictionary<long, Entity.Device> deviceDict = new Dictionary<long, Entity.Device>();
            // The full list is loaded once, before the nested loops, not once per selected device.
            List<Entity.Device> allDeviceList = Mivolix.DeviceAdmin.Agent.DbAccess.DBAccessProcedure.GetDevice(-1, true);
            foreach (var item in deviceList)
            {
                foreach (var device in allDeviceList)
                {
                    if ((device.Sn == item.Sn) && DeviceBasicInfoUtility.CanLocalAuthenticationConfig(device))
                    {
                        if (!deviceDict.ContainsKey(device.Id))
                        {
                            deviceDict.Add(device.Id, device);
                        }
                    }
                }
            }

            return deviceDict.Values.ToList();
        }

        /// <summary>
        /// Returns true only when the given devices have exactly the same set of ids as all devices
        /// that pass CanLocalAuthenticationConfig; a null or empty list gives false.
        /// </summary>
        private static bool IsMatchAllLocalAuthDevice(List<Entity.Device> deviceList)
        {
            if (deviceList == null || deviceList.Count == 0)
            {
                return false;
            }

            List<Entity.Device> allDeviceList = new List<Entity.Device>();
            foreach (var device in Mivolix.DeviceAdmin.Agent.DbAccess.DBAccessProcedure.GetDevice(-1, true))
            {
                if (DeviceBasicInfoUtility.CanLocalAuthenticationConfig(device))
                {
                    allDeviceList.Add(device);
                }
            }

            // A count mismatch already rules out equal id sets, so the sorting and pairwise check
            // below run only for lists of equal length.
            if (allDeviceList.Count() != deviceList.Count())
            {
                return false;
            }

            // Sorting both lists by Id lines up equal ids at equal positions, so one pairwise pass
            // decides equality; e.g. ids {3,1} against {1,3} become [1,3] and [1,3] and match.
            deviceList = deviceList.OrderBy(x => x.Id).ToList();
            allDeviceList = allDeviceList.OrderBy(x => x.Id).ToList();
            for (int i = 0; i < deviceList.Count(); i++)
            {
                if (deviceList[i].Id != allDeviceList[i].Id)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same selection as GetDeviceList, but it admits devices by
        /// CanScannerLocalAuthenticationConfig; it returns null for no groups, and its result is
        /// used directly without same-serial widening.
        /// </summary>
        private static List<Entity.Device> GetScannerLocalAuthDeviceList(ReportGroupSetItem[] groupItems)
        {
            if (groupItems == null || groupItems.Length == 0)
            {
                return null;
            }

            Dictionary<long, Entity.Device> deviceDict = new Dictionary<long, Entity.Device>();
            foreach (var item in groupItems)
            {
                if (item.Members == null || item.Members.Length == 0)
                {
                    continue;
                }

                foreach (var device in item.Members)
                {
                    if (DeviceBasicInfoUtility.CanScannerLocalAuthenticationConfig(device))
                    {
                        if (!deviceDict.ContainsKey(device.Id))
                        {
                            deviceDict.Add(device.Id, device);
                        }
                    }
                }
            }

            return deviceDict.Values.ToList();
        }
    }
}
