namespace ElnoVan.Properties {
    
    
    public partial class Resources {
        
        public static string LABEL_REGISTER_FONT_AGREEMENT {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_FONT_AGREEMENT", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_FONT_DESC {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_FONT_DESC", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_FONT_FILE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_FONT_FILE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_FONT_INSTALLED {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_FONT_INSTALLED", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_FONT_TITLE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_FONT_TITLE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_IMAGE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_IMAGE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_IMAGE_DESC {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_IMAGE_DESC", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_IMAGE_PREVIEW {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_IMAGE_PREVIEW", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_IMAGE_PREVIEW_DESC {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_IMAGE_PREVIEW_DESC", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_IMAGE_TITLE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_IMAGE_TITLE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_PRESETIMAGE_IMAGE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_PRESETIMAGE_IMAGE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_PRESETIMAGE_NOUSE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_PRESETIMAGE_NOUSE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_PRESETIMAGE_SETTING {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_PRESETIMAGE_SETTING", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_PRESETIMAGE_TITLE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_PRESETIMAGE_TITLE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_PRESETIMAGE_USECOMMON {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_PRESETIMAGE_USECOMMON", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_PRESETIMAGE_USESETTING {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_PRESETIMAGE_USESETTING", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_PRESETIMAGE_USETEMPLATE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_PRESETIMAGE_USETEMPLATE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_REPLACEFONT_AFTER {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_REPLACEFONT_AFTER", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_REPLACEFONT_BEFORE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_REPLACEFONT_BEFORE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_REPLACEFONT_DESC {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_REPLACEFONT_DESC", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_REPLACEFONT_ID {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_REPLACEFONT_ID", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_REPLACEFONT_NAME {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_REPLACEFONT_NAME", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_REPLACEFONT_REGISTERED {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_REPLACEFONT_REGISTERED", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_REPLACEFONT_TITLE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_REPLACEFONT_TITLE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_TEMPLATE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_TEMPLATE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_TEMPLATE_DESC {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_TEMPLATE_DESC", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_TEMPLATE_NOIMAGE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_TEMPLATE_NOIMAGE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_TEMPLATE_OTHER {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_TEMPLATE_OTHER", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_TEMPLATE_TITLE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_TEMPLATE_TITLE", resourceCulture);
            }
        }
        
        public static string LABEL_RESORUTION_200 {
            get {
                return ResourceManager.GetString("LABEL_RESORUTION_200", resourceCulture);
            }
        }
        
        public static string LABEL_RESORUTION_300 {
            get {
                return ResourceManager.GetString("LABEL_RESORUTION_300", resourceCulture);
            }
        }
        
        public static string LABEL_RESORUTION_600 {
            get {
                return ResourceManager.GetString("LABEL_RESORUTION_600", resourceCulture);
            }
        }
        
        public static string LABEL_TIMEBACKFEED_AFTER {
            get {
                return ResourceManager.GetString("LABEL_TIMEBACKFEED_AFTER", resourceCulture);
            }
        }
        
        public static string LABEL_TIMEBACKFEED_BEFORE {
            get {
                return ResourceManager.GetString("LABEL_TIMEBACKFEED_BEFORE", resourceCulture);
            }
        }
        
        public static string LAUSER_CARDID {
            get {
                return ResourceManager.GetString("LAUSER_CARDID", resourceCulture);
            }
        }
        
        public static string LAUSER_DEPARTMENT {
            get {
                return ResourceManager.GetString("LAUSER_DEPARTMENT", resourceCulture);
            }
        }
        
        public static string LAUSER_DISPLAYNAME {
            get {
                return ResourceManager.GetString("LAUSER_DISPLAYNAME", resourceCulture);
            }
        }
        
        public static string LAUSER_IDNUM {
            get {
                return ResourceManager.GetString("LAUSER_IDNUM", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORT_ERROR_DUPLICATED {
            get {
                return ResourceManager.GetString("LAUSER_IMPORT_ERROR_DUPLICATED", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORT_ERROR_UPPERLIMIT {
            get {
                return ResourceManager.GetString("LAUSER_IMPORT_ERROR_UPPERLIMIT", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORT_INPUT_ENTRYNUM_ERROR {
            get {
                return ResourceManager.GetString("LAUSER_IMPORT_INPUT_ENTRYNUM_ERROR", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORT_NO_PW_ERROR {
            get {
                return ResourceManager.GetString("LAUSER_IMPORT_NO_PW_ERROR", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORTDELETE_S2MFUSERNUM {
            get {
                return ResourceManager.GetString("LAUSER_IMPORTDELETE_S2MFUSERNUM", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORTDELETE_VALIDUSERNUM {
            get {
                return ResourceManager.GetString("LAUSER_IMPORTDELETE_VALIDUSERNUM", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORTRESULT_DELETE_USER {
            get {
                return ResourceManager.GetString("LAUSER_IMPORTRESULT_DELETE_USER", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORTRESULT_ERROR_USERNUMOVER {
            get {
                return ResourceManager.GetString("LAUSER_IMPORTRESULT_ERROR_USERNUMOVER", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORTRESULT_NOERROR_USERNUMOVER {
            get {
                return ResourceManager.GetString("LAUSER_IMPORTRESULT_NOERROR_USERNUMOVER", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORTRESULT_VALIDUSERNUM {
            get {
                return ResourceManager.GetString("LAUSER_IMPORTRESULT_VALIDUSERNUM", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORTSRC_ADD {
            get {
                return ResourceManager.GetString("LAUSER_IMPORTSRC_ADD", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORTSRC_FILE {
            get {
                return ResourceManager.GetString("LAUSER_IMPORTSRC_FILE", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORTSRC_LDAP {
            get {
                return ResourceManager.GetString("LAUSER_IMPORTSRC_LDAP", resourceCulture);
            }
        }
        
        public static string LAUSER_IMPORTSRC_REPLACEALL {
            get {
                return ResourceManager.GetString("LAUSER_IMPORTSRC_REPLACEALL", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_ADDRESS_ERROR_FQDN {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_ADDRESS_ERROR_FQDN", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_AUTHTYPE {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_AUTHTYPE", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_CARDIDATTR {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_CARDIDATTR", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_CONNECTIONTEST {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_CONNECTIONTEST", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_DEPTATTR {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_DEPTATTR", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_DISPLAYATTR {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_DISPLAYATTR", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_FILTERCHANGE_MSG {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_FILTERCHANGE_MSG", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_IDNUMATTR {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_IDNUMATTR", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_MAILATTR {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_MAILATTR", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_PASSWORD {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_PASSWORD", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_SEARCHFILTER {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_SEARCHFILTER", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_SEARCHSETTING {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_SEARCHSETTING", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_SEARCHSTARTPOINT {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_SEARCHSTARTPOINT", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_SECURE {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_SECURE", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_SERVERADDRESS {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_SERVERADDRESS", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_SERVERPORT {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_SERVERPORT", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_SERVERSETTING {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_SERVERSETTING", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_SERVICE {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_SERVICE", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_SERVICECHANGE_MSG {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_SERVICECHANGE_MSG", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_USERIDATTR {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_USERIDATTR", resourceCulture);
            }
        }
        
        public static string LAUSER_LDAP_USERNAME {
            get {
                return ResourceManager.GetString("LAUSER_LDAP_USERNAME", resourceCulture);
            }
        }
        
        public static string LAUSER_LDATTEST_ERROR_CONNECTION {
            get {
                return ResourceManager.GetString("LAUSER_LDATTEST_ERROR_CONNECTION", resourceCulture);
            }
        }
        
        public static string LAUSER_LDATTEST_ERROR_PARAMETER {
            get {
                return ResourceManager.GetString("LAUSER_LDATTEST_ERROR_PARAMETER", resourceCulture);
            }
        }
        
        public static string LAUSER_LDATTEST_ERROR_UNEXPECTED {
            get {
                return ResourceManager.GetString("LAUSER_LDATTEST_ERROR_UNEXPECTED", resourceCulture);
            }
        }
        
        public static string LAUSER_MAILADDRESS {
            get {
                return ResourceManager.GetString("LAUSER_MAILADDRESS", resourceCulture);
            }
        }
        
        public static string LAUSER_PASSWORD {
            get {
                return ResourceManager.GetString("LAUSER_PASSWORD", resourceCulture);
            }
        }
        
        public static string LAUSER_USERID {
            get {
                return ResourceManager.GetString("LAUSER_USERID", resourceCulture);
            }
        }
        
        public static string LAUSER_USERLIST {
            get {
                return ResourceManager.GetString("LAUSER_USERLIST", resourceCulture);
            }
        }
        
        public static string LDAP_ARBATTR1 {
            get {
                return ResourceManager.GetString("LDAP_ARBATTR1", resourceCulture);
            }
        }
        
        public static string LDAP_ARBATTR2 {
            get {
                return ResourceManager.GetString("LDAP_ARBATTR2", resourceCulture);
            }
        }
        
        public static string LDAP_ARBATTR3 {
            get {
                return ResourceManager.GetString("LDAP_ARBATTR3", resourceCulture);
            }
        }
        
        public static string LDAP_ARBATTR4 {
            get {
                return ResourceManager.GetString("LDAP_ARBATTR4", resourceCulture);
            }
        }
        
        public static string LDAP_AUTHTYPE {
            get {
                return ResourceManager.GetString("LDAP_AUTHTYPE", resourceCulture);
            }
        }
        
        public static string LDAP_AUTHTYPE_ANONYMOUS {
            get {
                return ResourceManager.GetString("LDAP_AUTHTYPE_ANONYMOUS", resourceCulture);
            }
        }
        
        public static string LDAP_AUTHTYPE_KERBEROS {
            get {
                return ResourceManager.GetString("LDAP_AUTHTYPE_KERBEROS", resourceCulture);
            }
        }
        
        public static string LDAP_AUTHTYPE_PRIMARY {
            get {
                return ResourceManager.GetString("LDAP_AUTHTYPE_PRIMARY", resourceCulture);
            }
        }
        
        public static string LDAP_AUTHTYPE_SECONDARY {
            get {
                return ResourceManager.GetString("LDAP_AUTHTYPE_SECONDARY", resourceCulture);
            }
        }
        
        public static string LDAP_AUTHTYPE_SIMPLE {
            get {
                return ResourceManager.GetString("LDAP_AUTHTYPE_SIMPLE", resourceCulture);
            }
        }
        
        public static string LDAP_CERTVALIDATION {
            get {
                return ResourceManager.GetString("LDAP_CERTVALIDATION", resourceCulture);
            }
        }
        
        public static string LDAP_CERTVALIDATION_PRIMARY {
            get {
                return ResourceManager.GetString("LDAP_CERTVALIDATION_PRIMARY", resourceCulture);
            }
        }
        
        public static string LDAP_CERTVALIDATION_SECONDARY {
            get {
                return ResourceManager.GetString("LDAP_CERTVALIDATION_SECONDARY", resourceCulture);
            }
        }
        
        public static string LDAP_DISPLAYATTR {
            get {
                return ResourceManager.GetString("LDAP_DISPLAYATTR", resourceCulture);
            }
        }
        
        public static string LDAP_DOMAINATTR {
            get {
                return ResourceManager.GetString("LDAP_DOMAINATTR", resourceCulture);
            }
        }
        
        public static string LDAP_ENABLE {
            get {
                return ResourceManager.GetString("LDAP_ENABLE", resourceCulture);
            }
        }
        
        public static string LDAP_ENABLE_PRIMARY {
            get {
                return ResourceManager.GetString("LDAP_ENABLE_PRIMARY", resourceCulture);
            }
        }
        
        public static string LDAP_ENABLE_SECONDARY {
            get {
                return ResourceManager.GetString("LDAP_ENABLE_SECONDARY", resourceCulture);
            }
        }
        
        public static string LDAP_FAXATTR {
            get {
                return ResourceManager.GetString("LDAP_FAXATTR", resourceCulture);
            }
        }
        
        public static string LDAP_KERBEROSSERVERREALM {
            get {
                return ResourceManager.GetString("LDAP_KERBEROSSERVERREALM", resourceCulture);
            }
        }
        
        public static string LDAP_KERBEROSSERVERREALM_PRIMARY {
            get {
                return ResourceManager.GetString("LDAP_KERBEROSSERVERREALM_PRIMARY", resourceCulture);
            }
        }
        
        public static string LDAP_KERBEROSSERVERREALM_SECONDARY {
            get {
                return ResourceManager.GetString("LDAP_KERBEROSSERVERREALM_SECONDARY", resourceCulture);
            }
        }
        
        public static string LDAP_MAILATTR {
            get {
                return ResourceManager.GetString("LDAP_MAILATTR", resourceCulture);
            }
        }
        
        public static string LDAP_PASSWORD {
            get {
                return ResourceManager.GetString("LDAP_PASSWORD", resourceCulture);
            }
        }
        
        public static string LDAP_PASSWORD_PRIMARY {
            get {
                return ResourceManager.GetString("LDAP_PASSWORD_PRIMARY", resourceCulture);
            }
        }
        
        public static string LDAP_PASSWORD_SECONDARY {
            get {
                return ResourceManager.GetString("LDAP_PASSWORD_SECONDARY", resourceCulture);
            }
        }
        
        public static string LDAP_PRIMARY_SERVER_GRP {
            get {
                return ResourceManager.GetString("LDAP_PRIMARY_SERVER_GRP", resourceCulture);
            }
        }
        
        public static string LDAP_SEARCH_ADDR_GRP {
            get {
                return ResourceManager.GetString("LDAP_SEARCH_ADDR_GRP", resourceCulture);
            }
        }
        
        public static string LDAP_SEARCH_GRP {
            get {
                return ResourceManager.GetString("LDAP_SEARCH_GRP", resourceCulture);
            }
        }
        
        public static string LDAP_SEARCHFILTER_ALLUSER {
            get {
                return ResourceManager.GetString("LDAP_SEARCHFILTER_ALLUSER", resourceCulture);
            }
        }
        
        public static string LDAP_SEARCHFILTER_MANUAL {
            get {
                return ResourceManager.GetString("LDAP_SEARCHFILTER_MANUAL", resourceCulture);
            }
        }
        
        public static string LDAP_SEARCHFILTER_VALIDUSER {
            get {
                return ResourceManager.GetString("LDAP_SEARCHFILTER_VALIDUSER", resourceCulture);
            }
        }
        
        public static string LDAP_SEARCHRESULT {
            get {
                return ResourceManager.GetString("LDAP_SEARCHRESULT", resourceCulture);
            }
        }
        
        public static string LDAP_SEARCHTIMEOUT {
            get {
                return ResourceManager.GetString("LDAP_SEARCHTIMEOUT", resourceCulture);
            }
        }
        
        public static string LDAP_SEARCHTIMEOUT_PRIMARY {
            get {
                return ResourceManager.GetString("LDAP_SEARCHTIMEOUT_PRIMARY", resourceCulture);
            }
        }
        
        public static string LDAP_SEARCHTIMEOUT_SECONDARY {
            get {
                return ResourceManager.GetString("LDAP_SEARCHTIMEOUT_SECONDARY", resourceCulture);
            }
        }
        
        public static string LDAP_SECONDARY_SERVER_GRP {
            get {
                return ResourceManager.GetString("LDAP_SECONDARY_SERVER_GRP", resourceCulture);
            }
        }
        
        public static string LDAP_SECURE {
            get {
                return ResourceManager.GetString("LDAP_SECURE", resourceCulture);
            }
        }
        
        public static string LDAP_SECURE_NONE {
            get {
                return ResourceManager.GetString("LDAP_SECURE_NONE", resourceCulture);
            }
        }
        
        public static string LDAP_SECURE_PRIMARY {
            get {
                return ResourceManager.GetString("LDAP_SECURE_PRIMARY", resourceCulture);
            }
        }
        
        public static string LDAP_SECURE_SECONDARY {
            get {
                return ResourceManager.GetString("LDAP_SECURE_SECONDARY", resourceCulture);
            }
        }
        
        public static string LDAP_SECURE_SSLTLS {
            get {
                return ResourceManager.GetString("LDAP_SECURE_SSLTLS", resourceCulture);
            }
        }
        
        public static string LDAP_SECURE_STARTTLS {
            get {
                return ResourceManager.GetString("LDAP_SECURE_STARTTLS", resourceCulture);
            }
        }
        
        public static string LDAP_SERVER_GRP {
            get {
                return ResourceManager.GetString("LDAP_SERVER_GRP", resourceCulture);
            }
        }
        
        public static string LDAP_SERVERADDRESS {
            get {
                return ResourceManager.GetString("LDAP_SERVERADDRESS", resourceCulture);
            }
        }
        
        public static string LDAP_SERVERADDRESS_PRIMARY {
            get {
                return ResourceManager.GetString("LDAP_SERVERADDRESS_PRIMARY", resourceCulture);
            }
        }
        
        public static string LDAP_SERVERADDRESS_SECONDARY {
            get {
                return ResourceManager.GetString("LDAP_SERVERADDRESS_SECONDARY", resourceCulture);
            }
        }
        
        public static string LDAP_SERVERPORT {
            get {
                return ResourceManager.GetString("LDAP_SERVERPORT", resourceCulture);
            }
        }
        
        public static string LDAP_SERVERPORT_PRIMARY {
            get {
                return ResourceManager.GetString("LDAP_SERVERPORT_PRIMARY", resourceCulture);
            }
        }
        
        public static string LDAP_SERVERPORT_SECONDARY {
            get {
                return ResourceManager.GetString("LDAP_SERVERPORT_SECONDARY", resourceCulture);
            }
        }
        
        public static string LDAP_SERVICE_AD {
            get {
                return ResourceManager.GetString("LDAP_SERVICE_AD", resourceCulture);
            }
        }
        
        public static string LDAP_SERVICE_OPENLDAP {
            get {
                return ResourceManager.GetString("LDAP_SERVICE_OPENLDAP", resourceCulture);
            }
        }
        
        public static string LDAP_USERATTR {
            get {
                return ResourceManager.GetString("LDAP_USERATTR", resourceCulture);
            }
        }
        
        public static string LDAP_USERNAME {
            get {
                return ResourceManager.GetString("LDAP_USERNAME", resourceCulture);
            }
        }
        
        public static string LDAP_USERNAME_PRIMARY {
            get {
                return ResourceManager.GetString("LDAP_USERNAME_PRIMARY", resourceCulture);
            }
        }
        
        public static string LDAP_USERNAME_SECONDARY {
            get {
                return ResourceManager.GetString("LDAP_USERNAME_SECONDARY", resourceCulture);
            }
        }
        
        public static string LINE_COMMODE_144 {
            get {
                return ResourceManager.GetString("LINE_COMMODE_144", resourceCulture);
            }
        }
        
        public static string LINE_COMMODE_336 {
            get {
                return ResourceManager.GetString("LINE_COMMODE_336", resourceCulture);
            }
        }
        
        public static string LINE_COMMODE_96 {
            get {
                return ResourceManager.GetString("LINE_COMMODE_96", resourceCulture);
            }
        }
        
        public static string LINE_DIALTYPE_10PPS {
            get {
                return ResourceManager.GetString("LINE_DIALTYPE_10PPS", resourceCulture);
            }
        }
        
        public static string LINE_DIALTYPE_20PPS {
            get {
                return ResourceManager.GetString("LINE_DIALTYPE_20PPS", resourceCulture);
            }
        }
        
        public static string LINE_DIALTYPE_TONE {
            get {
                return ResourceManager.GetString("LINE_DIALTYPE_TONE", resourceCulture);
            }
        }
        
        public static string LINE_DRD_ALL {
            get {
                return ResourceManager.GetString("LINE_DRD_ALL", resourceCulture);
            }
        }
        
        public static string LINE_DRD_AUTO {
            get {
                return ResourceManager.GetString("LINE_DRD_AUTO", resourceCulture);
            }
        }
        
        public static string LINE_DRD_DOUBLE {
            get {
                return ResourceManager.GetString("LINE_DRD_DOUBLE", resourceCulture);
            }
        }
        
        public static string LINE_DRD_DOUBLETRIPLE {
            get {
                return ResourceManager.GetString("LINE_DRD_DOUBLETRIPLE", resourceCulture);
            }
        }
        
        public static string LINE_DRD_NO {
            get {
                return ResourceManager.GetString("LINE_DRD_NO", resourceCulture);
            }
        }
        
        public static string LINE_DRD_SINGLE {
            get {
                return ResourceManager.GetString("LINE_DRD_SINGLE", resourceCulture);
            }
        }
        
        public static string LINE_DRD_TRIPLE {
            get {
                return ResourceManager.GetString("LINE_DRD_TRIPLE", resourceCulture);
            }
        }
        
        public static string LINE_LINEPROP_AUTO {
            get {
                return ResourceManager.GetString("LINE_LINEPROP_AUTO", resourceCulture);
            }
        }
        
        public static string LINE_LINEPROP_AUTOOFF {
            get {
                return ResourceManager.GetString("LINE_LINEPROP_AUTOOFF", resourceCulture);
            }
        }
        
        public static string LINE_LINETYPE_FNET {
            get {
                return ResourceManager.GetString("LINE_LINETYPE_FNET", resourceCulture);
            }
        }
        
        public static string LINE_LINETYPE_PBX {
            get {
                return ResourceManager.GetString("LINE_LINETYPE_PBX", resourceCulture);
            }
        }
        
        public static string LINE_LINETYPE_PSTN {
            get {
                return ResourceManager.GetString("LINE_LINETYPE_PSTN", resourceCulture);
            }
        }
        
        public static string LINE_NDCONNECT_OFF {
            get {
                return ResourceManager.GetString("LINE_NDCONNECT_OFF", resourceCulture);
            }
        }
        
        public static string LINE_NDCONNECT_ON {
            get {
                return ResourceManager.GetString("LINE_NDCONNECT_ON", resourceCulture);
            }
        }
        
        public static string LINE_NDCONNECT_TEL {
            get {
                return ResourceManager.GetString("LINE_NDCONNECT_TEL", resourceCulture);
            }
        }
        
        public static string LINEMODE_RECVONLY {
            get {
                return ResourceManager.GetString("LINEMODE_RECVONLY", resourceCulture);
            }
        }
        
        public static string LINEMODE_SENDONLY {
            get {
                return ResourceManager.GetString("LINEMODE_SENDONLY", resourceCulture);
            }
        }
        
        public static string LINEMODE_SENDRECV {
            get {
                return ResourceManager.GetString("LINEMODE_SENDRECV", resourceCulture);
            }
        }
        
        public static string LINENUMBER_AUTO {
            get {
                return ResourceManager.GetString("LINENUMBER_AUTO", resourceCulture);
            }
        }
        
        public static string LLMNR_ENABLE {
            get {
                return ResourceManager.GetString("LLMNR_ENABLE", resourceCulture);
            }
        }
        
        public static string LLMNR_SETTTING_GRP {
            get {
                return ResourceManager.GetString("LLMNR_SETTTING_GRP", resourceCulture);
            }
        }
        
        public static string LLTD_DEVICENAME {
            get {
                return ResourceManager.GetString("LLTD_DEVICENAME", resourceCulture);
            }
        }
        
        public static string LLTD_ENABLE {
            get {
                return ResourceManager.GetString("LLTD_ENABLE", resourceCulture);
            }
        }
        
        public static string LLTD_SETTTING_GRP {
            get {
                return ResourceManager.GetString("LLTD_SETTTING_GRP", resourceCulture);
            }
        }
        
        public static string LOFTWARE_CLOUD {
            get {
                return ResourceManager.GetString("LOFTWARE_CLOUD", resourceCulture);
            }
        }
        
        public static string LOGPRINT_FULL {
            get {
                return ResourceManager.GetString("LOGPRINT_FULL", resourceCulture);
            }
        }
        
        public static string LOGPRINT_TIME {
            get {
                return ResourceManager.GetString("LOGPRINT_TIME", resourceCulture);
            }
        }
        
        public static string MAIL_ATTACHSIZE_10MB {
            get {
                return ResourceManager.GetString("MAIL_ATTACHSIZE_10MB", resourceCulture);
            }
        }
        
        public static string MAIL_ATTACHSIZE_1MB {
            get {
                return ResourceManager.GetString("MAIL_ATTACHSIZE_1MB", resourceCulture);
            }
        }
        
        public static string MAIL_ATTACHSIZE_200KB {
            get {
                return ResourceManager.GetString("MAIL_ATTACHSIZE_200KB", resourceCulture);
            }
        }
        
        public static string MAIL_ATTACHSIZE_20MB {
            get {
                return ResourceManager.GetString("MAIL_ATTACHSIZE_20MB", resourceCulture);
            }
        }
        
        public static string MAIL_ATTACHSIZE_2MB {
            get {
                return ResourceManager.GetString("MAIL_ATTACHSIZE_2MB", resourceCulture);
            }
        }
        
        public static string MAIL_ATTACHSIZE_30MB {
            get {
                return ResourceManager.GetString("MAIL_ATTACHSIZE_30MB", resourceCulture);
            }
        }
        
        public static string MAIL_ATTACHSIZE_4MB {
            get {
                return ResourceManager.GetString("MAIL_ATTACHSIZE_4MB", resourceCulture);
            }
        }
        
        public static string MAIL_ATTACHSIZE_500KB {
            get {
                return ResourceManager.GetString("MAIL_ATTACHSIZE_500KB", resourceCulture);
            }
        }
    }
}
