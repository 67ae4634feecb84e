#pragma warning disable 1591

namespace ElnoVan.Properties {
    public partial class Resources {

        public static string FAX_LOGLAYOUT_SEPARATE {
            get {
                return ResourceManager.GetString("FAX_LOGLAYOUT_SEPARATE", resourceCulture);
            }
        }
        
        public static string FAX_MAIL_ATTACHEDMAXSIZE {
            get {
                return ResourceManager.GetString("FAX_MAIL_ATTACHEDMAXSIZE", resourceCulture);
            }
        }
        
        public static string FAX_MAIL_GRP {
            get {
                return ResourceManager.GetString("FAX_MAIL_GRP", resourceCulture);
            }
        }
        
        public static string FAX_MAIL_SUBJECT {
            get {
                return ResourceManager.GetString("FAX_MAIL_SUBJECT", resourceCulture);
            }
        }
        
        public static string FAX_MATCH_BEGINSWITH {
            get {
                return ResourceManager.GetString("FAX_MATCH_BEGINSWITH", resourceCulture);
            }
        }
        
        public static string FAX_MATCH_CONTAINS {
            get {
                return ResourceManager.GetString("FAX_MATCH_CONTAINS", resourceCulture);
            }
        }
        
        public static string FAX_MATCH_ENDSWITH {
            get {
                return ResourceManager.GetString("FAX_MATCH_ENDSWITH", resourceCulture);
            }
        }
        
        public static string FAX_MATCH_EQUALS {
            get {
                return ResourceManager.GetString("FAX_MATCH_EQUALS", resourceCulture);
            }
        }
        
        public static string FAX_MATCH_NOTCONTAINS {
            get {
                return ResourceManager.GetString("FAX_MATCH_NOTCONTAINS", resourceCulture);
            }
        }
        
        public static string FAX_NAME {
            get {
                return ResourceManager.GetString("FAX_NAME", resourceCulture);
            }
        }
        
        public static string FAX_NO_DESTINATION {
            get {
                return ResourceManager.GetString("FAX_NO_DESTINATION", resourceCulture);
            }
        }
        
        public static string FAX_NO_OPERATION_TIMER {
            get {
                return ResourceManager.GetString("FAX_NO_OPERATION_TIMER", resourceCulture);
            }
        }
        
        public static string FAX_NO_OPERATION_TIMER_TIME {
            get {
                return ResourceManager.GetString("FAX_NO_OPERATION_TIMER_TIME", resourceCulture);
            }
        }
        
        public static string FAX_OUTFAIL_PRINT {
            get {
                return ResourceManager.GetString("FAX_OUTFAIL_PRINT", resourceCulture);
            }
        }
        
        public static string FAX_OUTFAIL_SAVERECVBOX {
            get {
                return ResourceManager.GetString("FAX_OUTFAIL_SAVERECVBOX", resourceCulture);
            }
        }
        
        public static string FAX_OUTREPORT_FORWARD {
            get {
                return ResourceManager.GetString("FAX_OUTREPORT_FORWARD", resourceCulture);
            }
        }
        
        public static string FAX_OUTREPORT_PRINT {
            get {
                return ResourceManager.GetString("FAX_OUTREPORT_PRINT", resourceCulture);
            }
        }
        
        public static string FAX_OUTREPORT_SAVEMEMORY {
            get {
                return ResourceManager.GetString("FAX_OUTREPORT_SAVEMEMORY", resourceCulture);
            }
        }
        
        public static string FAX_PAPERSIZE_A3 {
            get {
                return ResourceManager.GetString("FAX_PAPERSIZE_A3", resourceCulture);
            }
        }
        
        public static string FAX_PAPERSIZE_A4 {
            get {
                return ResourceManager.GetString("FAX_PAPERSIZE_A4", resourceCulture);
            }
        }
        
        public static string FAX_PAPERSIZE_AUTO {
            get {
                return ResourceManager.GetString("FAX_PAPERSIZE_AUTO", resourceCulture);
            }
        }
        
        public static string FAX_PAPERSIZE_B4 {
            get {
                return ResourceManager.GetString("FAX_PAPERSIZE_B4", resourceCulture);
            }
        }
        
        public static string FAX_PASSWORD_MSG {
            get {
                return ResourceManager.GetString("FAX_PASSWORD_MSG", resourceCulture);
            }
        }
        
