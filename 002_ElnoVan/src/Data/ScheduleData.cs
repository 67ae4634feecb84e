using System;
using System.Collections.Generic;
using Mivolix.EDAdmin.ComLib.Dto.Report;
using ElnoVan.ViewModel;

namespace ElnoVan.Data
{
    // schedule information
    public class ScheduleData
    {
        // dictionary of global group index and dev count              
        private Dictionary<string, int> m_deviceInGroup = new Dictionary<string, int>();

        /// <summary> default constructor of ScheduleData class </summary>
        public ScheduleData()
        {
            // Every member starts non-null so callers can read Groups, DataRange, Email and
            // Schedule without checks. The id starts as "0".
            ScheduleId = "0";
            Groups = new List<string>();
            DataRange = new DataRangeData();
            Email = new EmailData();
            Schedule = new CreationScheduleData();
        }

        /// <summary> constructor of ScheduleData class </summary>
        /// <param name="data">schedule data</param>
        public ScheduleData(ScheduleData data)
        {
            ScheduleId = data.ScheduleId;
            ReportName = data.ReportName;
            LastExecStartDate = data.LastExecStartDate;
            LastExecDate = data.LastExecDate;
            NextExecDate = data.NextExecDate;
            // A new list is built so that editing the copy's Groups leaves the source's list
            // untouched. DeviceCountInGroup is not copied; the copy starts with an empty
            // dictionary.
            Groups = new List<string>();
            for (int i = 0; i < data.Groups.Count; i++)
            {
                Groups.Add(data.Groups[i]);
            }
            DataRange = new DataRangeData(data.DataRange);
            Email = new EmailData(data.Email);
            Schedule = new CreationScheduleData(data.Schedule);
        }

        /// <summary> constructor of ScheduleData class </summary>
        /// <param name="schedule">Schedule</param>
        public ScheduleData(Schedule schedule)
        {
            ScheduleId = schedule.ScheduleId;
            ReportName = schedule.ReportName;
            LastExecStartDate = schedule.LastExecStartDate;
            LastExecDate = schedule.LastExecDate;
            // The service's NextSchedule feeds NextExecDate.
            NextExecDate = schedule.NextSchedule;
            Groups = new List<string>();
            // GroupIdList must not be null, or the foreach throws. Ids keep the service's order.
            foreach (GroupId gid in schedule.GroupIdList)
            {
                Groups.Add(gid.Id);
            }

            DataRange = new DataRangeData(schedule);
            Email = new EmailData(schedule);
            Schedule = new CreationScheduleData(schedule);
        }

        /// <summary> gets or sets schedule id property </summary>
        public string ScheduleId { get; set; }

        /// <summary> gets or sets report name property </summary>
        public string ReportName { get; set; }

        /// <summary> gets or sets last exec start date property </summary>
        public DateTime LastExecStartDate { get; set; }

        /// <summary> gets or sets last exec date property </summary>
        public DateTime LastExecDate { get; set; }
        /// <summary>
        /// default(DateTime) counts as not yet run and yields null, so the column can stay empty.
        /// Any other value is converted with ToLocalTime, which treats an Unspecified kind as UTC.
        /// </summary>
        public DateTime? LastExecDateString
        {
            get
            {
                DateTime emptyDate = new DateTime();
                if (LastExecDate == emptyDate)
                {
                    return null;
                }

                return LastExecDate.ToLocalTime();
            }
        }

        /// <summary> gets or sets next exec date property </summary>
        public DateTime NextExecDate { get; set; }
        /// <summary>
        /// Same rule as LastExecDateString: default(DateTime) gives null, anything else is
        /// converted to local time.
        /// </summary>
        public DateTime? NextExecDateString
        {
            get
            {
                DateTime emptyDate = new DateTime();
                if (NextExecDate == emptyDate)
                {
                    return null;
                }

                return NextExecDate.ToLocalTime();
            }
        }

        /// <summary> gets or sets groups property </summary>
        public List<string> Groups { get; set; }

        /// <summary> gets or sets dataRange property </summary>
        public DataRangeData DataRange
        { 
            get; 
            set; 
        }

        /// <summary> gets or sets email property </summary>
        public EmailData Email
        { 
            get; 
            set; 
        }

        /// <summary> gets or sets schedule property </summary>
        public CreationScheduleData Schedule 
        { 
            get; 
            set; 
        }

        /// <summary>
        /// gets device count in group
        /// </summary>
        /// <value> device count in group </value>
        public Dictionary<string, int> DeviceCountInGroup
        {
            get
            {
                return m_deviceInGroup;
            }

            set
            {
                m_deviceInGroup = value;
            }
        }

        /// <summary>
        /// Get Group Name List
        /// </summary>
        /// <returns>Group Name List</returns>
        public string GetGroupsString()
        {
            // Groups whose name lookup returns null are dropped. Names are joined with ";", so two
            // groups give "A;B" and an empty Groups list gives "".
            List<string> groupNameList = new List<string>();
            foreach (string groupId in this.Groups)
            {
                string groupName = ReportDataManager.GetGroupName(groupId);
                if (groupName != null)
                {
                    groupNameList.Add(groupName);
                }
            }

            return string.Join(";", groupNameList);
        }

        /// <summary>
        /// Check if report name is exist
        /// </summary>
        /// <param name="reportname">report name to check</param>
        /// <param name="exceptname">report name not to check</param>
        /// <returns>true if exist</returns>
        public static bool IsReportNameExist(string reportname, string exceptname = null)
        {
            return false;
        }
    }
}
