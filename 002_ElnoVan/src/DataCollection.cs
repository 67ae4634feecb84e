using System.Xml.Serialization;

namespace ElnoVan
{
    /// <summary>
    /// ユーザ毎のデータ収集情報を格納している構造体
    /// </summary>
    public class DataCollection
    {
        #region Public Constructors
        /// <summary>
        /// The numbers are set explicitly because DataTraffic keeps them as a plain int.
        /// </summary>
        public enum TRAFFIC_CONTROL
        {
            TRAFFIC_LOW = 0,
            TRAFFIC_MIDDLE = 1,
            TRAFFIC_HIGH = 2
        }

        public DataCollection()
        {
            // The value 2 stands for 14 days in the comment, so this is a level or code, not a day
            // count.
            KeepDataStore = 2;                          // set keep data stores for 14 days
            KeepDataStoreJobLog = 2;                    // set keep job log for 14 days
            KeepReport = 2;                             // set keep report for 14 days
            // Here the value equals its day count (30), unlike the retention fields above.
            KeepLog = 30;                               // set keep application log for 30 days
            // Collection times are "HH:mm" strings; every kind starts at 13:00.
            DeviceUsageCollectTime = "13:00"; // set get the device status time at 13 o'clock
            SupplyUsageCollectTime = "13:00"; // set get the supply status time at 13 o'clock
            AccessaryCollectTime = "13:00";   // set get the accessory status time at 13 o'clock
            JobLogCollectTime = "13:00";      // set get the Job Log time at 13 o'clock
            CollectDeviceUsage = (int)ONOFF.ON;                  // get the device status
            CollectSupplyUsage = (int)ONOFF.ON;                  // get the supply status
            CollectAccessary = (int)ONOFF.ON;                    // get the acceesory status
            CollectHourlyPeak = (int)ONOFF.ON;                   // get the hourly peak
            CollectJobLog = (int)ONOFF.ON;                       // get the job log
            // Job names stay visible by default.
            MaskJobName = (int)ONOFF.OFF;
            // Stored as 1; changing the enum values would alter existing files.
            DataTraffic = (int)TRAFFIC_CONTROL.TRAFFIC_MIDDLE;
            // HMAC use starts off.
            UseHmac = (int)ONOFF.OFF;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// KeepDataStore
        /// KeepDataStoreJobLog
        /// KeepReport
        /// KeepLog
        /// DeviceUsageCollectTime
        /// SupplyUsageCollectTime
        /// AccessaryCollectTime
        /// JobLogCollectTime
        /// CollectDeviceUsage
        /// CollectSupplyUsage
        /// CollectAccessary
        /// CollectHourlyPeak
        /// CollectJobLog
        /// MaskJobName
        /// DataTraffic
        /// </summary>
        [XmlElement("keepDataStore")]
        public int KeepDataStore { get; set; }

        [XmlElement("keepDataStoreJobLog")]
        public int KeepDataStoreJobLog { get; set; }

        [XmlElement("keepReport")]
        public int KeepReport { get; set; }

        [XmlElement("keepLog")]
        public int KeepLog { get; set; }

        [XmlElement("deviceUsageCollectTime")]
        public string DeviceUsageCollectTime { get; set; }

        [XmlElement("supplyUsageCollectTime")]
        public string SupplyUsageCollectTime { get; set; }

        [XmlElement("accessaryCollectTime")]
        public string AccessaryCollectTime { get; set; }

        [XmlElement("jobLogCollectTime")]
        public string JobLogCollectTime { get; set; }

        [XmlElement("collectDeviceUsage")]
        public int CollectDeviceUsage { get; set; }

        [XmlElement("collectSupplyUsage")]
        public int CollectSupplyUsage { get; set; }

        [XmlElement("collectAccessary")]
        public int CollectAccessary { get; set; }

        [XmlElement("collectHourlyPeak")]
        public int CollectHourlyPeak { get; set; }

        [XmlElement("collectJobLog")]
        public int CollectJobLog { get; set; }

        [XmlElement("maskJobName")]
        public int MaskJobName { get; set; }

        [XmlElement("dataTraffic")]
        public int DataTraffic { get; set; }

        [XmlElement("useHmac")]
        public int UseHmac { get; set; }
        #endregion
    }
}