        public static string FAX_PDF_EDIT {
            get {
                return ResourceManager.GetString("FAX_PDF_EDIT", resourceCulture);
            }
        }
        
        public static string FAX_PDF_OPEN_PW {
            get {
                return ResourceManager.GetString("FAX_PDF_OPEN_PW", resourceCulture);
            }
        }
        
        public static string FAX_PDF_PERMISSION_PW {
            get {
                return ResourceManager.GetString("FAX_PDF_PERMISSION_PW", resourceCulture);
            }
        }
        
        public static string FAX_PDF_PRINT {
            get {
                return ResourceManager.GetString("FAX_PDF_PRINT", resourceCulture);
            }
        }
        
        public static string FAX_PERMISSION_PW_NOTICE {
            get {
                return ResourceManager.GetString("FAX_PERMISSION_PW_NOTICE", resourceCulture);
            }
        }
        
        public static string FAX_PRINT_AUTOROTATE {
            get {
                return ResourceManager.GetString("FAX_PRINT_AUTOROTATE", resourceCulture);
            }
        }
        
        public static string FAX_PRINT_DUPLEX {
            get {
                return ResourceManager.GetString("FAX_PRINT_DUPLEX", resourceCulture);
            }
        }
        
        public static string FAX_PRINT_FITTOPAGE {
            get {
                return ResourceManager.GetString("FAX_PRINT_FITTOPAGE", resourceCulture);
            }
        }
        
        public static string FAX_PRINT_GRP {
            get {
                return ResourceManager.GetString("FAX_PRINT_GRP", resourceCulture);
            }
        }
        
        public static string FAX_PRINT_PAPERSOURCE {
            get {
                return ResourceManager.GetString("FAX_PRINT_PAPERSOURCE", resourceCulture);
            }
        }
        
        public static string FAX_PRINT_REVERSEORDER {
            get {
                return ResourceManager.GetString("FAX_PRINT_REVERSEORDER", resourceCulture);
            }
        }
        
        public static string FAX_PRINT_STOPSCHEDULE {
            get {
                return ResourceManager.GetString("FAX_PRINT_STOPSCHEDULE", resourceCulture);
            }
        }
        
        public static string FAX_PRINT_STOPSCHEDULEEND {
            get {
                return ResourceManager.GetString("FAX_PRINT_STOPSCHEDULEEND", resourceCulture);
            }
        }
        
        public static string FAX_PRINT_STOPSCHEDULESTART {
            get {
                return ResourceManager.GetString("FAX_PRINT_STOPSCHEDULESTART", resourceCulture);
            }
        }
        
        public static string FAX_PW_PWD {
            get {
                return ResourceManager.GetString("FAX_PW_PWD", resourceCulture);
            }
        }
        
        public static string FAX_PW_SID {
            get {
                return ResourceManager.GetString("FAX_PW_SID", resourceCulture);
            }
        }
        
        public static string FAX_RECV_ACTINGPRINT {
            get {
                return ResourceManager.GetString("FAX_RECV_ACTINGPRINT", resourceCulture);
            }
        }
        
        public static string FAX_RECV_ATTACHEDPHONETIMEOUT {
            get {
                return ResourceManager.GetString("FAX_RECV_ATTACHEDPHONETIMEOUT", resourceCulture);
            }
        }
        
        public static string FAX_RECV_BLOCKNUM {
            get {
                return ResourceManager.GetString("FAX_RECV_BLOCKNUM", resourceCulture);
            }
        }
        
        public static string FAX_RECV_BLOCKNUMLIST {
            get {
                return ResourceManager.GetString("FAX_RECV_BLOCKNUMLIST", resourceCulture);
            }
        }
        
