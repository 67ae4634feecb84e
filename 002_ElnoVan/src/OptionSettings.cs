/*
 * Holds the application's option settings as one shared object that is written to an XML file and
 * that also answers proxy and region questions. GetInstance creates that object on its first call,
 * giving every section a fresh default object and filling the not-applicable geo ID list. Callers
 * then change sections and call NotifyChanged to raise IsSettingChanged. WriteFile serializes the
 * shared instance and leaves out every property marked XmlIgnore. GetAppWebProxySetting builds a
 * web proxy from the SiteAccess section, and IsREDRegionsCheck compares the user's Windows geo ID,
 * read through a kernel32 call, with NotApplicableGeoIDs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;

using ElnoVan.Common;

namespace ElnoVan
{
    /// <summary>
    /// The root element name is fixed here, so the element names on the properties below form the
    /// file's layout, and renaming any of them changes the XML that is written.
    /// </summary>
    [XmlRootAttribute("OptionSettings")]
    public class OptionSettings
    {
		/// <summary>
		/// Specifies whether a setting is enabled (true) or disabled (false)
		/// </summary>
		public enum BooleanType
		{
			FALSE = 0,
			TRUE = 1
		}

        /// <summary>
        /// The single shared instance. It stays null until the first GetInstance call.
        /// </summary>
        private static OptionSettings m_instance = null;

        /// <summary>
        /// The constructor is private, so GetInstance is the only way to get an object, and each
        /// section starts non-null with its own defaults.
        /// </summary>
        private OptionSettings()
        {
            Version = "5.7.0.0";

            LastConfigurationDate = "";
            IsSettingChanged = false;

            Forms = new CommonForms();
            SMTPSetting = new SMTPServerSetting();
            Alert = new AlertSetting();
            Config = new ConfigSetting();
            UsbSetting = new USBAgentSetting();
            DiscoverSetting = new DiscoverConditionSetting();
            DeviceMenu = new DetailSetting();
            SiteAccess = new OuterSiteAccess();
            DeviceDataCollection = new DataCollection();
            LocalAuthenticationSettings = new LocalAuthentication();
            Timer = new TimerSetting();
            PassManager = new PWManagement();
            // The sorting conditions start as an empty array, never null, so code can loop over
            // them without a null check.
            AutoSortingGroup[] tmpList = new List<AutoSortingGroup>().ToArray();
            AutoSortingCondition = tmpList;
            View = new ViewSetting();
            BackupPath = new BackupSetting();
            PasswordManager = new PasswordManagerSetting();
            ECSetting = new MivolixConnectSetting();
            RegularDiscovery = new RegularDiscovery();
            SNMPv1Settings = new SNMPv1Settings();
            SNMPv3Settings = new SNMPv3Settings();

            // These are the default geo IDs for which IsREDRegionsCheck returns false. Because the
            // property is serialized, the list is written to the file as well.
            NotApplicableGeoIDs = new long[] { 2, 3, 8, 10, 11, 12, 18, 20, 22, 23, 24, 26, 27, 30, 32, 34, 37, 38, 39, 40, 42, 45, 46, 50, 51, 54, 56, 57, 63, 65, 66, 72, 78, 80, 81, 86, 90, 91, 93, 98, 99, 101, 103, 104, 106, 111, 113, 114, 122, 124, 125, 127, 131, 133, 134, 138, 142, 148, 151, 154, 158, 165, 166, 167, 174, 178, 180, 181, 182, 183, 184, 185, 187, 190, 192, 194, 195, 198, 199, 201, 202, 207, 208, 213, 214, 215, 216, 218, 219, 220, 225, 227, 231, 233, 236, 237, 244, 246, 248, 249, 251, 252, 253, 257, 258, 259, 273, 276, 300, 301, 302, 303, 304, 305, 306, 307, 308, 309, 310, 311, 312, 313, 314, 315, 319, 322, 323, 324, 325, 326, 327, 328, 329, 332, 335, 336, 337, 338, 339, 340, 341, 342, 343, 346, 347, 348, 349, 351, 15126, 21242, 30967, 31706, 7299303, 10028789, 161832015, 161832256, 161832258 };
        }

        /// <summary>
        /// The instance is created lazily on the first call, and every later call returns that same
        /// object.
        /// </summary>
        public static OptionSettings GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new OptionSettings();
            }

            return m_instance;
        }

        /// <summary>
        /// Returns true on success. On failure it returns false, with errMessage holding the inner
        /// exception's message if there is one, and otherwise the outer message. FileMode.Create
        /// replaces any existing file.
        /// </summary>
        public bool WriteFile(string filePath, ref string errMessage)
        {
            bool ret = true;
            errMessage = "";

            try
            {
                XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
                xmlWriterSettings.Encoding = Encoding.UTF8;
                // Automatic declaration output is turned off because a declaration with
                // standalone="yes" is written by hand just below.
                xmlWriterSettings.OmitXmlDeclaration = true;
                xmlWriterSettings.NewLineOnAttributes = true;
                xmlWriterSettings.ConformanceLevel = ConformanceLevel.Document;
                xmlWriterSettings.Indent = true;

                using (var fileStream = new FileStream(filePath, FileMode.Create))
                using (var xmlWriter = XmlWriter.Create(fileStream, xmlWriterSettings))
                {
                    xmlWriter.WriteRaw("<?xml version=\"1.0\" standalone=\"yes\"?>\r\n");
                    XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
                    // Mapping the empty prefix to the empty namespace stops the serializer from
                    // adding its default xsi and xsd namespace attributes to the root.
                    xsn.Add(string.Empty, string.Empty);
                    XmlSerializer serializer = new XmlSerializer(typeof(OptionSettings));
                    serializer.Serialize(xmlWriter, m_instance, xsn);
                    xmlWriter.Flush();
                }
            }
            catch (Exception e)
            {
                // A partly written file is deleted after a failure, unless it is read-only, in
                // which case it is left in place.
                FileInfo fileInfo = new FileInfo(filePath);
                if (File.Exists(filePath) && (fileInfo.Attributes & FileAttributes.ReadOnly) != FileAttributes.ReadOnly)
                {
                    fileInfo.Delete();
                }

                errMessage = (e.InnerException != null ? e.InnerException.Message : e.Message);
                return false;
            }

            return ret;
        }

        /// <summary>
        /// Only ever sets the flag to true. Nothing in this class clears it.
        /// </summary>
        public void NotifyChanged()
        {
            IsSettingChanged = true;
        }

        #region Properties
        [XmlElement("version")]
        public string Version
        {
            set;
            get;
        }

        /// <summary>
        /// Kept in memory only. Like every XmlIgnore property, it is not written by WriteFile.
        /// </summary>
        [XmlIgnore]
        public string LastConfigurationDate
        {
            set;
            get;
        }

        [XmlIgnore]
        public bool IsSettingChanged
        {
            set;
            get;
        }

        [XmlElement("forms")]
        public CommonForms Forms
        {
            set;
            get;
        }

        [XmlElement("smtpSetting")]
        public SMTPServerSetting SMTPSetting
        {
            set;
            get;
        }

        [XmlElement("alert")]
        public AlertSetting Alert
        {
            set;
            get;
        }

        [XmlElement("config")]
        public ConfigSetting Config
        {
            set;
            get;
        }

        [XmlElement("usbAgentSetting")]
        public USBAgentSetting UsbSetting
        {
            set;
            get;
        }

        [XmlElement("discoverSetting")]
        public DiscoverConditionSetting DiscoverSetting
        {
            set;
            get;
        }

        [XmlElement("deviceMenu")]
        public DetailSetting DeviceMenu
        {
            set;
            get;
        }

        [XmlElement("siteAccess")]
        public OuterSiteAccess SiteAccess
        {
            set;
            get;
        }

        [XmlElement("deviceDataCollection")]
        public DataCollection DeviceDataCollection
        {
            set;
            get;
        }

        [XmlElement("localAuthentication")]
        public LocalAuthentication LocalAuthenticationSettings
        {
            set;
            get;
        }

        [XmlElement("timer")]
        public TimerSetting Timer
        {
            set;
            get;
        }

        /// <summary>
        /// The sections from here to the end of the region are not serialized, so changes to them
        /// are lost from the written file.
        /// </summary>
        [XmlIgnore]
        public PWManagement PassManager
        {
            set;
            get;
        }

        [XmlIgnore]
        public AutoSortingGroup[] AutoSortingCondition
        {
            set;
            get;
        }

        [XmlIgnore]
        public ViewSetting View
        {
            set;
            get;
        }

        [XmlIgnore]
        public BackupSetting BackupPath
        {
            set;
            get;
        }

        [XmlIgnore]
        public PasswordManagerSetting PasswordManager
        {
            set;
            get;
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Picks the proxy according to SiteAccess.UseProxySettingType. The system proxy comes back
        /// with the default credentials attached, NoProxy gives null, and manual mode builds a new
        /// proxy. Any exception gives WebRequest.DefaultWebProxy.
        /// </summary>
        public System.Net.IWebProxy GetAppWebProxySetting()
        {
            try
            {
                System.Net.IWebProxy pProxyDefault = System.Net.WebRequest.DefaultWebProxy;
                // The system proxy can be null, so credentials are attached only when it exists.
                if (Common.Argument.IsNotNull(pProxyDefault))
                {
                    pProxyDefault.Credentials = System.Net.CredentialCache.DefaultCredentials;
                }

                switch (SiteAccess.UseProxySettingType)
                {
                    case (int)OuterSiteAccess.ProxySettingType.UseSystemProxy:
                        return pProxyDefault;
                    case (int)OuterSiteAccess.ProxySettingType.NoProxy:
                        return null;
                    case (int)OuterSiteAccess.ProxySettingType.ManualProxy:
                        System.Net.WebProxy pProxyNew = new System.Net.WebProxy(SiteAccess.ProxySettingHostName, SiteAccess.ProxySettingPortNumber);
                        // Credentials are set only when both the login ID and the password are
                        // non-empty. If either one is missing, the proxy is used without
                        // credentials.
                        if (Common.Argument.IsNotNullOrEmpty(SiteAccess.ProxySettingLoginID) && Common.Argument.IsNotNullOrEmpty(SiteAccess.ProxySettingPassword))
                        {
                            pProxyNew.Credentials = new System.Net.NetworkCredential(SiteAccess.ProxySettingLoginID, SiteAccess.ProxySettingPassword);
                        }
                        // Requests to local addresses skip the manual proxy.
                        pProxyNew.BypassProxyOnLocal = true;
                        return pProxyNew;
                }

                // A setting type that matches none of the cases falls back to the system proxy.
                return pProxyDefault;
            }
            catch
            {
                return System.Net.WebRequest.DefaultWebProxy;
            }
        }

        #endregion Methods

        /// <summary>
        /// Mivolix Connect Setting
        /// </summary>
        [XmlElement("epsonconnectSetting")]
        public MivolixConnectSetting ECSetting
        {
            set;
            get;
        }

        /// <summary>
        /// 定期探索の設定
        /// </summary>
        [XmlElement(ElementName = "regularDiscovery")]
        public RegularDiscovery RegularDiscovery
        {
            get;
            set;
        }

        [XmlElement("snmpv1Settings")]
        public SNMPv1Settings SNMPv1Settings { get; set; }

        [XmlElement("snmpv3Settings")]
        public SNMPv3Settings SNMPv3Settings { get; set; }

        /// <summary>
        /// Windows API call that returns the user's geo ID for the geo class passed in.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int GetUserGeoID(int geoClass);

        /// <summary>
        /// Because this array is serialized, the list saved in the settings file can differ from
        /// the constructor's defaults.
        /// </summary>
        [XmlElement("NotApplicableGeoIDs")]
        public long[] NotApplicableGeoIDs { get; set; }
        private const long GEOID_GLOBAL = (long)16;

        /// <summary>
        /// Returns false when the user's geo ID appears in NotApplicableGeoIDs, and true otherwise.
        /// For example, a user geo ID of 8 is in the default list, so the result is false.
        /// </summary>
        public bool IsREDRegionsCheck()
        {
            int nSysGeoNo = OptionSettings.GetUserGeoID((int)GEOID_GLOBAL);

            // This is a linear scan that stops at the first match, so duplicate IDs in the list
            // make no difference.
            foreach (long NotApp in NotApplicableGeoIDs)
            {
                if (nSysGeoNo == NotApp)
                {
                    return false;
                }
            }

            // An empty list, or a geo ID not in the list, ends up here and gives true.
            return true;
        }

        /// <summary>
        /// Values the option data holds (RegularDiscovery.IsEnableRegularDiscovery).
        /// </summary>
        public static class DataManager
        {
            public static class RegularDiscoveryData
            {
                /// <summary>
                /// Ties the regular-discovery flag to the ONOFF values, so Disable and Enable carry
                /// the same numbers as OFF and ON.
                /// </summary>
                public enum RegularDiscoveryFlag
                {
                    Disable = ONOFF.OFF,
                    Enable = ONOFF.ON,
                }
            }
        }
    }
}
