/*
 * Every property re-reads its key on each access through Get, which treats a missing key and an
 * empty value alike and returns the default text. Numeric and boolean properties then parse that
 * text, so a malformed App.config value throws where the property is read, not at start-up.
 * Language prefers the option setting, and CultureForDateTime is derived from Language.
 */
using System;
using System.Configuration;
using System.Globalization;

namespace ElnoVan.Common
{
    /// <summary>
    /// Client settings. Agent port, secured-port flag and DB directory come from the keys 005's
    /// WriteClientConf writes into the client's App.config; Language from the option (Forms.Language)
    /// when it is set; the others from App.config keys of the same name, with the value below when
    /// the key is absent.
    /// </summary>
    public static class EDAConstants
    {
        /// <summary>
        /// Any Language value other than this constant is taken as a culture name by
        /// CultureForDateTime.
        /// </summary>
        public const string LANGUAGE_AUTO = "auto";
        public const string NEW_FIRMWARE_TOKEN = "<New>";

        /// <summary>
        /// UInt32.Parse throws OverflowException on a negative value; when the key is absent the
        /// text "64100" gives port 64100.
        /// </summary>
        public static uint AgentPort { get { return UInt32.Parse(Get("EDAAgentPort", "64100")); } }
        /// <summary>
        /// Boolean.Parse accepts only "true" or "false", in any case; a value such as "1" throws
        /// FormatException.
        /// </summary>
        public static bool UseSecuredPort { get { return Boolean.Parse(Get("UseSecuredPort", "false")); } }
        public static string DatabaseDirectory { get { return Get("DatabaseDirectory", AppDomain.CurrentDomain.BaseDirectory); } }
        public static uint EDAAgentCommunicationTimeout { get { return UInt32.Parse(Get("EDAAgentCommunicationTimeout", "300")); } }
        /// <summary>
        /// A null or empty option falls back to the App.config key, and then to "auto".
        /// </summary>
        public static string Language { get { return string.IsNullOrEmpty(OptionSettings.GetInstance().Forms.Language) ? Get("Language", LANGUAGE_AUTO) : OptionSettings.GetInstance().Forms.Language; } }
        /// <summary>
        /// For example, "auto" gives the current culture and "ja-JP" builds that culture; an
        /// unknown name throws CultureNotFoundException.
        /// </summary>
        public static CultureInfo CultureForDateTime { get { return Language == LANGUAGE_AUTO ? CultureInfo.CurrentCulture : new CultureInfo(Language); } }
        /// <summary>
        /// For example, "en-US;ja-JP" gives two entries, while a trailing ";" adds an empty last
        /// entry.
        /// </summary>
        public static string[] SupportCultures { get { return Get("SupportCultures", "en-US").Split(';'); } }
        public static int DeviceUpdateInterval { get { return Int32.Parse(Get("DeviceUpdateInterval", "60")); } }
        public static int DeviceUpdateNumber { get { return Int32.Parse(Get("DeviceUpdateNumber", "10")); } }
        public static int TopPriorityUpdateInterval { get { return Int32.Parse(Get("TopPriorityUpdateInterval", "1000")); } }
        public static int FWListUpdateInterval { get { return Int32.Parse(Get("FWListUpdateInterval", "1")); } }
        public static int FWRecurrentUpdateInterval { get { return Int32.Parse(Get("FWRecurrentUpdateInterval", "60")); } }
        public static string FWUpdateURL { get { return Get("FWUpdateURL", string.Empty); } }
        public static string FWConfirmURL { get { return Get("FWConfirmURL", string.Empty); } }
        public static int DefaultProxyPort { get { return Int32.Parse(Get("DefaultProxyPort", "8080")); } }
        public static int SystemCompressLevel { get { return Int32.Parse(Get("SystemCompressLevel", "6")); } }
        public static int SNMPv3CommonSettings { get { return Int32.Parse(Get("SNMPv3CommonSettings", "10")); } }
        public static bool IsAlertTaskEnable { get { return Boolean.Parse(Get("IsAlertTaskEnable", "true")); } }
        public static bool IsReportTaskEnable { get { return Boolean.Parse(Get("IsReportTaskEnable", "true")); } }
        public static bool USBDiscovery { get { return Boolean.Parse(Get("USBDiscovery", "true")); } }
        public static bool ENConfigDbg { get { return Boolean.Parse(Get("ENConfigDbg", "false")); } }
        public static bool FunctionalLimitationsForNormalUser { get { return Boolean.Parse(Get("FunctionalLimitationsForNormalUser", "false")); } }
        public static string AutoConfigTargetGroup { get { return Get("AutoConfigTargetGroup", string.Empty); } }
        public static string AutoConfigTemplateName { get { return Get("AutoConfigTemplateName", string.Empty); } }

        /// <summary>
        /// Returns FWConfirmURL unchanged, so an unset key yields an empty string.
        /// </summary>
        public static string GetConfirmURLWithAccessQuery()
        {
            return FWConfirmURL;
        }

        private static string Get(string key, string defaultValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            // A key set to "" counts as absent, but whitespace is returned as it is and then
            // reaches the parsers.
            return string.IsNullOrEmpty(value) ? defaultValue : value;
        }
    }
}
