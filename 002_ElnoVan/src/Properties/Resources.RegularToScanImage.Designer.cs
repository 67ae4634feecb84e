namespace ElnoVan.Properties {
    using System;
    
    
    public partial class Resources {

        /// <summary>
        ///   Page into clean printing,after plotting
        ///   に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REGULAR_CLEANING_AFTERPRINT {
            get {
                return ResourceManager.GetString("REGULAR_CLEANING_AFTERPRINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OFF に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REGULAR_CLEANING_OFF {
            get {
                return ResourceManager.GetString("REGULAR_CLEANING_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Schedule - Every ? ページ（s） に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REGULAR_CLEANING_SCHEDULE {
            get {
                return ResourceManager.GetString("REGULAR_CLEANING_SCHEDULE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Time - Every ? ×100 hours (1 to 20) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REGULAR_CLEANING_TIME_HOUR {
            get {
                return ResourceManager.GetString("REGULAR_CLEANING_TIME_HOUR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Control Panel に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REMOTE_CONTROL_PANEL {
            get {
                return ResourceManager.GetString("REMOTE_CONTROL_PANEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REPORT_COMMON_ERROR {
            get {
                return ResourceManager.GetString("REPORT_COMMON_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Off に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REPORT_COMMON_OFF {
            get {
                return ResourceManager.GetString("REPORT_COMMON_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   On に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REPORT_COMMON_ON {
            get {
                return ResourceManager.GetString("REPORT_COMMON_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   COMM に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REPORT_COMMUNICATION_COMM {
            get {
                return ResourceManager.GetString("REPORT_COMMUNICATION_COMM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   OFF に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REPORT_COMMUNICATION_OFF {
            get {
                return ResourceManager.GetString("REPORT_COMMUNICATION_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   CommReport + Error に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REPORT_COMMUNICATION_OUTPUT {
            get {
                return ResourceManager.GetString("REPORT_COMMUNICATION_OUTPUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Detail に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REPORT_FORMAT_DETAIL {
            get {
                return ResourceManager.GetString("REPORT_FORMAT_DETAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Simple に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REPORT_FORMAT_SIMPLE {
            get {
                return ResourceManager.GetString("REPORT_FORMAT_SIMPLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Large (128 KB) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REPORT_IMAGEATTATCH_LARGE {
            get {
                return ResourceManager.GetString("REPORT_IMAGEATTATCH_LARGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Off に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REPORT_IMAGEATTATCH_OFF {
            get {
                return ResourceManager.GetString("REPORT_IMAGEATTATCH_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   On に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REPORT_IMAGEATTATCH_ON {
            get {
                return ResourceManager.GetString("REPORT_IMAGEATTATCH_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Small (64 KB) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string REPORT_IMAGEATTATCH_SMALL {
            get {
                return ResourceManager.GetString("REPORT_IMAGEATTATCH_SMALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Reset Interface Stop Usage に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string RESET_INTERFACE_USAGE {
            get {
                return ResourceManager.GetString("RESET_INTERFACE_USAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   This operation is used when the Interface Stop is not human detection
        ///by the sensor. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string RESET_INTERFACE_USAGE_DESC {
            get {
                return ResourceManager.GetString("RESET_INTERFACE_USAGE_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Automatic log-off processing is performed if the [User Settings] is
        ///returned to [Enabled] status. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SA_USER_EDIT_MSG_USERSETTINGS_ENABLED {
            get {
                return ResourceManager.GetString("SA_USER_EDIT_MSG_USERSETTINGS_ENABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scanning Both Sides に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_2_SIDED {
            get {
                return ResourceManager.GetString("SCAN_2_SIDED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Off (1 side) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_2_SIDED_OFF {
            get {
                return ResourceManager.GetString("SCAN_2_SIDED_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   On (2 sides) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_2_SIDED_ON {
            get {
                return ResourceManager.GetString("SCAN_2_SIDED_ON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Add Date に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_ADDDATE {
            get {
                return ResourceManager.GetString("SCAN_ADDDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Add Time に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_ADDTIME {
            get {
                return ResourceManager.GetString("SCAN_ADDTIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   AirPrint Scanning に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_AIRPRINT {
            get {
                return ResourceManager.GetString("SCAN_AIRPRINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Confidential Job に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_AIRPRINTCONFENABLE {
            get {
                return ResourceManager.GetString("SCAN_AIRPRINTCONFENABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Authentication Info に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_AUTHENABLE {
            get {
                return ResourceManager.GetString("SCAN_AUTHENABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Auto Feeding Mode に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_AUTOFEEDINGMODE {
            get {
                return ResourceManager.GetString("SCAN_AUTOFEEDINGMODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Auto に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_AUTOFEEDINGMODE_AUTO {
            get {
                return ResourceManager.GetString("SCAN_AUTOFEEDINGMODE_AUTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Manual に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_AUTOFEEDINGMODE_MANUAL {
            get {
                return ResourceManager.GetString("SCAN_AUTOFEEDINGMODE_MANUAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Auto Scan Mode Timeout に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_AUTOSCANMODETIMEOUT {
            get {
                return ResourceManager.GetString("SCAN_AUTOSCANMODETIMEOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Auto Stop Time に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_AUTOSTOPTIME {
            get {
                return ResourceManager.GetString("SCAN_AUTOSTOPTIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   sec に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_AUTOSTOPTIME_SEC {
            get {
                return ResourceManager.GetString("SCAN_AUTOSTOPTIME_SEC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Background に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BACKGROUND {
            get {
                return ResourceManager.GetString("SCAN_BACKGROUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Blue に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BACKGROUND_BLUE {
            get {
                return ResourceManager.GetString("SCAN_BACKGROUND_BLUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Brown に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BACKGROUND_BROWN {
            get {
                return ResourceManager.GetString("SCAN_BACKGROUND_BROWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Green に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BACKGROUND_GREEN {
            get {
                return ResourceManager.GetString("SCAN_BACKGROUND_GREEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Light blue に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BACKGROUND_LBLUE {
            get {
                return ResourceManager.GetString("SCAN_BACKGROUND_LBLUE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Orange に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BACKGROUND_ORANGE {
            get {
                return ResourceManager.GetString("SCAN_BACKGROUND_ORANGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pink に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BACKGROUND_PINK {
            get {
                return ResourceManager.GetString("SCAN_BACKGROUND_PINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Purple に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BACKGROUND_PURPLE {
            get {
                return ResourceManager.GetString("SCAN_BACKGROUND_PURPLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Red に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BACKGROUND_RED {
            get {
                return ResourceManager.GetString("SCAN_BACKGROUND_RED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Basic Setting に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BASIC_GRP {
            get {
                return ResourceManager.GetString("SCAN_BASIC_GRP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Binding に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BINDING {
            get {
                return ResourceManager.GetString("SCAN_BINDING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Left に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BINDING_LEFT {
            get {
                return ResourceManager.GetString("SCAN_BINDING_LEFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Top に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BINDING_TOP {
            get {
                return ResourceManager.GetString("SCAN_BINDING_TOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Skipping Scanning of Blank Pages に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_BLANKREMOVALLEVEL {
            get {
                return ResourceManager.GetString("SCAN_BLANKREMOVALLEVEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scan Type に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COLORMODE {
            get {
                return ResourceManager.GetString("SCAN_COLORMODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scanning Mode に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COLORMODE_BW {
            get {
                return ResourceManager.GetString("SCAN_COLORMODE_BW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Color に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COLORMODE_COLOR {
            get {
                return ResourceManager.GetString("SCAN_COLORMODE_COLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Both Colour and Monochrome に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COLORMODE_COLOR_BW {
            get {
                return ResourceManager.GetString("SCAN_COLORMODE_COLOR_BW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Colour and Grayscale This Page に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COLORMODE_COLOR_GRAY {
            get {
                return ResourceManager.GetString("SCAN_COLORMODE_COLOR_GRAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Both Colour and Grayscale or This Page に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COLORMODE_COLOR_GRAY_BW {
            get {
                return ResourceManager.GetString("SCAN_COLORMODE_COLOR_GRAY_BW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Color - Document に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COLORMODE_E_DOCUMENT_COLOR {
            get {
                return ResourceManager.GetString("SCAN_COLORMODE_E_DOCUMENT_COLOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Grayscale - Document に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COLORMODE_E_DOCUMENT_GRAY {
            get {
                return ResourceManager.GetString("SCAN_COLORMODE_E_DOCUMENT_GRAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Grayscale に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COLORMODE_GRAY {
            get {
                return ResourceManager.GetString("SCAN_COLORMODE_GRAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Compression Ratio に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COMPRESSIONRATIO {
            get {
                return ResourceManager.GetString("SCAN_COMPRESSIONRATIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   10% に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COMPRESSIONRATIO_10 {
            get {
                return ResourceManager.GetString("SCAN_COMPRESSIONRATIO_10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   20% に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COMPRESSIONRATIO_20 {
            get {
                return ResourceManager.GetString("SCAN_COMPRESSIONRATIO_20", resourceCulture);
            }
        }
        
        /// <summary>
        ///   30% に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COMPRESSIONRATIO_30 {
            get {
                return ResourceManager.GetString("SCAN_COMPRESSIONRATIO_30", resourceCulture);
            }
        }
        
        /// <summary>
        ///   40% に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COMPRESSIONRATIO_40 {
            get {
                return ResourceManager.GetString("SCAN_COMPRESSIONRATIO_40", resourceCulture);
            }
        }
        
        /// <summary>
        ///   50% に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COMPRESSIONRATIO_50 {
            get {
                return ResourceManager.GetString("SCAN_COMPRESSIONRATIO_50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   60% に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COMPRESSIONRATIO_60 {
            get {
                return ResourceManager.GetString("SCAN_COMPRESSIONRATIO_60", resourceCulture);
            }
        }
        
        /// <summary>
        ///   70% に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COMPRESSIONRATIO_70 {
            get {
                return ResourceManager.GetString("SCAN_COMPRESSIONRATIO_70", resourceCulture);
            }
        }
        
        /// <summary>
        ///   80% に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COMPRESSIONRATIO_80 {
            get {
                return ResourceManager.GetString("SCAN_COMPRESSIONRATIO_80", resourceCulture);
            }
        }
        
        /// <summary>
        ///   90% に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_COMPRESSIONRATIO_90 {
            get {
                return ResourceManager.GetString("SCAN_COMPRESSIONRATIO_90", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Continuous Scan に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_CONTINUESCAN {
            get {
                return ResourceManager.GetString("SCAN_CONTINUESCAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Continuous Scan Prompt に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_CONTINUESCAN_TIMEOUT {
            get {
                return ResourceManager.GetString("SCAN_CONTINUESCAN_TIMEOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Skew Adjustment に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_CORRECTDOCSKEW {
            get {
                return ResourceManager.GetString("SCAN_CORRECTDOCSKEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cutting Position Adjust に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_CUTTINGPOSADJUST {
            get {
                return ResourceManager.GetString("SCAN_CUTTINGPOSADJUST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Operation that is not supported for the PC is currently set. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_EXCLUSIV_ERROR {
            get {
                return ResourceManager.GetString("SCAN_DCP_EXCLUSIV_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The job specified has not been saved, saved to a volume,
        ///completed validation or contains no images. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_JOB_VALIDATE_ERROR {
            get {
                return ResourceManager.GetString("SCAN_DCP_JOB_VALIDATE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Job Name に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_JOBNAME {
            get {
                return ResourceManager.GetString("SCAN_DCP_JOBNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The specified PC has been validated with Direct Scan Service, contains
        ///images, or is an eligible destination. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_PC_VALIDATE_ERROR {
            get {
                return ResourceManager.GetString("SCAN_DCP_PC_VALIDATE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PC Name に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_PCNAME {
            get {
                return ResourceManager.GetString("SCAN_DCP_PCNAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The Scan Mode setting on the machine is not supported. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SCANMODE_ERROR {
            get {
                return ResourceManager.GetString("SCAN_DCP_SCANMODE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scanning Job に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SCANTONAME {
            get {
                return ResourceManager.GetString("SCAN_DCP_SCANTONAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Search Job に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SEARCHJOB {
            get {
                return ResourceManager.GetString("SCAN_DCP_SEARCHJOB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retrieving job list.
        ///Please wait. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SEARCHJOB_DO {
            get {
                return ResourceManager.GetString("SCAN_DCP_SEARCHJOB_DO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No jobs that can be stored are available. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SEARCHJOB_ERROR {
            get {
                return ResourceManager.GetString("SCAN_DCP_SEARCHJOB_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The search for a job was successful. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SEARCHJOB_SUCCESS {
            get {
                return ResourceManager.GetString("SCAN_DCP_SEARCHJOB_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Search PC に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SEARCHPC {
            get {
                return ResourceManager.GetString("SCAN_DCP_SEARCHPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Retrieving PC list.
        ///Please wait. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SEARCHPC_DO {
            get {
                return ResourceManager.GetString("SCAN_DCP_SEARCHPC_DO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   No PC that can be operated with the machine is available. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SEARCHPC_ERROR {
            get {
                return ResourceManager.GetString("SCAN_DCP_SEARCHPC_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The search for a PC was successful. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SEARCHPC_SUCCESS {
            get {
                return ResourceManager.GetString("SCAN_DCP_SEARCHPC_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select Job に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SELECTJOB {
            get {
                return ResourceManager.GetString("SCAN_DCP_SELECTJOB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select PC に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SELECTPC {
            get {
                return ResourceManager.GetString("SCAN_DCP_SELECTPC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Confirm Scan に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SHORTCUTSCAN {
            get {
                return ResourceManager.GetString("SCAN_DCP_SHORTCUTSCAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   When [Yes] is selected and transmission is possible, directly scan to
        ///a destination registered. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DCP_SHORTCUTSCAN_INFO {
            get {
                return ResourceManager.GetString("SCAN_DCP_SHORTCUTSCAN_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   DDE Scan に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DDE {
            get {
                return ResourceManager.GetString("SCAN_DDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Additional Setting 2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DDE_2 {
            get {
                return ResourceManager.GetString("SCAN_DDE_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Detection Point(Background) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DDE_EP_BACKGROUND {
            get {
                return ResourceManager.GetString("SCAN_DDE_EP_BACKGROUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Detection Point(Character) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DDE_EP_CHARA {
            get {
                return ResourceManager.GetString("SCAN_DDE_EP_CHARA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Darkness に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DENSITY {
            get {
                return ResourceManager.GetString("SCAN_DENSITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ±0 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DENSITY_0 {
            get {
                return ResourceManager.GetString("SCAN_DENSITY_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lighter 1 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DENSITY_1 {
            get {
                return ResourceManager.GetString("SCAN_DENSITY_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lighter 2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DENSITY_2 {
            get {
                return ResourceManager.GetString("SCAN_DENSITY_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lighter 3 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DENSITY_3 {
            get {
                return ResourceManager.GetString("SCAN_DENSITY_3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Lighter 4 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DENSITY_4 {
            get {
                return ResourceManager.GetString("SCAN_DENSITY_4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Darker 1 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DENSITY_M1 {
            get {
                return ResourceManager.GetString("SCAN_DENSITY_M1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Darker 2 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DENSITY_M2 {
            get {
                return ResourceManager.GetString("SCAN_DENSITY_M2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Darker 3 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DENSITY_M3 {
            get {
                return ResourceManager.GetString("SCAN_DENSITY_M3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Darker 4 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DENSITY_M4 {
            get {
                return ResourceManager.GetString("SCAN_DENSITY_M4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Destination に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Are you sure remove all destinations? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_CLEAR {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_CLEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error(Cloud Setting) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_CLOUD_NOTSET {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_CLOUD_NOTSET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   File に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_FOLDER {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_FOLDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   E-mail に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_MAIL {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_MAIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Error(Address is not Selected) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_NOADDR {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_NOADDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Destinations(Number of Destinations) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_NUM {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_NUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Press Select or Clear to select it from the Remote Communication Gate
        ///S list. If you try to select a selectable address, the recent 1. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_RELEASE {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_RELEASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Search に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_SEARCH {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_SEARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_SELECT {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Selectable Address に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_SELECTABLEADDR {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_SELECTABLEADDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Selected Address に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_SELECTEDADDR {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_SELECTEDADDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Select Address Group に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_SELECTGROUP {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_SELECTGROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Selectable Regular Address に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_SELECTREGUADDR {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_SELECTREGUADDR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Destination 1. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATION_SETTING {
            get {
                return ResourceManager.GetString("SCAN_DESTINATION_SETTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Destination List に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATIONLIST {
            get {
                return ResourceManager.GetString("SCAN_DESTINATIONLIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Exceeded the number of destinations, can not register. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DESTINATIONMULTI_NUMERROR {
            get {
                return ResourceManager.GetString("SCAN_DESTINATIONMULTI_NUMERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Detect Glass Dirt Mode に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DETECTGLASSDIRTMODE {
            get {
                return ResourceManager.GetString("SCAN_DETECTGLASSDIRTMODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   When performing inspection with this high option setting,an error caution
        ///is generated even if a small smudge on the conveyance guide inside the
        ///ADF is detected. The dirt detection fuction becomes most sensitive. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DETECTGLASSDIRTMODE_HIGH {
            get {
                return ResourceManager.GetString("SCAN_DETECTGLASSDIRTMODE_HIGH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   When performing inspection with this low option setting,an error caution
        ///is generated even if a small smudge on the conveyance guide inside the
        ///ADF is detected. The dirt detection fuction becomes less sensitive. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DETECTGLASSDIRTMODE_LOW {
            get {
                return ResourceManager.GetString("SCAN_DETECTGLASSDIRTMODE_LOW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   If there is some dirt and a scratch on the conveyance guide inside the
        ///ADF, Auto Cut Crop may not be performed correctly. When such a problem
        ///occurs, make sure that the conveyance guide is clean and turn off the
        ///Auto Cut Crop Anomaly Detection. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DETECTGLASSDIRTMODE_OFF {
            get {
                return ResourceManager.GetString("SCAN_DETECTGLASSDIRTMODE_OFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Detection Maximum Area に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DETECTIONAREA_MAX {
            get {
                return ResourceManager.GetString("SCAN_DETECTIONAREA_MAX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Detection Minimum Area に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DETECTIONAREA_MIN {
            get {
                return ResourceManager.GetString("SCAN_DETECTIONAREA_MIN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Determining Gray or Black-and-White に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DETERMINING_GRAY_OR_BW {
            get {
                return ResourceManager.GetString("SCAN_DETERMINING_GRAY_OR_BW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Difference of Paper Length に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DIFFERENCELENGTH {
            get {
                return ResourceManager.GetString("SCAN_DIFFERENCELENGTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Access Password to PDF に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DOCOPENPW {
            get {
                return ResourceManager.GetString("SCAN_DOCOPENPW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Double-Feed Detection に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DOUBLEFEEDSENSOR {
            get {
                return ResourceManager.GetString("SCAN_DOUBLEFEEDSENSOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Continue Scanning に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DOUBLEFEEDSKIP {
            get {
                return ResourceManager.GetString("SCAN_DOUBLEFEEDSKIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Double-Feed Stop に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DOUBLEFEEDSTOP {
            get {
                return ResourceManager.GetString("SCAN_DOUBLEFEEDSTOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Stop After Error Sheet Ejection に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DOUBLEFEEDSTOP_AFTEREJECT {
            get {
                return ResourceManager.GetString("SCAN_DOUBLEFEEDSTOP_AFTEREJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Stop Immediately に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_DOUBLEFEEDSTOP_IMMIDIATE {
            get {
                return ResourceManager.GetString("SCAN_DOUBLEFEEDSTOP_IMMIDIATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Edge Repair に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_EDGEENHANCEMENT {
            get {
                return ResourceManager.GetString("SCAN_EDGEENHANCEMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Fx Scanning に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_EPSONSCAN {
            get {
                return ResourceManager.GetString("SCAN_EPSONSCAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Enable with Data に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_EPSONSCANENABLE {
            get {
                return ResourceManager.GetString("SCAN_EPSONSCANENABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scan Error に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_ERROR_GRP {
            get {
                return ResourceManager.GetString("SCAN_ERROR_GRP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The same password is specified.
        ///Please specify a password to be different from the current. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_ERROR_SAMEPWSET {
            get {
                return ResourceManager.GetString("SCAN_ERROR_SAMEPWSET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Unencrypted Connection に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_ESCL_UNENCRYPITON {
            get {
                return ResourceManager.GetString("SCAN_ESCL_UNENCRYPITON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Failed to save the setting to Card. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FAVORITE_RECORD_ERROR {
            get {
                return ResourceManager.GetString("SCAN_FAVORITE_RECORD_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   File Format に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEFORMAT {
            get {
                return ResourceManager.GetString("SCAN_FILEFORMAT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   JPEG に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEFORMAT_JPEG {
            get {
                return ResourceManager.GetString("SCAN_FILEFORMAT_JPEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PDF(Multi) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEFORMAT_PDF_M {
            get {
                return ResourceManager.GetString("SCAN_FILEFORMAT_PDF_M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PDF(Single) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEFORMAT_PDF_S {
            get {
                return ResourceManager.GetString("SCAN_FILEFORMAT_PDF_S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PDF/A(Multi) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEFORMAT_PDFA_M {
            get {
                return ResourceManager.GetString("SCAN_FILEFORMAT_PDFA_M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   PDF/A(Single) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEFORMAT_PDFA_S {
            get {
                return ResourceManager.GetString("SCAN_FILEFORMAT_PDFA_S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TIFF(Multi) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEFORMAT_TIFF_M {
            get {
                return ResourceManager.GetString("SCAN_FILEFORMAT_TIFF_M", resourceCulture);
            }
        }
        
        /// <summary>
        ///   TIFF(Single) に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEFORMAT_TIFF_S {
            get {
                return ResourceManager.GetString("SCAN_FILEFORMAT_TIFF_S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   File Size に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEMAXSIZE {
            get {
                return ResourceManager.GetString("SCAN_FILEMAXSIZE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   10MB に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEMAXSIZE_10MB {
            get {
                return ResourceManager.GetString("SCAN_FILEMAXSIZE_10MB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   1MB に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEMAXSIZE_1MB {
            get {
                return ResourceManager.GetString("SCAN_FILEMAXSIZE_1MB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   20MB に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEMAXSIZE_20MB {
            get {
                return ResourceManager.GetString("SCAN_FILEMAXSIZE_20MB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   2MB に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEMAXSIZE_2MB {
            get {
                return ResourceManager.GetString("SCAN_FILEMAXSIZE_2MB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   30MB に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEMAXSIZE_30MB {
            get {
                return ResourceManager.GetString("SCAN_FILEMAXSIZE_30MB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   5MB に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILEMAXSIZE_5MB {
            get {
                return ResourceManager.GetString("SCAN_FILEMAXSIZE_5MB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Output File Name に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILENAMEPREFIX {
            get {
                return ResourceManager.GetString("SCAN_FILENAMEPREFIX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   MB に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FILESIZE_UNIT {
            get {
                return ResourceManager.GetString("SCAN_FILESIZE_UNIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Frame に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FRAME {
            get {
                return ResourceManager.GetString("SCAN_FRAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Individual に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FRAME_INDIVIDUAL {
            get {
                return ResourceManager.GetString("SCAN_FRAME_INDIVIDUAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Same に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_FRAME_SAME {
            get {
                return ResourceManager.GetString("SCAN_FRAME_SAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Color Fading に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_GRAYMONOSENSITIVITY_0 {
            get {
                return ResourceManager.GetString("SCAN_GRAYMONOSENSITIVITY_0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Gray に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_GRAYMONOSENSITIVITY_1 {
            get {
                return ResourceManager.GetString("SCAN_GRAYMONOSENSITIVITY_1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Black に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_GRAYMONOSENSITIVITY_2 {
            get {
                return ResourceManager.GetString("SCAN_GRAYMONOSENSITIVITY_2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Save what is written in gray に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_GRAYMONOSENSITIVITY_M1 {
            get {
                return ResourceManager.GetString("SCAN_GRAYMONOSENSITIVITY_M1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Save what is written in gray in light gray に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_GRAYMONOSENSITIVITY_M2 {
            get {
                return ResourceManager.GetString("SCAN_GRAYMONOSENSITIVITY_M2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Number of Documents に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_GROUPNUM {
            get {
                return ResourceManager.GetString("SCAN_GROUPNUM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   None に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_GROUPNUM_NONE {
            get {
                return ResourceManager.GetString("SCAN_GROUPNUM_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Scanning Results に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_IDCARDLAYOUT {
            get {
                return ResourceManager.GetString("SCAN_IDCARDLAYOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Double-Sided に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_IDCARDLAYOUT_LEFT {
            get {
                return ResourceManager.GetString("SCAN_IDCARDLAYOUT_LEFT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Arranged Horizontally に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_IDCARDLAYOUT_TOP {
            get {
                return ResourceManager.GetString("SCAN_IDCARDLAYOUT_TOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ID Card に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_IDCARDSCAN {
            get {
                return ResourceManager.GetString("SCAN_IDCARDSCAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Image に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_IMAGE {
            get {
                return ResourceManager.GetString("SCAN_IMAGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Blank に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_IMAGE_BOY {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_BOY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Business Card に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_IMAGE_BUSINESSCARD {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_BUSINESSCARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Card に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_IMAGE_CARD {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_CARD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Check に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_IMAGE_CHECK {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_CHECK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cloud に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string SCAN_IMAGE_CLOUD {
            get {
                return ResourceManager.GetString("SCAN_IMAGE_CLOUD", resourceCulture);
            }
        }
    }
}
