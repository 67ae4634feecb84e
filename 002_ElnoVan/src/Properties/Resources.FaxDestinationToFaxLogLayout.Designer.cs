namespace ElnoVan.Properties
{
    public partial class Resources
    {
        
        public static string FAX_DESTINATION_SELECT {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_SELECT", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_SELECTABLEADDR {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_SELECTABLEADDR", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_SELECTEDADDR {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_SELECTEDADDR", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_SELECTGROUP {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_SELECTGROUP", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATION_SELECTREGUADDR {
            get {
                return ResourceManager.GetString("FAX_DESTINATION_SELECTREGUADDR", resourceCulture);
            }
        }
        
        public static string FAX_DESTINATIONLIST {
            get {
                return ResourceManager.GetString("FAX_DESTINATIONLIST", resourceCulture);
            }
        }
        
        public static string FAX_DESTRUCTION_BOTTOM {
            get {
                return ResourceManager.GetString("FAX_DESTRUCTION_BOTTOM", resourceCulture);
            }
        }
        
        public static string FAX_DESTRUCTION_TOP {
            get {
                return ResourceManager.GetString("FAX_DESTRUCTION_TOP", resourceCulture);
            }
        }
        
        public static string FAX_DOCSIZE_A3_L {
            get {
                return ResourceManager.GetString("FAX_DOCSIZE_A3_L", resourceCulture);
            }
        }
        
        public static string FAX_DOCSIZE_A4_L {
            get {
                return ResourceManager.GetString("FAX_DOCSIZE_A4_L", resourceCulture);
            }
        }
        
        public static string FAX_DOCSIZE_A4_P {
            get {
                return ResourceManager.GetString("FAX_DOCSIZE_A4_P", resourceCulture);
            }
        }
        
        public static string FAX_DOCSIZE_A5_P {
            get {
                return ResourceManager.GetString("FAX_DOCSIZE_A5_P", resourceCulture);
            }
        }
        
        public static string FAX_DOCSIZE_AUTO {
            get {
                return ResourceManager.GetString("FAX_DOCSIZE_AUTO", resourceCulture);
            }
        }
        
        public static string FAX_DOCSIZE_B4_L {
            get {
                return ResourceManager.GetString("FAX_DOCSIZE_B4_L", resourceCulture);
            }
        }
        
        public static string FAX_DOCSIZE_B5_P {
            get {
                return ResourceManager.GetString("FAX_DOCSIZE_B5_P", resourceCulture);
            }
        }
        
        public static string FAX_DOCSIZE_HLTR_P {
            get {
                return ResourceManager.GetString("FAX_DOCSIZE_HLTR_P", resourceCulture);
            }
        }
        
        public static string FAX_DOCSIZE_LDR_L {
            get {
                return ResourceManager.GetString("FAX_DOCSIZE_LDR_L", resourceCulture);
            }
        }
        
        public static string FAX_DOCSIZE_LGL_L {
            get {
                return ResourceManager.GetString("FAX_DOCSIZE_LGL_L", resourceCulture);
            }
        }
        
        public static string FAX_DOCSIZE_LTR_L {
            get {
                return ResourceManager.GetString("FAX_DOCSIZE_LTR_L", resourceCulture);
            }
        }
        
        public static string FAX_DOCSIZE_LTR_P {
            get {
                return ResourceManager.GetString("FAX_DOCSIZE_LTR_P", resourceCulture);
            }
        }
        
        public static string FAX_DOCTYPE_PHOTO {
            get {
                return ResourceManager.GetString("FAX_DOCTYPE_PHOTO", resourceCulture);
            }
        }
        
        public static string FAX_DOCTYPE_TEXT {
            get {
                return ResourceManager.GetString("FAX_DOCTYPE_TEXT", resourceCulture);
            }
        }
        
        public static string FAX_DOCTYPE_TEXTPHOTO {
            get {
                return ResourceManager.GetString("FAX_DOCTYPE_TEXTPHOTO", resourceCulture);
            }
        }
        
        public static string FAX_EDIT {
            get {
                return ResourceManager.GetString("FAX_EDIT", resourceCulture);
            }
        }
        
        public static string FAX_ENDNOTICE_DESTINATION {
            get {
                return ResourceManager.GetString("FAX_ENDNOTICE_DESTINATION", resourceCulture);
            }
        }
        
        public static string FAX_ERROR_FCODECOMB {
            get {
                return ResourceManager.GetString("FAX_ERROR_FCODECOMB", resourceCulture);
            }
        }
        
        public static string FAX_ERROR_FCODEOVERLAP {
            get {
                return ResourceManager.GetString("FAX_ERROR_FCODEOVERLAP", resourceCulture);
            }
        }
        
        public static string FAX_ERROR_RECVBOXFULL {
            get {
                return ResourceManager.GetString("FAX_ERROR_RECVBOXFULL", resourceCulture);
            }
        }
        
        public static string FAX_ERROR_SAMEPWSET {
            get {
                return ResourceManager.GetString("FAX_ERROR_SAMEPWSET", resourceCulture);
            }
        }
        
        public static string FAX_EXLINE {
            get {
                return ResourceManager.GetString("FAX_EXLINE", resourceCulture);
            }
        }
        
        public static string FAX_FAXBOX {
            get {
                return ResourceManager.GetString("FAX_FAXBOX", resourceCulture);
            }
        }
        
        public static string FAX_FCODE {
            get {
                return ResourceManager.GetString("FAX_FCODE", resourceCulture);
            }
        }
        
        public static string FAX_FCODE_SEP {
            get {
                return ResourceManager.GetString("FAX_FCODE_SEP", resourceCulture);
            }
        }
        
        public static string FAX_FCODE_SUB {
            get {
                return ResourceManager.GetString("FAX_FCODE_SUB", resourceCulture);
            }
        }
        
        public static string FAX_FCODEPW {
            get {
                return ResourceManager.GetString("FAX_FCODEPW", resourceCulture);
            }
        }
        
        public static string FAX_FILE_FORMAT {
            get {
                return ResourceManager.GetString("FAX_FILE_FORMAT", resourceCulture);
            }
        }
        
        public static string FAX_FILE_FORMAT_GRP {
            get {
                return ResourceManager.GetString("FAX_FILE_FORMAT_GRP", resourceCulture);
            }
        }
        
        public static string FAX_FORWARD_GRP {
            get {
                return ResourceManager.GetString("FAX_FORWARD_GRP", resourceCulture);
            }
        }
        
        public static string FAX_FORWARDMULTI_NUMERROR {
            get {
                return ResourceManager.GetString("FAX_FORWARDMULTI_NUMERROR", resourceCulture);
            }
        }
        
        public static string FAX_FULL_RECVANDPRINT {
            get {
                return ResourceManager.GetString("FAX_FULL_RECVANDPRINT", resourceCulture);
            }
        }
        
        public static string FAX_FULL_REJECTINCOMING {
            get {
                return ResourceManager.GetString("FAX_FULL_REJECTINCOMING", resourceCulture);
            }
        }
        
        public static string FAX_HEADERATTACH_INSIDE {
            get {
                return ResourceManager.GetString("FAX_HEADERATTACH_INSIDE", resourceCulture);
            }
        }
        
        public static string FAX_HEADERATTACH_OUTSIDE {
            get {
                return ResourceManager.GetString("FAX_HEADERATTACH_OUTSIDE", resourceCulture);
            }
        }
        
        public static string FAX_HEADERFORMAT_DESTINATIONINFO {
            get {
                return ResourceManager.GetString("FAX_HEADERFORMAT_DESTINATIONINFO", resourceCulture);
            }
        }
        
        public static string FAX_HEADERFORMAT_NONE {
            get {
                return ResourceManager.GetString("FAX_HEADERFORMAT_NONE", resourceCulture);
            }
        }
        
        public static string FAX_HEADERFORMAT_PHONENUMBER {
            get {
                return ResourceManager.GetString("FAX_HEADERFORMAT_PHONENUMBER", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX {
            get {
                return ResourceManager.GetString("FAX_IPFAX", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_CONNECTDEST {
            get {
                return ResourceManager.GetString("FAX_IPFAX_CONNECTDEST", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_ID {
            get {
                return ResourceManager.GetString("FAX_IPFAX_ID", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_IPADDRESS {
            get {
                return ResourceManager.GetString("FAX_IPFAX_IPADDRESS", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN_PROXYRSERVER_PRIMARY {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN_PROXYRSERVER_PRIMARY", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN_PROXYRSERVER_SECONDARY {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN_PROXYRSERVER_SECONDARY", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN_REGISTRARSERVER_PRIMARY {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN_REGISTRARSERVER_PRIMARY", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN_REGISTRARSERVER_SECONDARY {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN_REGISTRARSERVER_SECONDARY", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN_SETTING {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN_SETTING", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN_SIPSERVER_ADDRACQ {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN_SIPSERVER_ADDRACQ", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN_SIPSERVER_ADDRACQ_DHCP {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN_SIPSERVER_ADDRACQ_DHCP", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN_SIPSERVER_ADDRACQ_DHCPV6 {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN_SIPSERVER_ADDRACQ_DHCPV6", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN_SIPSERVER_ADDRACQ_MANUAL {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN_SIPSERVER_ADDRACQ_MANUAL", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN_SIPSERVER_SETTING {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN_SIPSERVER_SETTING", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN_SIPSERVER_USE {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN_SIPSERVER_USE", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN_TLSUSE {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN_TLSUSE", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_LAN_USE {
            get {
                return ResourceManager.GetString("FAX_IPFAX_LAN_USE", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_MAINUNITURI {
            get {
                return ResourceManager.GetString("FAX_IPFAX_MAINUNITURI", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_GATEWAY_ADDRACQ {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_GATEWAY_ADDRACQ", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_GATEWAY_ADDRESS {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_GATEWAY_ADDRESS", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_GATEWAY_CALLERIDNOTICE {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_GATEWAY_CALLERIDNOTICE", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_GATEWAY_MAXBANDWIDTH {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_GATEWAY_MAXBANDWIDTH", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_GATEWAY_MAXBANDWIDTH_1000 {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_GATEWAY_MAXBANDWIDTH_1000", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_GATEWAY_MAXBANDWIDTH_512 {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_GATEWAY_MAXBANDWIDTH_512", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_GATEWAY_MAXBANDWIDTH_64 {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_GATEWAY_MAXBANDWIDTH_64", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_GATEWAY_SETTING {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_GATEWAY_SETTING", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_LINEINFO_DOMAINNAME {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_LINEINFO_DOMAINNAME", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_LINEINFO_EXTENSIONNUMBER {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_LINEINFO_EXTENSIONNUMBER", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_LINEINFO_EXTERNALNUMBER {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_LINEINFO_EXTERNALNUMBER", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_LINEINFO_GATEWAYPORT {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_LINEINFO_GATEWAYPORT", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_LINEINFO_SETTING {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_LINEINFO_SETTING", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_LINEINFO_SETUSAGE {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_LINEINFO_SETUSAGE", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_SETTING {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_SETTING", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_NGN_USE {
            get {
                return ResourceManager.GetString("FAX_IPFAX_NGN_USE", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_PASSWORD {
            get {
                return ResourceManager.GetString("FAX_IPFAX_PASSWORD", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_PORTNUMBER {
            get {
                return ResourceManager.GetString("FAX_IPFAX_PORTNUMBER", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_SERVERADDRESS {
            get {
                return ResourceManager.GetString("FAX_IPFAX_SERVERADDRESS", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_SETTING {
            get {
                return ResourceManager.GetString("FAX_IPFAX_SETTING", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_SEVERTYPE {
            get {
                return ResourceManager.GetString("FAX_IPFAX_SEVERTYPE", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_SIP {
            get {
                return ResourceManager.GetString("FAX_IPFAX_SIP", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_SIP_RXPORTNUM {
            get {
                return ResourceManager.GetString("FAX_IPFAX_SIP_RXPORTNUM", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_SIP_TXTRANSPORT {
            get {
                return ResourceManager.GetString("FAX_IPFAX_SIP_TXTRANSPORT", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_SIP_TXTRANSPORT_TCP {
            get {
                return ResourceManager.GetString("FAX_IPFAX_SIP_TXTRANSPORT_TCP", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_SIP_TXTRANSPORT_UDP {
            get {
                return ResourceManager.GetString("FAX_IPFAX_SIP_TXTRANSPORT_UDP", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_T38_MEDIATYPE {
            get {
                return ResourceManager.GetString("FAX_IPFAX_T38_MEDIATYPE", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_T38_MEDIATYPE_APP {
            get {
                return ResourceManager.GetString("FAX_IPFAX_T38_MEDIATYPE_APP", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_T38_MEDIATYPE_IMAGE {
            get {
                return ResourceManager.GetString("FAX_IPFAX_T38_MEDIATYPE_IMAGE", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_T38_RTPRXPORTNUM {
            get {
                return ResourceManager.GetString("FAX_IPFAX_T38_RTPRXPORTNUM", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_T38_RXPORTNUM {
            get {
                return ResourceManager.GetString("FAX_IPFAX_T38_RXPORTNUM", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_T38_SETTING {
            get {
                return ResourceManager.GetString("FAX_IPFAX_T38_SETTING", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_T38_TXTRANSPORT {
            get {
                return ResourceManager.GetString("FAX_IPFAX_T38_TXTRANSPORT", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_T38_TXTRANSPORT_TCP {
            get {
                return ResourceManager.GetString("FAX_IPFAX_T38_TXTRANSPORT_TCP", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_T38_TXTRANSPORT_UDPTL {
            get {
                return ResourceManager.GetString("FAX_IPFAX_T38_TXTRANSPORT_UDPTL", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_USERNAME {
            get {
                return ResourceManager.GetString("FAX_IPFAX_USERNAME", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_VOIP_FALLBACKG3 {
            get {
                return ResourceManager.GetString("FAX_IPFAX_VOIP_FALLBACKG3", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_VOIP_PRISETTING {
            get {
                return ResourceManager.GetString("FAX_IPFAX_VOIP_PRISETTING", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_VOIP_PRISETTING_INDEX {
            get {
                return ResourceManager.GetString("FAX_IPFAX_VOIP_PRISETTING_INDEX", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_VOIP_PRISETTING_PRIORITY {
            get {
                return ResourceManager.GetString("FAX_IPFAX_VOIP_PRISETTING_PRIORITY", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_VOIP_PRISETTING_XMSNCONDTH {
            get {
                return ResourceManager.GetString("FAX_IPFAX_VOIP_PRISETTING_XMSNCONDTH", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_VOIP_REGISTER {
            get {
                return ResourceManager.GetString("FAX_IPFAX_VOIP_REGISTER", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_VOIP_SETTING {
            get {
                return ResourceManager.GetString("FAX_IPFAX_VOIP_SETTING", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_VOIP_SETTING_NOREGIST_ERROR {
            get {
                return ResourceManager.GetString("FAX_IPFAX_VOIP_SETTING_NOREGIST_ERROR", resourceCulture);
            }
        }
        
        public static string FAX_IPFAX_VOIP_USE {
            get {
                return ResourceManager.GetString("FAX_IPFAX_VOIP_USE", resourceCulture);
            }
        }
        
        public static string FAX_LINE_BASIC_GRP {
            get {
                return ResourceManager.GetString("FAX_LINE_BASIC_GRP", resourceCulture);
            }
        }
        
        public static string FAX_LINE_COMMODE {
            get {
                return ResourceManager.GetString("FAX_LINE_COMMODE", resourceCulture);
            }
        }
        
        public static string FAX_LINE_COMMODE_G3_2 {
            get {
                return ResourceManager.GetString("FAX_LINE_COMMODE_G3-2", resourceCulture);
            }
        }
        
        public static string FAX_LINE_COMMODE_G3_3 {
            get {
                return ResourceManager.GetString("FAX_LINE_COMMODE_G3-3", resourceCulture);
            }
        }
        
        public static string FAX_LINE_COMMODE_G3_4 {
            get {
                return ResourceManager.GetString("FAX_LINE_COMMODE_G3-4", resourceCulture);
            }
        }
        
        public static string FAX_LINE_COMMODE_IPFAX {
            get {
                return ResourceManager.GetString("FAX_LINE_COMMODE_IPFAX", resourceCulture);
            }
        }
        
        public static string FAX_LINE_DETAIL_GRP {
            get {
                return ResourceManager.GetString("FAX_LINE_DETAIL_GRP", resourceCulture);
            }
        }
        
        public static string FAX_LINE_DIALTONEDETECTION {
            get {
                return ResourceManager.GetString("FAX_LINE_DIALTONEDETECTION", resourceCulture);
            }
        }
        
        public static string FAX_LINE_DIALTONEDETECTION_G3_2 {
            get {
                return ResourceManager.GetString("FAX_LINE_DIALTONEDETECTION_G3-2", resourceCulture);
            }
        }
        
        public static string FAX_LINE_DIALTONEDETECTION_G3_3 {
            get {
                return ResourceManager.GetString("FAX_LINE_DIALTONEDETECTION_G3-3", resourceCulture);
            }
        }
        
        public static string FAX_LINE_DIALTONEDETECTION_G3_4 {
            get {
                return ResourceManager.GetString("FAX_LINE_DIALTONEDETECTION_G3-4", resourceCulture);
            }
        }
        
        public static string FAX_LINE_DIALTYPE {
            get {
                return ResourceManager.GetString("FAX_LINE_DIALTYPE", resourceCulture);
            }
        }
        
        public static string FAX_LINE_DIALTYPE_G3_2 {
            get {
                return ResourceManager.GetString("FAX_LINE_DIALTYPE_G3-2", resourceCulture);
            }
        }
        
        public static string FAX_LINE_DIALTYPE_G3_3 {
            get {
                return ResourceManager.GetString("FAX_LINE_DIALTYPE_G3-3", resourceCulture);
            }
        }
        
        public static string FAX_LINE_DIALTYPE_G3_4 {
            get {
                return ResourceManager.GetString("FAX_LINE_DIALTYPE_G3-4", resourceCulture);
            }
        }
        
        public static string FAX_LINE_DRD {
            get {
                return ResourceManager.GetString("FAX_LINE_DRD", resourceCulture);
            }
        }
        
        public static string FAX_LINE_ECM {
            get {
                return ResourceManager.GetString("FAX_LINE_ECM", resourceCulture);
            }
        }
        
        public static string FAX_LINE_ECM_G3_2 {
            get {
                return ResourceManager.GetString("FAX_LINE_ECM_G3-2", resourceCulture);
            }
        }
        
        public static string FAX_LINE_ECM_G3_3 {
            get {
                return ResourceManager.GetString("FAX_LINE_ECM_G3-3", resourceCulture);
            }
        }
        
        public static string FAX_LINE_ECM_G3_4 {
            get {
                return ResourceManager.GetString("FAX_LINE_ECM_G3-4", resourceCulture);
            }
        }
        
        public static string FAX_LINE_ECM_IPFAX {
            get {
                return ResourceManager.GetString("FAX_LINE_ECM_IPFAX", resourceCulture);
            }
        }
        
        public static string FAX_LINE_G3_1 {
            get {
                return ResourceManager.GetString("FAX_LINE_G3-1", resourceCulture);
            }
        }
        
        public static string FAX_LINE_G3_2 {
            get {
                return ResourceManager.GetString("FAX_LINE_G3-2", resourceCulture);
            }
        }
        
        public static string FAX_LINE_G3_3 {
            get {
                return ResourceManager.GetString("FAX_LINE_G3-3", resourceCulture);
            }
        }
        
        public static string FAX_LINE_G3_4 {
            get {
                return ResourceManager.GetString("FAX_LINE_G3-4", resourceCulture);
            }
        }
        
        public static string FAX_LINE_LINEDELIBERTYLEVEL {
            get {
                return ResourceManager.GetString("FAX_LINE_LINEDELIBERTYLEVEL", resourceCulture);
            }
        }
        
        public static string FAX_LINE_LINEPROPERTY {
            get {
                return ResourceManager.GetString("FAX_LINE_LINEPROPERTY", resourceCulture);
            }
        }
        
        public static string FAX_LINE_LINERECVLEVEL1 {
            get {
                return ResourceManager.GetString("FAX_LINE_LINERECVLEVEL1", resourceCulture);
            }
        }
        
        public static string FAX_LINE_LINERECVLEVEL2 {
            get {
                return ResourceManager.GetString("FAX_LINE_LINERECVLEVEL2", resourceCulture);
            }
        }
        
        public static string FAX_LINE_LINETYPE {
            get {
                return ResourceManager.GetString("FAX_LINE_LINETYPE", resourceCulture);
            }
        }
        
        public static string FAX_LINE_LINETYPE_G3_2 {
            get {
                return ResourceManager.GetString("FAX_LINE_LINETYPE_G3-2", resourceCulture);
            }
        }
        
        public static string FAX_LINE_LINETYPE_G3_3 {
            get {
                return ResourceManager.GetString("FAX_LINE_LINETYPE_G3-3", resourceCulture);
            }
        }
        
        public static string FAX_LINE_LINETYPE_G3_4 {
            get {
                return ResourceManager.GetString("FAX_LINE_LINETYPE_G3-4", resourceCulture);
            }
        }
        
        public static string FAX_LINE_NDCONNECTION {
            get {
                return ResourceManager.GetString("FAX_LINE_NDCONNECTION", resourceCulture);
            }
        }
        
        public static string FAX_LINE_NDCONNECTION_G3_2 {
            get {
                return ResourceManager.GetString("FAX_LINE_NDCONNECTION_G3-2", resourceCulture);
            }
        }
        
        public static string FAX_LINE_NDCONNECTION_G3_3 {
            get {
                return ResourceManager.GetString("FAX_LINE_NDCONNECTION_G3-3", resourceCulture);
            }
        }
        
        public static string FAX_LINE_NDCONNECTION_G3_4 {
            get {
                return ResourceManager.GetString("FAX_LINE_NDCONNECTION_G3-4", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PAUSETIME {
            get {
                return ResourceManager.GetString("FAX_LINE_PAUSETIME", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PBXACCESSCODE {
            get {
                return ResourceManager.GetString("FAX_LINE_PBXACCESSCODE", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PBXACCESSCODE_G3_2 {
            get {
                return ResourceManager.GetString("FAX_LINE_PBXACCESSCODE_G3-2", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PBXACCESSCODE_G3_3 {
            get {
                return ResourceManager.GetString("FAX_LINE_PBXACCESSCODE_G3-3", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PBXACCESSCODE_G3_4 {
            get {
                return ResourceManager.GetString("FAX_LINE_PBXACCESSCODE_G3-4", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PERSONALNAME {
            get {
                return ResourceManager.GetString("FAX_LINE_PERSONALNAME", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PERSONALNUMBER {
            get {
                return ResourceManager.GetString("FAX_LINE_PERSONALNUMBER", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PERSONALNUMBER_G3_2 {
            get {
                return ResourceManager.GetString("FAX_LINE_PERSONALNUMBER_G3-2", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PERSONALNUMBER_G3_3 {
            get {
                return ResourceManager.GetString("FAX_LINE_PERSONALNUMBER_G3-3", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PERSONALNUMBER_G3_4 {
            get {
                return ResourceManager.GetString("FAX_LINE_PERSONALNUMBER_G3-4", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PERSONALNUMBER_LAN {
            get {
                return ResourceManager.GetString("FAX_LINE_PERSONALNUMBER_LAN", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PERSONALNUMBER_NGN {
            get {
                return ResourceManager.GetString("FAX_LINE_PERSONALNUMBER_NGN", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PERSONALNUMBER_VOIP {
            get {
                return ResourceManager.GetString("FAX_LINE_PERSONALNUMBER_VOIP", resourceCulture);
            }
        }
        
        public static string FAX_LINE_PSTNNUMBER {
            get {
                return ResourceManager.GetString("FAX_LINE_PSTNNUMBER", resourceCulture);
            }
        }
        
        public static string FAX_LINE_REPORTLANGUAGE {
            get {
                return ResourceManager.GetString("FAX_LINE_REPORTLANGUAGE", resourceCulture);
            }
        }
        
        public static string FAX_LINE_SPEEKERVOLUME {
            get {
                return ResourceManager.GetString("FAX_LINE_SPEEKERVOLUME", resourceCulture);
            }
        }
        
        public static string FAX_LINE_TONEINTERVAL {
            get {
                return ResourceManager.GetString("FAX_LINE_TONEINTERVAL", resourceCulture);
            }
        }
        
        public static string FAX_LINE_TONETIME {
            get {
                return ResourceManager.GetString("FAX_LINE_TONETIME", resourceCulture);
            }
        }
        
        public static string FAX_LINE_V34FUNCTION {
            get {
                return ResourceManager.GetString("FAX_LINE_V34FUNCTION", resourceCulture);
            }
        }
        
        public static string FAX_LOGLAYOUT_MIX {
            get {
                return ResourceManager.GetString("FAX_LOGLAYOUT_MIX", resourceCulture);
            }
        }
    }
}
