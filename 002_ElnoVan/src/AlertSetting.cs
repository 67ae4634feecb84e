/*
 * Holds the alert-mail timings and the scanner paper-jam alert switch, and the constructor sets
 * every default. The first two properties carry XmlElement names. The paper-jam pair carry
 * DataMember names instead, which XmlSerializer does not read, so under it those two keep their
 * property names.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace ElnoVan
{
    /// <summary>
    /// アラートメール送信について
    /// </summary>
    public class AlertSetting
    {
        #region Public Constructors
        public AlertSetting()
        {
            // 1 × 1000 × 60 gives 60,000.
            CheckInterval = 1 * 1000 * 60;
            // 3 × 1000 × 60 × 60 gives 10,800,000, well inside int range.
            SendSameAlertAgainInterval = 3 * 1000 * 60 * 60;
            EnableAlertScannerPaperJam = (int)ONOFF.OFF;
            // Counted in seconds, as the property's own comment states.
            CheckScannerPaperJamInterval = 10;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// CheckInterval
        /// </summary>
        [XmlElement("checkInterval")]
        public int CheckInterval { get; set; }

        [XmlElement("sendSameAlertAgainInterval")]
        public int SendSameAlertAgainInterval { get; set; }

        /// <summary>
        /// スキャナ装置の、ペーパージャム発生をイベント通知するか
        /// </summary>
        [DataMember(Name = "enableAlertScannerPaperJam")]
        public int EnableAlertScannerPaperJam { get; set; }

        /// <summary>
        /// ペーパージャムを確認する時間間隔(秒指定)
        /// </summary>
        [DataMember(Name = "checkScannerPaperJamInterval")]
        public int CheckScannerPaperJamInterval { get; set; }
        #endregion
    }
}