        public static string FAX_RECV_BLOCKSIPLIST {
            get {
                return ResourceManager.GetString("FAX_RECV_BLOCKSIPLIST", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_CHECK {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_CHECK", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_ENABLE {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_ENABLE", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_ENDNOTICE {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_ENDNOTICE", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_ENDTIME {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_ENDTIME", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_FAIL {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_FAIL", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_FMATCH {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_FMATCH", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_FPWMATCH {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_FPWMATCH", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_NUMBER {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_NUMBER", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_NUMMATCH {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_NUMMATCH", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_NUMMATCH_ADDERINDEX {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_NUMMATCH_ADDERINDEX", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_NUMMATCH_DIRECT {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_NUMMATCH_DIRECT", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_OUTPUT {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_OUTPUT", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_OUTPUTTIME {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_OUTPUTTIME", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_RESULTREPORT {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_RESULTREPORT", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_SAVEBOX {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_SAVEBOX", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_SAVEBOX_DESTINATION {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_SAVEBOX_DESTINATION", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_SET {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_SET", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITION_STARTTIME {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITION_STARTTIME", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONDITIONLIST {
            get {
                return ResourceManager.GetString("FAX_RECV_CONDITIONLIST", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONFIDENTIALBOX {
            get {
                return ResourceManager.GetString("FAX_RECV_CONFIDENTIALBOX", resourceCulture);
            }
        }
        
        public static string FAX_RECV_CONFIDENTIALBOXLIST {
            get {
                return ResourceManager.GetString("FAX_RECV_CONFIDENTIALBOXLIST", resourceCulture);
            }
        }
        
        public static string FAX_RECV_DISTURB {
            get {
                return ResourceManager.GetString("FAX_RECV_DISTURB", resourceCulture);
            }
        }
        
        public static string FAX_RECV_DIVIDEPRINT_DESTRUCTION {
            get {
                return ResourceManager.GetString("FAX_RECV_DIVIDEPRINT_DESTRUCTION", resourceCulture);
            }
        }
        
        public static string FAX_RECV_DIVIDEPRINT_OVERLAP {
            get {
                return ResourceManager.GetString("FAX_RECV_DIVIDEPRINT_OVERLAP", resourceCulture);
            }
        }
        
        public static string FAX_RECV_DIVIDEPRINT_OVERLAPVALUE {
            get {
                return ResourceManager.GetString("FAX_RECV_DIVIDEPRINT_OVERLAPVALUE", resourceCulture);
            }
        }
        
        public static string FAX_RECV_DIVIDEPRINT_THRESHOLD {
            get {
                return ResourceManager.GetString("FAX_RECV_DIVIDEPRINT_THRESHOLD", resourceCulture);
            }
        }
        
        public static string FAX_RECV_DUPLEXEDGE {
            get {
                return ResourceManager.GetString("FAX_RECV_DUPLEXEDGE", resourceCulture);
            }
        }
        
        public static string FAX_RECV_EDITBLOCKNUM {
            get {
                return ResourceManager.GetString("FAX_RECV_EDITBLOCKNUM", resourceCulture);
            }
        }
        
        public static string FAX_RECV_EDITBLOCKSIP {
            get {
                return ResourceManager.GetString("FAX_RECV_EDITBLOCKSIP", resourceCulture);
            }
        }
        
        public static string FAX_RECV_EDITCONDITION {
            get {
                return ResourceManager.GetString("FAX_RECV_EDITCONDITION", resourceCulture);
            }
        }
        
        public static string FAX_RECV_EDITCONFIDENTIALBOX {
            get {
                return ResourceManager.GetString("FAX_RECV_EDITCONFIDENTIALBOX", resourceCulture);
            }
        }
        
        public static string FAX_RECV_ENDNOTICE {
            get {
                return ResourceManager.GetString("FAX_RECV_ENDNOTICE", resourceCulture);
            }
        }
        
        public static string FAX_RECV_FORWARD {
            get {
                return ResourceManager.GetString("FAX_RECV_FORWARD", resourceCulture);
            }
        }
        
        public static string FAX_RECV_FORWARDFAXNUM {
            get {
                return ResourceManager.GetString("FAX_RECV_FORWARDFAXNUM", resourceCulture);
            }
        }
        
        public static string FAX_RECV_FTPHONERINGS {
            get {
                return ResourceManager.GetString("FAX_RECV_FTPHONERINGS", resourceCulture);
            }
        }
        
        public static string FAX_RECV_GRP {
            get {
                return ResourceManager.GetString("FAX_RECV_GRP", resourceCulture);
            }
        }
        
        public static string FAX_RECV_INCOMINGMODE {
            get {
                return ResourceManager.GetString("FAX_RECV_INCOMINGMODE", resourceCulture);
            }
        }
        
        public static string FAX_RECV_INFOPRINT {
            get {
                return ResourceManager.GetString("FAX_RECV_INFOPRINT", resourceCulture);
            }
        }
        
        public static string FAX_RECV_JUNK_PREVENTION {
            get {
                return ResourceManager.GetString("FAX_RECV_JUNK_PREVENTION", resourceCulture);
            }
        }
        
        public static string FAX_RECV_MEMORYRECEPTION {
            get {
                return ResourceManager.GetString("FAX_RECV_MEMORYRECEPTION", resourceCulture);
            }
        }
        
        public static string FAX_RECV_MEMORYRECEPTOFFTIME {
            get {
                return ResourceManager.GetString("FAX_RECV_MEMORYRECEPTOFFTIME", resourceCulture);
            }
        }
        
        public static string FAX_RECV_MEMORYRECEPTONTIME {
            get {
                return ResourceManager.GetString("FAX_RECV_MEMORYRECEPTONTIME", resourceCulture);
            }
        }
        
        public static string FAX_RECV_MULTIFORWARD {
            get {
                return ResourceManager.GetString("FAX_RECV_MULTIFORWARD", resourceCulture);
            }
        }
        
        public static string FAX_RECV_NONID {
            get {
                return ResourceManager.GetString("FAX_RECV_NONID", resourceCulture);
            }
        }
        
        public static string FAX_RECV_OUTPUT {
            get {
                return ResourceManager.GetString("FAX_RECV_OUTPUT", resourceCulture);
            }
        }
        
        public static string FAX_RECV_OUTPUT_GRP {
            get {
                return ResourceManager.GetString("FAX_RECV_OUTPUT_GRP", resourceCulture);
            }
        }
        
        public static string FAX_RECV_OUTPUT_STATUS {
            get {
                return ResourceManager.GetString("FAX_RECV_OUTPUT_STATUS", resourceCulture);
            }
        }
        
        public static string FAX_RECV_OUTPUTFORWARDFAIL {
            get {
                return ResourceManager.GetString("FAX_RECV_OUTPUTFORWARDFAIL", resourceCulture);
            }
        }
        
        public static string FAX_RECV_PAPERSIZE {
            get {
                return ResourceManager.GetString("FAX_RECV_PAPERSIZE", resourceCulture);
            }
        }
        
        public static string FAX_RECV_PCFAX {
            get {
                return ResourceManager.GetString("FAX_RECV_PCFAX", resourceCulture);
            }
        }
        
        public static string FAX_RECV_PHONERINGS {
            get {
                return ResourceManager.GetString("FAX_RECV_PHONERINGS", resourceCulture);
            }
        }
        
        public static string FAX_RECV_PHONERINGS_G3_2 {
            get {
                return ResourceManager.GetString("FAX_RECV_PHONERINGS_G3-2", resourceCulture);
            }
        }
        
        public static string FAX_RECV_PHONERINGS_G3_3 {
            get {
                return ResourceManager.GetString("FAX_RECV_PHONERINGS_G3-3", resourceCulture);
            }
        }
        
        public static string FAX_RECV_PHONERINGS_G3_4 {
            get {
                return ResourceManager.GetString("FAX_RECV_PHONERINGS_G3-4", resourceCulture);
            }
        }
        
        public static string FAX_RECV_PRINT {
            get {
                return ResourceManager.GetString("FAX_RECV_PRINT", resourceCulture);
            }
        }
        
        public static string FAX_RECV_QUIETMODE_SMALL {
            get {
                return ResourceManager.GetString("FAX_RECV_QUIETMODE_SMALL", resourceCulture);
            }
        }
        
        public static string FAX_RECV_RECEIVE {
            get {
                return ResourceManager.GetString("FAX_RECV_RECEIVE", resourceCulture);
            }
        }
        
        public static string FAX_RECV_RECEIVINGFAX {
            get {
                return ResourceManager.GetString("FAX_RECV_RECEIVINGFAX", resourceCulture);
            }
        }
        
        public static string FAX_RECV_RECEPTIONREFUSAL {
            get {
                return ResourceManager.GetString("FAX_RECV_RECEPTIONREFUSAL", resourceCulture);
            }
        }
        
        public static string FAX_RECV_RECVBOXFULL {
            get {
                return ResourceManager.GetString("FAX_RECV_RECVBOXFULL", resourceCulture);
            }
        }
        
        public static string FAX_RECV_REMOTEENABLE {
            get {
                return ResourceManager.GetString("FAX_RECV_REMOTEENABLE", resourceCulture);
            }
        }
        
        public static string FAX_RECV_REMOTEMODE {
            get {
                return ResourceManager.GetString("FAX_RECV_REMOTEMODE", resourceCulture);
            }
        }
        
        public static string FAX_RECV_REMOVABLE {
            get {
                return ResourceManager.GetString("FAX_RECV_REMOVABLE", resourceCulture);
            }
        }
        
        public static string FAX_RECV_SELECTRECV {
            get {
                return ResourceManager.GetString("FAX_RECV_SELECTRECV", resourceCulture);
            }
        }
        
        public static string FAX_RECV_SILENTMODE {
            get {
                return ResourceManager.GetString("FAX_RECV_SILENTMODE", resourceCulture);
            }
        }
        
        public static string FAX_RECV_STARTTIMING {
            get {
                return ResourceManager.GetString("FAX_RECV_STARTTIMING", resourceCulture);
            }
        }
        
        public static string FAX_RECVBOX {
            get {
                return ResourceManager.GetString("FAX_RECVBOX", resourceCulture);
            }
        }
        
        public static string FAX_REGISTERED_NAME {
            get {
                return ResourceManager.GetString("FAX_REGISTERED_NAME", resourceCulture);
            }
        }
        
        public static string FAX_REPORT {
            get {
                return ResourceManager.GetString("FAX_REPORT", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_COMMUNICATION {
            get {
                return ResourceManager.GetString("FAX_REPORT_COMMUNICATION", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_FORMAT {
            get {
                return ResourceManager.GetString("FAX_REPORT_FORMAT", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_FORWARDRESULT {
            get {
                return ResourceManager.GetString("FAX_REPORT_FORWARDRESULT", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_GRP {
            get {
                return ResourceManager.GetString("FAX_REPORT_GRP", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_IMAGEATTACH {
            get {
                return ResourceManager.GetString("FAX_REPORT_IMAGEATTACH", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_LOGAUTO {
            get {
                return ResourceManager.GetString("FAX_REPORT_LOGAUTO", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_LOGAUTO_TIME {
            get {
                return ResourceManager.GetString("FAX_REPORT_LOGAUTO_TIME", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_LOGLAYOUT {
            get {
                return ResourceManager.GetString("FAX_REPORT_LOGLAYOUT", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_LOGOUTPUT {
            get {
                return ResourceManager.GetString("FAX_REPORT_LOGOUTPUT", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_MULTIPLETRANSFER {
            get {
                return ResourceManager.GetString("FAX_REPORT_MULTIPLETRANSFER", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_OUTPUT {
            get {
                return ResourceManager.GetString("FAX_REPORT_OUTPUT", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_OUTPUT_BACKUPERRREPORT {
            get {
                return ResourceManager.GetString("FAX_REPORT_OUTPUT_BACKUPERRREPORT", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_OUTPUT_DESTINATION {
            get {
                return ResourceManager.GetString("FAX_REPORT_OUTPUT_DESTINATION", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_PROTOCOL {
            get {
                return ResourceManager.GetString("FAX_REPORT_PROTOCOL", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_RECEPTION {
            get {
                return ResourceManager.GetString("FAX_REPORT_RECEPTION", resourceCulture);
            }
        }
        
        public static string FAX_REPORT_TRANSMISSION {
            get {
                return ResourceManager.GetString("FAX_REPORT_TRANSMISSION", resourceCulture);
            }
        }
        
        public static string FAX_RESOLUTION_FINE {
            get {
                return ResourceManager.GetString("FAX_RESOLUTION_FINE", resourceCulture);
            }
        }
        
        public static string FAX_RESOLUTION_PHOTO {
            get {
                return ResourceManager.GetString("FAX_RESOLUTION_PHOTO", resourceCulture);
            }
        }
        
        public static string FAX_RESOLUTION_STANDARD {
            get {
                return ResourceManager.GetString("FAX_RESOLUTION_STANDARD", resourceCulture);
            }
        }
        
        public static string FAX_RESOLUTION_SUPERFINE {
            get {
                return ResourceManager.GetString("FAX_RESOLUTION_SUPERFINE", resourceCulture);
            }
        }
        
        public static string FAX_RESOLUTION_ULTRAFINE {
            get {
                return ResourceManager.GetString("FAX_RESOLUTION_ULTRAFINE", resourceCulture);
            }
        }
        
        public static string FAX_SAVE_FORWARD {
            get {
                return ResourceManager.GetString("FAX_SAVE_FORWARD", resourceCulture);
            }
        }
        
        public static string FAX_SAVEBOX_CONFIDENTIALBOX1 {
            get {
                return ResourceManager.GetString("FAX_SAVEBOX_CONFIDENTIALBOX1", resourceCulture);
            }
        }
        
        public static string FAX_SAVEBOX_CONFIDENTIALBOX10 {
            get {
                return ResourceManager.GetString("FAX_SAVEBOX_CONFIDENTIALBOX10", resourceCulture);
            }
        }
        
        public static string FAX_SAVEBOX_CONFIDENTIALBOX2 {
            get {
                return ResourceManager.GetString("FAX_SAVEBOX_CONFIDENTIALBOX2", resourceCulture);
            }
        }
        
        public static string FAX_SAVEBOX_CONFIDENTIALBOX3 {
            get {
                return ResourceManager.GetString("FAX_SAVEBOX_CONFIDENTIALBOX3", resourceCulture);
            }
        }
        
        public static string FAX_SAVEBOX_CONFIDENTIALBOX4 {
            get {
                return ResourceManager.GetString("FAX_SAVEBOX_CONFIDENTIALBOX4", resourceCulture);
            }
        }
        
        public static string FAX_SAVEBOX_CONFIDENTIALBOX5 {
            get {
                return ResourceManager.GetString("FAX_SAVEBOX_CONFIDENTIALBOX5", resourceCulture);
            }
        }
        
        public static string FAX_SAVEBOX_CONFIDENTIALBOX6 {
            get {
                return ResourceManager.GetString("FAX_SAVEBOX_CONFIDENTIALBOX6", resourceCulture);
            }
        }
        
        public static string FAX_SAVEBOX_CONFIDENTIALBOX7 {
            get {
                return ResourceManager.GetString("FAX_SAVEBOX_CONFIDENTIALBOX7", resourceCulture);
            }
        }
        
        public static string FAX_SAVEBOX_CONFIDENTIALBOX8 {
            get {
                return ResourceManager.GetString("FAX_SAVEBOX_CONFIDENTIALBOX8", resourceCulture);
            }
        }
        
        public static string FAX_SAVEBOX_CONFIDENTIALBOX9 {
            get {
                return ResourceManager.GetString("FAX_SAVEBOX_CONFIDENTIALBOX9", resourceCulture);
            }
        }
        
        public static string FAX_SECURITY_CHECKDIALLIST {
            get {
                return ResourceManager.GetString("FAX_SECURITY_CHECKDIALLIST", resourceCulture);
            }
        }
        
        public static string FAX_SECURITY_CLEARBACKUPENABLE {
            get {
                return ResourceManager.GetString("FAX_SECURITY_CLEARBACKUPENABLE", resourceCulture);
            }
        }
        
        public static string FAX_SECURITY_GRP {
            get {
                return ResourceManager.GetString("FAX_SECURITY_GRP", resourceCulture);
            }
        }
        
        public static string FAX_SECURITY_MISTRANSPROTECT {
            get {
                return ResourceManager.GetString("FAX_SECURITY_MISTRANSPROTECT", resourceCulture);
            }
        }
        
        public static string FAX_SECURITY_RECVMEMORYPASSWORD {
            get {
                return ResourceManager.GetString("FAX_SECURITY_RECVMEMORYPASSWORD", resourceCulture);
            }
        }
        
        public static string FAX_SEND_AUTOREDIALINTERVAL {
            get {
                return ResourceManager.GetString("FAX_SEND_AUTOREDIALINTERVAL", resourceCulture);
            }
        }
        
        public static string FAX_SEND_AUTOREDIALTRIES {
            get {
                return ResourceManager.GetString("FAX_SEND_AUTOREDIALTRIES", resourceCulture);
            }
        }
        
        public static string FAX_SEND_AUTOROTATEENABLE {
            get {
                return ResourceManager.GetString("FAX_SEND_AUTOROTATEENABLE", resourceCulture);
            }
        }
        
        public static string FAX_SEND_BOARDBOX {
            get {
                return ResourceManager.GetString("FAX_SEND_BOARDBOX", resourceCulture);
            }
        }
        
        public static string FAX_SEND_BOARDBOX_DOCERASE {
            get {
                return ResourceManager.GetString("FAX_SEND_BOARDBOX_DOCERASE", resourceCulture);
            }
        }
        
        public static string FAX_SEND_BOARDBOX_ENDNOTICE {
            get {
                return ResourceManager.GetString("FAX_SEND_BOARDBOX_ENDNOTICE", resourceCulture);
            }
        }
        
        public static string FAX_SEND_BOARDBOXLIST {
            get {
                return ResourceManager.GetString("FAX_SEND_BOARDBOXLIST", resourceCulture);
            }
        }
        
        public static string FAX_SEND_CALLTIMEOUTCOUNT {
            get {
                return ResourceManager.GetString("FAX_SEND_CALLTIMEOUTCOUNT", resourceCulture);
            }
        }
        
        public static string FAX_SEND_DOCUMENTERASE {
            get {
                return ResourceManager.GetString("FAX_SEND_DOCUMENTERASE", resourceCulture);
            }
        }
        
        public static string FAX_SEND_EDITBOARDBOX {
            get {
                return ResourceManager.GetString("FAX_SEND_EDITBOARDBOX", resourceCulture);
            }
        }
        
        public static string FAX_SEND_EDITPERSONALNAME {
            get {
                return ResourceManager.GetString("FAX_SEND_EDITPERSONALNAME", resourceCulture);
            }
        }
        
        public static string FAX_SEND_ENDNOTICE {
            get {
                return ResourceManager.GetString("FAX_SEND_ENDNOTICE", resourceCulture);
            }
        }
        
        public static string FAX_SEND_GRP {
            get {
                return ResourceManager.GetString("FAX_SEND_GRP", resourceCulture);
            }
        }

        public static string FAX_SEND_PACKINGENABLE {
            get {
                return ResourceManager.GetString("FAX_SEND_PACKINGENABLE", resourceCulture);
            }
        }
        
        public static string FAX_SEND_PCFAXENABLE {
            get {
                return ResourceManager.GetString("FAX_SEND_PCFAXENABLE", resourceCulture);
            }
        }

        public static string FAX_SEND_PERSONALNAME_EX {
            get {
                return ResourceManager.GetString("FAX_SEND_PERSONALNAME_EX", resourceCulture);
            }
        }
        
        public static string FAX_SEND_PERSONALNAMELIST {
            get {
                return ResourceManager.GetString("FAX_SEND_PERSONALNAMELIST", resourceCulture);
            }
        }
        
        public static string FAX_SEND_PRIORITYDOCSIZE {
            get {
                return ResourceManager.GetString("FAX_SEND_PRIORITYDOCSIZE", resourceCulture);
            }
        }
        
        public static string FAX_SEND_PSENDBOX_PW {
            get {
                return ResourceManager.GetString("FAX_SEND_PSENDBOX_PW", resourceCulture);
            }
        }
        
        public static string FAX_SEND_QUICKMEMORY {
            get {
                return ResourceManager.GetString("FAX_SEND_QUICKMEMORY", resourceCulture);
            }
        }
        
        public static string FAX_SEND_RECORDER {
            get {
                return ResourceManager.GetString("FAX_SEND_RECORDER", resourceCulture);
            }
        }
        
        public static string FAX_SEND_SAVEFAILUREDOC {
            get {
                return ResourceManager.GetString("FAX_SEND_SAVEFAILUREDOC", resourceCulture);
            }
        }
        
        public static string FAX_SEND_SENDBOX {
            get {
                return ResourceManager.GetString("FAX_SEND_SENDBOX", resourceCulture);
            }
        }
        
        public static string FAX_SET_STORAGEPERIOD {
            get {
                return ResourceManager.GetString("FAX_SET_STORAGEPERIOD", resourceCulture);
            }
        }
        
        public static string FAX_SET_STORAGEPERIOD_DURATION {
            get {
                return ResourceManager.GetString("FAX_SET_STORAGEPERIOD_DURATION", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
