/*
 * Holds the internet-access settings: update checks at startup, the update button, firmware
 * checks, a proxy setup and a master switch for outside access. The constructor seeds every
 * property. Only the update, firmware and access flags carry XmlElement names. The five proxy
 * properties are XmlIgnore, so XmlSerializer neither writes nor reads them.
 */
using System.Xml.Serialization;
using ElnoVan.Common;

namespace ElnoVan
{
    /// <summary>
    /// インターネット接続の設定
    /// </summary>
    public class OuterSiteAccess
    {
        #region Public Constructors
        /// <summary>
        /// Proxyの設定
        /// </summary>
        public enum ProxySettingType
        {
            /// <summary>
            /// UseSystemProxy = 0, NoProxy = 1 and ManualProxy = 2, stored as an int in
            /// UseProxySettingType.
            /// </summary>
            UseSystemProxy,
            NoProxy,
            ManualProxy
        }

        /// <summary>
        /// Only AllowInternetAccess starts ON; the update and firmware checks start OFF.
        /// </summary>
        public OuterSiteAccess()
        {
            CheckForUpdateAtStartUp = (int)ONOFF.OFF;
            EnableUpdateButton = (int)ONOFF.OFF;
            CheckDeviceFirmwareLatest = (int)ONOFF.OFF;
            // The proxy properties are marked XmlIgnore. After reading from XML they hold these
            // constructor values, not earlier user input, so they must be filled some other way.
            UseProxySettingType = (int)ProxySettingType.UseSystemProxy;
            ProxySettingHostName = "";
            // The port comes from EDAConstants, not from a literal here.
            ProxySettingPortNumber = EDAConstants.DefaultProxyPort;
            ProxySettingLoginID = "";
            ProxySettingPassword = "";
            AllowInternetAccess = (int)ONOFF.ON;
        }
        #endregion

        #region Public Properties

        [XmlElement("checkForUpdateAtStartUp")]
        public int CheckForUpdateAtStartUp { get; set; }

        [XmlElement("enableUpdateButton")]
        public int EnableUpdateButton { get; set; }

        [XmlElement("checkDeviceFirmwareLatest")]
        public int CheckDeviceFirmwareLatest { get; set; }

        /// <summary>
        /// Proxy設定の方式
        /// </summary>
        [XmlIgnore]
        public int UseProxySettingType { get; set; }

        /// <summary>
        /// Proxyに使用するホスト名
        /// </summary>
        [XmlIgnore]
        public string ProxySettingHostName { get; set; }

        /// <summary>
        /// Proxyに使用するポート番号
        /// </summary>
        [XmlIgnore]
        public int ProxySettingPortNumber { get; set; }

        /// <summary>
        /// Proxyに使用するログインID
        /// </summary>
        [XmlIgnore]
        public string ProxySettingLoginID { get; set; }

        /// <summary>
        /// Proxyに使用するパスワード
        /// </summary>
        [XmlIgnore]
        public string ProxySettingPassword { get; set; }

        /// <summary>
        /// 外部サイトの参照を許可するか
        /// </summary>
        [XmlElement("allowInternetAccess")]
        public int AllowInternetAccess { get; set; }
        #endregion
    }
}
