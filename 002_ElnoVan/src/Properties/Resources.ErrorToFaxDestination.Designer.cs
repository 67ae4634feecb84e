namespace ElnoVan.Properties {
    
    
    public partial class Resources {
        
        public static string MIVOLIX_REMOTE_SERVICES_SEND_WEEK {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_SEND_WEEK", resourceCulture);
            }
        }
        
        public static string ERROR_AUTOCONTINUE {
            get {
                return ResourceManager.GetString("ERROR_AUTOCONTINUE", resourceCulture);
            }
        }
        
        public static string ERROR_LIFECOUNTWARNING {
            get {
                return ResourceManager.GetString("ERROR_LIFECOUNTWARNING", resourceCulture);
            }
        }
        
        public static string ERROR_REPRINTSETTING {
            get {
                return ResourceManager.GetString("ERROR_REPRINTSETTING", resourceCulture);
            }
        }
        
        public static string ERROR_SETTING_GRP {
            get {
                return ResourceManager.GetString("ERROR_SETTING_GRP", resourceCulture);
            }
        }
        
        public static string ERROR_SIZEIGNORE {
            get {
                return ResourceManager.GetString("ERROR_SIZEIGNORE", resourceCulture);
            }
        }
        
        public static string ERROR_TYPECONFIRM {
            get {
                return ResourceManager.GetString("ERROR_TYPECONFIRM", resourceCulture);
            }
        }
        
        public static string ERRORMSG_NO_CHARACTER {
            get {
                return ResourceManager.GetString("ERRORMSG_NO_CHARACTER", resourceCulture);
            }
        }
        
        public static string ESCP2_AUTOCR {
            get {
                return ResourceManager.GetString("ESCP2_AUTOCR", resourceCulture);
            }
        }
        
        public static string ESCP2_AUTOLF {
            get {
                return ResourceManager.GetString("ESCP2_AUTOLF", resourceCulture);
            }
        }
        
        public static string ESCP2_BITIMAGE {
            get {
                return ResourceManager.GetString("ESCP2_BITIMAGE", resourceCulture);
            }
        }
        
        public static string ESCP2_BITIMAGE_BARCODE {
            get {
                return ResourceManager.GetString("ESCP2_BITIMAGE_BARCODE", resourceCulture);
            }
        }
        
        public static string ESCP2_BITIMAGE_DARK {
            get {
                return ResourceManager.GetString("ESCP2_BITIMAGE_DARK", resourceCulture);
            }
        }
        
        public static string ESCP2_BITIMAGE_LIGHT {
            get {
                return ResourceManager.GetString("ESCP2_BITIMAGE_LIGHT", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_1 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_1", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_10 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_10", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_11 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_11", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_12 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_12", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_13 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_13", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_14 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_14", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_15 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_15", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_16 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_16", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_17 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_17", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_18 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_18", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_19 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_19", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_2 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_2", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_20 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_20", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_21 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_21", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_22 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_22", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_23 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_23", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_24 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_24", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_25 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_25", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_26 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_26", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_27 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_27", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_28 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_28", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_29 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_29", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_3 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_3", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_30 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_30", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_31 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_31", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_32 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_32", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_33 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_33", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_34 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_34", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_35 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_35", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_36 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_36", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_37 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_37", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_38 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_38", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_39 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_39", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_4 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_4", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_5 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_5", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_6 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_6", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_7 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_7", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_8 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_8", resourceCulture);
            }
        }
        
        public static string ESCP2_CGTABLE_9 {
            get {
                return ResourceManager.GetString("ESCP2_CGTABLE_9", resourceCulture);
            }
        }
        
        public static string ESCP2_CONDENSED {
            get {
                return ResourceManager.GetString("ESCP2_CONDENSED", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_DE {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_DE", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_DK {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_DK", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_DK2 {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_DK2", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_ES1 {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_ES1", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_ES2 {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_ES2", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_FR {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_FR", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_IT {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_IT", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_JA {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_JA", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_KO {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_KO", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_LATINUS {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_LATINUS", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_LEGAL {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_LEGAL", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_NO {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_NO", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_SE {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_SE", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_UK {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_UK", resourceCulture);
            }
        }
        
        public static string ESCP2_COUNTRY_US {
            get {
                return ResourceManager.GetString("ESCP2_COUNTRY_US", resourceCulture);
            }
        }
        
        public static string ESCP2_FONT {
            get {
                return ResourceManager.GetString("ESCP2_FONT", resourceCulture);
            }
        }
        
        public static string ESCP2_FONT_1 {
            get {
                return ResourceManager.GetString("ESCP2_FONT_1", resourceCulture);
            }
        }
        
        public static string ESCP2_FONT_10 {
            get {
                return ResourceManager.GetString("ESCP2_FONT_10", resourceCulture);
            }
        }
        
        public static string ESCP2_FONT_2 {
            get {
                return ResourceManager.GetString("ESCP2_FONT_2", resourceCulture);
            }
        }
        
        public static string ESCP2_FONT_3 {
            get {
                return ResourceManager.GetString("ESCP2_FONT_3", resourceCulture);
            }
        }
        
        public static string ESCP2_FONT_4 {
            get {
                return ResourceManager.GetString("ESCP2_FONT_4", resourceCulture);
            }
        }
        
        public static string ESCP2_FONT_5 {
            get {
                return ResourceManager.GetString("ESCP2_FONT_5", resourceCulture);
            }
        }
        
        public static string ESCP2_FONT_6 {
            get {
                return ResourceManager.GetString("ESCP2_FONT_6", resourceCulture);
            }
        }
        
        public static string ESCP2_FONT_7 {
            get {
                return ResourceManager.GetString("ESCP2_FONT_7", resourceCulture);
            }
        }
        
        public static string ESCP2_FONT_8 {
            get {
                return ResourceManager.GetString("ESCP2_FONT_8", resourceCulture);
            }
        }
        
        public static string ESCP2_FONT_9 {
            get {
                return ResourceManager.GetString("ESCP2_FONT_9", resourceCulture);
            }
        }
        
        public static string ESCP2_PITCH {
            get {
                return ResourceManager.GetString("ESCP2_PITCH", resourceCulture);
            }
        }
        
        public static string ESCP2_PITCH_10CPI {
            get {
                return ResourceManager.GetString("ESCP2_PITCH_10CPI", resourceCulture);
            }
        }
        
        public static string ESCP2_PITCH_12CPI {
            get {
                return ResourceManager.GetString("ESCP2_PITCH_12CPI", resourceCulture);
            }
        }
        
        public static string ESCP2_PITCH_15CPI {
            get {
                return ResourceManager.GetString("ESCP2_PITCH_15CPI", resourceCulture);
            }
        }
        
        public static string ESCP2_PITCH_PROP {
            get {
                return ResourceManager.GetString("ESCP2_PITCH_PROP", resourceCulture);
            }
        }
        
        public static string ESCP2_SETTING_GRP {
            get {
                return ResourceManager.GetString("ESCP2_SETTING_GRP", resourceCulture);
            }
        }
        
        public static string ESCP2_TEXT {
            get {
                return ResourceManager.GetString("ESCP2_TEXT", resourceCulture);
            }
        }
        
        public static string ESCP2_TOPMARGIN {
            get {
                return ResourceManager.GetString("ESCP2_TOPMARGIN", resourceCulture);
            }
        }
        
        public static string ESCP2_ZEROCHAR {
            get {
                return ResourceManager.GetString("ESCP2_ZEROCHAR", resourceCulture);
            }
        }
        
        public static string ESCPAGE_AUTOCR {
            get {
                return ResourceManager.GetString("ESCPAGE_AUTOCR", resourceCulture);
            }
        }
        
        public static string ESCPAGE_AUTOFF {
            get {
                return ResourceManager.GetString("ESCPAGE_AUTOFF", resourceCulture);
            }
        }
        
        public static string ESCPAGE_CR {
            get {
                return ResourceManager.GetString("ESCPAGE_CR", resourceCulture);
            }
        }
        
        public static string ESCPAGE_ERRORCODE {
            get {
                return ResourceManager.GetString("ESCPAGE_ERRORCODE", resourceCulture);
            }
        }
        
        public static string ESCPAGE_FF {
            get {
                return ResourceManager.GetString("ESCPAGE_FF", resourceCulture);
            }
        }
        
        public static string ESCPAGE_FONTTYPE {
            get {
                return ResourceManager.GetString("ESCPAGE_FONTTYPE", resourceCulture);
            }
        }
        
        public static string ESCPAGE_FONTTYPE_ALL {
            get {
                return ResourceManager.GetString("ESCPAGE_FONTTYPE_ALL", resourceCulture);
            }
        }
        
        public static string ESCPAGE_FONTTYPE_AUTO {
            get {
                return ResourceManager.GetString("ESCPAGE_FONTTYPE_AUTO", resourceCulture);
            }
        }
        
        public static string ESCPAGE_FONTTYPE_HALF {
            get {
                return ResourceManager.GetString("ESCPAGE_FONTTYPE_HALF", resourceCulture);
            }
        }
        
        public static string ESCPAGE_FORMEXEC {
            get {
                return ResourceManager.GetString("ESCPAGE_FORMEXEC", resourceCulture);
            }
        }
        
        public static string ESCPAGE_FORMNUMBER {
            get {
                return ResourceManager.GetString("ESCPAGE_FORMNUMBER", resourceCulture);
            }
        }
        
        public static string ESCPAGE_LF {
            get {
                return ResourceManager.GetString("ESCPAGE_LF", resourceCulture);
            }
        }
        
        public static string ESCPAGE_SETTING_GRP {
            get {
                return ResourceManager.GetString("ESCPAGE_SETTING_GRP", resourceCulture);
            }
        }
        
        public static string ESCPS_CHARCODE {
            get {
                return ResourceManager.GetString("ESCPS_CHARCODE", resourceCulture);
            }
        }
        
        public static string ESCPS_CHARCODE_GRAPH {
            get {
                return ResourceManager.GetString("ESCPS_CHARCODE_GRAPH", resourceCulture);
            }
        }
        
        public static string ESCPS_CHARCODE_KANA {
            get {
                return ResourceManager.GetString("ESCPS_CHARCODE_KANA", resourceCulture);
            }
        }
        
        public static string ESCPS_CONTINUOUSPAPER {
            get {
                return ResourceManager.GetString("ESCPS_CONTINUOUSPAPER", resourceCulture);
            }
        }
        
        public static string ESCPS_CONTINUOUSPAPER_F10A4 {
            get {
                return ResourceManager.GetString("ESCPS_CONTINUOUSPAPER_F10A4", resourceCulture);
            }
        }
        
        public static string ESCPS_CONTINUOUSPAPER_F15A4 {
            get {
                return ResourceManager.GetString("ESCPS_CONTINUOUSPAPER_F15A4", resourceCulture);
            }
        }
        
        public static string ESCPS_CONTINUOUSPAPER_F15B4 {
            get {
                return ResourceManager.GetString("ESCPS_CONTINUOUSPAPER_F15B4", resourceCulture);
            }
        }
        
        public static string ESCPS_CONTINUOUSPAPER_OFF {
            get {
                return ResourceManager.GetString("ESCPS_CONTINUOUSPAPER_OFF", resourceCulture);
            }
        }
        
        public static string ESCPS_COUNTRY {
            get {
                return ResourceManager.GetString("ESCPS_COUNTRY", resourceCulture);
            }
        }
        
        public static string ESCPS_COUNTRY_DE {
            get {
                return ResourceManager.GetString("ESCPS_COUNTRY_DE", resourceCulture);
            }
        }
        
        public static string ESCPS_COUNTRY_JA {
            get {
                return ResourceManager.GetString("ESCPS_COUNTRY_JA", resourceCulture);
            }
        }
        
        public static string ESCPS_COUNTRY_SE {
            get {
                return ResourceManager.GetString("ESCPS_COUNTRY_SE", resourceCulture);
            }
        }
        
        public static string ESCPS_COUNTRY_UK {
            get {
                return ResourceManager.GetString("ESCPS_COUNTRY_UK", resourceCulture);
            }
        }
        
        public static string ESCPS_COUNTRY_US {
            get {
                return ResourceManager.GetString("ESCPS_COUNTRY_US", resourceCulture);
            }
        }
        
        public static string ESCPS_FEEDPOSITION {
            get {
                return ResourceManager.GetString("ESCPS_FEEDPOSITION", resourceCulture);
            }
        }
        
        public static string ESCPS_FEEDPOSITION_220 {
            get {
                return ResourceManager.GetString("ESCPS_FEEDPOSITION_220", resourceCulture);
            }
        }
        
        public static string ESCPS_FEEDPOSITION_85 {
            get {
                return ResourceManager.GetString("ESCPS_FEEDPOSITION_85", resourceCulture);
            }
        }
        
        public static string ESCPS_KANJISTYLE {
            get {
                return ResourceManager.GetString("ESCPS_KANJISTYLE", resourceCulture);
            }
        }
        
        public static string ESCPS_KANJISTYLE_GOTHIC {
            get {
                return ResourceManager.GetString("ESCPS_KANJISTYLE_GOTHIC", resourceCulture);
            }
        }
        
        public static string ESCPS_KANJISTYLE_MINCHO {
            get {
                return ResourceManager.GetString("ESCPS_KANJISTYLE_MINCHO", resourceCulture);
            }
        }
        
        public static string ESCPS_PAPERPOSITION {
            get {
                return ResourceManager.GetString("ESCPS_PAPERPOSITION", resourceCulture);
            }
        }
        
        public static string ESCPS_PAPERPOSITION_CENTER {
            get {
                return ResourceManager.GetString("ESCPS_PAPERPOSITION_CENTER", resourceCulture);
            }
        }
        
        public static string ESCPS_PAPERPOSITION_CENTER5 {
            get {
                return ResourceManager.GetString("ESCPS_PAPERPOSITION_CENTER5", resourceCulture);
            }
        }
        
        public static string ESCPS_PAPERPOSITION_CENTERM5 {
            get {
                return ResourceManager.GetString("ESCPS_PAPERPOSITION_CENTERM5", resourceCulture);
            }
        }
        
        public static string ESCPS_PAPERPOSITION_LEFT {
            get {
                return ResourceManager.GetString("ESCPS_PAPERPOSITION_LEFT", resourceCulture);
            }
        }
        
        public static string ESCPS_RIGHTMARGIN {
            get {
                return ResourceManager.GetString("ESCPS_RIGHTMARGIN", resourceCulture);
            }
        }
        
        public static string ESCPS_RIGHTMARGIN_136 {
            get {
                return ResourceManager.GetString("ESCPS_RIGHTMARGIN_136", resourceCulture);
            }
        }
        
        public static string ESCPS_RIGHTMARGIN_WIDTH {
            get {
                return ResourceManager.GetString("ESCPS_RIGHTMARGIN_WIDTH", resourceCulture);
            }
        }
        
        public static string ESCPS_SETTING_GRP {
            get {
                return ResourceManager.GetString("ESCPS_SETTING_GRP", resourceCulture);
            }
        }
        
        public static string ESCPS_ZEROCHAR {
            get {
                return ResourceManager.GetString("ESCPS_ZEROCHAR", resourceCulture);
            }
        }
        
        public static string EXPORT_COMPLETE {
            get {
                return ResourceManager.GetString("EXPORT_COMPLETE", resourceCulture);
            }
        }
        
        public static string EXPORT_FAILED {
            get {
                return ResourceManager.GetString("EXPORT_FAILED", resourceCulture);
            }
        }
        
        public static string FAX_ACTING_DIVIDE {
            get {
                return ResourceManager.GetString("FAX_ACTING_DIVIDE", resourceCulture);
            }
        }
        
        public static string FAX_ACTING_REDUCE {
            get {
                return ResourceManager.GetString("FAX_ACTING_REDUCE", resourceCulture);
            }
        }
        
        public static string FAX_ADFDOCSIZE_SELECT {
            get {
                return ResourceManager.GetString("FAX_ADFDOCSIZE_SELECT", resourceCulture);
            }
        }
        
        public static string FAX_AUTO_BACKUP_ENABLE {
            get {
                return ResourceManager.GetString("FAX_AUTO_BACKUP_ENABLE", resourceCulture);
            }
        }
        
        public static string FAX_AUTOERASE {
            get {
                return ResourceManager.GetString("FAX_AUTOERASE", resourceCulture);
            }
        }
        
        public static string FAX_AUTOERASE_DOCSTATE {
            get {
                return ResourceManager.GetString("FAX_AUTOERASE_DOCSTATE", resourceCulture);
            }
        }
        
        public static string FAX_AUTOERASE_DURATION {
            get {
                return ResourceManager.GetString("FAX_AUTOERASE_DURATION", resourceCulture);
            }
        }
        
        public static string FAX_AUTOERASE_DURATION_TIME {
            get {
                return ResourceManager.GetString("FAX_AUTOERASE_DURATION_TIME", resourceCulture);
            }
        }
        
        public static string FAX_AUTOERASE_ENABLE {
            get {
                return ResourceManager.GetString("FAX_AUTOERASE_ENABLE", resourceCulture);
            }
        }
        
        public static string FAX_BACKREMOVAL_AUTO {
            get {
                return ResourceManager.GetString("FAX_BACKREMOVAL_AUTO", resourceCulture);
            }
        }
        
        public static string FAX_BACKREMOVAL_MANUAL {
            get {
                return ResourceManager.GetString("FAX_BACKREMOVAL_MANUAL", resourceCulture);
            }
        }
        
        public static string FAX_BINDING_LONG {
            get {
                return ResourceManager.GetString("FAX_BINDING_LONG", resourceCulture);
            }
        }
        
        public static string FAX_BINDING_SHORT {
            get {
                return ResourceManager.GetString("FAX_BINDING_SHORT", resourceCulture);
            }
        }
        
        public static string FAX_BOX_PW {
            get {
                return ResourceManager.GetString("FAX_BOX_PW", resourceCulture);
            }
        }
        
        public static string FAX_BROADCAST_RESTRICTION {
            get {
                return ResourceManager.GetString("FAX_BROADCAST_RESTRICTION", resourceCulture);
            }
        }
        
        public static string FAX_CHANGE {
            get {
                return ResourceManager.GetString("FAX_CHANGE", resourceCulture);
            }
        }
        
        public static string FAX_COLORMODE_COLOR {
            get {
                return ResourceManager.GetString("FAX_COLORMODE_COLOR", resourceCulture);
            }
        }
        
        public static string FAX_COLORMODE_MONO {
            get {
                return ResourceManager.GetString("FAX_COLORMODE_MONO", resourceCulture);
            }
        }
        
        public static string FAX_COMMON {
            get {
                return ResourceManager.GetString("FAX_COMMON", resourceCulture);
            }
        }
        
        public static string FAX_COMMON_FAXTOCLOUD_CONTACT {
            get {
                return ResourceManager.GetString("FAX_COMMON_FAXTOCLOUD_CONTACT", resourceCulture);
            }
        }
        
        public static string FAX_CONDITION_NOOUTPUT {
            get {
                return ResourceManager.GetString("FAX_CONDITION_NOOUTPUT", resourceCulture);
            }
        }
        
        public static string FAX_CONDITIONAL_LINEMATCH {
            get {
                return ResourceManager.GetString("FAX_CONDITIONAL_LINEMATCH", resourceCulture);
            }
        }
        
        public static string FAX_CONDITIONAL_SAVE {
            get {
                return ResourceManager.GetString("FAX_CONDITIONAL_SAVE", resourceCulture);
            }
        }
        
        public static string FAX_CONDITIONAL_STATUS {
            get {
                return ResourceManager.GetString("FAX_CONDITIONAL_STATUS", resourceCulture);
            }
        }
        
        public static string FAX_CONFIRM_RECVBOXFULL {
            get {
                return ResourceManager.GetString("FAX_CONFIRM_RECVBOXFULL", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT {
            get {
                return ResourceManager.GetString("FAX_DEFAULT", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_ADFCONTINUOUSSCAN {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_ADFCONTINUOUSSCAN", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_ADFDUPLEX {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_ADFDUPLEX", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_BACKGROUNDREMOVAL {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_BACKGROUNDREMOVAL", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_COLORMODE {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_COLORMODE", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_DENSITY {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_DENSITY", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_DIRECTSEND {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_DIRECTSEND", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_DOCAUTOBACKUP {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_DOCAUTOBACKUP", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_DOCAUTOBACKUP_DESTINATION {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_DOCAUTOBACKUP_DESTINATION", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_ENDNOTICE {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_ENDNOTICE", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_GLASSDOCSIZE {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_GLASSDOCSIZE", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_HEADERATTACH {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_HEADERATTACH", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_HEADERFORMAT {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_HEADERFORMAT", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_MANUSCRIPTTYPE {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_MANUSCRIPTTYPE", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_RESOLUTION {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_RESOLUTION", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_SETTING {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_SETTING", resourceCulture);
            }
        }
        
        public static string FAX_DEFAULT_SHARPNESS {
            get {
                return ResourceManager.GetString("FAX_DEFAULT_SHARPNESS", resourceCulture);
            }
        }
        
        public static string FAX_DELETE {
            get {
                return ResourceManager.GetString("FAX_DELETE", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION {
            get {
                return ResourceManager.GetString("FAX_DESTINATION", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_CLEAR {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_CLEAR", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_FAX {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_FAX", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_FAXGRP {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_FAXGRP", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_FOLDER {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_FOLDER", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_MAIL {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_MAIL", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_MAILGRP {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_MAILGRP", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_NOADDR {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_NOADDR", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_NUM {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_NUM", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_RELEASE {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_RELEASE", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_SEARCH {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_SEARCH", resourceCulture);
            }
        }
    }
}
