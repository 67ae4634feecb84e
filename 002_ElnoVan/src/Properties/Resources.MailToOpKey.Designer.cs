namespace ElnoVan.Properties {
    public partial class Resources {
        
        public static string MAIL_ATTACHSIZE_5MB {
            get {
                return ResourceManager.GetString("MAIL_ATTACHSIZE_5MB", resourceCulture);
            }
        }
        
        public static string MAIL_ATTACHSIZE_8MB {
            get {
                return ResourceManager.GetString("MAIL_ATTACHSIZE_8MB", resourceCulture);
            }
        }
        
        public static string MAILSERVER_AUTHTYPE_NONE {
            get {
                return ResourceManager.GetString("MAILSERVER_AUTHTYPE_NONE", resourceCulture);
            }
        }
        
        public static string MAILSERVER_AUTHTYPE_OAUTH2 {
            get {
                return ResourceManager.GetString("MAILSERVER_AUTHTYPE_OAUTH2", resourceCulture);
            }
        }
        
        public static string MAILSERVER_AUTHTYPE_POP {
            get {
                return ResourceManager.GetString("MAILSERVER_AUTHTYPE_POP", resourceCulture);
            }
        }
        
        public static string MAILSERVER_AUTHTYPE_SMTP {
            get {
                return ResourceManager.GetString("MAILSERVER_AUTHTYPE_SMTP", resourceCulture);
            }
        }
        
        public static string MAILSERVER_OAUTH2MAILSERVICE {
            get {
                return ResourceManager.GetString("MAILSERVER_OAUTH2MAILSERVICE", resourceCulture);
            }
        }
        
        public static string MAILSERVER_OAUTH2MAILSERVICE_EXCHANGEONLINE {
            get {
                return ResourceManager.GetString("MAILSERVER_OAUTH2MAILSERVICE_EXCHANGEONLINE", resourceCulture);
            }
        }
        
        public static string MAILSERVER_OAUTH2MAILSERVICE_EXCHANGEONLINE_DEFAULT {
            get {
                return ResourceManager.GetString("MAILSERVER_OAUTH2MAILSERVICE_EXCHANGEONLINE_DEFAULT", resourceCulture);
            }
        }
        
        public static string MAILSERVER_OAUTH2MAILSERVICE_OUTLOOK {
            get {
                return ResourceManager.GetString("MAILSERVER_OAUTH2MAILSERVICE_OUTLOOK", resourceCulture);
            }
        }
        
        public static string MAILSERVER_OAUTH2MAILSERVICE_OUTLOOK_DEFAULT {
            get {
                return ResourceManager.GetString("MAILSERVER_OAUTH2MAILSERVICE_OUTLOOK_DEFAULT", resourceCulture);
            }
        }
        
        public static string MAILSERVER_OAUTH2SIGNINSTATUS {
            get {
                return ResourceManager.GetString("MAILSERVER_OAUTH2SIGNINSTATUS", resourceCulture);
            }
        }
        
        public static string MAILSERVER_OAUTH2SIGNINSTATUS_SIGNIN {
            get {
                return ResourceManager.GetString("MAILSERVER_OAUTH2SIGNINSTATUS_SIGNIN", resourceCulture);
            }
        }
        
        public static string MAILSERVER_OAUTH2SIGNINSTATUS_SIGNOUT {
            get {
                return ResourceManager.GetString("MAILSERVER_OAUTH2SIGNINSTATUS_SIGNOUT", resourceCulture);
            }
        }
        
        public static string MAILSERVER_SNMPSECURE_NONE {
            get {
                return ResourceManager.GetString("MAILSERVER_SNMPSECURE_NONE", resourceCulture);
            }
        }
        
        public static string MAILSERVER_SNMPSECURE_SSLTLS {
            get {
                return ResourceManager.GetString("MAILSERVER_SNMPSECURE_SSLTLS", resourceCulture);
            }
        }
        
        public static string MAILSERVER_SNMPSECURE_STARTTLS {
            get {
                return ResourceManager.GetString("MAILSERVER_SNMPSECURE_STARTTLS", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_HEADCLEANING_AUTO {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_HEADCLEANING_AUTO", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_HEADCLEANING_OPERATION {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_HEADCLEANING_OPERATION", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_HEADCLEANING_OPERATION_DESC {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_HEADCLEANING_OPERATION_DESC", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_HEADCLEANING_POWER {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_HEADCLEANING_POWER", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_CLEANING {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_CLEANING", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_CLEANING_ALLNONE {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_CLEANING_ALLNONE", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_CLEANING_EXEC {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_CLEANING_EXEC", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_CLEANING_NONE {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_CLEANING_NONE", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_CLEANINGENABLE {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_CLEANINGENABLE", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_CLOGGEDOPERATION {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_CLOGGEDOPERATION", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_GEN_DETECT_SETTING {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_GEN_DETECT_SETTING", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_INTERVAL {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_INTERVAL", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_LOSS_DETECTION {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_LOSS_DETECTION", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_LOSS_DETECTION_COMP {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_LOSS_DETECTION_COMP", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_LOSS_DETECTION_INTERVAL {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_LOSS_DETECTION_INTERVAL", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_NOZZLES {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_NOZZLES", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_OPERATION {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_OPERATION", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_OPERATION_CONTINUE {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_OPERATION_CONTINUE", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_OPERATION_DESC {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_OPERATION_DESC", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_OPERATION_NOTIFY {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_OPERATION_NOTIFY", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_PAGES {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_PAGES", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_PRT_DETECT_SETTING {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_PRT_DETECT_SETTING", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_SETTING {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_SETTING", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_NOZZLECHECK_THRESHOLD {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_NOZZLECHECK_THRESHOLD", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_PERIODICCLEANING {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_PERIODICCLEANING", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_PERIODICCLEANING_AM {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_PERIODICCLEANING_AM", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_PERIODICCLEANING_AMPM {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_PERIODICCLEANING_AMPM", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_PERIODICCLEANING_HOUR {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_PERIODICCLEANING_HOUR", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_PERIODICCLEANING_MINUTE {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_PERIODICCLEANING_MINUTE", resourceCulture);
            }
        }
        
        public static string MAINTENANCE_LABEL_PERIODICCLEANING_PM {
            get {
                return ResourceManager.GetString("MAINTENANCE_LABEL_PERIODICCLEANING_PM", resourceCulture);
            }
        }
        
        public static string MANAGEMENT_CMNDEVICENAME {
            get {
                return ResourceManager.GetString("MANAGEMENT_CMNDEVICENAME", resourceCulture);
            }
        }
        
        public static string MANAGEMENT_CMNLOCATION {
            get {
                return ResourceManager.GetString("MANAGEMENT_CMNLOCATION", resourceCulture);
            }
        }
        
        public static string MANAGEMENT_COMMONDEVICE_MSG {
            get {
                return ResourceManager.GetString("MANAGEMENT_COMMONDEVICE_MSG", resourceCulture);
            }
        }
        
        public static string MANAGEMENT_COMMONLOCATION_MSG {
            get {
                return ResourceManager.GetString("MANAGEMENT_COMMONLOCATION_MSG", resourceCulture);
            }
        }
        
        public static string MANAGEMENT_DEVICE_GRP {
            get {
                return ResourceManager.GetString("MANAGEMENT_DEVICE_GRP", resourceCulture);
            }
        }
        
        public static string MANAGEMENT_LOCATION_GRP {
            get {
                return ResourceManager.GetString("MANAGEMENT_LOCATION_GRP", resourceCulture);
            }
        }
        
        public static string MANAGEMENT_SYSLOCATION {
            get {
                return ResourceManager.GetString("MANAGEMENT_SYSLOCATION", resourceCulture);
            }
        }
        
        public static string MANAGEMENT_SYSLOCATION_GRP {
            get {
                return ResourceManager.GetString("MANAGEMENT_SYSLOCATION_GRP", resourceCulture);
            }
        }
        
        public static string MEDIAFORMTYPE_CONTINUOUS {
            get {
                return ResourceManager.GetString("MEDIAFORMTYPE_CONTINUOUS", resourceCulture);
            }
        }
        
        public static string MEDIAFORMTYPE_DICUTLABEL {
            get {
                return ResourceManager.GetString("MEDIAFORMTYPE_DICUTLABEL", resourceCulture);
            }
        }
        
        public static string MEDIAFORMTYPE_FULLPAGELABEL {
            get {
                return ResourceManager.GetString("MEDIAFORMTYPE_FULLPAGELABEL", resourceCulture);
            }
        }
        
        public static string MEDIAFORMTYPE_TAG {
            get {
                return ResourceManager.GetString("MEDIAFORMTYPE_TAG", resourceCulture);
            }
        }
        
        public static string MEDIAFORMTYPE_WRISTBAND {
            get {
                return ResourceManager.GetString("MEDIAFORMTYPE_WRISTBAND", resourceCulture);
            }
        }
        
        public static string MICROSOFT_ENABLE {
            get {
                return ResourceManager.GetString("MICROSOFT_ENABLE", resourceCulture);
            }
        }
        
        public static string MICROSOFT_ORGANIZE_GRP {
            get {
                return ResourceManager.GetString("MICROSOFT_ORGANIZE_GRP", resourceCulture);
            }
        }
        
        public static string MICROSOFT_PERSONAL_GRP {
            get {
                return ResourceManager.GetString("MICROSOFT_PERSONAL_GRP", resourceCulture);
            }
        }
        
        public static string MICROSOFT_SEARCH_ADDR_GRP {
            get {
                return ResourceManager.GetString("MICROSOFT_SEARCH_ADDR_GRP", resourceCulture);
            }
        }
        
        public static string MSNET_BASIC_GRP {
            get {
                return ResourceManager.GetString("MSNET_BASIC_GRP", resourceCulture);
            }
        }
        
        public static string MSNET_ENABLE {
            get {
                return ResourceManager.GetString("MSNET_ENABLE", resourceCulture);
            }
        }
        
        public static string MSNET_ERROR_SHAREDNAME_FILE {
            get {
                return ResourceManager.GetString("MSNET_ERROR_SHAREDNAME_FILE", resourceCulture);
            }
        }
        
        public static string MSNET_ERROR_SHAREDNAME_PRINTER {
            get {
                return ResourceManager.GetString("MSNET_ERROR_SHAREDNAME_PRINTER", resourceCulture);
            }
        }
        
        public static string MSNET_FILE_GRP {
            get {
                return ResourceManager.GetString("MSNET_FILE_GRP", resourceCulture);
            }
        }
        
        public static string MSNET_FILEACCESS {
            get {
                return ResourceManager.GetString("MSNET_FILEACCESS", resourceCulture);
            }
        }
        
        public static string MSNET_FILEACCESSATTR_READONLY {
            get {
                return ResourceManager.GetString("MSNET_FILEACCESSATTR_READONLY", resourceCulture);
            }
        }
        
        public static string MSNET_FILEACCESSATTR_READWRITE {
            get {
                return ResourceManager.GetString("MSNET_FILEACCESSATTR_READWRITE", resourceCulture);
            }
        }
        
        public static string MSNET_FILESHAREDENABLE {
            get {
                return ResourceManager.GetString("MSNET_FILESHAREDENABLE", resourceCulture);
            }
        }
        
        public static string MSNET_GRP {
            get {
                return ResourceManager.GetString("MSNET_GRP", resourceCulture);
            }
        }
        
        public static string MSNET_HOST {
            get {
                return ResourceManager.GetString("MSNET_HOST", resourceCulture);
            }
        }
        
        public static string MSNET_PRINTER_GRP {
            get {
                return ResourceManager.GetString("MSNET_PRINTER_GRP", resourceCulture);
            }
        }
        
        public static string MSNET_SHAREDNAME {
            get {
                return ResourceManager.GetString("MSNET_SHAREDNAME", resourceCulture);
            }
        }
        
        public static string MSNET_SHAREDNAME_CARD {
            get {
                return ResourceManager.GetString("MSNET_SHAREDNAME_CARD", resourceCulture);
            }
        }
        
        public static string MSNET_SHAREDNAME_PRINTER {
            get {
                return ResourceManager.GetString("MSNET_SHAREDNAME_PRINTER", resourceCulture);
            }
        }
        
        public static string MSNET_SHAREDNAME_USB {
            get {
                return ResourceManager.GetString("MSNET_SHAREDNAME_USB", resourceCulture);
            }
        }
        
        public static string MSNET_SMB_GRP {
            get {
                return ResourceManager.GetString("MSNET_SMB_GRP", resourceCulture);
            }
        }
        
        public static string MSNET_SMB1SETTINGENABLE {
            get {
                return ResourceManager.GetString("MSNET_SMB1SETTINGENABLE", resourceCulture);
            }
        }
        
        public static string MSNET_SMB2OR3SETTINGENABLE {
            get {
                return ResourceManager.GetString("MSNET_SMB2OR3SETTINGENABLE", resourceCulture);
            }
        }
        
        public static string MSNET_SMBAUTH {
            get {
                return ResourceManager.GetString("MSNET_SMBAUTH", resourceCulture);
            }
        }
        
        public static string MSNET_SMBPASSWORD {
            get {
                return ResourceManager.GetString("MSNET_SMBPASSWORD", resourceCulture);
            }
        }
        
        public static string MSNET_SMBSECCOMMENABLE {
            get {
                return ResourceManager.GetString("MSNET_SMBSECCOMMENABLE", resourceCulture);
            }
        }
        
        public static string MSNET_SMBSECCOMMENABLE_MSG {
            get {
                return ResourceManager.GetString("MSNET_SMBSECCOMMENABLE_MSG", resourceCulture);
            }
        }
        
        public static string MSNET_SMBUSERNAME {
            get {
                return ResourceManager.GetString("MSNET_SMBUSERNAME", resourceCulture);
            }
        }
        
        public static string MSNET_WORKGROUP {
            get {
                return ResourceManager.GetString("MSNET_WORKGROUP", resourceCulture);
            }
        }
        
        public static string NearEndOfServiceLifeWarning {
            get {
                return ResourceManager.GetString("NearEndOfServiceLifeWarning", resourceCulture);
            }
        }
        
        public static string NETWORKCOMMRES_SAVE_SCANTOCOM {
            get {
                return ResourceManager.GetString("NETWORKCOMMRES_SAVE_SCANTOCOM", resourceCulture);
            }
        }
        
        public static string NETWORKCOMMRES_SEND_NETWORK_FOLDER {
            get {
                return ResourceManager.GetString("NETWORKCOMMRES_SEND_NETWORK_FOLDER", resourceCulture);
            }
        }
        
        public static string OP_AUTHSERVER_ERRORMODE {
            get {
                return ResourceManager.GetString("OP_AUTHSERVER_ERRORMODE", resourceCulture);
            }
        }
        
        public static string OP_AUTHSERVER_ERRORMODE_ACCESSLIMIT_OFF {
            get {
                return ResourceManager.GetString("OP_AUTHSERVER_ERRORMODE_ACCESSLIMIT_OFF", resourceCulture);
            }
        }
        
        public static string OP_AUTHSERVER_ERRORMODE_ACCESSLIMIT_UNAUTHJOB {
            get {
                return ResourceManager.GetString("OP_AUTHSERVER_ERRORMODE_ACCESSLIMIT_UNAUTHJOB", resourceCulture);
            }
        }
        
        public static string OP_AUTHSERVER_ERRORMODE_ACCESSLIMIT_USERREGIST {
            get {
                return ResourceManager.GetString("OP_AUTHSERVER_ERRORMODE_ACCESSLIMIT_USERREGIST", resourceCulture);
            }
        }
        
        public static string OP_AUTHSERVER_ERRORMODE_CACHEDCARDLOGIN {
            get {
                return ResourceManager.GetString("OP_AUTHSERVER_ERRORMODE_CACHEDCARDLOGIN", resourceCulture);
            }
        }
        
        public static string OP_AUTHSERVER_ERRORMODE_COMSETTING {
            get {
                return ResourceManager.GetString("OP_AUTHSERVER_ERRORMODE_COMSETTING", resourceCulture);
            }
        }
        
        public static string OP_AUTHSERVER_ERRORMODE_ENABLE {
            get {
                return ResourceManager.GetString("OP_AUTHSERVER_ERRORMODE_ENABLE", resourceCulture);
            }
        }
        
        public static string OP_AUTHSERVER_ERRORMODE_IPSEC_OFF {
            get {
                return ResourceManager.GetString("OP_AUTHSERVER_ERRORMODE_IPSEC_OFF", resourceCulture);
            }
        }
        
        public static string OP_AUTHSERVER_ERRORMODE_PRESETTING {
            get {
                return ResourceManager.GetString("OP_AUTHSERVER_ERRORMODE_PRESETTING", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_ACCESSTOKEN {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_ACCESSTOKEN", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_ACCESSTOKEN_PS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_ACCESSTOKEN_PS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_ACCESSTOKEN_SS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_ACCESSTOKEN_SS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_CERT_VALIDATION {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_CERT_VALIDATION", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_CERT_VALIDATION_PS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_CERT_VALIDATION_PS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_CERT_VALIDATION_SS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_CERT_VALIDATION_SS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_CLIENT_AUTH {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_CLIENT_AUTH", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_CLIENT_AUTH_PASSWORD {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_CLIENT_AUTH_PASSWORD", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_CLIENT_AUTH_USER {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_CLIENT_AUTH_USER", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_DEVICE_SETTINGTAG {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_DEVICE_SETTINGTAG", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_HTTPCONNECTION {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_HTTPCONNECTION", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_ICON {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_ICON", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_ICON_DESC {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_ICON_DESC", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_ICON_IMAGE_DESC {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_ICON_IMAGE_DESC", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_ICON_NAME {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_ICON_NAME", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_ICON_NAME_PS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_ICON_NAME_PS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_ICON_NAME_SS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_ICON_NAME_SS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_ICON_NOSET {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_ICON_NOSET", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_ICON_PS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_ICON_PS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_ICON_SS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_ICON_SS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_ICONENABLE {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_ICONENABLE", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_LOG_NOTOVERWRITE {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_LOG_NOTOVERWRITE", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_LOG_OVERWRITE {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_LOG_OVERWRITE", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_LOGCOUNT_MAX {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_LOGCOUNT_MAX", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_PRIMARYSERVER_GRP {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_PRIMARYSERVER_GRP", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_PRIORJOB {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_PRIORJOB", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_PROXY {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_PROXY", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_PROXY_PS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_PROXY_PS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_PROXY_SS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_PROXY_SS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_QUOTA_MANAGEMENT {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_QUOTA_MANAGEMENT", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_REDUNDANT_CONNECT {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_REDUNDANT_CONNECT", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_REDUNDANT_CONNECT_DISABLE {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_REDUNDANT_CONNECT_DISABLE", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_REDUNDANT_CONNECT_ENABLE {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_REDUNDANT_CONNECT_ENABLE", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_SECONDARYSERVER_GRP {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_SECONDARYSERVER_GRP", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_TIMEOUT_NOTIFICATION {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_TIMEOUT_NOTIFICATION", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_TIMEOUT_NOTIFICATION_PS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_TIMEOUT_NOTIFICATION_PS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_TIMEOUT_NOTIFICATION_SS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_TIMEOUT_NOTIFICATION_SS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_URL_AFTERLOGIN {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_URL_AFTERLOGIN", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_URL_AFTERLOGIN_PS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_URL_AFTERLOGIN_PS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_URL_AFTERLOGIN_SS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_URL_AFTERLOGIN_SS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_URL_BEFORELOGIN {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_URL_BEFORELOGIN", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_URL_BEFORELOGIN_PS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_URL_BEFORELOGIN_PS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_URL_BEFORELOGIN_SS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_URL_BEFORELOGIN_SS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_URL_NOTIFICATION {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_URL_NOTIFICATION", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_URL_NOTIFICATION_PS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_URL_NOTIFICATION_PS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_URL_NOTIFICATION_SS {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_URL_NOTIFICATION_SS", resourceCulture);
            }
        }
        
        public static string OP_AUTHSYSTEM_USECLOUD {
            get {
                return ResourceManager.GetString("OP_AUTHSYSTEM_USECLOUD", resourceCulture);
            }
        }
        
        public static string OP_KEY {
            get {
                return ResourceManager.GetString("OP_KEY", resourceCulture);
            }
        }
        
        public static string OP_KEY_DELETEALL_MSG {
            get {
                return ResourceManager.GetString("OP_KEY_DELETEALL_MSG", resourceCulture);
            }
        }
    }
}
