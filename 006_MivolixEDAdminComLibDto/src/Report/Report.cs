/*
 * Defines the data contracts exchanged by a report service. A top-level envelope holds the
 * request, the response, report formats, a schedule, archives and run state, along with the nested
 * records they reference. Each date on the wire is a private string member in the compact UTC form
 * from ServiceConvert. It is paired with a public DateTime property that code reads and writes.
 * Setting either side converts through ServiceConvert and updates both backing fields. A value
 * that fails to convert is dropped silently, and the previous pair stays in place.
 */
using System;
using System.Runtime.Serialization;

using Mivolix.EDAdmin.ComLib.Dto.Base;

namespace Mivolix.EDAdmin.ComLib.Dto.Report
{
    /// <summary>
    /// Top-level contract that combines the shared Request and Response with report payloads. There
    /// is no constructor, so the array and object members stay null until assigned.
    /// </summary>
    [DataContract]
    public class ReportService : IServiceBase
    {
        [DataMember(Name = "request")]
        public Request Request { get; set; }
        [DataMember(Name = "response")]
        public Response Response { get; set; }
        [DataMember(Name = "reportFormatIdList")]
        public ReportFormatId[] ReportFormatIdList { get; set; }
        [DataMember(Name = "reportFormatList")]
        public ReportFormat[] ReportFormatList { get; set; }
        [DataMember(Name = "scheduleInfo")]
        public Schedule ScheduleInfo { get; set; }
        [DataMember(Name = "reportArchiveList")]
        public ReportArchive[] reportArchiveList { get; set; }
        [DataMember(Name = "runId")]
        public string RunId { get; set; }
        [DataMember(Name = "runStatus")]
        public RunStatusCode RunStatus { get; set; }
    }

    [DataContract]
    public class ReportFormatId
    {
        [DataMember(Name = "formatId")]
        public string FormatId { get; set; }
    }

    /// <summary>
    /// Sort settings come in two numbered pairs, SortKey1 with OrderBy1 and SortKey2 with OrderBy2.
    /// They are plain strings, and nothing here checks their values.
    /// </summary>
    [DataContract]
    public class ReportFormat
    {
        [DataMember(Name = "formatId")]
        public string FormatId { get; set; }
        [DataMember(Name = "scheduleIdList")]
        public ScheduleId[] scheduleIdList { get; set; }
        [DataMember(Name = "reportCondition")]
        public ReportConditionCode ReportCondition { get; set; }
        [DataMember(Name = "fileFormat")]
        public string FileFormat { get; set; }
        [DataMember(Name = "sortKey1")]
        public string SortKey1 { get; set; }
        [DataMember(Name = "orderBy1")]
        public string OrderBy1 { get; set; }
        [DataMember(Name = "sortKey2")]
        public string SortKey2 { get; set; }
        [DataMember(Name = "orderBy2")]
        public string OrderBy2 { get; set; }
        [DataMember(Name = "deviceItems")]
        public DeviceItem[] DeviceItems { get; set; }
        [DataMember(Name = "collectedItems")]
        public CollectedItem[] CollectedItems { get; set; }
    }

    [DataContract]
    public class ScheduleId
    {
        [DataMember(Name = "scheduleId")]
        public string Id { get; set; }
    }

    /// <summary>
    /// Same shape as CollectedItem: an item name plus an integer Order. Nothing here sorts the
    /// items or checks their orders for gaps or duplicates.
    /// </summary>
    [DataContract]
    public class DeviceItem
    {
        [DataMember(Name = "item")]
        public string item { get; set; }
        [DataMember(Name = "order")]
        public int Order { get; set; }
    }

    [DataContract]
    public class CollectedItem
    {
        [DataMember(Name = "item")]
        public string item { get; set; }
        [DataMember(Name = "order")]
        public int Order { get; set; }
    }

