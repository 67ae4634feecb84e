namespace ElnoVan.Properties {
    public partial class Resources {
        
        public static string PCL_SYMSET_90 {
            get {
                return ResourceManager.GetString("PCL_SYMSET_90", resourceCulture);
            }
        }
        
        public static string PCL_SYMSET_91 {
            get {
                return ResourceManager.GetString("PCL_SYMSET_91", resourceCulture);
            }
        }
        
        public static string PCL_SYMSET_92 {
            get {
                return ResourceManager.GetString("PCL_SYMSET_92", resourceCulture);
            }
        }
        
        public static string PCL_TRAYASSIGN {
            get {
                return ResourceManager.GetString("PCL_TRAYASSIGN", resourceCulture);
            }
        }
        
        public static string PCL_TRAYASSIGN_4 {
            get {
                return ResourceManager.GetString("PCL_TRAYASSIGN_4", resourceCulture);
            }
        }
        
        public static string PCL_TRAYASSIGN_4K {
            get {
                return ResourceManager.GetString("PCL_TRAYASSIGN_4K", resourceCulture);
            }
        }
        
        public static string PCL_TRAYASSIGN_5S {
            get {
                return ResourceManager.GetString("PCL_TRAYASSIGN_5S", resourceCulture);
            }
        }
        
        public static string PERIODIC_CLEANING {
            get {
                return ResourceManager.GetString("PERIODIC_CLEANING", resourceCulture);
            }
        }
        
        public static string POWERSAVE_ERROR_NOCHECKDAY {
            get {
                return ResourceManager.GetString("POWERSAVE_ERROR_NOCHECKDAY", resourceCulture);
            }
        }
        
        public static string POWERSAVE_ERROR_SAMETIME {
            get {
                return ResourceManager.GetString("POWERSAVE_ERROR_SAMETIME", resourceCulture);
            }
        }
        
        public static string POWERSAVE_SERVER_10MIN {
            get {
                return ResourceManager.GetString("POWERSAVE_SERVER_10MIN", resourceCulture);
            }
        }
        
        public static string POWERSAVE_SERVER_15MIN {
            get {
                return ResourceManager.GetString("POWERSAVE_SERVER_15MIN", resourceCulture);
            }
        }
        
        public static string POWERSAVE_SERVER_1HOUR {
            get {
                return ResourceManager.GetString("POWERSAVE_SERVER_1HOUR", resourceCulture);
            }
        }
        
        public static string POWERSAVE_SERVER_1MIN {
            get {
                return ResourceManager.GetString("POWERSAVE_SERVER_1MIN", resourceCulture);
            }
        }
        
        public static string POWERSAVE_SERVER_2HOUR {
            get {
                return ResourceManager.GetString("POWERSAVE_SERVER_2HOUR", resourceCulture);
            }
        }
        
        public static string POWERSAVE_SERVER_30MIN {
            get {
                return ResourceManager.GetString("POWERSAVE_SERVER_30MIN", resourceCulture);
            }
        }
        
        public static string POWERSAVE_SERVER_3HOUR {
            get {
                return ResourceManager.GetString("POWERSAVE_SERVER_3HOUR", resourceCulture);
            }
        }
        
        public static string POWERSAVE_SERVER_3MIN {
            get {
                return ResourceManager.GetString("POWERSAVE_SERVER_3MIN", resourceCulture);
            }
        }
        
        public static string POWERSAVE_SERVER_45MIN {
            get {
                return ResourceManager.GetString("POWERSAVE_SERVER_45MIN", resourceCulture);
            }
        }
        
        public static string POWERSAVE_SERVER_5HOUR {
            get {
                return ResourceManager.GetString("POWERSAVE_SERVER_5HOUR", resourceCulture);
            }
        }
        
        public static string POWERSAVE_SERVER_5MIN {
            get {
                return ResourceManager.GetString("POWERSAVE_SERVER_5MIN", resourceCulture);
            }
        }
        
        public static string POWERSAVE_SERVER_8HOUR {
            get {
                return ResourceManager.GetString("POWERSAVE_SERVER_8HOUR", resourceCulture);
            }
        }
        
        public static string POWERSAVE_SERVER_DISABLE {
            get {
                return ResourceManager.GetString("POWERSAVE_SERVER_DISABLE", resourceCulture);
            }
        }
        
        public static string PRINT_DENSITYADJUSTPRTSPEED {
            get {
                return ResourceManager.GetString("PRINT_DENSITYADJUSTPRTSPEED", resourceCulture);
            }
        }
        
        public static string PRINT_FOLDERPRINT {
            get {
                return ResourceManager.GetString("PRINT_FOLDERPRINT", resourceCulture);
            }
        }
        
        public static string PRINT_FOLDERPRINT_FOLDERNAME {
            get {
                return ResourceManager.GetString("PRINT_FOLDERPRINT_FOLDERNAME", resourceCulture);
            }
        }
        
        public static string PRINT_FOLDERPRINT_PASSWORD {
            get {
                return ResourceManager.GetString("PRINT_FOLDERPRINT_PASSWORD", resourceCulture);
            }
        }
        
        public static string PRINT_FOLDERPRINT_USER {
            get {
                return ResourceManager.GetString("PRINT_FOLDERPRINT_USER", resourceCulture);
            }
        }
        
        public static string PRINT_ORDER_NORMAL {
            get {
                return ResourceManager.GetString("PRINT_ORDER_NORMAL", resourceCulture);
            }
        }
        
        public static string PRINT_ORDER_REVERSE {
            get {
                return ResourceManager.GetString("PRINT_ORDER_REVERSE", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_CR_FUNCTION {
            get {
                return ResourceManager.GetString("PRINT_PCL_CR_FUNCTION", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_FONT_NUMBER {
            get {
                return ResourceManager.GetString("PRINT_PCL_FONT_NUMBER", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_FONT_SOURCE {
            get {
                return ResourceManager.GetString("PRINT_PCL_FONT_SOURCE", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_FORM {
            get {
                return ResourceManager.GetString("PRINT_PCL_FORM", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_HEIGHT {
            get {
                return ResourceManager.GetString("PRINT_PCL_HEIGHT", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_LF_FUNCTION {
            get {
                return ResourceManager.GetString("PRINT_PCL_LF_FUNCTION", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_PAPER_SOURCE_ASSIGN {
            get {
                return ResourceManager.GetString("PRINT_PCL_PAPER_SOURCE_ASSIGN", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_PITCH {
            get {
                return ResourceManager.GetString("PRINT_PCL_PITCH", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET_BULGARIAN {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET_BULGARIAN", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET_EUROPE3 {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET_EUROPE3", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET_ISO8859_3 {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET_ISO8859_3", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET_ISO8859_4 {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET_ISO8859_4", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET_ISO8859_5 {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET_ISO8859_5", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET_ISO8859_6 {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET_ISO8859_6", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET_PCET850 {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET_PCET850", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET_PCLT866 {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET_PCLT866", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET_WIBALTIC {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET_WIBALTIC", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET_WICYRILLIC {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET_WICYRILLIC", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET_WIESTONIAN {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET_WIESTONIAN", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET_WIGREEK {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET_WIGREEK", resourceCulture);
            }
        }
        
        public static string PRINT_PCL_SYMBOL_SET_WILATVIAN {
            get {
                return ResourceManager.GetString("PRINT_PCL_SYMBOL_SET_WILATVIAN", resourceCulture);
            }
        }
        
        public static string PRINT_PDL_1200DPI {
            get {
                return ResourceManager.GetString("PRINT_PDL_1200DPI", resourceCulture);
            }
        }
        
        public static string PRINT_PDL_300DPI {
            get {
                return ResourceManager.GetString("PRINT_PDL_300DPI", resourceCulture);
            }
        }
        
        public static string PRINT_PDL_600DPI {
            get {
                return ResourceManager.GetString("PRINT_PDL_600DPI", resourceCulture);
            }
        }
        
        public static string PRINT_PS_BINARY {
            get {
                return ResourceManager.GetString("PRINT_PS_BINARY", resourceCulture);
            }
        }
        
        public static string PRINT_PS_COLORATION {
            get {
                return ResourceManager.GetString("PRINT_PS_COLORATION", resourceCulture);
            }
        }
        
        public static string PRINT_PS_ERROR_SHEET {
            get {
                return ResourceManager.GetString("PRINT_PS_ERROR_SHEET", resourceCulture);
            }
        }
        
        public static string PRINT_PS_PDF_PAGE_SIZE {
            get {
                return ResourceManager.GetString("PRINT_PS_PDF_PAGE_SIZE", resourceCulture);
            }
        }
        
        public static string PRINT_REDUCERUBBING {
            get {
                return ResourceManager.GetString("PRINT_REDUCERUBBING", resourceCulture);
            }
        }
        
        public static string PRINT_SETTING_GRP {
            get {
                return ResourceManager.GetString("PRINT_SETTING_GRP", resourceCulture);
            }
        }
        
        public static string PRINT_UPLOADPRINT {
            get {
                return ResourceManager.GetString("PRINT_UPLOADPRINT", resourceCulture);
            }
        }
        
        public static string PRINTER_ENV_CR_LF {
            get {
                return ResourceManager.GetString("PRINTER_ENV_CR_LF", resourceCulture);
            }
        }
        
        public static string PRINTER_ENV_CR_ONLY {
            get {
                return ResourceManager.GetString("PRINTER_ENV_CR_ONLY", resourceCulture);
            }
        }
        
        public static string PRINTER_ENV_FF_CR {
            get {
                return ResourceManager.GetString("PRINTER_ENV_FF_CR", resourceCulture);
            }
        }
        
        public static string PRINTER_ENV_FF_ONLY {
            get {
                return ResourceManager.GetString("PRINTER_ENV_FF_ONLY", resourceCulture);
            }
        }
        
        public static string PRINTER_ENV_LF_ONLY {
            get {
                return ResourceManager.GetString("PRINTER_ENV_LF_ONLY", resourceCulture);
            }
        }
        
        public static string PRINTER_ENV_ZEROCHAR_0 {
            get {
                return ResourceManager.GetString("PRINTER_ENV_ZEROCHAR_0", resourceCulture);
            }
        }
        
        public static string PRINTER_ENV_ZEROCHAR_PHY {
            get {
                return ResourceManager.GetString("PRINTER_ENV_ZEROCHAR_PHY", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_AUTO {
            get {
                return ResourceManager.GetString("PRINTERLANG_AUTO", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_ESCP {
            get {
                return ResourceManager.GetString("PRINTERLANG_ESCP", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_ESCP2 {
            get {
                return ResourceManager.GetString("PRINTERLANG_ESCP2", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_ESCPAGE {
            get {
                return ResourceManager.GetString("PRINTERLANG_ESCPAGE", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_ESCPAGEC {
            get {
                return ResourceManager.GetString("PRINTERLANG_ESCPAGEC", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_ESCPR {
            get {
                return ResourceManager.GetString("PRINTERLANG_ESCPR", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_ESCPS {
            get {
                return ResourceManager.GetString("PRINTERLANG_ESCPS", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_EXTEND_NIC {
            get {
                return ResourceManager.GetString("PRINTERLANG_EXTEND_NIC", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_FX {
            get {
                return ResourceManager.GetString("PRINTERLANG_FX", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_I239X {
            get {
                return ResourceManager.GetString("PRINTERLANG_I239X", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_IFCARD {
            get {
                return ResourceManager.GetString("PRINTERLANG_IFCARD", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_NETWORK {
            get {
                return ResourceManager.GetString("PRINTERLANG_NETWORK", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_PCL {
            get {
                return ResourceManager.GetString("PRINTERLANG_PCL", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_PDF {
            get {
                return ResourceManager.GetString("PRINTERLANG_PDF", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_PR201 {
            get {
                return ResourceManager.GetString("PRINTERLANG_PR201", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_PS3 {
            get {
                return ResourceManager.GetString("PRINTERLANG_PS3", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_SETTING_GRP {
            get {
                return ResourceManager.GetString("PRINTERLANG_SETTING_GRP", resourceCulture);
            }
        }
        
        public static string PRINTERLANG_USB {
            get {
                return ResourceManager.GetString("PRINTERLANG_USB", resourceCulture);
            }
        }
        
        public static string PRINTFORM_DEFAULTORIENT {
            get {
                return ResourceManager.GetString("PRINTFORM_DEFAULTORIENT", resourceCulture);
            }
        }
        
        public static string PRINTFORM_DOTCORRECTION {
            get {
                return ResourceManager.GetString("PRINTFORM_DOTCORRECTION", resourceCulture);
            }
        }
        
        public static string PRINTFORM_DOTCORRECTION_ENPHA {
            get {
                return ResourceManager.GetString("PRINTFORM_DOTCORRECTION_ENPHA", resourceCulture);
            }
        }
        
        public static string PRINTFORM_DOTCORRECTION_ENPHAMORE {
            get {
                return ResourceManager.GetString("PRINTFORM_DOTCORRECTION_ENPHAMORE", resourceCulture);
            }
        }
        
        public static string PRINTFORM_DOTCORRECTION_NONE {
            get {
                return ResourceManager.GetString("PRINTFORM_DOTCORRECTION_NONE", resourceCulture);
            }
        }
        
        public static string PRINTFORM_IMAGEOPTIMUM {
            get {
                return ResourceManager.GetString("PRINTFORM_IMAGEOPTIMUM", resourceCulture);
            }
        }
        
        public static string PRINTFORM_IMAGEOPTIMUM_FIELD {
            get {
                return ResourceManager.GetString("PRINTFORM_IMAGEOPTIMUM_FIELD", resourceCulture);
            }
        }
        
        public static string PRINTFORM_IMAGEOPTIMUM_UNIT {
            get {
                return ResourceManager.GetString("PRINTFORM_IMAGEOPTIMUM_UNIT", resourceCulture);
            }
        }
        
        public static string PRINTFORM_LEFTOFFSET {
            get {
                return ResourceManager.GetString("PRINTFORM_LEFTOFFSET", resourceCulture);
            }
        }
        
        public static string PRINTFORM_LEFTOFFSETB {
            get {
                return ResourceManager.GetString("PRINTFORM_LEFTOFFSETB", resourceCulture);
            }
        }
        
        public static string PRINTFORM_ORIENT_LAND {
            get {
                return ResourceManager.GetString("PRINTFORM_ORIENT_LAND", resourceCulture);
            }
        }
        
        public static string PRINTFORM_ORIENT_PORT {
            get {
                return ResourceManager.GetString("PRINTFORM_ORIENT_PORT", resourceCulture);
            }
        }
        
        public static string PRINTFORM_PAGESIZE {
            get {
                return ResourceManager.GetString("PRINTFORM_PAGESIZE", resourceCulture);
            }
        }
        
        public static string PRINTFORM_PAPERSOURCE {
            get {
                return ResourceManager.GetString("PRINTFORM_PAPERSOURCE", resourceCulture);
            }
        }
        
        public static string PRINTFORM_PAPERTYPE {
            get {
                return ResourceManager.GetString("PRINTFORM_PAPERTYPE", resourceCulture);
            }
        }
        
        public static string PRINTFORM_PLAIN {
            get {
                return ResourceManager.GetString("PRINTFORM_PLAIN", resourceCulture);
            }
        }
        
        public static string PRINTFORM_PLAIN_BACK {
            get {
                return ResourceManager.GetString("PRINTFORM_PLAIN_BACK", resourceCulture);
            }
        }
        
        public static string PRINTFORM_PLAIN_FRONT {
            get {
                return ResourceManager.GetString("PRINTFORM_PLAIN_FRONT", resourceCulture);
            }
        }
        
        public static string PRINTFORM_RESOLUTION {
            get {
                return ResourceManager.GetString("PRINTFORM_RESOLUTION", resourceCulture);
            }
        }
        
        public static string PRINTFORM_RESOLUTION_1200 {
            get {
                return ResourceManager.GetString("PRINTFORM_RESOLUTION_1200", resourceCulture);
            }
        }
        
        public static string PRINTFORM_RESOLUTION_300 {
            get {
                return ResourceManager.GetString("PRINTFORM_RESOLUTION_300", resourceCulture);
            }
        }
        
        public static string PRINTFORM_RESOLUTION_600 {
            get {
                return ResourceManager.GetString("PRINTFORM_RESOLUTION_600", resourceCulture);
            }
        }
        
        public static string PRINTFORM_RIT {
            get {
                return ResourceManager.GetString("PRINTFORM_RIT", resourceCulture);
            }
        }
        
        public static string PRINTFORM_SCALE {
            get {
                return ResourceManager.GetString("PRINTFORM_SCALE", resourceCulture);
            }
        }
        
        public static string PRINTFORM_SCALE_80 {
            get {
                return ResourceManager.GetString("PRINTFORM_SCALE_80", resourceCulture);
            }
        }
        
        public static string PRINTFORM_SETTING_GRP {
            get {
                return ResourceManager.GetString("PRINTFORM_SETTING_GRP", resourceCulture);
            }
        }
        
        public static string PRINTFORM_TONERSAVE {
            get {
                return ResourceManager.GetString("PRINTFORM_TONERSAVE", resourceCulture);
            }
        }
        
        public static string PRINTFORM_TOPOFFSET {
            get {
                return ResourceManager.GetString("PRINTFORM_TOPOFFSET", resourceCulture);
            }
        }
        
        public static string PRINTFORM_TOPOFFSETB {
            get {
                return ResourceManager.GetString("PRINTFORM_TOPOFFSETB", resourceCulture);
            }
        }
        
        public static string PRINTJOB_LOGRECORD_COMPUTER {
            get {
                return ResourceManager.GetString("PRINTJOB_LOGRECORD_COMPUTER", resourceCulture);
            }
        }
        
        public static string PRINTJOB_LOGRECORD_LOGON {
            get {
                return ResourceManager.GetString("PRINTJOB_LOGRECORD_LOGON", resourceCulture);
            }
        }
        
        public static string PROXY_CONNECTCHECK {
            get {
                return ResourceManager.GetString("PROXY_CONNECTCHECK", resourceCulture);
            }
        }
        
        public static string PROXY_CONNECTCHECK_MSG {
            get {
                return ResourceManager.GetString("PROXY_CONNECTCHECK_MSG", resourceCulture);
            }
        }
        
        public static string PROXY_ENABLE {
            get {
                return ResourceManager.GetString("PROXY_ENABLE", resourceCulture);
            }
        }
        
        public static string PROXY_PASSWORD {
            get {
                return ResourceManager.GetString("PROXY_PASSWORD", resourceCulture);
            }
        }
        
        public static string PROXY_SERVER_GRP {
            get {
                return ResourceManager.GetString("PROXY_SERVER_GRP", resourceCulture);
            }
        }
        
        public static string PROXY_SERVERADDRESS {
            get {
                return ResourceManager.GetString("PROXY_SERVERADDRESS", resourceCulture);
            }
        }
        
        public static string PROXY_SERVERPORT {
            get {
                return ResourceManager.GetString("PROXY_SERVERPORT", resourceCulture);
            }
        }
        
        public static string PROXY_USERNAME {
            get {
                return ResourceManager.GetString("PROXY_USERNAME", resourceCulture);
            }
        }
        
        public static string PS3_BINARY {
            get {
                return ResourceManager.GetString("PS3_BINARY", resourceCulture);
            }
        }
        
        public static string PS3_COLORATION {
            get {
                return ResourceManager.GetString("PS3_COLORATION", resourceCulture);
            }
        }
        
        public static string PS3_COLORATION_COLOR {
            get {
                return ResourceManager.GetString("PS3_COLORATION_COLOR", resourceCulture);
            }
        }
        
        public static string PS3_COLORATION_MONO {
            get {
                return ResourceManager.GetString("PS3_COLORATION_MONO", resourceCulture);
            }
        }
        
        public static string PS3_ERRORSHEET {
            get {
                return ResourceManager.GetString("PS3_ERRORSHEET", resourceCulture);
            }
        }
        
        public static string PS3_IMAGEPROTECT {
            get {
                return ResourceManager.GetString("PS3_IMAGEPROTECT", resourceCulture);
            }
        }
        
        public static string PS3_PDFPAGESIZE {
            get {
                return ResourceManager.GetString("PS3_PDFPAGESIZE", resourceCulture);
            }
        }
        
        public static string PS3_SETTING_GRP {
            get {
                return ResourceManager.GetString("PS3_SETTING_GRP", resourceCulture);
            }
        }
        
        public static string PS3_TEXTDETECTION {
            get {
                return ResourceManager.GetString("PS3_TEXTDETECTION", resourceCulture);
            }
        }
        
        public static string PW_ENCRYPTION_ENABLE {
            get {
                return ResourceManager.GetString("PW_ENCRYPTION_ENABLE", resourceCulture);
            }
        }
        
        public static string PW_POLICY_ENABLE {
            get {
                return ResourceManager.GetString("PW_POLICY_ENABLE", resourceCulture);
            }
        }
        
        public static string PW_POLICY_ERROR {
            get {
                return ResourceManager.GetString("PW_POLICY_ERROR", resourceCulture);
            }
        }
        
        public static string PW_POLICY_LOWERCASE {
            get {
                return ResourceManager.GetString("PW_POLICY_LOWERCASE", resourceCulture);
            }
        }
        
        public static string PW_POLICY_MIN_DIGIT {
            get {
                return ResourceManager.GetString("PW_POLICY_MIN_DIGIT", resourceCulture);
            }
        }
        
        public static string PW_POLICY_NOTICE {
            get {
                return ResourceManager.GetString("PW_POLICY_NOTICE", resourceCulture);
            }
        }
        
        public static string PW_POLICY_NUMBER {
            get {
                return ResourceManager.GetString("PW_POLICY_NUMBER", resourceCulture);
            }
        }
        
        public static string PW_POLICY_SYMBOL {
            get {
                return ResourceManager.GetString("PW_POLICY_SYMBOL", resourceCulture);
            }
        }
        
        public static string PW_POLICY_UPPERCASE {
            get {
                return ResourceManager.GetString("PW_POLICY_UPPERCASE", resourceCulture);
            }
        }
        
        public static string PWPRINT_ENABLE_NOTICE {
            get {
                return ResourceManager.GetString("PWPRINT_ENABLE_NOTICE", resourceCulture);
            }
        }
        
        public static string r_1side {
            get {
                return ResourceManager.GetString("r_1side", resourceCulture);
            }
        }
        
        public static string r_2side {
            get {
                return ResourceManager.GetString("r_2side", resourceCulture);
            }
        }
        
        public static string r_Cancel {
            get {
                return ResourceManager.GetString("r_Cancel", resourceCulture);
            }
        }
        
        public static string r_CancelByUser {
            get {
                return ResourceManager.GetString("r_CancelByUser", resourceCulture);
            }
        }
        
        public static string r_Copy {
            get {
                return ResourceManager.GetString("r_Copy", resourceCulture);
            }
        }
        
        public static string r_DeviceNetworkErrorMsg {
            get {
                return ResourceManager.GetString("r_DeviceNetworkErrorMsg", resourceCulture);
            }
        }
        
        public static string r_ErrNatwork {
            get {
                return ResourceManager.GetString("r_ErrNatwork", resourceCulture);
            }
        }
        
        public static string r_MemDvc {
            get {
                return ResourceManager.GetString("r_MemDvc", resourceCulture);
            }
        }
        
        public static string r_NonTitle {
            get {
                return ResourceManager.GetString("r_NonTitle", resourceCulture);
            }
        }
        
        public static string r_Operation {
            get {
                return ResourceManager.GetString("r_Operation", resourceCulture);
            }
        }
        
        public static string r_PrcsBusyStat {
            get {
                return ResourceManager.GetString("r_PrcsBusyStat", resourceCulture);
            }
        }
        
        public static string r_PrcsDvcErr {
            get {
                return ResourceManager.GetString("r_PrcsDvcErr", resourceCulture);
            }
        }
        
        public static string r_PrcsPowerOff {
            get {
                return ResourceManager.GetString("r_PrcsPowerOff", resourceCulture);
            }
        }
        
        public static string r_Print {
            get {
                return ResourceManager.GetString("r_Print", resourceCulture);
            }
        }
        
        public static string r_PrtJobName {
            get {
                return ResourceManager.GetString("r_PrtJobName", resourceCulture);
            }
        }
        
        public static string r_RcvFax {
            get {
                return ResourceManager.GetString("r_RcvFax", resourceCulture);
            }
        }
        
        public static string r_ReportDeviceError {
            get {
                return ResourceManager.GetString("r_ReportDeviceError", resourceCulture);
            }
        }
        
        public static string r_ReportResPrcsDetail {
            get {
                return ResourceManager.GetString("r_ReportResPrcsDetail", resourceCulture);
            }
        }
        
        public static string r_ReportScanDest {
            get {
                return ResourceManager.GetString("r_ReportScanDest", resourceCulture);
            }
        }
        
        public static string r_ReportScanDestClass {
            get {
                return ResourceManager.GetString("r_ReportScanDestClass", resourceCulture);
            }
        }
        
        public static string r_ReportStop_Limit {
            get {
                return ResourceManager.GetString("r_ReportStop_Limit", resourceCulture);
            }
        }
        
        public static string r_ReportStop_PowerOff {
            get {
                return ResourceManager.GetString("r_ReportStop_PowerOff", resourceCulture);
            }
        }
        
        public static string r_ResPrcs {
            get {
                return ResourceManager.GetString("r_ResPrcs", resourceCulture);
            }
        }
        
        public static string r_SCN {
            get {
                return ResourceManager.GetString("r_SCN", resourceCulture);
            }
        }
        
        public static string r_SndFax {
            get {
                return ResourceManager.GetString("r_SndFax", resourceCulture);
            }
        }
        
        public static string r_StopBySys {
            get {
                return ResourceManager.GetString("r_StopBySys", resourceCulture);
            }
        }
        
        public static string r_Success {
            get {
                return ResourceManager.GetString("r_Success", resourceCulture);
            }
        }
        
        public static string r_UserID {
            get {
                return ResourceManager.GetString("r_UserID", resourceCulture);
            }
        }
        
        public static string RECV_FORWARDFAIL_BOX {
            get {
                return ResourceManager.GetString("RECV_FORWARDFAIL_BOX", resourceCulture);
            }
        }
        
        public static string RECV_FORWARDFAIL_PRINT {
            get {
                return ResourceManager.GetString("RECV_FORWARDFAIL_PRINT", resourceCulture);
            }
        }
        
        public static string RECV_FORWARDFAIL_REMOVABLE {
            get {
                return ResourceManager.GetString("RECV_FORWARDFAIL_REMOVABLE", resourceCulture);
            }
        }
        
        public static string RECV_INCOMING_ANSWER {
            get {
                return ResourceManager.GetString("RECV_INCOMING_ANSWER", resourceCulture);
            }
        }
        
        public static string RECV_INCOMING_AUTO {
            get {
                return ResourceManager.GetString("RECV_INCOMING_AUTO", resourceCulture);
            }
        }
        
        public static string RECV_INCOMING_FAX {
            get {
                return ResourceManager.GetString("RECV_INCOMING_FAX", resourceCulture);
            }
        }
        
        public static string RECV_INCOMING_TAM {
            get {
                return ResourceManager.GetString("RECV_INCOMING_TAM", resourceCulture);
            }
        }
        
        public static string RECV_INCOMING_TEL {
            get {
                return ResourceManager.GetString("RECV_INCOMING_TEL", resourceCulture);
            }
        }
        
        public static string RECV_MEMRECEPTION_OFF {
            get {
                return ResourceManager.GetString("RECV_MEMRECEPTION_OFF", resourceCulture);
            }
        }
        
        public static string RECV_MEMRECEPTION_ON {
            get {
                return ResourceManager.GetString("RECV_MEMRECEPTION_ON", resourceCulture);
            }
        }
        
        public static string RECV_MEMRECEPTION_TIME {
            get {
                return ResourceManager.GetString("RECV_MEMRECEPTION_TIME", resourceCulture);
            }
        }
        
        public static string RECV_OUTPUT_FOLDER {
            get {
                return ResourceManager.GetString("RECV_OUTPUT_FOLDER", resourceCulture);
            }
        }
        
        public static string RECV_OUTPUT_FORWARD {
            get {
                return ResourceManager.GetString("RECV_OUTPUT_FORWARD", resourceCulture);
            }
        }
        
        public static string RECV_OUTPUT_MAIL {
            get {
                return ResourceManager.GetString("RECV_OUTPUT_MAIL", resourceCulture);
            }
        }
        
        public static string RECV_OUTPUT_OFF {
            get {
                return ResourceManager.GetString("RECV_OUTPUT_OFF", resourceCulture);
            }
        }
        
        public static string RECV_OUTPUT_ON {
            get {
                return ResourceManager.GetString("RECV_OUTPUT_ON", resourceCulture);
            }
        }
        
        public static string RECV_OUTPUT_ONPRINT {
            get {
                return ResourceManager.GetString("RECV_OUTPUT_ONPRINT", resourceCulture);
            }
        }
        
        public static string RECV_OUTPUT_PRINT {
            get {
                return ResourceManager.GetString("RECV_OUTPUT_PRINT", resourceCulture);
            }
        }
    }
}
