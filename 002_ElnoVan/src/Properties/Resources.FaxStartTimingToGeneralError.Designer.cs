namespace ElnoVan.Properties {
    public partial class Resources {
        
        public static string FAX_STARTTIMING_ALLRECEIVED {
            get {
                return ResourceManager.GetString("FAX_STARTTIMING_ALLRECEIVED", resourceCulture);
            }
        }
        
        public static string FAX_STARTTIMING_FIRSTRECEIVED {
            get {
                return ResourceManager.GetString("FAX_STARTTIMING_FIRSTRECEIVED", resourceCulture);
            }
        }
        
        public static string FAX_TRANSMISSION_BYLINE {
            get {
                return ResourceManager.GetString("FAX_TRANSMISSION_BYLINE", resourceCulture);
            }
        }
        
        public static string FAX_UNCONDITIONAL_SAVE {
            get {
                return ResourceManager.GetString("FAX_UNCONDITIONAL_SAVE", resourceCulture);
            }
        }
        
        public static string FAX_WAIT_TIMER {
            get {
                return ResourceManager.GetString("FAX_WAIT_TIMER", resourceCulture);
            }
        }
        
        public static string FAX_WAIT_TIMER_TIME {
            get {
                return ResourceManager.GetString("FAX_WAIT_TIMER_TIME", resourceCulture);
            }
        }
        
        public static string FILE_OPERATION_BY_POSTSCRIPT_PCL_PJL_EJL {
            get {
                return ResourceManager.GetString("FILE_OPERATION_BY_POSTSCRIPT_PCL_PJL_EJL", resourceCulture);
            }
        }
        
        public static string FLOWPATHCOUNTVALUE {
            get {
                return ResourceManager.GetString("FLOWPATHCOUNTVALUE", resourceCulture);
            }
        }
        
        public static string FOLLOW_FAX_SETTINGS {
            get {
                return ResourceManager.GetString("FOLLOW_FAX_SETTINGS", resourceCulture);
            }
        }
        
        public static string FORMAT_PDF {
            get {
                return ResourceManager.GetString("FORMAT_PDF", resourceCulture);
            }
        }
        
        public static string FORMAT_TIFF {
            get {
                return ResourceManager.GetString("FORMAT_TIFF", resourceCulture);
            }
        }
        
        public static string FX_AUTOCR {
            get {
                return ResourceManager.GetString("FX_AUTOCR", resourceCulture);
            }
        }
        
        public static string FX_AUTOLF {
            get {
                return ResourceManager.GetString("FX_AUTOLF", resourceCulture);
            }
        }
        
        public static string FX_BITIMAGE {
            get {
                return ResourceManager.GetString("FX_BITIMAGE", resourceCulture);
            }
        }
        
        public static string FX_BITIMAGE_BARCODE {
            get {
                return ResourceManager.GetString("FX_BITIMAGE_BARCODE", resourceCulture);
            }
        }
        
        public static string FX_BITIMAGE_DARK {
            get {
                return ResourceManager.GetString("FX_BITIMAGE_DARK", resourceCulture);
            }
        }
        
        public static string FX_BITIMAGE_LIGHT {
            get {
                return ResourceManager.GetString("FX_BITIMAGE_LIGHT", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE {
            get {
                return ResourceManager.GetString("FX_CGTABLE", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_1 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_1", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_10 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_10", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_13 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_13", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_2 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_2", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_29 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_29", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_3 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_3", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_30 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_30", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_31 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_31", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_32 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_32", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_4 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_4", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_5 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_5", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_6 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_6", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_7 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_7", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_8 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_8", resourceCulture);
            }
        }
        
        public static string FX_CGTABLE_9 {
            get {
                return ResourceManager.GetString("FX_CGTABLE_9", resourceCulture);
            }
        }
        
        public static string FX_CONDENSED {
            get {
                return ResourceManager.GetString("FX_CONDENSED", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY {
            get {
                return ResourceManager.GetString("FX_COUNTRY", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY_DE {
            get {
                return ResourceManager.GetString("FX_COUNTRY_DE", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY_DK {
            get {
                return ResourceManager.GetString("FX_COUNTRY_DK", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY_DK2 {
            get {
                return ResourceManager.GetString("FX_COUNTRY_DK2", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY_ES1 {
            get {
                return ResourceManager.GetString("FX_COUNTRY_ES1", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY_ES2 {
            get {
                return ResourceManager.GetString("FX_COUNTRY_ES2", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY_FR {
            get {
                return ResourceManager.GetString("FX_COUNTRY_FR", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY_IT {
            get {
                return ResourceManager.GetString("FX_COUNTRY_IT", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY_JA {
            get {
                return ResourceManager.GetString("FX_COUNTRY_JA", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY_LATINUS {
            get {
                return ResourceManager.GetString("FX_COUNTRY_LATINUS", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY_NO {
            get {
                return ResourceManager.GetString("FX_COUNTRY_NO", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY_SE {
            get {
                return ResourceManager.GetString("FX_COUNTRY_SE", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY_UK {
            get {
                return ResourceManager.GetString("FX_COUNTRY_UK", resourceCulture);
            }
        }
        
        public static string FX_COUNTRY_US {
            get {
                return ResourceManager.GetString("FX_COUNTRY_US", resourceCulture);
            }
        }
        
        public static string FX_FONT {
            get {
                return ResourceManager.GetString("FX_FONT", resourceCulture);
            }
        }
        
        public static string FX_FONT_1 {
            get {
                return ResourceManager.GetString("FX_FONT_1", resourceCulture);
            }
        }
        
        public static string FX_FONT_10 {
            get {
                return ResourceManager.GetString("FX_FONT_10", resourceCulture);
            }
        }
        
        public static string FX_FONT_2 {
            get {
                return ResourceManager.GetString("FX_FONT_2", resourceCulture);
            }
        }
        
        public static string FX_FONT_5 {
            get {
                return ResourceManager.GetString("FX_FONT_5", resourceCulture);
            }
        }
        
        public static string FX_FONT_6 {
            get {
                return ResourceManager.GetString("FX_FONT_6", resourceCulture);
            }
        }
        
        public static string FX_FONT_7 {
            get {
                return ResourceManager.GetString("FX_FONT_7", resourceCulture);
            }
        }
        
        public static string FX_FONT_8 {
            get {
                return ResourceManager.GetString("FX_FONT_8", resourceCulture);
            }
        }
        
        public static string FX_FONT_9 {
            get {
                return ResourceManager.GetString("FX_FONT_9", resourceCulture);
            }
        }
        
        public static string FX_PITCH {
            get {
                return ResourceManager.GetString("FX_PITCH", resourceCulture);
            }
        }
        
        public static string FX_PITCH_10CPI {
            get {
                return ResourceManager.GetString("FX_PITCH_10CPI", resourceCulture);
            }
        }
        
        public static string FX_PITCH_12CPI {
            get {
                return ResourceManager.GetString("FX_PITCH_12CPI", resourceCulture);
            }
        }
        
        public static string FX_PITCH_15CPI {
            get {
                return ResourceManager.GetString("FX_PITCH_15CPI", resourceCulture);
            }
        }
        
        public static string FX_PITCH_PROP {
            get {
                return ResourceManager.GetString("FX_PITCH_PROP", resourceCulture);
            }
        }
        
        public static string FX_SETTING_GRP {
            get {
                return ResourceManager.GetString("FX_SETTING_GRP", resourceCulture);
            }
        }
        
        public static string FX_TEXT {
            get {
                return ResourceManager.GetString("FX_TEXT", resourceCulture);
            }
        }
        
        public static string FX_TOPMARGIN {
            get {
                return ResourceManager.GetString("FX_TOPMARGIN", resourceCulture);
            }
        }
        
        public static string FX_ZEROCHAR {
            get {
                return ResourceManager.GetString("FX_ZEROCHAR", resourceCulture);
            }
        }
        
        public static string GENERAL_ADD {
            get {
                return ResourceManager.GetString("GENERAL_ADD", resourceCulture);
            }
        }
        
        public static string GENERAL_APPLY {
            get {
                return ResourceManager.GetString("GENERAL_APPLY", resourceCulture);
            }
        }
        
        public static string GENERAL_ASTERISK {
            get {
                return ResourceManager.GetString("GENERAL_ASTERISK", resourceCulture);
            }
        }
        
        public static string GENERAL_AUTO {
            get {
                return ResourceManager.GetString("GENERAL_AUTO", resourceCulture);
            }
        }
        
        public static string GENERAL_BRAWSE {
            get {
                return ResourceManager.GetString("GENERAL_BRAWSE", resourceCulture);
            }
        }
        
        public static string GENERAL_CANCEL {
            get {
                return ResourceManager.GetString("GENERAL_CANCEL", resourceCulture);
            }
        }
        
        public static string GENERAL_CANCELING {
            get {
                return ResourceManager.GetString("GENERAL_CANCELING", resourceCulture);
            }
        }
        
        public static string GENERAL_CHANGE {
            get {
                return ResourceManager.GetString("GENERAL_CHANGE", resourceCulture);
            }
        }
        
        public static string GENERAL_COLLECTIVE {
            get {
                return ResourceManager.GetString("GENERAL_COLLECTIVE", resourceCulture);
            }
        }
        
        public static string GENERAL_COLON {
            get {
                return ResourceManager.GetString("GENERAL_COLON", resourceCulture);
            }
        }
        
        public static string GENERAL_COPY {
            get {
                return ResourceManager.GetString("GENERAL_COPY", resourceCulture);
            }
        }
        
        public static string GENERAL_CUT {
            get {
                return ResourceManager.GetString("GENERAL_CUT", resourceCulture);
            }
        }
        
        public static string GENERAL_DAY {
            get {
                return ResourceManager.GetString("GENERAL_DAY", resourceCulture);
            }
        }
        
        public static string GENERAL_DAY_FRIDAY {
            get {
                return ResourceManager.GetString("GENERAL_DAY_FRIDAY", resourceCulture);
            }
        }
        
        public static string GENERAL_DAY_MONDAY {
            get {
                return ResourceManager.GetString("GENERAL_DAY_MONDAY", resourceCulture);
            }
        }
        
        public static string GENERAL_DAY_SATURDAY {
            get {
                return ResourceManager.GetString("GENERAL_DAY_SATURDAY", resourceCulture);
            }
        }
        
        public static string GENERAL_DAY_SUNDAY {
            get {
                return ResourceManager.GetString("GENERAL_DAY_SUNDAY", resourceCulture);
            }
        }
        
        public static string GENERAL_DAY_THURSDAY {
            get {
                return ResourceManager.GetString("GENERAL_DAY_THURSDAY", resourceCulture);
            }
        }
        
        public static string GENERAL_DAY_TUESDAY {
            get {
                return ResourceManager.GetString("GENERAL_DAY_TUESDAY", resourceCulture);
            }
        }
        
        public static string GENERAL_DAY_WEDNESDAY {
            get {
                return ResourceManager.GetString("GENERAL_DAY_WEDNESDAY", resourceCulture);
            }
        }
        
        public static string GENERAL_DBSLASH {
            get {
                return ResourceManager.GetString("GENERAL_DBSLASH", resourceCulture);
            }
        }
        
        public static string GENERAL_DEFAULT {
            get {
                return ResourceManager.GetString("GENERAL_DEFAULT", resourceCulture);
            }
        }
        
        public static string GENERAL_DEFAULT_VALUE {
            get {
                return ResourceManager.GetString("GENERAL_DEFAULT_VALUE", resourceCulture);
            }
        }
        
        public static string GENERAL_DELETE {
            get {
                return ResourceManager.GetString("GENERAL_DELETE", resourceCulture);
            }
        }
        
        public static string GENERAL_DISABLE {
            get {
                return ResourceManager.GetString("GENERAL_DISABLE", resourceCulture);
            }
        }
        
        public static string GENERAL_DISPLAY {
            get {
                return ResourceManager.GetString("GENERAL_DISPLAY", resourceCulture);
            }
        }
        
        public static string GENERAL_DO {
            get {
                return ResourceManager.GetString("GENERAL_DO", resourceCulture);
            }
        }
        
        public static string GENERAL_DOT {
            get {
                return ResourceManager.GetString("GENERAL_DOT", resourceCulture);
            }
        }
        
        public static string GENERAL_DOT1 {
            get {
                return ResourceManager.GetString("GENERAL_DOT1", resourceCulture);
            }
        }
        
        public static string GENERAL_DOWN {
            get {
                return ResourceManager.GetString("GENERAL_DOWN", resourceCulture);
            }
        }
        
        public static string GENERAL_DSLASH {
            get {
                return ResourceManager.GetString("GENERAL_DSLASH", resourceCulture);
            }
        }
        
        public static string GENERAL_EDIT {
            get {
                return ResourceManager.GetString("GENERAL_EDIT", resourceCulture);
            }
        }
        
        public static string GENERAL_ENABLE {
            get {
                return ResourceManager.GetString("GENERAL_ENABLE", resourceCulture);
            }
        }
        
        public static string GENERAL_ENCPASSWORD_ERROR {
            get {
                return ResourceManager.GetString("GENERAL_ENCPASSWORD_ERROR", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_AGENTACCESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_AGENTACCESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_DUPLICATE_TEMPLATE {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_DUPLICATE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_EXPORT_FAIL_AUTHPASS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_EXPORT_FAIL_AUTHPASS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_INCOMPLETE {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_INCOMPLETE", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_INCOMPLETE_TARGET {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_INCOMPLETE_TARGET", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_INVALID_DECIMAL {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_INVALID_DECIMAL", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_INVALID_DECIMAL_BASE {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_INVALID_DECIMAL_BASE", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_INVALID_FILE {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_INVALID_FILE", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_INVALID_INTEGER {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_INVALID_INTEGER", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_INVALID_INTEGER_BASE {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_INVALID_INTEGER_BASE", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_INVALID_INTEGER_MORE4_LESS8 {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_INVALID_INTEGER_MORE4_LESS8", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_INVALID_IPADDR {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_INVALID_IPADDR", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_INVALID_LONG_6DIGITS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_INVALID_LONG_6DIGITS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_INVALID_STRING {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_INVALID_STRING", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_INVALID_VALUE {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_INVALID_VALUE", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_ITEM_INPUT_WS_BASE {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_ITEM_INPUT_WS_BASE", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_10LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_10LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_116LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_116LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_128LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_128LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_15LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_15LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_160LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_160LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_1MORE {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_1MORE", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_1MORE_127LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_1MORE_127LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_1MORE_14LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_1MORE_14LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_1MORE_15LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_1MORE_15LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_1MORE_253LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_1MORE_253LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_1MORE_254LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_1MORE_254LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_1MORE_255LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_1MORE_255LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_1MORE_256LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_1MORE_256LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_1MORE_30LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_1MORE_30LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_1MORE_64LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_1MORE_64LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_1MORE_7LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_1MORE_7LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_1MORE_83LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_1MORE_83LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_1MORE_8LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_1MORE_8LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_200LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_200LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_20LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_20LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_22LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_22LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_253LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_253LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_255LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_255LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_256LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_256LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_2MORE_12LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_2MORE_12LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_30LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_30LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_32LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_32LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_4096LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_4096LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_40LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_40LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_50LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_50LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_70LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_70LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_8MORE {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_8MORE", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_8MORE_32LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_8MORE_32LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_8MORE_63LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_8MORE_63LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_8MORE_MAXLENGTH {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_8MORE_MAXLENGTH", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_BASE {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_BASE", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_NOT0 {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_NOT0", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_NOT0_BASE {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_NOT0_BASE", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_NOT0_TARGET {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_NOT0_TARGET", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_LENGTH_TARGET {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_LENGTH_TARGET", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_MAXLENGTH {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_MAXLENGTH", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_MINVALUE_MORE_MAXVALUE_LESS_001 {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_MINVALUE_MORE_MAXVALUE_LESS_001", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_MINVALUE_MORE_MAXVALUE_LESS_01 {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_MINVALUE_MORE_MAXVALUE_LESS_01", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_NOSET {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_NOSET", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_NOUSE_TEMPLATE {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_NOUSE_TEMPLATE", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_SAMENAME {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_SAMENAME", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_SIZE {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_SIZE", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_TEMPLATENAME_INPUT_WS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_TEMPLATENAME_INPUT_WS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_0MORE_367LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_0MORE_367LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_0MORE_40LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_0MORE_40LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_0MORE_720LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_0MORE_720LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_0MORE_999999LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_0MORE_999999LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_0MORE_99LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_0MORE_99LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_1024MORE_65534LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_1024MORE_65534LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_1MORE_100LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_1MORE_100LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_1MORE_255LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_1MORE_255LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_1MORE_4096LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_1MORE_4096LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_1MORE_48LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_1MORE_48LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_1MORE_50LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_1MORE_50LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_1MORE_65535LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_1MORE_65535LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_2_00MORE_15_50LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_2_00MORE_15_50LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_2_00MORE_36_00LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_2_00MORE_36_00LESS", resourceCulture);
            }
        }
        
        public static string GENERAL_ERROR_VALUE_2_00MORE_8_50LESS {
            get {
                return ResourceManager.GetString("GENERAL_ERROR_VALUE_2_00MORE_8_50LESS", resourceCulture);
            }
        }
    }
}
