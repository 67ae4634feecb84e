/*
 * Defines the firmware update contracts. A service envelope carries schedules, processing
 * statuses, and a run id with its status. Each schedule owns per-device details, and each detail
 * references a firmware file and clause data. Schedules, details and processing statuses store
 * every date twice: a private string member that the serializer reads and writes, and a public
 * DateTime for code. Setters that convert through ServiceConvert keep the two in step. Null wire
 * values are ignored, and when the converter throws, the catch discards the value so both fields
 * keep what they had.
 */
using System;
using System.Runtime.Serialization;
using Mivolix.EDAdmin.ComLib.Dto.Base;
using Mivolix.EDAdmin.ComLib.Dto.Device;
namespace Mivolix.EDAdmin.ComLib.Dto.Firmware
{
    /// <summary>
    /// Firmware Update Service 
    /// </summary>
    [DataContract]
    public class FirmwareService : IServiceBase
    {
        /// <summary>
        /// Request, response and scheduleList carry no Order, so DataContractSerializer writes them
        /// before the members with Order 3 to 5.
        /// </summary>
        [DataMember(Name = "request")]
        public Request Request { get; set; }
        [DataMember(Name = "response")]
        public Response Response { get; set; }
        [DataMember(Name="scheduleList")]
        public FirmwareSchedule[] ScheduleList { get; set; }

        /// <summary>
        /// The explicit Order values fix processingStatusList, runId and runStatus in that sequence
        /// after the unordered members. The numbers only need to increase; they do not have to be
        /// contiguous.
        /// </summary>
        [DataMember(Name = "processingStatusList", Order = 3)]
        public ProcessingStatus[] ProcessingStatusList { get; set; }
        [DataMember(Name = "runId", Order = 4)]
        public string RunId { get; set; }
        /// <summary>
        /// The type is named in full, so this resolves to the Device namespace's RunStatusCode
        /// whatever the using directives bring in.
        /// </summary>
        [DataMember(Name = "runStatus", Order = 5)]
        public Mivolix.EDAdmin.ComLib.Dto.Device.RunStatusCode RunStatus { get; set; }

    }

    /// <summary>
    /// Single-field wrapper: a schedule id travels as an object with a scheduleId key rather than
    /// as a bare string.
    /// </summary>
    [DataContract]
    public class UpdateScheduleID
    {
        [DataMember(Name = "scheduleId")]
        public string ScheduleId { get; set; }
    }

    /// <summary>
    /// Same wrapper shape for a schedule detail id, under the key updateScheduleDetailId.
    /// </summary>
    [DataContract]
    public class UpdateScheduleDetailID
    {
        [DataMember(Name = "updateScheduleDetailId")]
        public string UpdateScheduleDetailId { get; set; }
    }