    /// <summary>
    /// Schedule definition. Every date member follows the paired string and DateTime pattern. The
    /// plain integer members are flags or codes that this class stores but never interprets.
    /// </summary>
    [DataContract]
    public class Schedule
    {
        [DataMember(Name = "scheduleId")]
        public string ScheduleId { get; set; }
        [DataMember(Name = "formatId")]
        public string FormatId { get; set; }
        [DataMember(Name = "reportName")]
        public string ReportName { get; set; }
        [DataMember(Name = "notifyType")]
        public int NotifyType { get; set; }
        [DataMember(Name = "mail")]
        public ReportMail Mail { get; set; }
        /// <summary>
        /// Backing string for the wire form of the start date. It stays null until one of the two
        /// setters succeeds, and the DateTime side stays at its default until then.
        /// </summary>
        private string StartDateStrField;
        /// <summary>
        /// Private, so it is reached only by the serializer and this class. It is the member that
        /// actually travels in serialized data.
        /// </summary>
        [DataMember(Name = "startDate")]
        private string StartDateStrProp
        {
            get { return StartDateStrField; }
            set
            {
                try
                {
                    // The parse is assigned before the string is stored. If ParseExact throws, on
                    // null text or text that is not exactly 15 characters in the format, both
                    // assignments are skipped and the catch leaves both fields unchanged.
                    StartDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    StartDateStrField = value;
                }
                catch { }
            }
        }
        /// <summary>
        /// Holds whatever was last set through either property. After deserialization its Kind is
        /// Local, because parsing with AssumeUniversal converts to local time.
        /// </summary>
        private DateTime StartDateField;
        public DateTime StartDate
        {
            get { return StartDateField; }
            // Keeps the DateTime exactly as given, Kind included, while the string receives its
            // UTC form. A Local value therefore appears shifted by the machine's offset only in
            // the string.
            set
            {
                try
                {
                    StartDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    StartDateField = value;
                }
                catch { }
            }
        }
        [DataMember(Name = "endDateFlag")]
        public int EndDateFlag { get; set; }
        private string EndDateStrField;
        [DataMember(Name = "endDate")]
        private string EndDateStrProp
        {
            get { return EndDateStrField; }
            set
            {
                try
                {
                    EndDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    EndDateStrField = value;
                }
                catch { }
            }
        }
        private DateTime EndDateField;
        public DateTime EndDate
        {
            get { return EndDateField; }
            set
            {
                try
                {
                    EndDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    EndDateField = value;
                }
                catch { }
            }
        }
        private string LastExecStartDateStrField;
        [DataMember(Name = "lastExecStartDate")]
        private string LastExecStartDateStrProp
        {
            get { return LastExecStartDateStrField; }
            set
            {
                try
                {
                    LastExecStartDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    LastExecStartDateStrField = value;
                }
                catch { }
            }
        }
        private DateTime LastExecStartDateField;
        public DateTime LastExecStartDate
        {
            get { return LastExecStartDateField; }
            set
            {
                try
                {
                    LastExecStartDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    LastExecStartDateField = value;
                }
                catch { }
            }
        }
        private string LastExecDateStrField;
        [DataMember(Name = "lastExecDate")]
        private string LastExecDateStrProp
        {
            get { return LastExecDateStrField; }
            set
            {
                // Null returns before parsing. The effect is the same as a failed parse in the
                // other string setters: both backing fields keep their previous values.
                if (value == null)
                    return;
                try
                {
                    LastExecDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    LastExecDateStrField = value;
                }
                catch { }
            }
        }
        private DateTime LastExecDateField;
        public DateTime LastExecDate
        {
            get { return LastExecDateField; }
            set
            {
                try
                {
                    LastExecDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    LastExecDateField = value;
                }
                catch { }
            }
        }
        /// <summary>
        /// Group references are plain identifier wrappers. Nothing here checks for empty or
        /// duplicate identifiers.
        /// </summary>
        [DataMember(Name = "groupIdList")]
        public GroupId[] GroupIdList { get; set; }
        /// <summary>
        /// The recurrence type and the three day fields that follow are independent integers.
        /// Nothing ties them together or checks their ranges.
        /// </summary>
        [DataMember(Name = "recurrenceType")]
        public int RecurrenceType { get; set; }
        [DataMember(Name = "recurrenceDayOfWeek")]
        public int RecurrenceDayOfWeek { get; set; }
        [DataMember(Name = "recurrenceDayOfMonth")]
        public int RecurrenceDayOfMonth { get; set; }
        [DataMember(Name = "recurrenceDayOfYear")]
        public int RecurrenceDayOfYear { get; set; }
        [DataMember(Name = "reportPeriod")]
        public int ReportPeriod { get; set; }
        [DataMember(Name = "timeRangeFlag")]
        public int TimeRangeFlag { get; set; }
        /// <summary>
        /// Time-range bounds use the same full date-and-time format, so a time of day is always
        /// carried together with a date part.
        /// </summary>
        private string TimeRangeFromStrField;
        [DataMember(Name = "timeRangeFrom")]
        private string TimeRangeFromStrProp
        {
            get { return TimeRangeFromStrField; }
            set
            {
                try
                {
                    TimeRangeFromField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    TimeRangeFromStrField = value;
                }
                catch { }
            }
        }
        private DateTime TimeRangeFromField;
        public DateTime TimeRangeFrom
        {
            get { return TimeRangeFromField; }
            set
            {
                try
                {
                    TimeRangeFromStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    TimeRangeFromField = value;
                }
                catch { }
            }
        }
        private string TimeRangeToStrField;
        [DataMember(Name = "timeRangeTo")]
        private string TimeRangeToStrProp
        {
            get { return TimeRangeToStrField; }
            set
            {
                try
                {
                    TimeRangeToField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    TimeRangeToStrField = value;
                }
                catch { }
            }
        }
        private DateTime TimeRangeToField;
        public DateTime TimeRangeTo
        {
            get { return TimeRangeToField; }
            set
            {
                try
                {
                    TimeRangeToStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    TimeRangeToField = value;
                }
                catch { }
            }
        }
        /// <summary>
        /// DateRangePrevious, DateRangeSpan and DateRangeFromFlag are raw integers. Their units and
        /// allowed values are not defined in this class.
        /// </summary>
        [DataMember(Name = "dateRangePrevious")]
        public int DateRangePrevious { get; set; }
        [DataMember(Name = "dateRangeSpan")]
        public int DateRangeSpan { get; set; }
        [DataMember(Name = "dateRangeFromFlag")]
        public int DateRangeFromFlag { get; set; }
        private string DateRangeFromStrField;
        [DataMember(Name = "dateRangeFrom")]
        private string DateRangeFromStrProp
        {
            get { return DateRangeFromStrField; }
            set
            {
                try
                {
                    DateRangeFromField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    DateRangeFromStrField = value;
                }
                catch { }
            }
        }
        private DateTime DateRangeFromField;
        public DateTime DateRangeFrom
        {
            get { return DateRangeFromField; }
            set
            {
                try
                {
                    DateRangeFromStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    DateRangeFromField = value;
                }
                catch { }
            }
        }
        /// <summary>
        /// Like LastExecDate, this setter checks for null explicitly before parsing. Otherwise it
        /// follows the same parse-then-store order.
        /// </summary>
        private string NextScheduleStrField;
        [DataMember(Name = "nextSchedule")]
        private string NextScheduleStrProp
        {
            get { return NextScheduleStrField; }
            set
            {
                if (value == null)
                    return;
                try
                {
                    NextScheduleField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    NextScheduleStrField = value;
                }
                catch { }
            }
        }
        private DateTime NextScheduleField;
        public DateTime NextSchedule
        {
            get { return NextScheduleField; }
            set
            {
                try
                {
                    NextScheduleStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    NextScheduleField = value;
                }
                catch { }
            }
        }
    }

