namespace ElnoVan.Properties {
    public partial class Resources {

        public static string LABEL_BASIC_GAP_LOWGAPWARNING {
            get {
                return ResourceManager.GetString("LABEL_BASIC_GAP_LOWGAPWARNING", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_GAPBETWLABELS {
            get {
                return ResourceManager.GetString("LABEL_BASIC_GAPBETWLABELS", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_HEADCAPINTERVALTIME {
            get {
                return ResourceManager.GetString("LABEL_BASIC_HEADCAPINTERVALTIME", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_HEADMAINT_COLORFUL {
            get {
                return ResourceManager.GetString("LABEL_BASIC_HEADMAINT_COLORFUL", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_HEADMAINT_SPEED {
            get {
                return ResourceManager.GetString("LABEL_BASIC_HEADMAINT_SPEED", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_HEADMAINTENANCE {
            get {
                return ResourceManager.GetString("LABEL_BASIC_HEADMAINTENANCE", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_HOLDPRESSURE {
            get {
                return ResourceManager.GetString("LABEL_BASIC_HOLDPRESSURE", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_HOLDPRESSURE_AUTO {
            get {
                return ResourceManager.GetString("LABEL_BASIC_HOLDPRESSURE_AUTO", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_HOLDPRESSURE_MANUAL {
            get {
                return ResourceManager.GetString("LABEL_BASIC_HOLDPRESSURE_MANUAL", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_HOLETOEDGELENGTH {
            get {
                return ResourceManager.GetString("LABEL_BASIC_HOLETOEDGELENGTH", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_LABELLENGTH {
            get {
                return ResourceManager.GetString("LABEL_BASIC_LABELLENGTH", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_LABELWIDTH {
            get {
                return ResourceManager.GetString("LABEL_BASIC_LABELWIDTH", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_LAYOUT {
            get {
                return ResourceManager.GetString("LABEL_BASIC_LAYOUT", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_LEFTGAP {
            get {
                return ResourceManager.GetString("LABEL_BASIC_LEFTGAP", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_LEFTGAP_LOWGAPWARNING {
            get {
                return ResourceManager.GetString("LABEL_BASIC_LEFTGAP_LOWGAPWARNING", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_LEFTMARGINADJUST {
            get {
                return ResourceManager.GetString("LABEL_BASIC_LEFTMARGINADJUST", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_LEFTOFFSET {
            get {
                return ResourceManager.GetString("LABEL_BASIC_LEFTOFFSET", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_LEFTOFFSET_LOWGAPWARNING {
            get {
                return ResourceManager.GetString("LABEL_BASIC_LEFTOFFSET_LOWGAPWARNING", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_LEFTPOSADJUST {
            get {
                return ResourceManager.GetString("LABEL_BASIC_LEFTPOSADJUST", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_MEDIADETECT {
            get {
                return ResourceManager.GetString("LABEL_BASIC_MEDIADETECT", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_MEDIAFORM {
            get {
                return ResourceManager.GetString("LABEL_BASIC_MEDIAFORM", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_MEDIAFORMTYPE {
            get {
                return ResourceManager.GetString("LABEL_BASIC_MEDIAFORMTYPE", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_MEDIASETTING {
            get {
                return ResourceManager.GetString("LABEL_BASIC_MEDIASETTING", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_MEDIASOURCE {
            get {
                return ResourceManager.GetString("LABEL_BASIC_MEDIASOURCE", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_MEDIATOPPOSADJUST {
            get {
                return ResourceManager.GetString("LABEL_BASIC_MEDIATOPPOSADJUST", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_MEDIATYPE {
            get {
                return ResourceManager.GetString("LABEL_BASIC_MEDIATYPE", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_MONOCHROMEPRINTINGMODE {
            get {
                return ResourceManager.GetString("LABEL_BASIC_MONOCHROMEPRINTINGMODE", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_PEELOFFBYHANDPOSADJUST {
            get {
                return ResourceManager.GetString("LABEL_BASIC_PEELOFFBYHANDPOSADJUST", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_PEELOFFBYMACHINEPOSADJUST {
            get {
                return ResourceManager.GetString("LABEL_BASIC_PEELOFFBYMACHINEPOSADJUST", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_PLATENFANSAVESETTING {
            get {
                return ResourceManager.GetString("LABEL_BASIC_PLATENFANSAVESETTING", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_PLATENGAPLENGTH {
            get {
                return ResourceManager.GetString("LABEL_BASIC_PLATENGAPLENGTH", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_PRINTQUALITY {
            get {
                return ResourceManager.GetString("LABEL_BASIC_PRINTQUALITY", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_PRINTSPEED {
            get {
                return ResourceManager.GetString("LABEL_BASIC_PRINTSPEED", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_PRINTSPEED_150MM_59INCH {
            get {
                return ResourceManager.GetString("LABEL_BASIC_PRINTSPEED_150MM_59INCH", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_PRINTSPEED_300MM_118INCH {
            get {
                return ResourceManager.GetString("LABEL_BASIC_PRINTSPEED_300MM_118INCH", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_RESOLUTION {
            get {
                return ResourceManager.GetString("LABEL_BASIC_RESOLUTION", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_RIGHTGAP {
            get {
                return ResourceManager.GetString("LABEL_BASIC_RIGHTGAP", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_RIGHTGAP_LOWGAPWARNING {
            get {
                return ResourceManager.GetString("LABEL_BASIC_RIGHTGAP_LOWGAPWARNING", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_SPECIFIEDSTOPPOSITION {
            get {
                return ResourceManager.GetString("LABEL_BASIC_SPECIFIEDSTOPPOSITION", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_TIMEBACKFEED {
            get {
                return ResourceManager.GetString("LABEL_BASIC_TIMEBACKFEED", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_TOPPOSADJUST {
            get {
                return ResourceManager.GetString("LABEL_BASIC_TOPPOSADJUST", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_UNFINISHEDLABELPROC {
            get {
                return ResourceManager.GetString("LABEL_BASIC_UNFINISHEDLABELPROC", resourceCulture);
            }
        }
        
        public static string LABEL_BASIC_UNITDESC {
            get {
                return ResourceManager.GetString("LABEL_BASIC_UNITDESC", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT0 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT0", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT1 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT1", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT10 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT10", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT11 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT11", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT12 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT12", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT13 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT13", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT2 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT2", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT27 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT27", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT28 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT28", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT3 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT3", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT31 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT31", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT33 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT33", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT34 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT34", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT35 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT35", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT4 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT4", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT5 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT5", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT6 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT6", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT7 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT7", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT8 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT8", resourceCulture);
            }
        }
        
        public static string LABEL_CHARACODE_DEFAULT9 {
            get {
                return ResourceManager.GetString("LABEL_CHARACODE_DEFAULT9", resourceCulture);
            }
        }
        
        public static string LABEL_COMMANDCHARACTER_CONTROLPREFIX {
            get {
                return ResourceManager.GetString("LABEL_COMMANDCHARACTER_CONTROLPREFIX", resourceCulture);
            }
        }
        
        public static string LABEL_COMMANDCHARACTER_DELIMITERCHARACTERS {
            get {
                return ResourceManager.GetString("LABEL_COMMANDCHARACTER_DELIMITERCHARACTERS", resourceCulture);
            }
        }
        
        public static string LABEL_COMMANDCHARACTER_FORMATPREFIX {
            get {
                return ResourceManager.GetString("LABEL_COMMANDCHARACTER_FORMATPREFIX", resourceCulture);
            }
        }
        
        public static string LABEL_ERROR_INVALIDFILE_134MB {
            get {
                return ResourceManager.GetString("LABEL_ERROR_INVALIDFILE_134MB", resourceCulture);
            }
        }
        
        public static string LABEL_ERROR_LOADSIZEOVER_1GB {
            get {
                return ResourceManager.GetString("LABEL_ERROR_LOADSIZEOVER_1GB", resourceCulture);
            }
        }
        
        public static string LABEL_ERROR_REGISTSIZEOVER_1GB {
            get {
                return ResourceManager.GetString("LABEL_ERROR_REGISTSIZEOVER_1GB", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_DATAREADYSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_DATAREADYSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_DISABLESIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_DISABLESIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_ENDPRINTSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_ENDPRINTSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_ERRORPAUSESIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_ERRORPAUSESIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_ERRORSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_ERRORSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_EXECUTEATLOW {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_EXECUTEATLOW", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_EXECUTEDURINGLOW {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_EXECUTEDURINGLOW", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_FEEDSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_FEEDSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_HEADCLEANINGSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_HEADCLEANINGSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_HEADMAINTENANCESIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_HEADMAINTENANCESIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_HIGHLEBELENABLE {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_HIGHLEBELENABLE", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_HIGHPULSEENABLE {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_HIGHPULSEENABLE", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_IGNORESIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_IGNORESIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_INKENDSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_INKENDSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_INKLOWSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_INKLOWSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_LOWLEBELENABLE {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_LOWLEBELENABLE", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_LOWPULSEENABLE {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_LOWPULSEENABLE", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_MISSINGDOTCHECKSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_MISSINGDOTCHECKSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_MISSINGDOTDETECTEDSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_MISSINGDOTDETECTEDSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_NORMALHIGH_ERRORLOW {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_NORMALHIGH_ERRORLOW", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_NORMALHIGH_ERRORPAUSELOW {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_NORMALHIGH_ERRORPAUSELOW", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_NORMALLOW_ERRORHIGH {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_NORMALLOW_ERRORHIGH", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_NORMALLOW_ERRORPAUSEHIGH {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_NORMALLOW_ERRORPAUSEHIGH", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_PAPERENDSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_PAPERENDSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_PAUSESIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_PAUSESIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_PRINTERREADYSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_PRINTERREADYSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_REPRINTSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_REPRINTSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_SATRTPRINTSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_SATRTPRINTSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_EXTERNALIO_WARNINGSIGNAL {
            get {
                return ResourceManager.GetString("LABEL_EXTERNALIO_WARNINGSIGNAL", resourceCulture);
            }
        }
        
        public static string LABEL_FANSAVESETTING_SLEEPMODE {
            get {
                return ResourceManager.GetString("LABEL_FANSAVESETTING_SLEEPMODE", resourceCulture);
            }
        }
        
        public static string LABEL_FANSAVESETTING_TIMER {
            get {
                return ResourceManager.GetString("LABEL_FANSAVESETTING_TIMER", resourceCulture);
            }
        }
        
        public static string LABEL_FAVORITE_APPLY_MSG {
            get {
                return ResourceManager.GetString("LABEL_FAVORITE_APPLY_MSG", resourceCulture);
            }
        }
        
        public static string LABEL_LOFTWARE_CLOUD {
            get {
                return ResourceManager.GetString("LABEL_LOFTWARE_CLOUD", resourceCulture);
            }
        }
        
        public static string LABEL_LOFTWARE_CLOUD_URL {
            get {
                return ResourceManager.GetString("LABEL_LOFTWARE_CLOUD_URL", resourceCulture);
            }
        }
        
        public static string LABEL_MEDIADETECT_BLACKMARK {
            get {
                return ResourceManager.GetString("LABEL_MEDIADETECT_BLACKMARK", resourceCulture);
            }
        }
        
        public static string LABEL_MEDIADETECT_GAP {
            get {
                return ResourceManager.GetString("LABEL_MEDIADETECT_GAP", resourceCulture);
            }
        }
        
        public static string LABEL_MEDIADETECT_HOLE {
            get {
                return ResourceManager.GetString("LABEL_MEDIADETECT_HOLE", resourceCulture);
            }
        }
        
        public static string LABEL_MEDIADETECT_NONE {
            get {
                return ResourceManager.GetString("LABEL_MEDIADETECT_NONE", resourceCulture);
            }
        }
        
        public static string LABEL_MEDIAFORM_FANFOLD {
            get {
                return ResourceManager.GetString("LABEL_MEDIAFORM_FANFOLD", resourceCulture);
            }
        }
        
        public static string LABEL_MEDIAFORM_ROLL {
            get {
                return ResourceManager.GetString("LABEL_MEDIAFORM_ROLL", resourceCulture);
            }
        }
        
        public static string LABEL_MEDIASOURCE_INTERNAL {
            get {
                return ResourceManager.GetString("LABEL_MEDIASOURCE_INTERNAL", resourceCulture);
            }
        }
        
        public static string LABEL_MEDIASOURCE_REARFEED {
            get {
                return ResourceManager.GetString("LABEL_MEDIASOURCE_REARFEED", resourceCulture);
            }
        }
        
        public static string LABEL_NICELABELCLOUD {
            get {
                return ResourceManager.GetString("LABEL_NICELABELCLOUD", resourceCulture);
            }
        }
        
        public static string LABEL_NICELABELCLOUD_URL {
            get {
                return ResourceManager.GetString("LABEL_NICELABELCLOUD_URL", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_BANDING {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_BANDING", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_BARWIDTHADJUST {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_BARWIDTHADJUST", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_BRIGHTNESS {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_BRIGHTNESS", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_COMPLEMENTAFTERNVT {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_COMPLEMENTAFTERNVT", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_CONTRAST {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_CONTRAST", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_CYANBALANCE {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_CYANBALANCE", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_EACHHEADPASSDRYTIME {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_EACHHEADPASSDRYTIME", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_EDGE {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_EDGE", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_INKPROFILE {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_INKPROFILE", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_MAGENTABALANCE {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_MAGENTABALANCE", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_MAXQUALITY {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_MAXQUALITY", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_MAXSPEED {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_MAXSPEED", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_NORMAL {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_NORMAL", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_QUALITY {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_QUALITY", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_QUALITYSETTING {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_QUALITYSETTING", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_QUALITYSETTING_GRP {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_QUALITYSETTING_GRP", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_RATIONBLACKCMPST {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_RATIONBLACKCMPST", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_SATURATION {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_SATURATION", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_SPEED {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_SPEED", resourceCulture);
            }
        }
        
        public static string LABEL_PRINTQUALITY_YELLOWBALANCE {
            get {
                return ResourceManager.GetString("LABEL_PRINTQUALITY_YELLOWBALANCE", resourceCulture);
            }
        }
        
        public static string LABEL_QUALITYSETTING_BUSINESSGRAPHICS {
            get {
                return ResourceManager.GetString("LABEL_QUALITYSETTING_BUSINESSGRAPHICS", resourceCulture);
            }
        }
        
        public static string LABEL_QUALITYSETTING_MIVOLIX {
            get {
                return ResourceManager.GetString("LABEL_QUALITYSETTING_MIVOLIX", resourceCulture);
            }
        }
        
        public static string LABEL_QUALITYSETTING_NOADJUSTMENTS {
            get {
                return ResourceManager.GetString("LABEL_QUALITYSETTING_NOADJUSTMENTS", resourceCulture);
            }
        }
        
        public static string LABEL_QUALITYSETTING_PREFERREDCOLOR {
            get {
                return ResourceManager.GetString("LABEL_QUALITYSETTING_PREFERREDCOLOR", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARACODE_CLEAR {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARACODE_CLEAR", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARACODE_DEFAULT {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARACODE_DEFAULT", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARACODE_FIX {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARACODE_FIX", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARACTERCODE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARACTERCODE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARACTERCODE_DESC {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARACTERCODE_DESC", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARACTERCODE_DOFIX {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARACTERCODE_DOFIX", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARACTERCODE_ENCODEDEFAULT {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARACTERCODE_ENCODEDEFAULT", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARACTERCODE_ENCODEDOFIX {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARACTERCODE_ENCODEDOFIX", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARACTERCODE_RELEASE {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARACTERCODE_RELEASE", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARACTERCODE_SELECT {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARACTERCODE_SELECT", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARACTERCODE_STATUS {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARACTERCODE_STATUS", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARCODE_BIG5 {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARCODE_BIG5", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARCODE_EUC_CN {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARCODE_EUC-CN", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARCODE_EUC_JP {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARCODE_EUC-JP", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARCODE_GB18030 {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARCODE_GB18030", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARCODE_KSX1001 {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARCODE_KSX1001", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARCODE_SHIFTJIS {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARCODE_SHIFTJIS", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_CHARCODE_USED {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_CHARCODE_USED", resourceCulture);
            }
        }
        
        public static string LABEL_REGISTER_FONT {
            get {
                return ResourceManager.GetString("LABEL_REGISTER_FONT", resourceCulture);
            }
        }
    }
}
