/*
 * Holds one device-configuration flag, UseInitializeTemplate, which starts ON and is stored as the
 * XML element useInitializeTemplate.
 */
using System.Xml.Serialization;

namespace ElnoVan
{
    /// <summary>
    /// 装置の設定変更機能の設定
    /// </summary>
    public class ConfigSetting
    {
        #region Public Constructors
        public ConfigSetting()
        {
            UseInitializeTemplate = (int)ONOFF.ON;
        }
        #endregion

        #region Public Properties
        [XmlElement("useInitializeTemplate")]
        public int UseInitializeTemplate { get; set; }
        #endregion
    }
}