    /// <summary>
    /// Mail details shared by Schedule and ReportArchive. The address is a single unvalidated
    /// string.
    /// </summary>
    [DataContract]
    public class ReportMail
    {
        [DataMember(Name = "address")]
        public string Address { get; set; }
        [DataMember(Name = "subject")]
        public string Subject { get; set; }
        [DataMember(Name = "body")]
        public string Body { get; set; }
    }

    [DataContract]
    public class GroupId
    {
        [DataMember(Name = "groupId")]
        public string Id { get; set; }
    }

    [DataContract]
    public class ReportArchiveId
    {
        [DataMember(Name = "archiveId")]
        public string Id { get; set; }
    }

    /// <summary>
    /// One generated report archive. Csv, Html and Pdf are plain strings that are not interpreted
    /// here. HasArchive is a 64-bit integer rather than a bool.
    /// </summary>
    [DataContract]
    public class ReportArchive
    {
        [DataMember(Name = "archiveId")]
        public string ArchiveId { get; set; }
        [DataMember(Name = "reportName")]
        public string ReportName { get; set; }
        [DataMember(Name = "groupName")]
        public string GroupName { get; set; }
        [DataMember(Name = "mail")]
        public ReportMail Mail { get; set; }
        [DataMember(Name = "hasArchive")]
        public Int64 HasArchive { get; set; }
        [DataMember(Name = "csv")]
        public string Csv { get; set; }
        [DataMember(Name = "html")]
        public string Html { get; set; }
        [DataMember(Name = "pdf")]
        public string Pdf { get; set; }
        [DataMember(Name = "fileName")]
        public string FileName { get; set; }
        /// <summary>
        /// Creation time, using the same paired string and DateTime pattern as Schedule, including
        /// the silent handling of text that fails to parse.
        /// </summary>
        private string CreateDateStrField;
        [DataMember(Name = "createDate")]
        private string CreateDateStrProp
        {
            get { return CreateDateStrField; }
            set
            {
                try
                {
                    CreateDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    CreateDateStrField = value;
                }
                catch { }
            }
        }
        private DateTime CreateDateField;
        public DateTime CreateDate
        {
            get { return CreateDateField; }
            set
            {
                try
                {
                    CreateDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    CreateDateField = value;
                }
                catch { }
            }
        }
    }

