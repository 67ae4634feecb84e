using System.Xml.Serialization;

namespace ElnoVan
{
    /// <summary>
    /// ユーザ毎の詳細設定情報を格納している構造体
    /// </summary>
    public class DetailSetting
    {
        #region Public Constructors
        /// <summary>
        /// Defaults are collection at boot off, a wait of 60, and batch overwrite off.
        /// </summary>
        public DetailSetting()
        {
            CollectAtBoot = (int)ONOFF.OFF;         // don't collect information
            // The summary gives minutes for WaitTime, while this line says seconds.
            WaitTime = 60;                      // wait 60 seconds
            BatchSettings = (int)ONOFF.OFF;         // 上書きしない
            DeviceExtended = (int)ONOFF.OFF;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Collect At Boot
        /// Wait Time in minutes
        /// Batch settings
        /// </summary>
        [XmlElement("collectAtBoot")]
        public int CollectAtBoot { get; set; }

        [XmlElement("waitTime")]
        public int WaitTime { get; set; }

        [XmlElement("batchSettings")]
        public int BatchSettings { get; set; }

        [XmlElement("deviceExtended")]
        public int DeviceExtended { get; set; }
        #endregion
    }
}
