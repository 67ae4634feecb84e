namespace ElnoVan.Properties {
    public partial class Resources {
        public static string OP_KEY_IMPORTCHECK_ERROR_MSG {
            get {
                return ResourceManager.GetString("OP_KEY_IMPORTCHECK_ERROR_MSG", resourceCulture);
            }
        }
        public static string OP_KEY_LIST {
            get {
                return ResourceManager.GetString("OP_KEY_LIST", resourceCulture);
            }
        }
        public static string OP_KEY_MAX_MSG {
            get {
                return ResourceManager.GetString("OP_KEY_MAX_MSG", resourceCulture);
            }
        }
        public static string OP_KEY_MSG {
            get {
                return ResourceManager.GetString("OP_KEY_MSG", resourceCulture);
            }
        }
        public static string OP_PRODUCTKEY {
            get {
                return ResourceManager.GetString("OP_PRODUCTKEY", resourceCulture);
            }
        }
        public static string OP_PRODUCTKEY_CSV1 {
            get {
                return ResourceManager.GetString("OP_PRODUCTKEY_CSV1", resourceCulture);
            }
        }
        public static string OP_PRODUCTKEY_CSV2 {
            get {
                return ResourceManager.GetString("OP_PRODUCTKEY_CSV2", resourceCulture);
            }
        }
        public static string OP_PRODUCTKEY_DELETEALL_MSG {
            get {
                return ResourceManager.GetString("OP_PRODUCTKEY_DELETEALL_MSG", resourceCulture);
            }
        }
        public static string OP_PRODUCTKEY_FILEOPEN {
            get {
                return ResourceManager.GetString("OP_PRODUCTKEY_FILEOPEN", resourceCulture);
            }
        }
        public static string OP_PRODUCTKEY_IMPORTCHECK_ERROR_MSG {
            get {
                return ResourceManager.GetString("OP_PRODUCTKEY_IMPORTCHECK_ERROR_MSG", resourceCulture);
            }
        }
        public static string OP_PRODUCTKEY_LIST {
            get {
                return ResourceManager.GetString("OP_PRODUCTKEY_LIST", resourceCulture);
            }
        }
        public static string OP_PRODUCTKEY_MSG {
            get {
                return ResourceManager.GetString("OP_PRODUCTKEY_MSG", resourceCulture);
            }
        }
        public static string OP_PRODUCTKEY_MSG_BASE {
            get {
                return ResourceManager.GetString("OP_PRODUCTKEY_MSG_BASE", resourceCulture);
            }
        }
        public static string OP_PRODUCTKEY_PRODUCTKEY_MAX_MSG {
            get {
                return ResourceManager.GetString("OP_PRODUCTKEY_PRODUCTKEY_MAX_MSG", resourceCulture);
            }
        }
        public static string OP_PRODUCTKEY_PRODUCTKEY_MAX_MSG_BASE {
            get {
                return ResourceManager.GetString("OP_PRODUCTKEY_PRODUCTKEY_MAX_MSG_BASE", resourceCulture);
            }
        }
        public static string OP_PRODUCTKEY_SERIALNUMBER {
            get {
                return ResourceManager.GetString("OP_PRODUCTKEY_SERIALNUMBER", resourceCulture);
            }
        }
        public static string OP_VERSION {
            get {
                return ResourceManager.GetString("OP_VERSION", resourceCulture);
            }
        }
        public static string Pages {
            get {
                return ResourceManager.GetString("Pages", resourceCulture);
            }
        }
        public static string PANE_802DOT1X {
            get {
                return ResourceManager.GetString("PANE_802DOT1X", resourceCulture);
            }
        }
        public static string PANE_ACCEL {
            get {
                return ResourceManager.GetString("PANE_ACCEL", resourceCulture);
            }
        }
        public static string PANE_ACCESSCONTROL {
            get {
                return ResourceManager.GetString("PANE_ACCESSCONTROL", resourceCulture);
            }
        }
        public static string PANE_ACCESSLIMIT {
            get {
                return ResourceManager.GetString("PANE_ACCESSLIMIT", resourceCulture);
            }
        }
        public static string PANE_ADDRESS {
            get {
                return ResourceManager.GetString("PANE_ADDRESS", resourceCulture);
            }
        }
        public static string PANE_ADMIN {
            get {
                return ResourceManager.GetString("PANE_ADMIN", resourceCulture);
            }
        }
        public static string PANE_ADMIN_INFO {
            get {
                return ResourceManager.GetString("PANE_ADMIN_INFO", resourceCulture);
            }
        }
        public static string PANE_AFS_AUTHSETTING {
            get {
                return ResourceManager.GetString("PANE_AFS_AUTHSETTING", resourceCulture);
            }
        }
        public static string PANE_AFS_HOMESCREEN {
            get {
                return ResourceManager.GetString("PANE_AFS_HOMESCREEN", resourceCulture);
            }
        }
        public static string PANE_AIRPRINT {
            get {
                return ResourceManager.GetString("PANE_AIRPRINT", resourceCulture);
            }
        }
        public static string PANE_APPLETALK {
            get {
                return ResourceManager.GetString("PANE_APPLETALK", resourceCulture);
            }
        }
        public static string PANE_APPLICATION {
            get {
                return ResourceManager.GetString("PANE_APPLICATION", resourceCulture);
            }
        }
        public static string PANE_AUDITLOG {
            get {
                return ResourceManager.GetString("PANE_AUDITLOG", resourceCulture);
            }
        }
        public static string PANE_AUTHDEVICE {
            get {
                return ResourceManager.GetString("PANE_AUTHDEVICE", resourceCulture);
            }
        }
        public static string PANE_AUTHFUNCSETTINGS {
            get {
                return ResourceManager.GetString("PANE_AUTHFUNCSETTINGS", resourceCulture);
            }
        }
        public static string PANE_BASIC {
            get {
                return ResourceManager.GetString("PANE_BASIC", resourceCulture);
            }
        }
        public static string PANE_BASICv6 {
            get {
                return ResourceManager.GetString("PANE_BASICv6", resourceCulture);
            }
        }
        public static string PANE_BONJOUR {
            get {
                return ResourceManager.GetString("PANE_BONJOUR", resourceCulture);
            }
        }
        public static string PANE_BOX {
            get {
                return ResourceManager.GetString("PANE_BOX", resourceCulture);
            }
        }
        public static string PANE_BOX_SETTING {
            get {
                return ResourceManager.GetString("PANE_BOX_SETTING", resourceCulture);
            }
        }
        public static string PANE_COMMANDCHARACTER {
            get {
                return ResourceManager.GetString("PANE_COMMANDCHARACTER", resourceCulture);
            }
        }
        public static string PANE_COMMON {
            get {
                return ResourceManager.GetString("PANE_COMMON", resourceCulture);
            }
        }
        public static string PANE_CONTACT {
            get {
                return ResourceManager.GetString("PANE_CONTACT", resourceCulture);
            }
        }
        public static string PANE_COPY {
            get {
                return ResourceManager.GetString("PANE_COPY", resourceCulture);
            }
        }
        public static string PANE_COPYFUNC {
            get {
                return ResourceManager.GetString("PANE_COPYFUNC", resourceCulture);
            }
        }
        public static string PANE_DATA_DELETE {
            get {
                return ResourceManager.GetString("PANE_DATA_DELETE", resourceCulture);
            }
        }
        public static string PANE_DETAIL {
            get {
                return ResourceManager.GetString("PANE_DETAIL", resourceCulture);
            }
        }
        public static string PANE_DEVICESETTING {
            get {
                return ResourceManager.GetString("PANE_DEVICESETTING", resourceCulture);
            }
        }
        public static string PANE_DIRECTPOWERON {
            get {
                return ResourceManager.GetString("PANE_DIRECTPOWERON", resourceCulture);
            }
        }
        public static string PANE_DNS {
            get {
                return ResourceManager.GetString("PANE_DNS", resourceCulture);
            }
        }
        public static string PANE_DNSv6 {
            get {
                return ResourceManager.GetString("PANE_DNSv6", resourceCulture);
            }
        }
        public static string PANE_DOMAINLIMIT {
            get {
                return ResourceManager.GetString("PANE_DOMAINLIMIT", resourceCulture);
            }
        }
        public static string PANE_ERROR {
            get {
                return ResourceManager.GetString("PANE_ERROR", resourceCulture);
            }
        }
        public static string PANE_ESCP2 {
            get {
                return ResourceManager.GetString("PANE_ESCP2", resourceCulture);
            }
        }
        public static string PANE_ESCPAGE {
            get {
                return ResourceManager.GetString("PANE_ESCPAGE", resourceCulture);
            }
        }
        public static string PANE_ESCPS {
            get {
                return ResourceManager.GetString("PANE_ESCPS", resourceCulture);
            }
        }
        public static string PANE_EXTERNALIO {
            get {
                return ResourceManager.GetString("PANE_EXTERNALIO", resourceCulture);
            }
        }
        public static string PANE_FAVORITE {
            get {
                return ResourceManager.GetString("PANE_FAVORITE", resourceCulture);
            }
        }
        public static string PANE_FAX {
            get {
                return ResourceManager.GetString("PANE_FAX", resourceCulture);
            }
        }
        public static string PANE_FAX_BASIC {
            get {
                return ResourceManager.GetString("PANE_FAX_BASIC", resourceCulture);
            }
        }
        public static string PANE_FILE {
            get {
                return ResourceManager.GetString("PANE_FILE", resourceCulture);
            }
        }
        public static string PANE_FILE_OPERATION_BY_COMMAND {
            get {
                return ResourceManager.GetString("PANE_FILE_OPERATION_BY_COMMAND", resourceCulture);
            }
        }
        public static string PANE_FUNCTIONAL_RESTRICTION {
            get {
                return ResourceManager.GetString("PANE_FUNCTIONAL_RESTRICTION", resourceCulture);
            }
        }
        public static string PANE_FX {
            get {
                return ResourceManager.GetString("PANE_FX", resourceCulture);
            }
        }
        public static string PANE_I239X {
            get {
                return ResourceManager.GetString("PANE_I239X", resourceCulture);
            }
        }
        public static string PANE_IBEACON {
            get {
                return ResourceManager.GetString("PANE_IBEACON", resourceCulture);
            }
        }
        public static string PANE_ICMPv6 {
            get {
                return ResourceManager.GetString("PANE_ICMPv6", resourceCulture);
            }
        }
        public static string PANE_INFO {
            get {
                return ResourceManager.GetString("PANE_INFO", resourceCulture);
            }
        }
        public static string PANE_INITMODE {
            get {
                return ResourceManager.GetString("PANE_INITMODE", resourceCulture);
            }
        }
        public static string PANE_IPP {
            get {
                return ResourceManager.GetString("PANE_IPP", resourceCulture);
            }
        }
        public static string PANE_IPSEC {
            get {
                return ResourceManager.GetString("PANE_IPSEC", resourceCulture);
            }
        }
        public static string PANE_IPTRAP {
            get {
                return ResourceManager.GetString("PANE_IPTRAP", resourceCulture);
            }
        }
        public static string PANE_IPXTRAP {
            get {
                return ResourceManager.GetString("PANE_IPXTRAP", resourceCulture);
            }
        }
        public static string PANE_KERBEROS {
            get {
                return ResourceManager.GetString("PANE_KERBEROS", resourceCulture);
            }
        }
        public static string PANE_LA_AUTHSETTING {
            get {
                return ResourceManager.GetString("PANE_LA_AUTHSETTING", resourceCulture);
            }
        }
        public static string PANE_LA_HOMESCREEN {
            get {
                return ResourceManager.GetString("PANE_LA_HOMESCREEN", resourceCulture);
            }
        }
        public static string PANE_LA_PULLPRINT {
            get {
                return ResourceManager.GetString("PANE_LA_PULLPRINT", resourceCulture);
            }
        }
        public static string PANE_LA_PULLPRINT1 {
            get {
                return ResourceManager.GetString("PANE_LA_PULLPRINT1", resourceCulture);
            }
        }
        public static string PANE_LA_PULLPRINT2 {
            get {
                return ResourceManager.GetString("PANE_LA_PULLPRINT2", resourceCulture);
            }
        }
        public static string PANE_LA_PULLPRINT3 {
            get {
                return ResourceManager.GetString("PANE_LA_PULLPRINT3", resourceCulture);
            }
        }
        public static string PANE_LA_PULLPRINT4 {
            get {
                return ResourceManager.GetString("PANE_LA_PULLPRINT4", resourceCulture);
            }
        }
        public static string PANE_LA_PULLPRINT5 {
            get {
                return ResourceManager.GetString("PANE_LA_PULLPRINT5", resourceCulture);
            }
        }
        public static string PANE_LA_USER {
            get {
                return ResourceManager.GetString("PANE_LA_USER", resourceCulture);
            }
        }
        public static string PANE_LABEL {
            get {
                return ResourceManager.GetString("PANE_LABEL", resourceCulture);
            }
        }
        public static string PANE_LABEL_FAVORITE {
            get {
                return ResourceManager.GetString("PANE_LABEL_FAVORITE", resourceCulture);
            }
        }
        public static string PANE_LDAP {
            get {
                return ResourceManager.GetString("PANE_LDAP", resourceCulture);
            }
        }
        public static string PANE_LICENSE_AUTH {
            get {
                return ResourceManager.GetString("PANE_LICENSE_AUTH", resourceCulture);
            }
        }
        public static string PANE_LINE {
            get {
                return ResourceManager.GetString("PANE_LINE", resourceCulture);
            }
        }
        public static string PANE_LLMNR {
            get {
                return ResourceManager.GetString("PANE_LLMNR", resourceCulture);
            }
        }
        public static string PANE_LLTD {
            get {
                return ResourceManager.GetString("PANE_LLTD", resourceCulture);
            }
        }
        public static string PANE_LOCALAUTHENTICATION {
            get {
                return ResourceManager.GetString("PANE_LOCALAUTHENTICATION", resourceCulture);
            }
        }
        public static string PANE_MAIL {
            get {
                return ResourceManager.GetString("PANE_MAIL", resourceCulture);
            }
        }
        public static string PANE_MAILSERVER {
            get {
                return ResourceManager.GetString("PANE_MAILSERVER", resourceCulture);
            }
        }
        public static string PANE_MAINTENANCE_LABEL {
            get {
                return ResourceManager.GetString("PANE_MAINTENANCE_LABEL", resourceCulture);
            }
        }
        public static string PANE_MICROSOFT365 {
            get {
                return ResourceManager.GetString("PANE_MICROSOFT365", resourceCulture);
            }
        }
        public static string PANE_MSNETWORK {
            get {
                return ResourceManager.GetString("PANE_MSNETWORK", resourceCulture);
            }
        }
        public static string PANE_NETWORK {
            get {
                return ResourceManager.GetString("PANE_NETWORK", resourceCulture);
            }
        }
        public static string PANE_NETWORKCOMMRES {
            get {
                return ResourceManager.GetString("PANE_NETWORKCOMMRES", resourceCulture);
            }
        }
        public static string PANE_NETWORKIF {
            get {
                return ResourceManager.GetString("PANE_NETWORKIF", resourceCulture);
            }
        }
        public static string PANE_NETWORKSCAN {
            get {
                return ResourceManager.GetString("PANE_NETWORKSCAN", resourceCulture);
            }
        }
        public static string PANE_OPENPLATFORM {
            get {
                return ResourceManager.GetString("PANE_OPENPLATFORM", resourceCulture);
            }
        }
        public static string PANE_PANEL {
            get {
                return ResourceManager.GetString("PANE_PANEL", resourceCulture);
            }
        }
        public static string PANE_PANELLOCK {
            get {
                return ResourceManager.GetString("PANE_PANELLOCK", resourceCulture);
            }
        }
        public static string PANE_PAPEREJECT {
            get {
                return ResourceManager.GetString("PANE_PAPEREJECT", resourceCulture);
            }
        }
        public static string PANE_PAPERSOURCES {
            get {
                return ResourceManager.GetString("PANE_PAPERSOURCES", resourceCulture);
            }
        }
        public static string PANE_PASSWORD {
            get {
                return ResourceManager.GetString("PANE_PASSWORD", resourceCulture);
            }
        }
        public static string PANE_PCL {
            get {
                return ResourceManager.GetString("PANE_PCL", resourceCulture);
            }
        }
        public static string PANE_PCL_MENU {
            get {
                return ResourceManager.GetString("PANE_PCL_MENU", resourceCulture);
            }
        }
        public static string PANE_PDL_MENU {
            get {
                return ResourceManager.GetString("PANE_PDL_MENU", resourceCulture);
            }
        }
        public static string PANE_PORT {
            get {
                return ResourceManager.GetString("PANE_PORT", resourceCulture);
            }
        }
        public static string PANE_POWERSAVE {
            get {
                return ResourceManager.GetString("PANE_POWERSAVE", resourceCulture);
            }
        }
        public static string PANE_PRINT {
            get {
                return ResourceManager.GetString("PANE_PRINT", resourceCulture);
            }
        }
        public static string PANE_PRINTCOPY {
            get {
                return ResourceManager.GetString("PANE_PRINTCOPY", resourceCulture);
            }
        }
        public static string PANE_PRINTER {
            get {
                return ResourceManager.GetString("PANE_PRINTER", resourceCulture);
            }
        }
        public static string PANE_PRINTERLANG {
            get {
                return ResourceManager.GetString("PANE_PRINTERLANG", resourceCulture);
            }
        }
        public static string PANE_PRINTFORM {
            get {
                return ResourceManager.GetString("PANE_PRINTFORM", resourceCulture);
            }
        }
        public static string PANE_PRINTJOB {
            get {
                return ResourceManager.GetString("PANE_PRINTJOB", resourceCulture);
            }
        }
        public static string PANE_PRINTQUALITY {
            get {
                return ResourceManager.GetString("PANE_PRINTQUALITY", resourceCulture);
            }
        }
        public static string PANE_PROXY {
            get {
                return ResourceManager.GetString("PANE_PROXY", resourceCulture);
            }
        }
        public static string PANE_PS_MENU {
            get {
                return ResourceManager.GetString("PANE_PS_MENU", resourceCulture);
            }
        }
        public static string PANE_PS3 {
            get {
                return ResourceManager.GetString("PANE_PS3", resourceCulture);
            }
        }
        public static string PANE_PV_RESET {
            get {
                return ResourceManager.GetString("PANE_PV_RESET", resourceCulture);
            }
        }
        public static string PANE_PW_POLICY {
            get {
                return ResourceManager.GetString("PANE_PW_POLICY", resourceCulture);
            }
        }
        public static string PANE_RECV {
            get {
                return ResourceManager.GetString("PANE_RECV", resourceCulture);
            }
        }
        public static string PANE_REGISTER {
            get {
                return ResourceManager.GetString("PANE_REGISTER", resourceCulture);
            }
        }
        public static string PANE_REPORT {
            get {
                return ResourceManager.GetString("PANE_REPORT", resourceCulture);
            }
        }
        public static string PANE_SCAN {
            get {
                return ResourceManager.GetString("PANE_SCAN", resourceCulture);
            }
        }
        public static string PANE_SCANMODE {
            get {
                return ResourceManager.GetString("PANE_SCANMODE", resourceCulture);
            }
        }
        public static string PANE_SECURITY {
            get {
                return ResourceManager.GetString("PANE_SECURITY", resourceCulture);
            }
        }
        public static string PANE_SEND {
            get {
                return ResourceManager.GetString("PANE_SEND", resourceCulture);
            }
        }
        public static string PANE_SLP {
            get {
                return ResourceManager.GetString("PANE_SLP", resourceCulture);
            }
        }
        public static string PANE_SMIME {
            get {
                return ResourceManager.GetString("PANE_SMIME", resourceCulture);
            }
        }
        public static string PANE_SNMP {
            get {
                return ResourceManager.GetString("PANE_SNMP", resourceCulture);
            }
        }
        public static string PANE_SOUND {
            get {
                return ResourceManager.GetString("PANE_SOUND", resourceCulture);
            }
        }
        public static string PANE_SSLTLS {
            get {
                return ResourceManager.GetString("PANE_SSLTLS", resourceCulture);
            }
        }
        public static string PANE_STORAGE {
            get {
                return ResourceManager.GetString("PANE_STORAGE", resourceCulture);
            }
        }
        public static string PANE_TCPIP {
            get {
                return ResourceManager.GetString("PANE_TCPIP", resourceCulture);
            }
        }
        public static string PANE_TEMPLATE {
            get {
                return ResourceManager.GetString("PANE_TEMPLATE", resourceCulture);
            }
        }
        public static string PANE_TIME {
            get {
                return ResourceManager.GetString("PANE_TIME", resourceCulture);
            }
        }
        public static string PANE_TIMEOUT {
            get {
                return ResourceManager.GetString("PANE_TIMEOUT", resourceCulture);
            }
        }
        public static string PANE_UPNP {
            get {
                return ResourceManager.GetString("PANE_UPNP", resourceCulture);
            }
        }
        public static string PANE_USB {
            get {
                return ResourceManager.GetString("PANE_USB", resourceCulture);
            }
        }
        public static string PANE_USERADJUST {
            get {
                return ResourceManager.GetString("PANE_USERADJUST", resourceCulture);
            }
        }
        public static string PANE_USERAUTH {
            get {
                return ResourceManager.GetString("PANE_USERAUTH", resourceCulture);
            }
        }
        public static string PANE_USERDEFAULT_SETTING {
            get {
                return ResourceManager.GetString("PANE_USERDEFAULT_SETTING", resourceCulture);
            }
        }
        public static string PANE_USERDEFINED {
            get {
                return ResourceManager.GetString("PANE_USERDEFINED", resourceCulture);
            }
        }
        public static string PANE_WIFIDIRECT {
            get {
                return ResourceManager.GetString("PANE_WIFIDIRECT", resourceCulture);
            }
        }
        public static string PANE_WIRED {
            get {
                return ResourceManager.GetString("PANE_WIRED", resourceCulture);
            }
        }
        public static string PANE_WIRELESS {
            get {
                return ResourceManager.GetString("PANE_WIRELESS", resourceCulture);
            }
        }
        public static string PANE_WIRELESS_DETAIL {
            get {
                return ResourceManager.GetString("PANE_WIRELESS_DETAIL", resourceCulture);
            }
        }
        public static string PANE_WSD {
            get {
                return ResourceManager.GetString("PANE_WSD", resourceCulture);
            }
        }
        public static string PANEL_BACKGROUND_COLOR_BLACK {
            get {
                return ResourceManager.GetString("PANEL_BACKGROUND_COLOR_BLACK", resourceCulture);
            }
        }
        public static string PANEL_BACKGROUND_COLOR_GRAY {
            get {
                return ResourceManager.GetString("PANEL_BACKGROUND_COLOR_GRAY", resourceCulture);
            }
        }
        public static string PANEL_BACKGROUND_COLOR_WHITE {
            get {
                return ResourceManager.GetString("PANEL_BACKGROUND_COLOR_WHITE", resourceCulture);
            }
        }
        public static string PANEL_CANCELACTION_JOB {
            get {
                return ResourceManager.GetString("PANEL_CANCELACTION_JOB", resourceCulture);
            }
        }
        public static string PANEL_CANCELACTION_JOBRAM {
            get {
                return ResourceManager.GetString("PANEL_CANCELACTION_JOBRAM", resourceCulture);
            }
        }
        public static string PANEL_INITMODE_COPY {
            get {
                return ResourceManager.GetString("PANEL_INITMODE_COPY", resourceCulture);
            }
        }
        public static string PANEL_INITMODE_FAX {
            get {
                return ResourceManager.GetString("PANEL_INITMODE_FAX", resourceCulture);
            }
        }
        public static string PANEL_INITMODE_HOME {
            get {
                return ResourceManager.GetString("PANEL_INITMODE_HOME", resourceCulture);
            }
        }
        public static string PANEL_INITMODE_PRINT {
            get {
                return ResourceManager.GetString("PANEL_INITMODE_PRINT", resourceCulture);
            }
        }
        public static string PANEL_INITMODE_SCAN {
            get {
                return ResourceManager.GetString("PANEL_INITMODE_SCAN", resourceCulture);
            }
        }
        public static string PANEL_INITMODE_SCAN_QUICKSEND {
            get {
                return ResourceManager.GetString("PANEL_INITMODE_SCAN_QUICKSEND", resourceCulture);
            }
        }
        public static string PANEL_INITMODE_SCANTO_CLOUD {
            get {
                return ResourceManager.GetString("PANEL_INITMODE_SCANTO_CLOUD", resourceCulture);
            }
        }
        public static string PANEL_INITMODE_SCANTO_DCP {
            get {
                return ResourceManager.GetString("PANEL_INITMODE_SCANTO_DCP", resourceCulture);
            }
        }
        public static string PANEL_INITMODE_SCANTO_EMAIL {
            get {
                return ResourceManager.GetString("PANEL_INITMODE_SCANTO_EMAIL", resourceCulture);
            }
        }
        public static string PANEL_INITMODE_SCANTO_EVM {
            get {
                return ResourceManager.GetString("PANEL_INITMODE_SCANTO_EVM", resourceCulture);
            }
        }
        public static string PANEL_INITMODE_SCANTO_FOLDER {
            get {
                return ResourceManager.GetString("PANEL_INITMODE_SCANTO_FOLDER", resourceCulture);
            }
        }
        public static string PANEL_INITMODE_SCANTO_MEMORY {
            get {
                return ResourceManager.GetString("PANEL_INITMODE_SCANTO_MEMORY", resourceCulture);
            }
        }
        public static string PANEL_INITMODE_SCANTO_WSD {
            get {
                return ResourceManager.GetString("PANEL_INITMODE_SCANTO_WSD", resourceCulture);
            }
        }
        public static string PANEL_KEYBOARD_ABC {
            get {
                return ResourceManager.GetString("PANEL_KEYBOARD_ABC", resourceCulture);
            }
        }
        public static string PANEL_KEYBOARD_AZERTY {
            get {
                return ResourceManager.GetString("PANEL_KEYBOARD_AZERTY", resourceCulture);
            }
        }
        public static string PANEL_KEYBOARD_QWERTY {
            get {
                return ResourceManager.GetString("PANEL_KEYBOARD_QWERTY", resourceCulture);
            }
        }
        public static string PANEL_KEYBOARD_QWERTZ {
            get {
                return ResourceManager.GetString("PANEL_KEYBOARD_QWERTZ", resourceCulture);
            }
        }
        public static string PANEL_LANG_AR {
            get {
                return ResourceManager.GetString("PANEL_LANG_AR", resourceCulture);
            }
        }
        public static string PANEL_LANG_AZ {
            get {
                return ResourceManager.GetString("PANEL_LANG_AZ", resourceCulture);
            }
        }
        public static string PANEL_LANG_BE {
            get {
                return ResourceManager.GetString("PANEL_LANG_BE", resourceCulture);
            }
        }
        public static string PANEL_LANG_BG {
            get {
                return ResourceManager.GetString("PANEL_LANG_BG", resourceCulture);
            }
        }
        public static string PANEL_LANG_CA {
            get {
                return ResourceManager.GetString("PANEL_LANG_CA", resourceCulture);
            }
        }
        public static string PANEL_LANG_CS {
            get {
                return ResourceManager.GetString("PANEL_LANG_CS", resourceCulture);
            }
        }
        public static string PANEL_LANG_DA {
            get {
                return ResourceManager.GetString("PANEL_LANG_DA", resourceCulture);
            }
        }
        public static string PANEL_LANG_DE {
            get {
                return ResourceManager.GetString("PANEL_LANG_DE", resourceCulture);
            }
        }
        public static string PANEL_LANG_EL {
            get {
                return ResourceManager.GetString("PANEL_LANG_EL", resourceCulture);
            }
        }
        public static string PANEL_LANG_EN {
            get {
                return ResourceManager.GetString("PANEL_LANG_EN", resourceCulture);
            }
        }
        public static string PANEL_LANG_ES {
            get {
                return ResourceManager.GetString("PANEL_LANG_ES", resourceCulture);
            }
        }
        public static string PANEL_LANG_ET {
            get {
                return ResourceManager.GetString("PANEL_LANG_ET", resourceCulture);
            }
        }
        public static string PANEL_LANG_FA {
            get {
                return ResourceManager.GetString("PANEL_LANG_FA", resourceCulture);
            }
        }
        public static string PANEL_LANG_FI {
            get {
                return ResourceManager.GetString("PANEL_LANG_FI", resourceCulture);
            }
        }
        public static string PANEL_LANG_FR {
            get {
                return ResourceManager.GetString("PANEL_LANG_FR", resourceCulture);
            }
        }
        public static string PANEL_LANG_HE {
            get {
                return ResourceManager.GetString("PANEL_LANG_HE", resourceCulture);
            }
        }
        public static string PANEL_LANG_HI {
            get {
                return ResourceManager.GetString("PANEL_LANG_HI", resourceCulture);
            }
        }
        public static string PANEL_LANG_HR {
            get {
                return ResourceManager.GetString("PANEL_LANG_HR", resourceCulture);
            }
        }
        public static string PANEL_LANG_HU {
            get {
                return ResourceManager.GetString("PANEL_LANG_HU", resourceCulture);
            }
        }
        public static string PANEL_LANG_ID {
            get {
                return ResourceManager.GetString("PANEL_LANG_ID", resourceCulture);
            }
        }
        public static string PANEL_LANG_IT {
            get {
                return ResourceManager.GetString("PANEL_LANG_IT", resourceCulture);
            }
        }
        public static string PANEL_LANG_JA {
            get {
                return ResourceManager.GetString("PANEL_LANG_JA", resourceCulture);
            }
        }
        public static string PANEL_LANG_KK {
            get {
                return ResourceManager.GetString("PANEL_LANG_KK", resourceCulture);
            }
        }
        public static string PANEL_LANG_KO {
            get {
                return ResourceManager.GetString("PANEL_LANG_KO", resourceCulture);
            }
        }
        public static string PANEL_LANG_LT {
            get {
                return ResourceManager.GetString("PANEL_LANG_LT", resourceCulture);
            }
        }
        public static string PANEL_LANG_LV {
            get {
                return ResourceManager.GetString("PANEL_LANG_LV", resourceCulture);
            }
        }
        public static string PANEL_LANG_MK {
            get {
                return ResourceManager.GetString("PANEL_LANG_MK", resourceCulture);
            }
        }
        public static string PANEL_LANG_MN {
            get {
                return ResourceManager.GetString("PANEL_LANG_MN", resourceCulture);
            }
        }
        public static string PANEL_LANG_MS {
            get {
                return ResourceManager.GetString("PANEL_LANG_MS", resourceCulture);
            }
        }
        public static string PANEL_LANG_NL {
            get {
                return ResourceManager.GetString("PANEL_LANG_NL", resourceCulture);
            }
        }
        public static string PANEL_LANG_NO {
            get {
                return ResourceManager.GetString("PANEL_LANG_NO", resourceCulture);
            }
        }
        public static string PANEL_LANG_PL {
            get {
                return ResourceManager.GetString("PANEL_LANG_PL", resourceCulture);
            }
        }
        public static string PANEL_LANG_PT {
            get {
                return ResourceManager.GetString("PANEL_LANG_PT", resourceCulture);
            }
        }
        public static string PANEL_LANG_RO {
            get {
                return ResourceManager.GetString("PANEL_LANG_RO", resourceCulture);
            }
        }
        public static string PANEL_LANG_RU {
            get {
                return ResourceManager.GetString("PANEL_LANG_RU", resourceCulture);
            }
        }
        public static string PANEL_LANG_SK {
            get {
                return ResourceManager.GetString("PANEL_LANG_SK", resourceCulture);
            }
        }
        public static string PANEL_LANG_SL {
            get {
                return ResourceManager.GetString("PANEL_LANG_SL", resourceCulture);
            }
        }
        public static string PANEL_LANG_SR {
            get {
                return ResourceManager.GetString("PANEL_LANG_SR", resourceCulture);
            }
        }
        public static string PANEL_LANG_SV {
            get {
                return ResourceManager.GetString("PANEL_LANG_SV", resourceCulture);
            }
        }
    }
}
