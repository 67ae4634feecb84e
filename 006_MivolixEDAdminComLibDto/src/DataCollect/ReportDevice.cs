/*
 * Shapes report device data for the data contract serializer. ReportDevice holds five arrays of
 * ReportDeviceInfo, one per kind of report data, and each entry gives a device id, an int status
 * and the first and last collection times. CollectingStatus gives one device's collection state
 * and time. Every time is kept as a wire string plus a DateTime, and the setters on either side
 * convert and then write both fields, so code reads DateTime values while the payload carries
 * strings.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Mivolix.EDAdmin.ComLib.Dto.Base;
using Mivolix.EDAdmin.ComLib.Dto.Config;
using Mivolix.EDAdmin.ComLib.Dto.Device;

namespace Mivolix.EDAdmin.ComLib.Dto.DataCollect
{
    /// <summary>
    /// レポートに紐づく機器情報群（EDAdmin_ReportDevice）
    /// </summary>
    [DataContract()]
    public class ReportDevice
    {
        /// <summary>
        /// 機器使用状況データ
        /// </summary>
        [DataMember(Name = "deviceUsageList")]
        public ReportDeviceInfo[] DeviceUsageList { get; set; }

        /// <summary>
        /// ピーク時間帯使用状況データ
        /// </summary>
        [DataMember(Name = "hourlyPeakUsageList")]
        public ReportDeviceInfo[] HourlyPeakUsageList { get; set; }

        /// <summary>
        /// 機器消耗品／部品情報データ
        /// </summary>
        [DataMember(Name = "accessaryInventoryList")]
        public ReportDeviceInfo[] AccessaryInventoryList { get; set; }

        /// <summary>
        /// 消耗品消費状況データ
        /// </summary>
        [DataMember(Name = "consumableUsageList")]
        public ReportDeviceInfo[] ConsumableUsageList { get; set; }

        /// <summary>
        /// 印刷ジョブ情報
        /// </summary>
        [DataMember(Name = "jobLogList")]
        public ReportDeviceInfo[] JobLogList { get; set; }
    }

    /// <summary>
    /// 収集対象機器のステータス（EDAdmin_ReportDeviceInfo）
    /// </summary>
    [DataContract()]
    public class ReportDeviceInfo
    {
        /// <summary>
        /// デバイスID
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// 情報収集開始時間
        /// </summary>
        private string FirstCollectedTimeStrField;
        /// <summary>
        /// The serializer uses this private string member rather than FirstCollectedTime, which has
        /// no DataMember and is not written to the payload itself.
        /// </summary>
        [DataMember(Name = "firstCollectedTime")]
        private string FirstCollectedTimeStrProp
        {
            get { return this.FirstCollectedTimeStrField; }
            set
            {
                // A null string is ignored before conversion, so an entry sent with a null time
                // keeps default(DateTime), that is 0001-01-01 00:00:00, and a null string.
                if (value == null)
                {
                    return;
                }
                try
                {
                    // Converts first and stores both only on success; if conversion throws, the
                    // catch leaves the earlier pair in place.
                    this.FirstCollectedTimeField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    this.FirstCollectedTimeStrField = value;
                }
                catch {}
            }
        }
        private System.DateTime FirstCollectedTimeField;
        public System.DateTime FirstCollectedTime
        {
            get { return this.FirstCollectedTimeField; }
            set
            {
                try
                {
                    // Builds the string from the DateTime before storing either, so the next
                    // serialization sends the new time, or nothing changes if conversion throws.
                    this.FirstCollectedTimeStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    this.FirstCollectedTimeField = value;
                }
                catch { }
            }
        }

        /// <summary>
        /// 情報収集終了時間
        /// </summary>
        private string LastCollectedTimeStrField;
        /// <summary>
        /// The last collection time follows the same scheme as the first: a private string on the
        /// wire backing the public LastCollectedTime.
        /// </summary>
        [DataMember(Name = "lastCollectedTime")]
        private string LastCollectedTimeStrProp
        {
            get { return this.LastCollectedTimeStrField; }
            set
            {
                // Null is ignored here too, so only a non-null string can replace the stored time.
                if (value == null)
                {
                    return;
                }
                try
                {
                    this.LastCollectedTimeField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    this.LastCollectedTimeStrField = value;
                }
                catch { }
            }
        }
        private System.DateTime LastCollectedTimeField;
        public System.DateTime LastCollectedTime
        {
            get { return this.LastCollectedTimeField; }
            set
            {
                try
                {
                    // Writes the string and the DateTime together, keeping LastCollectedTime and
                    // its wire form in step.
                    this.LastCollectedTimeStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    this.LastCollectedTimeField = value;
                }
                catch { }
            }
        }

        /// <summary>
        /// ユーザーが選択した情報収集状態
        /// <see cref="Device.CollectedStatusCode"/>
        /// </summary>
        [DataMember(Name = "status")]
        public int Status { get; set; }
    }

    /// <summary>
    /// 機器の情報収集状態
    /// </summary>
    [DataContract()]
    public class CollectingStatus
    {
        /// <summary>
        /// デバイスID
        /// </summary>
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        /// <summary>
        /// 情報収集状態
        /// <see cref="DataCollect.CollectingStatusCode"/>
        /// </summary>
        [DataMember(Name = "collectingStatus")]
        public CollectingStatusCode Status { get; set; }

        /// <summary>
        /// 情報収集時間
        /// </summary>
        private string CollectedTimeStrField;
        /// <summary>
        /// The collection time of CollectingStatus reaches the payload only through this private
        /// string, with the same null skip and convert-then-store steps.
        /// </summary>
        [DataMember(Name = "collectedTime")]
        private string CollectedTimeStrProp
        {
            get { return this.CollectedTimeStrField; }
            set
            {
                if (value == null)
                {
                    return;
                }
                try
                {
                    // If the conversion fails, CollectedTime keeps its previous value and the
                    // string is not replaced.
                    this.CollectedTimeField = ServiceConvert.ConvertUtcStrToDateTime(value);
                    this.CollectedTimeStrField = value;
                }
                catch {}
            }
        }
        private System.DateTime CollectedTimeField;
        public System.DateTime CollectedTime
        {
            get { return this.CollectedTimeField; }
            set
            {
                try
                {
                    // Setting CollectedTime from code also refreshes the string the serializer
                    // sends.
                    this.CollectedTimeStrField = ServiceConvert.ConvertDateTimeToUtcStr(value);
                    this.CollectedTimeField = value;
                }
                catch { }
            }
        }
    }
}
