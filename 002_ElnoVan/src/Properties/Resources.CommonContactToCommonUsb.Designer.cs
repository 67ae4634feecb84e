namespace ElnoVan.Properties {
    
    
    public partial class Resources {
        
        public static string COMMON_CONTACT_MAIN_EXPORTTYPE_NOSEC_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_EXPORTTYPE_NOSEC_MSG", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_MAIN_G1 {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_G1", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_MAIN_IMPORT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_IMPORT", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_MAIN_IMPORT_INPUTPW {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_IMPORT_INPUTPW", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_MAIN_IMPORT_PATH {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_IMPORT_PATH", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_MAIN_OPTIONS {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_OPTIONS", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_MAIN_OPTIONS_TITLE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_OPTIONS_TITLE", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_NAME {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_NAME", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_NO_ {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_NO_", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_NUMBER {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_NUMBER", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_OPTIONS_UM_ALL {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_OPTIONS_UM_ALL", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_OPTIONS_UM_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_OPTIONS_UM_MSG", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_OPTIONS_UM_WRITABLEONLY {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_OPTIONS_UM_WRITABLEONLY", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_OPTIONS_UPDATEMETHOD {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_OPTIONS_UPDATEMETHOD", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_OVERCOUNTADDR_ERROR {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_OVERCOUNTADDR_ERROR", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_PORT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_PORT", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_QUICKDIAL {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_QUICKDIAL", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_REGISTABLEADDRS {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_REGISTABLEADDRS", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_REGISTABLEGROUPS {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_REGISTABLEGROUPS", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_REGISTEDADDRS {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_REGISTEDADDRS", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_REGISTEDGROUPS {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_REGISTEDGROUPS", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_SELECTADDR {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_SELECTADDR", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_SELECTADDR_LEFTLIST {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_SELECTADDR_LEFTLIST", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_SELECTADDR_MAX_ERROR {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_SELECTADDR_MAX_ERROR", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_SELECTADDR_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_SELECTADDR_MSG", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_SELECTADDR_RIGHTLIST {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_SELECTADDR_RIGHTLIST", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_SELECTGRP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_SELECTGRP", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_SELECTGRP_ADD {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_SELECTGRP_ADD", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_SELECTGRP_LEFT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_SELECTGRP_LEFT", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_SELECTGRP_REMOVE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_SELECTGRP_REMOVE", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_SELECTGRP_RIGHT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_SELECTGRP_RIGHT", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_SELECTTYPE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_SELECTTYPE", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_SELECTTYPE_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_SELECTTYPE_MSG", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_SETTING_GRP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_SETTING_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_STATUS {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_STATUS", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_TEXT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_TEXT", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_TYPE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_TYPE", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_TYPE_FAX {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_TYPE_FAX", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_TYPE_FAXGROUP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_TYPE_FAXGROUP", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_TYPE_FOLDER {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_TYPE_FOLDER", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_TYPE_MAIL {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_TYPE_MAIL", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_TYPE_MAILGROUP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_TYPE_MAILGROUP", resourceCulture);
            }
        }
        
        public static string COMMON_CONTACT_UPDATING {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_UPDATING", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_ATTENTIONVOLUME {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_ATTENTIONVOLUME", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_AUTOEJECT {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_AUTOEJECT", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_BINDING {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_BINDING", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_CONVERTBW {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_CONVERTBW", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_CONVERTSIMPLEXDUPLEX {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_CONVERTSIMPLEXDUPLEX", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_ENDVOLUME {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_ENDVOLUME", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_GRP {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_JOBINFODISPLAY {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_JOBINFODISPLAY", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_LABEL_ACTIONSPOWERON {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_LABEL_ACTIONSPOWERON", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_LABEL_ACTIONSREPLACINGMEDIA {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_LABEL_ACTIONSREPLACINGMEDIA", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_LABEL_UNIT {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_LABEL_UNIT", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_LCDBACKLIGHT {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_LCDBACKLIGHT", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_LCDCONTRAST {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_LCDCONTRAST", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_MEDIATYPE {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_MEDIATYPE", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_MPMODE {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_MPMODE", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_OPERATIONVOLUME {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_OPERATIONVOLUME", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_OVERRIDEA4WITHLT {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_OVERRIDEA4WITHLT", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_PAGEPROTECT {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_PAGEPROTECT", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_PRINTDUPLEX {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_PRINTDUPLEX", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_RAMDISK {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_RAMDISK", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_REVERSEBW {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_REVERSEBW", resourceCulture);
            }
        }
        
        public static string COMMON_DEVICESETTING_SKIPBLANK {
            get {
                return ResourceManager.GetString("COMMON_DEVICESETTING_SKIPBLANK", resourceCulture);
            }
        }
        
        public static string COMMON_EXTIF_NFC {
            get {
                return ResourceManager.GetString("COMMON_EXTIF_NFC", resourceCulture);
            }
        }
        
        public static string COMMON_MAILSERVER_AUTHACCOUNT {
            get {
                return ResourceManager.GetString("COMMON_MAILSERVER_AUTHACCOUNT", resourceCulture);
            }
        }
        
        public static string COMMON_MAILSERVER_AUTHPASSWORD {
            get {
                return ResourceManager.GetString("COMMON_MAILSERVER_AUTHPASSWORD", resourceCulture);
            }
        }
        
        public static string COMMON_MAILSERVER_AUTHTYPE {
            get {
                return ResourceManager.GetString("COMMON_MAILSERVER_AUTHTYPE", resourceCulture);
            }
        }
        
        public static string COMMON_MAILSERVER_CERTVALIDATION {
            get {
                return ResourceManager.GetString("COMMON_MAILSERVER_CERTVALIDATION", resourceCulture);
            }
        }
        
        public static string COMMON_MAILSERVER_GRP {
            get {
                return ResourceManager.GetString("COMMON_MAILSERVER_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_MAILSERVER_POP3SERVERADDRESS {
            get {
                return ResourceManager.GetString("COMMON_MAILSERVER_POP3SERVERADDRESS", resourceCulture);
            }
        }
        
        public static string COMMON_MAILSERVER_POP3SERVERPORT {
            get {
                return ResourceManager.GetString("COMMON_MAILSERVER_POP3SERVERPORT", resourceCulture);
            }
        }
        
        public static string COMMON_MAILSERVER_SENDERADDRESS {
            get {
                return ResourceManager.GetString("COMMON_MAILSERVER_SENDERADDRESS", resourceCulture);
            }
        }
        
        public static string COMMON_MAILSERVER_SMTPSERVERADDRESS {
            get {
                return ResourceManager.GetString("COMMON_MAILSERVER_SMTPSERVERADDRESS", resourceCulture);
            }
        }
        
        public static string COMMON_MAILSERVER_SMTPSERVERPORT {
            get {
                return ResourceManager.GetString("COMMON_MAILSERVER_SMTPSERVERPORT", resourceCulture);
            }
        }
        
        public static string COMMON_MAILSERVER_SNMPSECURE {
            get {
                return ResourceManager.GetString("COMMON_MAILSERVER_SNMPSECURE", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_BACKGROUND_COLOR {
            get {
                return ResourceManager.GetString("COMMON_PANEL_BACKGROUND_COLOR", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_CANCELACTION {
            get {
                return ResourceManager.GetString("COMMON_PANEL_CANCELACTION", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_GRP {
            get {
                return ResourceManager.GetString("COMMON_PANEL_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_INITMODE {
            get {
                return ResourceManager.GetString("COMMON_PANEL_INITMODE", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_INITMODE_GRP {
            get {
                return ResourceManager.GetString("COMMON_PANEL_INITMODE_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_KEYBOARD {
            get {
                return ResourceManager.GetString("COMMON_PANEL_KEYBOARD", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_LANGUAGE {
            get {
                return ResourceManager.GetString("COMMON_PANEL_LANGUAGE", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_LANGUAGE_GRP {
            get {
                return ResourceManager.GetString("COMMON_PANEL_LANGUAGE_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_LCD_GRP {
            get {
                return ResourceManager.GetString("COMMON_PANEL_LCD_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_LCDBRIGHTNESS {
            get {
                return ResourceManager.GetString("COMMON_PANEL_LCDBRIGHTNESS", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_OPERATIONTIMEOUT {
            get {
                return ResourceManager.GetString("COMMON_PANEL_OPERATIONTIMEOUT", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_OPERATIONTIMEOUT_GRP {
            get {
                return ResourceManager.GetString("COMMON_PANEL_OPERATIONTIMEOUT_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_OPERATIONTIMEOUT_SEC {
            get {
                return ResourceManager.GetString("COMMON_PANEL_OPERATIONTIMEOUT_SEC", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_PANELBUTTON_CANCEL {
            get {
                return ResourceManager.GetString("COMMON_PANEL_PANELBUTTON_CANCEL", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_PANELBUTTON_CUT {
            get {
                return ResourceManager.GetString("COMMON_PANEL_PANELBUTTON_CUT", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_PANELBUTTON_FEED {
            get {
                return ResourceManager.GetString("COMMON_PANEL_PANELBUTTON_FEED", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_PANELBUTTON_PEELERRESET {
            get {
                return ResourceManager.GetString("COMMON_PANEL_PANELBUTTON_PEELERRESET", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_PANELBUTTON_SETTING {
            get {
                return ResourceManager.GetString("COMMON_PANEL_PANELBUTTON_SETTING", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_SCREEN_ORIENT {
            get {
                return ResourceManager.GetString("COMMON_PANEL_SCREEN_ORIENT", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_SCREEN_ORIENT_LANDSCAPE {
            get {
                return ResourceManager.GetString("COMMON_PANEL_SCREEN_ORIENT_LANDSCAPE", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_SCREEN_ORIENT_PORTRAIT_L {
            get {
                return ResourceManager.GetString("COMMON_PANEL_SCREEN_ORIENT_PORTRAIT_L", resourceCulture);
            }
        }
        
        public static string COMMON_PANEL_SCREEN_ORIENT_PORTRAIT_R {
            get {
                return ResourceManager.GetString("COMMON_PANEL_SCREEN_ORIENT_PORTRAIT_R", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_AUTOPOWEROFF {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_AUTOPOWEROFF", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_AUTOSHUTDOWN_GRP {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_AUTOSHUTDOWN_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_AUTOSHUTDOWNENABLE {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_AUTOSHUTDOWNENABLE", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_AUTOSHUTDOWNTIMEOUT {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_AUTOSHUTDOWNTIMEOUT", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_AUTOSHUTDOWNTIMEOUT2 {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_AUTOSHUTDOWNTIMEOUT2", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_DEEPSLEEP_GRP {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_DEEPSLEEP_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_DEEPSLEEPENABLE {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_DEEPSLEEPENABLE", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_DISCONNECTEDSHUTDOWNENABLE {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_DISCONNECTEDSHUTDOWNENABLE", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_PREHEAT_GRP {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_PREHEAT_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_PREHEATENABLE {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_PREHEATENABLE", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_PREHEATMODE {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_PREHEATMODE", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_PREHEATTIMEOUT {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_PREHEATTIMEOUT", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_PREHEATTIMER {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_PREHEATTIMER", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_SERVER_GRP {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_SERVER_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_SLEEP {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_SLEEP", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_STANDBYTIMEOUT {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_STANDBYTIMEOUT", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_TIMER_GRP {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_TIMER_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_TIMERENABLE {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_TIMERENABLE", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_TIMEROFF {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_TIMEROFF", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_TIMERON {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_TIMERON", resourceCulture);
            }
        }
        
        public static string COMMON_POWERSAVE_TIMERSETTING {
            get {
                return ResourceManager.GetString("COMMON_POWERSAVE_TIMERSETTING", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_ADFSET_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_ADFSET_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_ATTENTION_BUZZERRINGING {
            get {
                return ResourceManager.GetString("COMMON_SOUND_ATTENTION_BUZZERRINGING", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_ATTENTION_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_ATTENTION_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_ATTENTIONS_BUZZERRINGING {
            get {
                return ResourceManager.GetString("COMMON_SOUND_ATTENTIONS_BUZZERRINGING", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_ATTENTIONS_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_ATTENTIONS_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_DEFAULTMODE {
            get {
                return ResourceManager.GetString("COMMON_SOUND_DEFAULTMODE", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_END_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_END_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_FAX_DIALUP_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_FAX_DIALUP_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_FAX_PRINT_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_FAX_PRINT_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_FAX_RECV_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_FAX_RECV_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_FAX_RINGTONE_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_FAX_RINGTONE_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_FAX_SENT_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_FAX_SENT_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_NOTIFICATION_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_NOTIFICATION_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_OPERATION_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_OPERATION_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_OPERATIONEND_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_OPERATIONEND_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_OPTIONNOTIFICATION_BUZZERRINGING {
            get {
                return ResourceManager.GetString("COMMON_SOUND_OPTIONNOTIFICATION_BUZZERRINGING", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_OPTIONNOTIFICATION_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_OPTIONNOTIFICATION_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_PAPERSET_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_PAPERSET_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_SCANREADY_VOL {
            get {
                return ResourceManager.GetString("COMMON_SOUND_SCANREADY_VOL", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_SILENTMODE {
            get {
                return ResourceManager.GetString("COMMON_SOUND_SILENTMODE", resourceCulture);
            }
        }
        
        public static string COMMON_SOUND_TONETYPE {
            get {
                return ResourceManager.GetString("COMMON_SOUND_TONETYPE", resourceCulture);
            }
        }
        
        public static string COMMON_STORAGE_GRP {
            get {
                return ResourceManager.GetString("COMMON_STORAGE_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_STORAGE_TMPDELENABLE {
            get {
                return ResourceManager.GetString("COMMON_STORAGE_TMPDELENABLE", resourceCulture);
            }
        }
        
        public static string COMMON_TIME_BASIC_GRP {
            get {
                return ResourceManager.GetString("COMMON_TIME_BASIC_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_TIME_DATE {
            get {
                return ResourceManager.GetString("COMMON_TIME_DATE", resourceCulture);
            }
        }
        
        public static string COMMON_TIME_DATEFORMAT {
            get {
                return ResourceManager.GetString("COMMON_TIME_DATEFORMAT", resourceCulture);
            }
        }
        
        public static string COMMON_TIME_SUMMERTIME {
            get {
                return ResourceManager.GetString("COMMON_TIME_SUMMERTIME", resourceCulture);
            }
        }
        
        public static string COMMON_TIME_TIME {
            get {
                return ResourceManager.GetString("COMMON_TIME_TIME", resourceCulture);
            }
        }
        
        public static string COMMON_TIME_TIMEDIFF {
            get {
                return ResourceManager.GetString("COMMON_TIME_TIMEDIFF", resourceCulture);
            }
        }
        
        public static string COMMON_TIME_TIMEDIFF_UTC {
            get {
                return ResourceManager.GetString("COMMON_TIME_TIMEDIFF_UTC", resourceCulture);
            }
        }
        
        public static string COMMON_TIME_TIMEFORMAT {
            get {
                return ResourceManager.GetString("COMMON_TIME_TIMEFORMAT", resourceCulture);
            }
        }
        
        public static string COMMON_TIME_TIMESERVER_GRP {
            get {
                return ResourceManager.GetString("COMMON_TIME_TIMESERVER_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_TIME_TIMESERVERADDRESS {
            get {
                return ResourceManager.GetString("COMMON_TIME_TIMESERVERADDRESS", resourceCulture);
            }
        }
        
        public static string COMMON_TIME_TIMESERVERENABLE {
            get {
                return ResourceManager.GetString("COMMON_TIME_TIMESERVERENABLE", resourceCulture);
            }
        }
        
        public static string COMMON_TIME_TIMESERVERINTERVAL {
            get {
                return ResourceManager.GetString("COMMON_TIME_TIMESERVERINTERVAL", resourceCulture);
            }
        }
        
        public static string COMMON_TIMEOUT_GRP {
            get {
                return ResourceManager.GetString("COMMON_TIMEOUT_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_TIMEOUT_IF {
            get {
                return ResourceManager.GetString("COMMON_TIMEOUT_IF", resourceCulture);
            }
        }
        
        public static string COMMON_USB_DEVICEIF {
            get {
                return ResourceManager.GetString("COMMON_USB_DEVICEIF", resourceCulture);
            }
        }
        
        public static string COMMON_USB_GRP {
            get {
                return ResourceManager.GetString("COMMON_USB_GRP", resourceCulture);
            }
        }
        
        public static string COMMON_USB_HOSTIF {
            get {
                return ResourceManager.GetString("COMMON_USB_HOSTIF", resourceCulture);
            }
        }
        
        public static string COMMON_USB_IF {
            get {
                return ResourceManager.GetString("COMMON_USB_IF", resourceCulture);
            }
        }
    }
}