    /// <summary>
    /// UpdateSchedule
    /// </summary>
    [DataContract]
    public class FirmwareSchedule
    {
        [DataMember(Name = "scheduleId")]
        public string ScheduleId { get; set; }
        [DataMember(Name = "scheduleName")]
        public string ScheduleName { get; set; }
        /// <summary>
        /// Wire form of startScheduleDate. The setter ignores null and parses before storing, and
        /// it writes the string only after the DateTime succeeds. A rejected value leaves the
        /// previous pair in place; on a freshly deserialized object that pair is null and
        /// DateTime.MinValue.
        /// </summary>
        private string StartScheduleDateStrField;
        [DataMember(Name = "startScheduleDate")]
        private string StartScheduleDateStrProp
        {
            get { return StartScheduleDateStrField; }
            set {
                try {
                    if (value == null) {
                        return;
                    }
                    StartScheduleDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    StartScheduleDateStrField = value;
                } catch {
                }
            }
        }
        private DateTime StartScheduleDateField;
        /// <summary>
        /// Assigning a DateTime formats it first. A formatter exception is swallowed and neither
        /// field changes, so the assignment is silently lost.
        /// </summary>
        public DateTime StartScheduleDate {
            get{
                return StartScheduleDateField;
            }
            set{
                try {
                    StartScheduleDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    StartScheduleDateField = value;
                } catch {
                }
            }
        }
        /// <summary>
        /// endScheduleDate follows the same pattern. It is a separate member from endDate below,
        /// and each has its own pair of backing fields.
        /// </summary>
        private string EndScheduleDateStrField;
        [DataMember(Name = "endScheduleDate")]
        private string EndScheduleDateStrProp
        {
            get{
                return EndScheduleDateStrField;
            }
            set{
                try {
                    if (value == null) {
                        return;
                    }
                    EndScheduleDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    EndScheduleDateStrField = value;
                } catch {
                }
            }
        }
        private DateTime EndScheduleDateField;
        public DateTime EndScheduleDate {
            get{
                return EndScheduleDateField;
            }
            set{
                try {
                    EndScheduleDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    EndScheduleDateField = value;
                } catch {
                }
            }
        }
        /// <summary>
        /// Unlike Device's createDate, this one checks for null, so a null wire value is ignored
        /// rather than handed to the converter.
        /// </summary>
        private string CreateDateStrField;
        [DataMember(Name = "createDate")]
        private string CreateDateStrProp
        {
            get {
                return CreateDateStrField;
            }
            set {
                try {
                    if (value == null) {
                        return;
                    }
                    CreateDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    CreateDateStrField = value;
                } catch {
                }
            }
        }
        private DateTime CreateDateField;
        public DateTime CreateDate {
            get{
                return CreateDateField;
            }
            set{
                try {
                    CreateDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    CreateDateField = value;
                } catch {
                }
            }
        }
        /// <summary>
        /// editDate uses the same string/DateTime pairing and failure handling as the dates above.
        /// </summary>
        private string EditDateStrField;
        [DataMember(Name = "editDate")]
        private string EditDateStrProp
        {
            get{
                return EditDateStrField;
            }
            set{
                try {
                    if (value == null) {
                        return;
                    }
                    EditDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    EditDateStrField = value;
                } catch {
                }
            }
        }
        private DateTime EditDateField;
        public DateTime EditDate {
            get{
                return EditDateField;
            }
            set{
                try {
                    EditDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    EditDateField = value;
                } catch {
                }
            }
        }
        /// <summary>
        /// endDate uses the same pairing. Setting EndScheduleDate does not touch these fields, and
        /// setting EndDate does not touch EndScheduleDate's.
        /// </summary>
        private string EndDateStrField;
        [DataMember(Name = "endDate")]
        private string EndDateStrProp
        {
            get{
                return EndDateStrField;
            }
            set{
                try {
                    if (value == null) {
                        return;
                    }
                    EndDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    EndDateStrField = value;
                } catch {
                }
            }
        }
        private DateTime EndDateField;
        public DateTime EndDate {
            get{
                return EndDateField;
            }
            set{
                try {
                    EndDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    EndDateField = value;
                } catch {
                }
            }
        }
        [DataMember(Name = "scheduleStatus")]
        public ScheduleStatusCode ScheduleStatus { get; set; }
        /// <summary>
        /// UpdateDeviceCount is a value of its own; it is not computed from ScheduleDetailList
        /// here.
        /// </summary>
        [DataMember(Name = "updateDeviceCount")]
        public int UpdateDeviceCount { get; set; }

