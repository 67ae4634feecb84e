using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElnoVan.Common;
using ElnoVan.Data;
using static ElnoVan.Data.ReportTypes;
using ElnoVan.View;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// Class independent of WizardWIndowViewModel class that stores data entered in the report 
    /// creation display that is shared between several wizard pages (types, reportName, destination)
    /// </summary>
    public class GenerateReportViewModel : ViewModelBase
    {
        /// <summary>
        /// Owning View.
        /// </summary>
        public GenerateReport View { get; set; }

        ///<summary>
        /// Data management class for screen candidate device group.
        /// </summary>
        public static ReportDataManager DataManager
        {
            get
            {
                return ReportDataManager.Instance;
            }
        }

        /// <summary>
        /// Data created by generating a report data.
        /// </summary>
        public static ScheduledReportData Data { get; set; }

        /// <summary>
        /// Data before editing when editing schedule.
        /// </summary>
        public ScheduledReportData OldData { get; set; }

        /// <summary>
        /// ViewModel instance of destination setting screen.
        /// </summary>
        public static SpecifyDestinationsViewModel SpecifyDestinationsViewModel { get; set; }

        /// <summary>
        /// ViewModel instance of report name setting screen.
        /// </summary>
        public static SpecifyReportNameViewModel SpecifyReportNameViewModel { get; set; }

        /// <summary>
        /// ViewModel instance of execution schedule setting screen.
        /// </summary>
        public static SpecifyScheduleViewModel SpecifyScheduleViewModel { get; set; }

        /// <summary>
        /// List of local authentication enabled device.
        /// </summary>
        public static List<string> LocalAuthEnabledDevices { get; set; }

        /// <summary>
        /// List of scan devices with local authentication enabled.
        /// </summary>
        public static List<string> ScannerLocalAuthEnabledDevices { get; set; }

        /// <summary>
        /// List of groups editable on GUI.
        /// </summary>
        public static ObservableCollection<DeviceGroup> GroupList { get; set; }

        /// <summary>
        /// List of group id order same as order of <see cref="GroupList"/>.
        /// </summary>
        public static string[] GroupIdOrderList { get; set; }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="mode">GUI Mode.</param>
        /// <param name="data">Schedule data.</param>
        public GenerateReportViewModel(GenerateReportMode mode, ScheduledReportData data)
        {
            // Only CreateReport and EditSchedule are handled; any other mode leaves the static
            // Data from the previous wizard run in place and OldData null.
            switch (mode)
            {
                case GenerateReportMode.CreateReport:
                    Data = new ScheduledReportData();
                    break;
                case GenerateReportMode.EditSchedule:
                    // Edits go to a copy so that the caller's schedule stays untouched until the
                    // server accepts the change in UpdateScheduledReport.
                    Data = new ScheduledReportData(data);
                    OldData = data;
                    break;
            }
        }

        /// <summary>
        /// Create a report.
        /// </summary>
        /// <param name="isCreateSchedule">True if a schedule is created at the same time.</param>
        /// <param name="runId">Execute report ID.</param>
        /// <returns>True if report exercise succeeds.</returns>
        public bool CreateReport(bool isCreateSchedule, ref string runId)
        {
            return DataManager.CreateReport(Data, isCreateSchedule, ref runId);
        }

        /// <summary>
        /// Save the edited schedule.
        /// </summary>
        /// <returns>True if the schedule edit is successful.</returns>
        public bool UpdateScheduledReport()
        {
            var result = false;
            if (DataManager.SetSchedule(Data, false))
            {
                // OldData is overwritten from the edited copy only after SetSchedule succeeds, so
                // a failed save leaves the original schedule as it was.
                OldData.Clone(Data);
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Add the email address entered to the email history.
        /// </summary>
        public void AddToMailHistory()
        {
            BindDataManager.Instance.MailHistory.AddNewAddress(Data.Schedule.Email.Senders, true);
        }

        /// <summary>
        /// Change the validity of the Next button.
        /// </summary>
        /// <param name="enabled">Next button state.</param>
        public void IsNextButtonEnabled(bool enabled)
        {
            if (View != null)
            {
                View.IsNextButtonEnabled(enabled);
            }
        }

        /// <summary>
        /// Initialize the group list.
        /// </summary>
        /// <param name="reportType">Report type code.</param>
        public void InitializeGroupList(ReportTypeCode reportType)
        {
            // The lists are reset on every call, so when local authentication is switched off in
            // the options both stay empty and every authentication-based count becomes 0.
            LocalAuthEnabledDevices = new List<string>();
            ScannerLocalAuthEnabledDevices = new List<string>();
            GroupList = new ObservableCollection<DeviceGroup>();

            // Local authentication counts as on only when the setting equals exactly 1; any other
            // value is treated as off.
            if (OptionSettings.GetInstance().LocalAuthenticationSettings.EnableLocalAuthenticationSettings == 1)
            {
                LocalAuthEnabledDevices = BindDataManager.Instance.DeviceListRefererDate
                    .Where(x => DeviceFunctionUtility.IsLocalAuthenticationEnabledDevice(x))
                    .Select(x => x.DeviceID)
                    .ToList();
                ScannerLocalAuthEnabledDevices = BindDataManager.Instance.DeviceListRefererDate
                    .Where(x => DeviceFunctionUtility.IsScannerLocalAuthenticationEnabledDevice(x))
                    .Select(x => x.DeviceID)
                    .ToList();
            }

            // The group tree is copied rather than reused, so counts and ChildGroups changed by
            // the wizard never reach BindDataManager's shared tree.
            ObservableCollection<DeviceGroup> childGroupList = new ObservableCollection<DeviceGroup>();
            // Index 1 of GroupTree is the root that is searched; the call fills childGroupList,
            // which fixes the order of GroupList and of GroupIdOrderList.
            BindDataManager.Instance.GroupTree[1].SearchChildGroupList(childGroupList, null, null);
            Dictionary<string, DeviceGroup> parentInfo = new Dictionary<string, DeviceGroup>();
            foreach (DeviceGroup group in childGroupList)
            {
                DeviceGroup newGroup = new DeviceGroup(group.Name, group.DefaultGroupID)
                {
                    GroupID = group.GroupID,
                    Path = group.Path,
                    ParentID = group.ParentID
                };
                // Member IDs are copied one by one so that the new group has its own member list.
                foreach (string member in group.GroupMemberList)
                {
                    newGroup.GroupMemberList.Add(member);
                }

                // The local authentication check comes before the scanner check, so a type
                // matching both is counted against LocalAuthEnabledDevices.
                if (ReportFormatData.IsLocalAuthenticationFormat(reportType))
                {
                    newGroup.DeviceCount = CountLocalAuthDevice(newGroup);
                }
                else if (ReportFormatData.IsScannerLocalAuthenticationFormat(reportType))
                {
                    newGroup.DeviceCount = CountScannerLocalAuthDevice(newGroup);
                }
                else
                {
                    newGroup.DeviceCount = newGroup.GroupMemberList.Count;
                }

                // The all-devices group is never registered as a parent, so groups directly under
                // it get no ChildGroups entry and stay at the top level.
                if (newGroup.DefaultGroupID != StandardConfigurationGroup.AllDevicesGroupID)
                {
                    // Dictionary.Add throws on a duplicate key, so GroupIDs in the searched tree
                    // must be unique.
                    parentInfo.Add(newGroup.GroupID, newGroup);
                }

                GroupList.Add(newGroup);
            }

            // Parents are linked in a second pass so that a child listed before its parent still
            // finds it in parentInfo.
            foreach (DeviceGroup group in GroupList)
            {
                // A group whose ParentID is missing from parentInfo, such as one whose parent is
                // the all-devices group, is left without a parent link.
                if (group.DefaultGroupID != StandardConfigurationGroup.AllDevicesGroupID && parentInfo.Keys.Contains(group.ParentID))
                {
                    parentInfo[group.ParentID].ChildGroups.Add(group);
                }
            }

            // Built from childGroupList, so each index matches the same index in GroupList.
            GroupIdOrderList = childGroupList.Select(x => x.GroupID).ToArray();
        }

        /// <summary>
        /// Update the number of devices in the group.
        /// </summary>
        /// <param name="reportType">Report type code.</param>
        public void UpdateDeviceCountInGroups(ReportTypeCode reportType)
        {
            // Recounts on the existing groups without rebuilding the tree, so a change of report
            // type keeps the groups and only updates DeviceCount; the checks are in the same order
            // as in InitializeGroupList.
            if (ReportFormatData.IsLocalAuthenticationFormat(reportType))
            {
                foreach (DeviceGroup group in GroupList)
                {
                    group.DeviceCount = CountLocalAuthDevice(group);
                }
            }
            else if (ReportFormatData.IsScannerLocalAuthenticationFormat(reportType))
            {
                foreach (DeviceGroup group in GroupList)
                {
                    group.DeviceCount = CountScannerLocalAuthDevice(group);
                }
            }
            else
            {
                foreach (DeviceGroup group in GroupList)
                {
                    group.DeviceCount = group.GroupMemberList.Count;
                }
            }
        }

        /// <summary>
        /// Returns the number of devices that belong to the group in LocalAuthEnabledDevices.
        /// </summary>
        /// <param name="group">Target group.</param>
        /// <returns>Number of devices.</returns>
        private int CountLocalAuthDevice(DeviceGroup group)
        {
            int ret = 0;

            // A null list counts as 0; this matters only if the static list was set to null from
            // outside, because InitializeGroupList always assigns a list.
            if (LocalAuthEnabledDevices != null)
            {
                // Each entry is checked against the member list, so an ID listed twice in
                // LocalAuthEnabledDevices is counted twice. Example: with enabled IDs A, B, C and
                // members B, C, D the count is 2.
                foreach (string deviceID in LocalAuthEnabledDevices)
                {
                    if (group.GroupMemberList.Contains(deviceID))
                    {
                        ret++;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Count the number of devices that the target group has in <see cref="ScannerLocalAuthEnabledDevices"/>.
        /// </summary>
        /// <param name="group">Target group.</param>
        /// <returns>Number of devices.</returns>
        private int CountScannerLocalAuthDevice(DeviceGroup group)
        {
            int ret = 0;

            if (ScannerLocalAuthEnabledDevices != null)
            {
                foreach (string deviceID in ScannerLocalAuthEnabledDevices)
                {
                    // Same rule as CountLocalAuthDevice: only IDs in both lists are counted, and
                    // the scan is proportional to the enabled-list length times the member-list
                    // length.
                    if (group.GroupMemberList.Contains(deviceID))
                    {
                        ret++;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Returns true if device local authentication related schedule .
        /// </summary>
        /// <param name="reportFormat">Report format data.</param>
        /// <returns>Returns true if device local authentication related schedule .</returns>
        public static bool IsLocalAuthenticationRelatedSchedule(ReportFormatData reportFormat)
        {
            // A missing format means no local authentication schedule, so callers can pass an
            // unset format without checking it first.
            if(reportFormat == null)
            {
                return false;
            }

            // ReportType is cast directly to ReportTypeCode; a value with no matching enum member
            // is still passed on.
            return ReportFormatData.IsLocalAuthenticationFormat((ReportTypeCode)reportFormat.ReportType);
        }

        /// <summary>
        /// Returns true if local authentication related schedule about scanner.
        /// </summary>
        /// <param name="reportFormat">Report format data.</param>
        /// <returns>Returns true if local authentication related schedule about scanner.</returns>
        public static bool IsScannerAuthenticationRelatedReportType(ReportFormatData reportFormat)
        {
            if (reportFormat == null)
            {
                return false;
            }

            return ReportFormatData.IsScannerLocalAuthenticationFormat((ReportTypeCode)reportFormat.ReportType);
        }

        /// <summary>
        /// Returns true if local authentication related schedule.
        /// </summary>
        /// <param name="reportFormat">Report format data.</param>
        /// <returns>Returns true if local authentication related schedule.</returns>
        public static bool IsAuthenticationRelatedSchedule(ReportFormatData reportFormat)
        {
            // True when either check matches; a null format is false in both.
            if (IsLocalAuthenticationRelatedSchedule(reportFormat))
            {
                return true;
            }

            if (IsScannerAuthenticationRelatedReportType(reportFormat))
            {
                return true;
            }

            return false;
        }
    }
}
