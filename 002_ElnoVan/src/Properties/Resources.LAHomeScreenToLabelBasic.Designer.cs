namespace ElnoVan.Properties {
    public partial class Resources {
        
        public static string LA_HOMESCREEN_MAXIMUM_FUNCTIONS {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_MAXIMUM_FUNCTIONS", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_PAGECOUNT {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_PAGECOUNT", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_PANELSIZE {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_PANELSIZE", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_PANELSIZE_10 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_PANELSIZE_10", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_PANELSIZE_5 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_PANELSIZE_5", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_PANELSIZE_9 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_PANELSIZE_9", resourceCulture);
            }
        }
        
        public static string LA_ID_LENGTH_ERROR {
            get {
                return ResourceManager.GetString("LA_ID_LENGTH_ERROR", resourceCulture);
            }
        }
        
        public static string LA_IMPORT_VERIFRESULT {
            get {
                return ResourceManager.GetString("LA_IMPORT_VERIFRESULT", resourceCulture);
            }
        }
        
        public static string LA_INFO_ADMIN_ACCESSLIMIT {
            get {
                return ResourceManager.GetString("LA_INFO_ADMIN_ACCESSLIMIT", resourceCulture);
            }
        }
        
        public static string LA_KEY_DELETEALL_MSG {
            get {
                return ResourceManager.GetString("LA_KEY_DELETEALL_MSG", resourceCulture);
            }
        }
        
        public static string LA_KEY_IMPORTCHECK_ERROR_MSG {
            get {
                return ResourceManager.GetString("LA_KEY_IMPORTCHECK_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string LA_KEY_MAX_MSG {
            get {
                return ResourceManager.GetString("LA_KEY_MAX_MSG", resourceCulture);
            }
        }
        
        public static string LA_KEY_MSG {
            get {
                return ResourceManager.GetString("LA_KEY_MSG", resourceCulture);
            }
        }
        
        public static string LA_LDAP_SEARCH_ATTR_CARDID {
            get {
                return ResourceManager.GetString("LA_LDAP_SEARCH_ATTR_CARDID", resourceCulture);
            }
        }
        
        public static string LA_LDAP_SEARCH_ATTR_DEPARTMENT {
            get {
                return ResourceManager.GetString("LA_LDAP_SEARCH_ATTR_DEPARTMENT", resourceCulture);
            }
        }
        
        public static string LA_LDAP_SEARCH_ATTR_IDNUMBER {
            get {
                return ResourceManager.GetString("LA_LDAP_SEARCH_ATTR_IDNUMBER", resourceCulture);
            }
        }
        
        public static string LA_LDAP_SEARCH_ATTR_MAILADDR {
            get {
                return ResourceManager.GetString("LA_LDAP_SEARCH_ATTR_MAILADDR", resourceCulture);
            }
        }
        
        public static string LA_LDAP_SEARCH_ATTR_SAVETO {
            get {
                return ResourceManager.GetString("LA_LDAP_SEARCH_ATTR_SAVETO", resourceCulture);
            }
        }
        
        public static string LA_LDAP_SEARCH_ATTR_USER {
            get {
                return ResourceManager.GetString("LA_LDAP_SEARCH_ATTR_USER", resourceCulture);
            }
        }
        
        public static string LA_LDAP_SEARCH_ATTR_USERDISPLAY {
            get {
                return ResourceManager.GetString("LA_LDAP_SEARCH_ATTR_USERDISPLAY", resourceCulture);
            }
        }
        
        public static string LA_LDAP_SEARCH_DOMAINNAME {
            get {
                return ResourceManager.GetString("LA_LDAP_SEARCH_DOMAINNAME", resourceCulture);
            }
        }
        
        public static string LA_LDAP_SEARCHSETTING {
            get {
                return ResourceManager.GetString("LA_LDAP_SEARCHSETTING", resourceCulture);
            }
        }
        
        public static string LA_LDAP_SERVER_PRIMARY {
            get {
                return ResourceManager.GetString("LA_LDAP_SERVER_PRIMARY", resourceCulture);
            }
        }
        
        public static string LA_LDAP_SERVER_SECONDARY {
            get {
                return ResourceManager.GetString("LA_LDAP_SERVER_SECONDARY", resourceCulture);
            }
        }
        
        public static string LA_MICROSOFT_SEARCHSETTING {
            get {
                return ResourceManager.GetString("LA_MICROSOFT_SEARCHSETTING", resourceCulture);
            }
        }
        
        public static string LA_MPC_ADDPAGES {
            get {
                return ResourceManager.GetString("LA_MPC_ADDPAGES", resourceCulture);
            }
        }
        
        public static string LA_MPC_BLACKANDWHITE {
            get {
                return ResourceManager.GetString("LA_MPC_BLACKANDWHITE", resourceCulture);
            }
        }
        
        public static string LA_MPC_CHECKPAGES {
            get {
                return ResourceManager.GetString("LA_MPC_CHECKPAGES", resourceCulture);
            }
        }
        
        public static string LA_MPC_COLOR {
            get {
                return ResourceManager.GetString("LA_MPC_COLOR", resourceCulture);
            }
        }
        
        public static string LA_MPC_INDIVIDUALSETTINGS {
            get {
                return ResourceManager.GetString("LA_MPC_INDIVIDUALSETTINGS", resourceCulture);
            }
        }
        
        public static string LA_MPC_INDIVIDUALSETTINGS_DISABLE {
            get {
                return ResourceManager.GetString("LA_MPC_INDIVIDUALSETTINGS_DISABLE", resourceCulture);
            }
        }
        
        public static string LA_MPC_INDIVIDUALSETTINGS_INDIVIDUAL {
            get {
                return ResourceManager.GetString("LA_MPC_INDIVIDUALSETTINGS_INDIVIDUAL", resourceCulture);
            }
        }
        
        public static string LA_MPC_INDIVIDUALSETTINGS_USEGENERALSETTINGS {
            get {
                return ResourceManager.GetString("LA_MPC_INDIVIDUALSETTINGS_USEGENERALSETTINGS", resourceCulture);
            }
        }
        
        public static string LA_MPC_INSUFFICIENT {
            get {
                return ResourceManager.GetString("LA_MPC_INSUFFICIENT", resourceCulture);
            }
        }
        
        public static string LA_MPC_INSUFFICIENT_ENDJOB {
            get {
                return ResourceManager.GetString("LA_MPC_INSUFFICIENT_ENDJOB", resourceCulture);
            }
        }
        
        public static string LA_MPC_INSUFFICIENT_RESTRICT {
            get {
                return ResourceManager.GetString("LA_MPC_INSUFFICIENT_RESTRICT", resourceCulture);
            }
        }
        
        public static string LA_MPC_MANAGEPAGECOUNT {
            get {
                return ResourceManager.GetString("LA_MPC_MANAGEPAGECOUNT", resourceCulture);
            }
        }
        
        public static string LA_MPC_PAGECOUNTADJUSTMENT {
            get {
                return ResourceManager.GetString("LA_MPC_PAGECOUNTADJUSTMENT", resourceCulture);
            }
        }
        
        public static string LA_MPC_PAGECOUNTADJUSTMENT_BLACKANDWHITE {
            get {
                return ResourceManager.GetString("LA_MPC_PAGECOUNTADJUSTMENT_BLACKANDWHITE", resourceCulture);
            }
        }
        
        public static string LA_MPC_PAGECOUNTADJUSTMENT_COLOR {
            get {
                return ResourceManager.GetString("LA_MPC_PAGECOUNTADJUSTMENT_COLOR", resourceCulture);
            }
        }
        
        public static string LA_MPC_POSTLOGINPAGE {
            get {
                return ResourceManager.GetString("LA_MPC_POSTLOGINPAGE", resourceCulture);
            }
        }
        
        public static string LA_MPC_POSTLOGINPAGE_HOME {
            get {
                return ResourceManager.GetString("LA_MPC_POSTLOGINPAGE_HOME", resourceCulture);
            }
        }
        
        public static string LA_MPC_POSTLOGINPAGE_JOBLIST {
            get {
                return ResourceManager.GetString("LA_MPC_POSTLOGINPAGE_JOBLIST", resourceCulture);
            }
        }
        
        public static string LA_MPC_SCHEDULE {
            get {
                return ResourceManager.GetString("LA_MPC_SCHEDULE", resourceCulture);
            }
        }
        
        public static string LA_MPC_SCHEDULE_BLACKANDWHITE {
            get {
                return ResourceManager.GetString("LA_MPC_SCHEDULE_BLACKANDWHITE", resourceCulture);
            }
        }
        
        public static string LA_MPC_SCHEDULE_COLOR {
            get {
                return ResourceManager.GetString("LA_MPC_SCHEDULE_COLOR", resourceCulture);
            }
        }
        
        public static string LA_MPC_SCHEDULE_DAY {
            get {
                return ResourceManager.GetString("LA_MPC_SCHEDULE_DAY", resourceCulture);
            }
        }
        
        public static string LA_MPC_SCHEDULE_EVERYDAY {
            get {
                return ResourceManager.GetString("LA_MPC_SCHEDULE_EVERYDAY", resourceCulture);
            }
        }
        
        public static string LA_MPC_SCHEDULE_EVERYMONTH {
            get {
                return ResourceManager.GetString("LA_MPC_SCHEDULE_EVERYMONTH", resourceCulture);
            }
        }
        
        public static string LA_MPC_SCHEDULE_EVERYWEEK {
            get {
                return ResourceManager.GetString("LA_MPC_SCHEDULE_EVERYWEEK", resourceCulture);
            }
        }
        
        public static string LA_MPC_SCHEDULE_EVERYYEAR {
            get {
                return ResourceManager.GetString("LA_MPC_SCHEDULE_EVERYYEAR", resourceCulture);
            }
        }
        
        public static string LA_MPC_SCHEDULE_HOUR {
            get {
                return ResourceManager.GetString("LA_MPC_SCHEDULE_HOUR", resourceCulture);
            }
        }
        
        public static string LA_MPC_SCHEDULE_MONTH {
            get {
                return ResourceManager.GetString("LA_MPC_SCHEDULE_MONTH", resourceCulture);
            }
        }
        
        public static string LA_MPC_SCHEDULE_NONE {
            get {
                return ResourceManager.GetString("LA_MPC_SCHEDULE_NONE", resourceCulture);
            }
        }
        
        public static string LA_MPC_SCHEDULE_RETAINNUM {
            get {
                return ResourceManager.GetString("LA_MPC_SCHEDULE_RETAINNUM", resourceCulture);
            }
        }
        
        public static string LA_MPC_SCHEDULE_WEEK {
            get {
                return ResourceManager.GetString("LA_MPC_SCHEDULE_WEEK", resourceCulture);
            }
        }
        
        public static string LA_NONSECURECOMMENABLE {
            get {
                return ResourceManager.GetString("LA_NONSECURECOMMENABLE", resourceCulture);
            }
        }
        
        public static string LA_OPERATINGPARAM_LENGTH_ERROR {
            get {
                return ResourceManager.GetString("LA_OPERATINGPARAM_LENGTH_ERROR", resourceCulture);
            }
        }
        
        public static string LA_PRINTJOB_ALLOW_RETAIN {
            get {
                return ResourceManager.GetString("LA_PRINTJOB_ALLOW_RETAIN", resourceCulture);
            }
        }
        
        public static string LA_PRINTJOB_AUTOPRINT {
            get {
                return ResourceManager.GetString("LA_PRINTJOB_AUTOPRINT", resourceCulture);
            }
        }
        
        public static string LA_PRINTJOB_DELETE_TIMELIMIT {
            get {
                return ResourceManager.GetString("LA_PRINTJOB_DELETE_TIMELIMIT", resourceCulture);
            }
        }
        
        public static string LA_PRINTJOB_DELETE_TIMELIMIT_NOTICE {
            get {
                return ResourceManager.GetString("LA_PRINTJOB_DELETE_TIMELIMIT_NOTICE", resourceCulture);
            }
        }
        
        public static string LA_PRINTJOB_DIRECTPRINT {
            get {
                return ResourceManager.GetString("LA_PRINTJOB_DIRECTPRINT", resourceCulture);
            }
        }
        
        public static string LA_PRINTJOB_INITSTATE {
            get {
                return ResourceManager.GetString("LA_PRINTJOB_INITSTATE", resourceCulture);
            }
        }
        
        public static string LA_PRINTJOB_LOGRECORD {
            get {
                return ResourceManager.GetString("LA_PRINTJOB_LOGRECORD", resourceCulture);
            }
        }
        
        public static string LA_PULLPRINT_DESC {
            get {
                return ResourceManager.GetString("LA_PULLPRINT_DESC", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_ANONYMOUS {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_ANONYMOUS", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_CONNECTMODE {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_CONNECTMODE", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_DEFAULT {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_DEFAULT", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_FTPPATH {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_FTPPATH", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_PASSWORD {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_PASSWORD", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_PATH_DESC {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_PATH_DESC", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_PORT {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_PORT", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_PROHIBIT {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_PROHIBIT", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_PROXY {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_PROXY", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_SMBPATH {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_SMBPATH", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_TYPE {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_TYPE", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_USER {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_USER", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_USER_ERROR {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_USER_ERROR", resourceCulture);
            }
        }
        
        public static string LA_SCANTOFOLDER_WEBDAVPATH {
            get {
                return ResourceManager.GetString("LA_SCANTOFOLDER_WEBDAVPATH", resourceCulture);
            }
        }
        
        public static string LA_SCANTOMYFOLDER {
            get {
                return ResourceManager.GetString("LA_SCANTOMYFOLDER", resourceCulture);
            }
        }
        
        public static string LA_SCANTOMYFOLDER_AUTH_DESC {
            get {
                return ResourceManager.GetString("LA_SCANTOMYFOLDER_AUTH_DESC", resourceCulture);
            }
        }
        
        public static string LA_SCANTOMYFOLDER_SAVETO {
            get {
                return ResourceManager.GetString("LA_SCANTOMYFOLDER_SAVETO", resourceCulture);
            }
        }
        
        public static string LA_SCANTOMYFOLDER_SAVETO_DESC {
            get {
                return ResourceManager.GetString("LA_SCANTOMYFOLDER_SAVETO_DESC", resourceCulture);
            }
        }
        
        public static string LA_SCANTOMYFOLDER_SETTING_TYPE {
            get {
                return ResourceManager.GetString("LA_SCANTOMYFOLDER_SETTING_TYPE", resourceCulture);
            }
        }
        
        public static string LA_SECURITY_GRP {
            get {
                return ResourceManager.GetString("LA_SECURITY_GRP", resourceCulture);
            }
        }
        
        public static string LA_USER_DEPARTMENT {
            get {
                return ResourceManager.GetString("LA_USER_DEPARTMENT", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT {
            get {
                return ResourceManager.GetString("LA_USER_EDIT", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_AUTH_COLLECTIVE {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_AUTH_COLLECTIVE", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_AUTHCARDID {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_AUTHCARDID", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_CONFIRMPASSWORD {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_CONFIRMPASSWORD", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_DEPARTMENT {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_DEPARTMENT", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_ERROR_AUTHCARDID_DUPLICATED {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_ERROR_AUTHCARDID_DUPLICATED", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_ERROR_CONTACTS_FULL {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_ERROR_CONTACTS_FULL", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_ERROR_IDNUMBER_DUPLICATED {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_ERROR_IDNUMBER_DUPLICATED", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_ERROR_IDNUMBER_LENGTH {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_ERROR_IDNUMBER_LENGTH", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_ERROR_IDNUMBER_LENGTH_8 {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_ERROR_IDNUMBER_LENGTH_8", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_ERROR_IDNUMBER_LENGTH_DYNAMIC {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_ERROR_IDNUMBER_LENGTH_DYNAMIC", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_ERROR_MAILADDRESS_FORMAT {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_ERROR_MAILADDRESS_FORMAT", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_ERROR_PASSWORD_MISMATCH {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_ERROR_PASSWORD_MISMATCH", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_ERROR_USERID_DUPLICATED {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_ERROR_USERID_DUPLICATED", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_GENERATEIDNUMBER {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_GENERATEIDNUMBER", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_IDNUMBER {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_IDNUMBER", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_MAILADDRESS {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_MAILADDRESS", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_MSG_CONTACTS_ENABLED {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_MSG_CONTACTS_ENABLED", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_MSG_USERSETTINGS_ENABLED {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_MSG_USERSETTINGS_ENABLED", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_PASSWORD {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_PASSWORD", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_PASSWORDSETTING {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_PASSWORDSETTING", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_PRESETS_DESC {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_PRESETS_DESC", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_RESTRICTION {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_RESTRICTION", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_RESTRICTION_DESC {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_RESTRICTION_DESC", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_USER {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_USER", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_USERID {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_USERID", resourceCulture);
            }
        }
        
        public static string LA_USER_EDIT_USERNAMEDISPLAY {
            get {
                return ResourceManager.GetString("LA_USER_EDIT_USERNAMEDISPLAY", resourceCulture);
            }
        }
        
        public static string LA_USER_ENCPASSWORD {
            get {
                return ResourceManager.GetString("LA_USER_ENCPASSWORD", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT_COMPLETE {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT_COMPLETE", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT_INFO_CSVUTF16 {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT_INFO_CSVUTF16", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT_INFO_CSVUTF8 {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT_INFO_CSVUTF8", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT_INFO_ENE {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT_INFO_ENE", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT_INFO_FOR_RED_CSVUTF16 {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT_INFO_FOR_RED_CSVUTF16", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT_INFO_FOR_RED_CSVUTF8 {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT_INFO_FOR_RED_CSVUTF8", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT_PASSWORD {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT_PASSWORD", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT_PASSWORDSETTING {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT_PASSWORDSETTING", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT_PASSWORDSETTING_ERROR_PASSWORD_MISMATCH {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT_PASSWORDSETTING_ERROR_PASSWORD_MISMATCH", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT_TYPE {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT_TYPE", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT_TYPE_CSVUTF16 {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT_TYPE_CSVUTF16", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT_TYPE_CSVUTF8 {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT_TYPE_CSVUTF8", resourceCulture);
            }
        }
        
        public static string LA_USER_EXPORT_TYPE_ENE {
            get {
                return ResourceManager.GetString("LA_USER_EXPORT_TYPE_ENE", resourceCulture);
            }
        }
        
        public static string LA_USER_FILTER {
            get {
                return ResourceManager.GetString("LA_USER_FILTER", resourceCulture);
            }
        }
        
        public static string LA_USER_FILTERAPPLY {
            get {
                return ResourceManager.GetString("LA_USER_FILTERAPPLY", resourceCulture);
            }
        }
        
        public static string LA_USER_FILTERCLEAR {
            get {
                return ResourceManager.GetString("LA_USER_FILTERCLEAR", resourceCulture);
            }
        }
        
        public static string LA_USER_FILTERTARGET_MAILADDRESS {
            get {
                return ResourceManager.GetString("LA_USER_FILTERTARGET_MAILADDRESS", resourceCulture);
            }
        }
        
        public static string LA_USER_IDNUMBER {
            get {
                return ResourceManager.GetString("LA_USER_IDNUMBER", resourceCulture);
            }
        }
        
        public static string LA_USER_IMPORT {
            get {
                return ResourceManager.GetString("LA_USER_IMPORT", resourceCulture);
            }
        }
        
        public static string LA_USER_MAILADDRESS {
            get {
                return ResourceManager.GetString("LA_USER_MAILADDRESS", resourceCulture);
            }
        }
        
        public static string LA_USER_NO {
            get {
                return ResourceManager.GetString("LA_USER_NO", resourceCulture);
            }
        }
        
        public static string LA_USER_PAGEFIRST {
            get {
                return ResourceManager.GetString("LA_USER_PAGEFIRST", resourceCulture);
            }
        }
        
        public static string LA_USER_PAGELAST {
            get {
                return ResourceManager.GetString("LA_USER_PAGELAST", resourceCulture);
            }
        }
        
        public static string LA_USER_PAGENEXT {
            get {
                return ResourceManager.GetString("LA_USER_PAGENEXT", resourceCulture);
            }
        }
        
        public static string LA_USER_PAGEPREV {
            get {
                return ResourceManager.GetString("LA_USER_PAGEPREV", resourceCulture);
            }
        }
        
        public static string LA_USER_PAGESIZE {
            get {
                return ResourceManager.GetString("LA_USER_PAGESIZE", resourceCulture);
            }
        }
        
        public static string LA_USER_PAGESIZE_ALL {
            get {
                return ResourceManager.GetString("LA_USER_PAGESIZE_ALL", resourceCulture);
            }
        }
        
        public static string LA_USER_REMOVE {
            get {
                return ResourceManager.GetString("LA_USER_REMOVE", resourceCulture);
            }
        }
        
        public static string LA_USER_USERID {
            get {
                return ResourceManager.GetString("LA_USER_USERID", resourceCulture);
            }
        }
        
        public static string LA_USER_USERLIST {
            get {
                return ResourceManager.GetString("LA_USER_USERLIST", resourceCulture);
            }
        }
        
        public static string LA_USER_USERNAMEDISPLAY {
            get {
                return ResourceManager.GetString("LA_USER_USERNAMEDISPLAY", resourceCulture);
            }
        }
        
        public static string LABEL_ACTIONAFTERPRINT_CUT {
            get {
                return ResourceManager.GetString("LABEL_ACTIONAFTERPRINT_CUT", resourceCulture);
            }
        }
        
        public static string LABEL_ACTIONAFTERPRINT_NOCUT {
            get {
                return ResourceManager.GetString("LABEL_ACTIONAFTERPRINT_NOCUT", resourceCulture);
            }
        }
        
        public static string LABEL_ACTIONAFTERPRINT_PEELFOOLABELER {
            get {
                return ResourceManager.GetString("LABEL_ACTIONAFTERPRINT_PEELFOOLABELER", resourceCulture);
            }
        }
        
        public static string LABEL_ACTIONAFTERPRINT_PEELOFF {
            get {
                return ResourceManager.GetString("LABEL_ACTIONAFTERPRINT_PEELOFF", resourceCulture);
            }
        }
        
        public static string LABEL_ACTIONAFTERPRINT_REWIND {
            get {
                return ResourceManager.GetString("LABEL_ACTIONAFTERPRINT_REWIND", resourceCulture);
            }
        }
        
        public static string LABEL_ACTIONAFTERPRINT_STOPATCUTPOS {
            get {
                return ResourceManager.GetString("LABEL_ACTIONAFTERPRINT_STOPATCUTPOS", resourceCulture);
            }
        }
        
        public static string LABEL_ACTIONAFTERPRINT_STOPATPEELPOS {
            get {
                return ResourceManager.GetString("LABEL_ACTIONAFTERPRINT_STOPATPEELPOS", resourceCulture);
            }
        }
        
        public static string LABEL_ACTIONAFTERPRINT_STOPATSPECPOS {
            get {
                return ResourceManager.GetString("LABEL_ACTIONAFTERPRINT_STOPATSPECPOS", resourceCulture);
            }
        }
        
        public static string LABEL_ACTIONAFTERPRINT_STOPATSPECPOS_STOPATPEELPOS {
            get {
                return ResourceManager.GetString("LABEL_ACTIONAFTERPRINT_STOPATSPECPOS_STOPATPEELPOS", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_ACTIONAFTERPRINT {
            get {
                return ResourceManager.GetString("LABEL_BASIC_ACTIONAFTERPRINT", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_ADJUSTPOSHORZ {
            get {
                return ResourceManager.GetString("LABEL_BASIC_ADJUSTPOSHORZ", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_ADJUSTPOSVERT {
            get {
                return ResourceManager.GetString("LABEL_BASIC_ADJUSTPOSVERT", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_BACKFEEDAFTERLABELPEELING {
            get {
                return ResourceManager.GetString("LABEL_BASIC_BACKFEEDAFTERLABELPEELING", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_CUTPOSADJUST {
            get {
                return ResourceManager.GetString("LABEL_BASIC_CUTPOSADJUST", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_FONTCACHE {
            get {
                return ResourceManager.GetString("LABEL_BASIC_FONTCACHE", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_FONTWIDTH {
            get {
                return ResourceManager.GetString("LABEL_BASIC_FONTWIDTH", resourceCulture);
            }
        }
    }
}