        [DataMember(Name = "scheduleDetailList")]
        public FirmwareScheduleDetail[] ScheduleDetailList { get; set; }
        [DataMember(Name = "scheduleMode")]
        public int ScheduleMode { get; set; }
        [DataMember(Name = "recurrentDay")]
        public int RecurrentDay { get; set; }
        /// <summary>
        /// recurrentFirstDate follows the same null check and swallowed-failure rules as the other
        /// schedule dates.
        /// </summary>
        private string RecurrentFirstDateStrField;
        [DataMember(Name = "recurrentFirstDate")]
        private string RecurrentFirstDateStrProp
        {
            get { return RecurrentFirstDateStrField; }
            set
            {
                try
                {
                    if (value == null)
                    {
                        return;
                    }
                    RecurrentFirstDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    RecurrentFirstDateStrField = value;
                }
                catch
                {
                }
            }
        }
        private DateTime RecurrentFirstDateField;
        public DateTime RecurrentFirstDate
        {
            get
            {
                return RecurrentFirstDateField;
            }
            set
            {
                try
                {
                    RecurrentFirstDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    RecurrentFirstDateField = value;
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// ScheduleDetail
    /// </summary>
    [DataContract]
    public class FirmwareScheduleDetail
    {
        /// <summary>
        /// ScheduleId, DeviceId, FirmwareFile and ClauseData are public fields rather than
        /// properties. DataMember serializes both kinds the same way, so turning them into
        /// properties keeps the wire format as long as the DataMember names stay the same.
        /// </summary>
        [DataMember(Name = "scheduleId")]
        public string ScheduleId;
        
        [DataMember(Name = "deviceId")]
        public string DeviceId;
        
        [DataMember(Name = "beforeFirmwareVersion")]
        public string BeforeFirmwareVersion { get; set; }
        [DataMember(Name = "beforeFirmwareFullVersion")]
        public string BeforeFirmwareFullVersion { get; set; }
        [DataMember(Name = "firmwareFile")]
        public FirmwareFileInfo FirmwareFile;
        /// <summary>
        /// startDate for this detail: null is ignored, and a failed parse keeps the previous string
        /// and DateTime together.
        /// </summary>
        private string StartDateStrField;
        [DataMember(Name = "startDate")]
        private string StartDateStrProp
        {
            get{
                return StartDateStrField;
            }
            set{
                try {
                    if (value == null) {
                        return;
                    }
                    StartDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    StartDateStrField = value;
                } catch {
                }
            }
        }
        private DateTime StartDateField;
        /// <summary>
        /// A DateTime assigned here updates the wire string first, and both writes are skipped if
        /// formatting throws.
        /// </summary>
        public DateTime StartDate {
            get{
                return StartDateField;
            }
            set{
                try {
                    StartDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    StartDateField = value;
                } catch {
                }
            }
        }
        /// <summary>
        /// endDate for this detail, handled the same way as startDate.
        /// </summary>
        private string EndDateStrField;
        [DataMember(Name = "endDate")]
        private string EndDateStrProp{
            get{
                return EndDateStrField;
            }
            set{
                try {
                    if (value == null) {
                        return;
                    }
                    EndDateField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    EndDateStrField = value;
                } catch {
                }
            }
        }
        private DateTime EndDateField;
        public DateTime EndDate {
            get{
                return EndDateField;
            }
            set{
                try {
                    EndDateStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    EndDateField = value;
                } catch {
                }
            }
        }
        [DataMember(Name = "updateStatus")]
        public UpdateStatusCode UpdateStatus { get; set; }
        [DataMember(Name = "clauseData")]
        public ClauseDataInfo ClauseData;
        [DataMember(Name = "sectionB1")]
        public int SectionB1 { get; set; }
        [DataMember(Name = "sectionB3")]
        public int SectionB3 { get; set; }
        [DataMember(Name = "sectionB4")]
        public int SectionB4 { get; set; }
    }

    /// <summary>
    /// FirmwareFileInfo
    /// </summary>
    [DataContract]
    public class FirmwareFileInfo
    {
        [DataMember(Name = "firmwareFileId")]
        public string FirmwareFileId { get; set; }
        [DataMember(Name = "firmwareType")]
        public FirmwareTypeFlag FirmwareType { get; set; }
        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }
        [DataMember(Name = "firmwareVersion")]
        public string FirmwareVersion { get; set; }
        [DataMember(Name = "filePath")]
        public string FilePath { get; set; }
        [DataMember(Name = "firmwareFullVersion")]
        public string FirmwareFullVersion { get; set; }
        [DataMember(Name = "headerFileRCX")]
        public string HeaderFileRCX { get; set; }
        /// <summary>
        /// The property is named FileExt in code but fileExtension on the wire; only the DataMember
        /// name matters to the other side.
        /// </summary>
        [DataMember(Name = "fileExtension")]
        public Int32 FileExt { get; set; }
    }

    /// <summary>
    /// ClauseDataInfo
    /// </summary>
    [Serializable]
    [DataContract]
    public class ClauseDataInfo
    {
        /// <summary>
        /// ClauseDataInfo is also marked [Serializable]. When a type has [DataContract],
        /// DataContractSerializer writes only its DataMember members, so the extra attribute
        /// matters only to serializers that check for it.
        /// </summary>
        [DataMember(Name = "clauseDataId")]
        public string ClauseDataId { get; set; }
        [DataMember(Name = "text")]
        public string Text { get; set; }
        [DataMember(Name = "filePath")]
        public string FilePath { get; set; }
    }

    /// <summary>
    /// ProcessingStatus
    /// </summary>
    [DataContract]
    public class ProcessingStatus
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }
        /// <summary>
        /// Named Status in code but processingStatus on the wire.
        /// </summary>
        [DataMember(Name = "processingStatus")]
        public ProcessingStatusCode Status { get; set; }
        /// <summary>
        /// processedTime pairs a private wire string with the public DateTime. Null is ignored, and
        /// a converter exception leaves both fields unchanged.
        /// </summary>
        private string ProcessedTimeStrField;
        [DataMember(Name = "processedTime")]
        private string ProcessedTimeStrProp
        {
            get { return ProcessedTimeStrField; }
            set
            {
                try
                {
                    if (value == null)
                    {
                        return;
                    }
                    ProcessedTimeField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    ProcessedTimeStrField = value;
                }
                catch
                {
                }
            }
        }
        private DateTime ProcessedTimeField;
        /// <summary>
        /// Assigning formats the value to the wire string first; if that throws, both fields keep
        /// their values.
        /// </summary>
        public DateTime ProcessedTime
        {
            get
            {
                return ProcessedTimeField;
            }
            set
            {
                try
                {
                    ProcessedTimeStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    ProcessedTimeField = value;
                }
                catch
                {
                }
            }
        }
    }

    /// <summary>
    /// Firmware Schedule Id
    /// </summary>
    [DataContract]
    public class FwScheduleIdParts
    {
        /// <summary>
        /// Wrapper that sends a firmware schedule id under the key fwScheduleId, which is distinct
        /// from the scheduleId key used by UpdateScheduleID.
        /// </summary>
        [DataMember(Name = "fwScheduleId")]
        public string FwScheduleId { get; set; }
    }
}
