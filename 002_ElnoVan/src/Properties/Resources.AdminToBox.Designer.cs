namespace ElnoVan.Properties {
    public partial class Resources {
        
        public static string ADMIN_LICENSE_USAGE_PERIOD {
            get {
                return Resources.ResourceManager.GetString("ADMIN_LICENSE_USAGE_PERIOD", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_LICENSE_USAGE_START {
            get {
                return Resources.ResourceManager.GetString("ADMIN_LICENSE_USAGE_START", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PANELLOCK_CONSOLEDISABLE {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PANELLOCK_CONSOLEDISABLE", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PANELLOCK_CONSOLEDISABLE_MSG {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PANELLOCK_CONSOLEDISABLE_MSG", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PANELLOCK_GENERAL_SETTINGS {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PANELLOCK_GENERAL_SETTINGS", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PANELLOCK_GRP {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PANELLOCK_GRP", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PANELLOCK_MEDIA_SETTINGS {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PANELLOCK_MEDIA_SETTINGS", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PANELLOCK_PRINTER_SETTINGS {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PANELLOCK_PRINTER_SETTINGS", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PASSWORD_ADMINPASSWORD {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PASSWORD_ADMINPASSWORD", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PASSWORD_ADMINPASSWORD_RE {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PASSWORD_ADMINPASSWORD_RE", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PASSWORD_CHANGE {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PASSWORD_CHANGE", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PASSWORD_ENTER {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PASSWORD_ENTER", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PASSWORD_GRP {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PASSWORD_GRP", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PASSWORD_MODE {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PASSWORD_MODE", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PASSWORD_REENTER {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PASSWORD_REENTER", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_PASSWORD_RESET {
            get {
                return Resources.ResourceManager.GetString("ADMIN_PASSWORD_RESET", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_RESET_ALL {
            get {
                return Resources.ResourceManager.GetString("ADMIN_RESET_ALL", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_RESET_NIF {
            get {
                return Resources.ResourceManager.GetString("ADMIN_RESET_NIF", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_USERAUTH_GRP {
            get {
                return Resources.ResourceManager.GetString("ADMIN_USERAUTH_GRP", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_USERAUTH_MODE {
            get {
                return Resources.ResourceManager.GetString("ADMIN_USERAUTH_MODE", Resources.resourceCulture);
            }
        }
        
        public static string ADMIN_USERAUTH_PROXY {
            get {
                return Resources.ResourceManager.GetString("ADMIN_USERAUTH_PROXY", Resources.resourceCulture);
            }
        }
        
        public static string ADMINPASSWORD_ERROR_CONFIRM {
            get {
                return Resources.ResourceManager.GetString("ADMINPASSWORD_ERROR_CONFIRM", Resources.resourceCulture);
            }
        }
        
        public static string ADOMIN_DOMAINLIMIT_DOMAIN {
            get {
                return Resources.ResourceManager.GetString("ADOMIN_DOMAINLIMIT_DOMAIN", Resources.resourceCulture);
            }
        }
        
        public static string ADOMIN_DOMAINLIMIT_DOMAINLIST {
            get {
                return Resources.ResourceManager.GetString("ADOMIN_DOMAINLIMIT_DOMAINLIST", Resources.resourceCulture);
            }
        }
        
        public static string ADOMIN_DOMAINLIMIT_LIMITMETHOD {
            get {
                return Resources.ResourceManager.GetString("ADOMIN_DOMAINLIMIT_LIMITMETHOD", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_LDAPCACHE {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_LDAPCACHE", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_MEANS {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_MEANS", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_MEANS_CARDORIDANDPASSWORD {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_MEANS_CARDORIDANDPASSWORD", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_MEANS_CARDORIDNUMBER {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_MEANS_CARDORIDNUMBER", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_MEANS_ID {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_MEANS_ID", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_MEANS_IDANDPASSWORD {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_MEANS_IDANDPASSWORD", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_MEANS_IDNUMBER {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_MEANS_IDNUMBER", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_METHOD {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_METHOD", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_METHOD_BASE {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_METHOD_BASE", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_METHOD_BASEANDLDAP {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_METHOD_BASEANDLDAP", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_METHOD_LDAP {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_METHOD_LDAP", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_MINDIGITS {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_MINDIGITS", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_MINDIGITS_4 {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_MINDIGITS_4", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_MINDIGITS_5 {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_MINDIGITS_5", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_MINDIGITS_6 {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_MINDIGITS_6", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_MINDIGITS_7 {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_MINDIGITS_7", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_MINDIGITS_8 {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_MINDIGITS_8", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_REGISTRATION {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_REGISTRATION", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_REGISTRATION_DESC {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_REGISTRATION_DESC", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_SMTPFEDERATION {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_SMTPFEDERATION", Resources.resourceCulture);
            }
        }
        
        public static string AFS_AUTHSETTING_SMTPFEDERATION_DESC {
            get {
                return Resources.ResourceManager.GetString("AFS_AUTHSETTING_SMTPFEDERATION_DESC", Resources.resourceCulture);
            }
        }
        
        public static string AFS_CONFIRM_PANELLOCK_NOT_USE {
            get {
                return Resources.ResourceManager.GetString("AFS_CONFIRM_PANELLOCK_NOT_USE", Resources.resourceCulture);
            }
        }
        
        public static string AFS_CONFIRM_USER_NOT_USE_LA {
            get {
                return Resources.ResourceManager.GetString("AFS_CONFIRM_USER_NOT_USE_LA", Resources.resourceCulture);
            }
        }
        
        public static string AFS_CONFIRM_USER_NOT_USE_LDAP {
            get {
                return Resources.ResourceManager.GetString("AFS_CONFIRM_USER_NOT_USE_LDAP", Resources.resourceCulture);
            }
        }
        
        public static string AFS_FOLDERPATH {
            get {
                return Resources.ResourceManager.GetString("AFS_FOLDERPATH", Resources.resourceCulture);
            }
        }
        
        public static string AFS_FOLDERPATH_FTP {
            get {
                return Resources.ResourceManager.GetString("AFS_FOLDERPATH_FTP", Resources.resourceCulture);
            }
        }
        
        public static string AFS_FOLDERPATH_SMB {
            get {
                return Resources.ResourceManager.GetString("AFS_FOLDERPATH_SMB", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_1 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_1", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_10 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_10", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_11 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_11", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_12 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_12", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_13 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_13", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_14 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_14", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_15 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_15", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_16 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_16", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_2 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_2", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_3 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_3", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_4 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_4", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_5 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_5", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_6 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_6", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_7 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_7", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_8 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_8", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCASSIGN_9 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCASSIGN_9", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCTION_DONOTSHOW {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCTION_DONOTSHOW", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCTION_HELP {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCTION_HELP", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCTION_MAINTENANCE {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCTION_MAINTENANCE", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCTION_SCANTOCLOUD {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCTION_SCANTOCLOUD", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCTION_SCANTOEMAIL {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCTION_SCANTOEMAIL", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCTION_SCANTOFOLDER {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCTION_SCANTOFOLDER", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCTION_SCANTOMEMORY {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCTION_SCANTOMEMORY", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCTION_SCANTOMYFOLDER {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCTION_SCANTOMYFOLDER", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCTION_SCANTOMYMAIL {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCTION_SCANTOMYMAIL", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_FUNCTION_SETTING {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_FUNCTION_SETTING", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_ICONASSIGN_GRP {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_ICONASSIGN_GRP", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_MAXIMUM_4 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_MAXIMUM_4", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_MAXIMUM_8 {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_MAXIMUM_8", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_MAXIMUM_FUNCTIONS {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_MAXIMUM_FUNCTIONS", Resources.resourceCulture);
            }
        }
        
        public static string AFS_HOMESCREEN_PAGECOUNT {
            get {
                return Resources.ResourceManager.GetString("AFS_HOMESCREEN_PAGECOUNT", Resources.resourceCulture);
            }
        }
        
        public static string AFS_LDAP_SEARCHSETTING {
            get {
                return Resources.ResourceManager.GetString("AFS_LDAP_SEARCHSETTING", Resources.resourceCulture);
            }
        }
        
        public static string AFS_METHOD {
            get {
                return Resources.ResourceManager.GetString("AFS_METHOD", Resources.resourceCulture);
            }
        }
        
        public static string AFS_METHOD_BASEANDLDAP {
            get {
                return Resources.ResourceManager.GetString("AFS_METHOD_BASEANDLDAP", Resources.resourceCulture);
            }
        }
        
        public static string AFS_METHOD_DCP {
            get {
                return Resources.ResourceManager.GetString("AFS_METHOD_DCP", Resources.resourceCulture);
            }
        }
        
        public static string AFS_METHOD_OFF {
            get {
                return Resources.ResourceManager.GetString("AFS_METHOD_OFF", Resources.resourceCulture);
            }
        }
        
        public static string AFS_RESTRICTIONLDAP {
            get {
                return Resources.ResourceManager.GetString("AFS_RESTRICTIONLDAP", Resources.resourceCulture);
            }
        }
        
        public static string AFS_RESTRICTIONLDAP_DESC {
            get {
                return Resources.ResourceManager.GetString("AFS_RESTRICTIONLDAP_DESC", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCAN_TO_CLOUD {
            get {
                return Resources.ResourceManager.GetString("AFS_SCAN_TO_CLOUD", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCAN_TO_DCP {
            get {
                return Resources.ResourceManager.GetString("AFS_SCAN_TO_DCP", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCAN_TO_FOLDER {
            get {
                return Resources.ResourceManager.GetString("AFS_SCAN_TO_FOLDER", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCAN_TO_MAIL {
            get {
                return Resources.ResourceManager.GetString("AFS_SCAN_TO_MAIL", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCAN_TO_MEMORY {
            get {
                return Resources.ResourceManager.GetString("AFS_SCAN_TO_MEMORY", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOFOLDER {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOFOLDER", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOFOLDER_ANONYMOUS {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOFOLDER_ANONYMOUS", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOFOLDER_CONNECTMODE {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOFOLDER_CONNECTMODE", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOFOLDER_PASSWORD {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOFOLDER_PASSWORD", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOFOLDER_PATH_DESC {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOFOLDER_PATH_DESC", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOFOLDER_PORT {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOFOLDER_PORT", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOFOLDER_PROHIBIT {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOFOLDER_PROHIBIT", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOFOLDER_TYPE {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOFOLDER_TYPE", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOFOLDER_USER {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOFOLDER_USER", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOFOLDER_USER_ERROR {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOFOLDER_USER_ERROR", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOMYFOLDER {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOMYFOLDER", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOMYFOLDER_AUTH_DESC {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOMYFOLDER_AUTH_DESC", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOMYFOLDER_SAVETO {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOMYFOLDER_SAVETO", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOMYFOLDER_SAVETO_DESC {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOMYFOLDER_SAVETO_DESC", Resources.resourceCulture);
            }
        }
        
        public static string AFS_SCANTOMYFOLDER_SETTING_TYPE {
            get {
                return Resources.ResourceManager.GetString("AFS_SCANTOMYFOLDER_SETTING_TYPE", Resources.resourceCulture);
            }
        }
        
        public static string AFW_DESC1 {
            get {
                return Resources.ResourceManager.GetString("AFW_DESC1", Resources.resourceCulture);
            }
        }
        
        public static string AFW_DESC2 {
            get {
                return Resources.ResourceManager.GetString("AFW_DESC2", Resources.resourceCulture);
            }
        }
        
        public static string AFW_HISTORY {
            get {
                return Resources.ResourceManager.GetString("AFW_HISTORY", Resources.resourceCulture);
            }
        }
        
        public static string AFW_HISTORY_DATETIME {
            get {
                return Resources.ResourceManager.GetString("AFW_HISTORY_DATETIME", Resources.resourceCulture);
            }
        }
        
        public static string AFW_HISTORY_MESSAGE {
            get {
                return Resources.ResourceManager.GetString("AFW_HISTORY_MESSAGE", Resources.resourceCulture);
            }
        }
        
        public static string AFW_HISTORY_URL {
            get {
                return Resources.ResourceManager.GetString("AFW_HISTORY_URL", Resources.resourceCulture);
            }
        }
        
        public static string AFW_HISTORY_VERSION {
            get {
                return Resources.ResourceManager.GetString("AFW_HISTORY_VERSION", Resources.resourceCulture);
            }
        }
        
        public static string AFW_START_TIME {
            get {
                return Resources.ResourceManager.GetString("AFW_START_TIME", Resources.resourceCulture);
            }
        }
        
        public static string AIRPRINT_BASIC_GRP {
            get {
                return Resources.ResourceManager.GetString("AIRPRINT_BASIC_GRP", Resources.resourceCulture);
            }
        }
        
        public static string AIRPRINT_SCANFUNC {
            get {
                return Resources.ResourceManager.GetString("AIRPRINT_SCANFUNC", Resources.resourceCulture);
            }
        }
        
        public static string APPLETALK_BASIC_GRP {
            get {
                return Resources.ResourceManager.GetString("APPLETALK_BASIC_GRP", Resources.resourceCulture);
            }
        }
        
        public static string APPLETALK_ENABLE {
            get {
                return Resources.ResourceManager.GetString("APPLETALK_ENABLE", Resources.resourceCulture);
            }
        }
        
        public static string APPLETALK_ENTITYTYPE {
            get {
                return Resources.ResourceManager.GetString("APPLETALK_ENTITYTYPE", Resources.resourceCulture);
            }
        }
        
        public static string APPLETALK_NETNUM {
            get {
                return Resources.ResourceManager.GetString("APPLETALK_NETNUM", Resources.resourceCulture);
            }
        }
        
        public static string APPLETALK_NETNUMMODE {
            get {
                return Resources.ResourceManager.GetString("APPLETALK_NETNUMMODE", Resources.resourceCulture);
            }
        }
        
        public static string APPLETALK_NETNUMMODE_AUTO {
            get {
                return Resources.ResourceManager.GetString("APPLETALK_NETNUMMODE_AUTO", Resources.resourceCulture);
            }
        }
        
        public static string APPLETALK_NETNUMMODE_MANUAL {
            get {
                return Resources.ResourceManager.GetString("APPLETALK_NETNUMMODE_MANUAL", Resources.resourceCulture);
            }
        }
        
        public static string APPLETALK_PRINTERNAME {
            get {
                return Resources.ResourceManager.GetString("APPLETALK_PRINTERNAME", Resources.resourceCulture);
            }
        }
        
        public static string APPLETALK_ZONE {
            get {
                return Resources.ResourceManager.GetString("APPLETALK_ZONE", Resources.resourceCulture);
            }
        }
        
        public static string APPLICATION_ENABLE {
            get {
                return Resources.ResourceManager.GetString("APPLICATION_ENABLE", Resources.resourceCulture);
            }
        }
        
        public static string APPLICATION_ENABLE_NOTICE {
            get {
                return Resources.ResourceManager.GetString("APPLICATION_ENABLE_NOTICE", Resources.resourceCulture);
            }
        }
        
        public static string AUDITLOG_ENABLE {
            get {
                return Resources.ResourceManager.GetString("AUDITLOG_ENABLE", Resources.resourceCulture);
            }
        }
        
        public static string AUTO_APPROVE_ENABLE {
            get {
                return Resources.ResourceManager.GetString("AUTO_APPROVE_ENABLE", Resources.resourceCulture);
            }
        }
        
        public static string AUTO_APPROVE_TIMEOUT {
            get {
                return Resources.ResourceManager.GetString("AUTO_APPROVE_TIMEOUT", Resources.resourceCulture);
            }
        }
        
        public static string AUTO_FWUPDATE {
            get {
                return Resources.ResourceManager.GetString("AUTO_FWUPDATE", Resources.resourceCulture);
            }
        }
        
        public static string AUTO_SELECT_ENABLE {
            get {
                return Resources.ResourceManager.GetString("AUTO_SELECT_ENABLE", Resources.resourceCulture);
            }
        }
        
        public static string AUTO_SELECT_ERROR {
            get {
                return Resources.ResourceManager.GetString("AUTO_SELECT_ERROR", Resources.resourceCulture);
            }
        }
        
        public static string AUTO_SELECT_INFO {
            get {
                return Resources.ResourceManager.GetString("AUTO_SELECT_INFO", Resources.resourceCulture);
            }
        }
        
        public static string AUTO_SELECT_LIST_ENABLE {
            get {
                return Resources.ResourceManager.GetString("AUTO_SELECT_LIST_ENABLE", Resources.resourceCulture);
            }
        }
        
        public static string AUTO_SELECT_LIST_FUNC {
            get {
                return Resources.ResourceManager.GetString("AUTO_SELECT_LIST_FUNC", Resources.resourceCulture);
            }
        }
        
        public static string AUTOSELECT_MSG {
            get {
                return Resources.ResourceManager.GetString("AUTOSELECT_MSG", Resources.resourceCulture);
            }
        }
        
        public static string BONJOUR_ENABLE {
            get {
                return Resources.ResourceManager.GetString("BONJOUR_ENABLE", Resources.resourceCulture);
            }
        }
        
        public static string BONJOUR_LOCATION {
            get {
                return Resources.ResourceManager.GetString("BONJOUR_LOCATION", Resources.resourceCulture);
            }
        }
        
        public static string BONJOUR_NAME {
            get {
                return Resources.ResourceManager.GetString("BONJOUR_NAME", Resources.resourceCulture);
            }
        }
        
        public static string BONJOUR_NAME_SUFFIX {
            get {
                return Resources.ResourceManager.GetString("BONJOUR_NAME_SUFFIX", Resources.resourceCulture);
            }
        }
        
        public static string BONJOUR_SERVICENAME {
            get {
                return Resources.ResourceManager.GetString("BONJOUR_SERVICENAME", Resources.resourceCulture);
            }
        }
        
        public static string BONJOUR_SETTTING_GRP {
            get {
                return Resources.ResourceManager.GetString("BONJOUR_SETTTING_GRP", Resources.resourceCulture);
            }
        }
        
        public static string BONJOUR_TOPPRIORITY {
            get {
                return Resources.ResourceManager.GetString("BONJOUR_TOPPRIORITY", Resources.resourceCulture);
            }
        }
        
        public static string BONJOUR_TOPPRIORITY_IPP {
            get {
                return Resources.ResourceManager.GetString("BONJOUR_TOPPRIORITY_IPP", Resources.resourceCulture);
            }
        }
        
        public static string BONJOUR_TOPPRIORITY_PORT9100 {
            get {
                return Resources.ResourceManager.GetString("BONJOUR_TOPPRIORITY_PORT9100", Resources.resourceCulture);
            }
        }
        
        public static string BONJOUR_WIDEAREA_BONJOUR {
            get {
                return Resources.ResourceManager.GetString("BONJOUR_WIDEAREA_BONJOUR", Resources.resourceCulture);
            }
        }
        
        public static string BONJOUR_WIDEAREA_BONJOUR_NOTICE {
            get {
                return Resources.ResourceManager.GetString("BONJOUR_WIDEAREA_BONJOUR_NOTICE", Resources.resourceCulture);
            }
        }
        
        public static string BOX_ADMIN_PERMISSION {
            get {
                return Resources.ResourceManager.GetString("BOX_ADMIN_PERMISSION", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_AUTO_ERASE_DURATION {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_AUTO_ERASE_DURATION", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_AUTO_ERASE_UNIT {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_AUTO_ERASE_UNIT", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_AUTO_ERASE_UNIT_DAYS {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_AUTO_ERASE_UNIT_DAYS", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_AUTO_ERASE_UNIT_HOURS {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_AUTO_ERASE_UNIT_HOURS", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_COMMON_DOC_ERASE_ENABLE {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_COMMON_DOC_ERASE_ENABLE", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_COMMON_DOC_ERASE_SET_ENABLE {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_COMMON_DOC_ERASE_SET_ENABLE", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_COMMON_GRP {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_COMMON_GRP", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_DELETE {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_DELETE", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_NODELETE {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_NODELETE", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_SHARED_AUTO_ERASE_DURATION_HOUR {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_SHARED_AUTO_ERASE_DURATION_HOUR", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_SHARED_AUTO_ERASE_ENABLE {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_SHARED_AUTO_ERASE_ENABLE", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_SHARED_AUTO_ERASE_PERM {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_SHARED_AUTO_ERASE_PERM", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_SHARED_ENABLE {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_SHARED_ENABLE", Resources.resourceCulture);
            }
        }
        
        public static string BOX_SETTING_SHARED_GRP {
            get {
                return Resources.ResourceManager.GetString("BOX_SETTING_SHARED_GRP", Resources.resourceCulture);
            }
        }
    }
}