    /// <summary>
    /// Combines public fields with properties. DataContract serialization handles both, so Type and
    /// ReportArchiveList are serialized like the other members.
    /// </summary>
    [DataContract]
    public class ReportArchiveMail
    {
        [DataMember(Name = "type")]
        public int Type;
        [DataMember(Name = "mail")]
        public string Mail { get; set; }
        [DataMember(Name = "subject")]
        public string Subject { get; set; }
        /// <summary>
        /// The wire key is reportArchiveIdList while the field is ReportArchiveList. Code and
        /// serialized names differ here.
        /// </summary>
        [DataMember(Name = "reportArchiveIdList")]
        public ReportArchiveId[] ReportArchiveList;
    }

    /// <summary>
    /// Parameters for generating a report on demand. The time range is carried as raw strings,
    /// while the date range uses the paired string and DateTime pattern.
    /// </summary>
    [DataContract]
    public class ManualReportParameter
    {
        /// <summary>
        /// Has no DataMember attribute, so it is left out of serialized data and is null after
        /// deserialization. Callers must set it in code.
        /// </summary>
        public string FormatId { get; set; }
        [DataMember(Name = "reportName")]
        public string ReportName { get; set; }
        /// <summary>
        /// The key and the property both keep the spelling subscrivers, so a client must send
        /// exactly that key.
        /// </summary>
        [DataMember(Name = "subscrivers")]
        public GroupId[] Subscrivers { get; set; }
        [DataMember(Name = "notifyType")]
        public NotifyTypes NotifyType { get; set; }
        [DataMember(Name = "mailAddress")]
        public string MailAddress { get; set; }
        [DataMember(Name = "mailSubject")]
        public string MailSubject { get; set; }
        [DataMember(Name = "reportPeriod")]
        public ReportPeriodKind ReportPeriod { get; set; }
        [DataMember(Name = "isTimeRangeWholeDay")]
        public bool IsTimeRangeWholeDay { get; set; }
        /// <summary>
        /// Unlike the Schedule time range, these are raw strings. No format check or conversion
        /// happens here.
        /// </summary>
        [DataMember(Name = "timeRangeFrom")]
        public string TimeRangeFrom { get; set; }
        [DataMember(Name = "timeRangeTo")]
        public string TimeRangeTo { get; set; }
        [DataMember(Name = "dateRangePrevious")]
        public int DateRangePrevious { get; set; }
        [DataMember(Name = "dateRangePreviousUnit")]
        public int DateRangePreviousUnit { get; set; }
        [DataMember(Name = "isDateRangeFromGenerationDay")]
        public bool IsDateRangeFromGenerationDay { get; set; }
        /// <summary>
        /// Same order as in Schedule: parse first, store the string second, and ignore failures so
        /// that both fields keep their last good values.
        /// </summary>
        private string DateRangeFromDayStrField;
        [DataMember(Name = "dateRangeFromDay")]
        private string DateRangeFromDayStrProp
        {
            get { return DateRangeFromDayStrField; }
            set
            {
                try
                {
                    DateRangeFromDayField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    DateRangeFromDayStrField = value;
                }
                catch { }
            }
        }
        private DateTime DateRangeFromDayField;
        public DateTime DateRangeFromDay
        {
            get { return DateRangeFromDayField; }
            set
            {
                try
                {
                    DateRangeFromDayStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    DateRangeFromDayField = value;
                }
                catch { }
            }
        }
        /// <summary>
        /// Upper bound of the date range. Nothing here checks that it is not earlier than
        /// DateRangeFromDay.
        /// </summary>
        private string DateRangeToDayStrField;
        [DataMember(Name = "dateRangeToDay")]
        private string DateRangeToDayStrProp
        {
            get { return DateRangeToDayStrField; }
            set
            {
                try
                {
                    DateRangeToDayField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    DateRangeToDayStrField = value;
                }
                catch { }
            }
        }
        private DateTime DateRangeToDayField;
        public DateTime DateRangeToDay
        {
            get { return DateRangeToDayField; }
            set
            {
                try
                {
                    // The string receives the UTC form, while DateRangeToDay keeps the value and
                    // Kind exactly as given.
                    DateRangeToDayStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    DateRangeToDayField = value;
                }
                catch { }
            }
        }
    }
}
