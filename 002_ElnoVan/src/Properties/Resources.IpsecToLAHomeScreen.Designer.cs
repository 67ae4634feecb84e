namespace ElnoVan.Properties {
    public partial class Resources {
        
        public static string IPSEC_SERVICE {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_ANY {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_ANY", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_CIFS_LOCAL {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_CIFS_LOCAL", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_CIFS_REMOTE {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_CIFS_REMOTE", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_CUSTOMRAW {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_CUSTOMRAW", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_ENPC {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_ENPC", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_FTPCTRL_LOCAL {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_FTPCTRL_LOCAL", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_FTPCTRL_REMOTE {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_FTPCTRL_REMOTE", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_FTPDATA_LOCAL {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_FTPDATA_LOCAL", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_FTPDATA_REMOTE {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_FTPDATA_REMOTE", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_HTTP_LOCAL {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_HTTP_LOCAL", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_HTTP_REMOTE {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_HTTP_REMOTE", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_HTTPS_LOCAL {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_HTTPS_LOCAL", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_HTTPS_REMOTE {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_HTTPS_REMOTE", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_IPP {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_IPP", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_LPR {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_LPR", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_NETBIOS_DATAGRAM_LOCAL {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_NETBIOS_DATAGRAM_LOCAL", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_NETBIOS_DATAGRAM_REMOTE {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_NETBIOS_DATAGRAM_REMOTE", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_NETBIOS_NAME_LOCAL {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_NETBIOS_NAME_LOCAL", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_NETBIOS_NAME_REMOTE {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_NETBIOS_NAME_REMOTE", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_NETBIOS_SESSION_LOCAL {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_NETBIOS_SESSION_LOCAL", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_NETBIOS_SESSION_REMOTE {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_NETBIOS_SESSION_REMOTE", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_NPSCAN {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_NPSCAN", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_NPSCAND {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_NPSCAND", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_NSCAN {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_NSCAN", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_RAW {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_RAW", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_SNMP {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_SNMP", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_WSD {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_WSD", resourceCulture);
            }
        }
        
        public static string IPSEC_SERVICE_WSDD {
            get {
                return ResourceManager.GetString("IPSEC_SERVICE_WSDD", resourceCulture);
            }
        }
        
        public static string JobId {
            get {
                return ResourceManager.GetString("JobId", resourceCulture);
            }
        }
        
        public static string KERBEROS_SERVER_GRP {
            get {
                return ResourceManager.GetString("KERBEROS_SERVER_GRP", resourceCulture);
            }
        }
        
        public static string KERBEROS_SERVERADDRESS {
            get {
                return ResourceManager.GetString("KERBEROS_SERVERADDRESS", resourceCulture);
            }
        }
        
        public static string KERBEROS_SERVERPORT {
            get {
                return ResourceManager.GetString("KERBEROS_SERVERPORT", resourceCulture);
            }
        }
        
        public static string KERBEROS_SERVERREALM {
            get {
                return ResourceManager.GetString("KERBEROS_SERVERREALM", resourceCulture);
            }
        }
        
        public static string KERBEROS_SETTING_GRP {
            get {
                return ResourceManager.GetString("KERBEROS_SETTING_GRP", resourceCulture);
            }
        }
        
        public static string KS_COM_PAPER_TYPE_UNSPECFIED {
            get {
                return ResourceManager.GetString("KS_COM_PAPER_TYPE_UNSPECFIED", resourceCulture);
            }
        }
        
        public static string KS_SSMODE_MID_BINDING_UNIT {
            get {
                return ResourceManager.GetString("KS_SSMODE_MID_BINDING_UNIT", resourceCulture);
            }
        }
        
        public static string KS_SSMODE_PNC_UNIT {
            get {
                return ResourceManager.GetString("KS_SSMODE_PNC_UNIT", resourceCulture);
            }
        }
        
        public static string LA_AUTHDEVICE_AUTHCARDID_SAVE_FORMAT {
            get {
                return ResourceManager.GetString("LA_AUTHDEVICE_AUTHCARDID_SAVE_FORMAT", resourceCulture);
            }
        }
        
        public static string LA_AUTHDEVICE_CARDREADER {
            get {
                return ResourceManager.GetString("LA_AUTHDEVICE_CARDREADER", resourceCulture);
            }
        }
        
        public static string LA_AUTHDEVICE_CARDREADER_FORMAT {
            get {
                return ResourceManager.GetString("LA_AUTHDEVICE_CARDREADER_FORMAT", resourceCulture);
            }
        }
        
        public static string LA_AUTHDEVICE_ID_SETRANGE {
            get {
                return ResourceManager.GetString("LA_AUTHDEVICE_ID_SETRANGE", resourceCulture);
            }
        }
        
        public static string LA_AUTHDEVICE_IDCARD {
            get {
                return ResourceManager.GetString("LA_AUTHDEVICE_IDCARD", resourceCulture);
            }
        }
        
        public static string LA_AUTHDEVICE_OPERATING_PARAM {
            get {
                return ResourceManager.GetString("LA_AUTHDEVICE_OPERATING_PARAM", resourceCulture);
            }
        }
        
        public static string LA_AUTHDEVICE_PRODUCTID {
            get {
                return ResourceManager.GetString("LA_AUTHDEVICE_PRODUCTID", resourceCulture);
            }
        }
        
        public static string LA_AUTHDEVICE_RANGE_NUMOFCHAR {
            get {
                return ResourceManager.GetString("LA_AUTHDEVICE_RANGE_NUMOFCHAR", resourceCulture);
            }
        }
        
        public static string LA_AUTHDEVICE_RANGE_STARTPOS {
            get {
                return ResourceManager.GetString("LA_AUTHDEVICE_RANGE_STARTPOS", resourceCulture);
            }
        }
        
        public static string LA_AUTHDEVICE_SETTING {
            get {
                return ResourceManager.GetString("LA_AUTHDEVICE_SETTING", resourceCulture);
            }
        }
        
        public static string LA_AUTHDEVICE_VERNDERID {
            get {
                return ResourceManager.GetString("LA_AUTHDEVICE_VERNDERID", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_EXTERNAL_MSENTRAID {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_EXTERNAL_MSENTRAID", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_LDAPCACHE {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_LDAPCACHE", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MEANS {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MEANS", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MEANS_CARD {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MEANS_CARD", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MEANS_CARDORIDANDPASSWORD {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MEANS_CARDORIDANDPASSWORD", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MEANS_CARDORIDNUMBER {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MEANS_CARDORIDNUMBER", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MEANS_ID {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MEANS_ID", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MEANS_IDANDPASSWORD {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MEANS_IDANDPASSWORD", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MEANS_IDNUMBER {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MEANS_IDNUMBER", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_METHOD {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_METHOD", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_METHOD_BASE {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_METHOD_BASE", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_METHOD_BASEANDEXTERNAL {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_METHOD_BASEANDEXTERNAL", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_METHOD_BASEANDLDAP {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_METHOD_BASEANDLDAP", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_METHOD_DEEMED {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_METHOD_DEEMED", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_METHOD_EXTERNAL {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_METHOD_EXTERNAL", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_METHOD_LDAP {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_METHOD_LDAP", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_1 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_1", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_10 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_10", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_11 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_11", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_12 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_12", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_13 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_13", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_14 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_14", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_15 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_15", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_16 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_16", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_17 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_17", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_18 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_18", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_19 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_19", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_2 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_2", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_20 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_20", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_3 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_3", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_4 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_4", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_5 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_5", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_6 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_6", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_7 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_7", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_8 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_8", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MIN_USERID_9 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MIN_USERID_9", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MINDIGITS {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MINDIGITS", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MINDIGITS_4 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MINDIGITS_4", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MINDIGITS_5 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MINDIGITS_5", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MINDIGITS_6 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MINDIGITS_6", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MINDIGITS_7 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MINDIGITS_7", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_MINDIGITS_8 {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_MINDIGITS_8", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_REGISTRATION {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_REGISTRATION", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_REGISTRATION_DESC {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_REGISTRATION_DESC", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_SENDMAILADDR_DEVICE {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_SENDMAILADDR_DEVICE", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_SENDMAILADDR_USER {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_SENDMAILADDR_USER", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_SMTPFEDERATION {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_SMTPFEDERATION", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_SMTPFEDERATION_DESC {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_SMTPFEDERATION_DESC", resourceCulture);
            }
        }
        
        public static string LA_AUTHSETTING_TENANTID {
            get {
                return ResourceManager.GetString("LA_AUTHSETTING_TENANTID", resourceCulture);
            }
        }
        
        public static string LA_CONFIRM_USER_NOT_USE_AFS {
            get {
                return ResourceManager.GetString("LA_CONFIRM_USER_NOT_USE_AFS", resourceCulture);
            }
        }
        
        public static string LA_CONFIRM_USER_NOT_USE_DEEMED {
            get {
                return ResourceManager.GetString("LA_CONFIRM_USER_NOT_USE_DEEMED", resourceCulture);
            }
        }
        
        public static string LA_CONFIRM_USER_NOT_USE_EXTERNAL {
            get {
                return ResourceManager.GetString("LA_CONFIRM_USER_NOT_USE_EXTERNAL", resourceCulture);
            }
        }
        
        public static string LA_CONFIRM_USER_NOT_USE_LDAP {
            get {
                return ResourceManager.GetString("LA_CONFIRM_USER_NOT_USE_LDAP", resourceCulture);
            }
        }
        
        public static string LA_FOLDERPATH {
            get {
                return ResourceManager.GetString("LA_FOLDERPATH", resourceCulture);
            }
        }
        
        public static string LA_FOLDERPATH_FTP {
            get {
                return ResourceManager.GetString("LA_FOLDERPATH_FTP", resourceCulture);
            }
        }
        
        public static string LA_FOLDERPATH_SMB {
            get {
                return ResourceManager.GetString("LA_FOLDERPATH_SMB", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_1 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_1", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_10 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_10", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_11 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_11", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_12 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_12", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_13 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_13", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_14 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_14", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_15 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_15", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_16 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_16", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_17 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_17", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_18 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_18", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_19 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_19", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_2 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_2", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_20 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_20", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_21 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_21", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_22 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_22", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_23 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_23", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_24 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_24", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_25 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_25", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_26 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_26", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_27 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_27", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_28 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_28", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_29 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_29", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_3 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_3", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_30 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_30", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_4 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_4", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_5 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_5", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_6 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_6", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_7 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_7", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_8 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_8", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCASSIGN_9 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCASSIGN_9", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_COPY {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_COPY", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_DCP {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_DCP", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_DONOTSHOW {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_DONOTSHOW", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_FAX {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_FAX", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_FOLDERPRINT {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_FOLDERPRINT", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_PRESETS {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_PRESETS", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_PRINT {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_PRINT", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_PRINTMEMORY2 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_PRINTMEMORY2", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_SCAN {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_SCAN", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_SCANTOBOX {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_SCANTOBOX", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_SCANTOCLOUD {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_SCANTOCLOUD", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_SCANTOEMAIL {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_SCANTOEMAIL", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_SCANTOFOLDER {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_SCANTOFOLDER", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_SCANTOMEMORY {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_SCANTOMEMORY", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_SCANTOMYFOLDER {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_SCANTOMYFOLDER", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_SCANTOMYMAIL {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_SCANTOMYMAIL", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_FUNCTION_STORAGE {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_FUNCTION_STORAGE", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_ICONASSIGN_GRP {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_ICONASSIGN_GRP", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_MAXIMUM_11 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_MAXIMUM_11", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_MAXIMUM_15 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_MAXIMUM_15", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_MAXIMUM_4 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_MAXIMUM_4", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_MAXIMUM_8 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_MAXIMUM_8", resourceCulture);
            }
        }
        
        public static string LA_HOMESCREEN_MAXIMUM_9 {
            get {
                return ResourceManager.GetString("LA_HOMESCREEN_MAXIMUM_9", resourceCulture);
            }
        }
    }
}
