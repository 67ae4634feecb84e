namespace ElnoVan.Properties {
    public partial class Resources {

        public static string BOX_SETTING_SHARED_OPERATION_PERM {
            get {
                return ResourceManager.GetString("BOX_SETTING_SHARED_OPERATION_PERM", resourceCulture);
            }
        }

        public static string BOX_SETTING_USER_AUTO_ERASE_DURATION_HOUR {
            get {
                return ResourceManager.GetString("BOX_SETTING_USER_AUTO_ERASE_DURATION_HOUR", resourceCulture);
            }
        }

        public static string BOX_SETTING_USER_AUTO_ERASE_ENABLE {
            get {
                return ResourceManager.GetString("BOX_SETTING_USER_AUTO_ERASE_ENABLE", resourceCulture);
            }
        }

        public static string BOX_SETTING_USER_GRP {
            get {
                return ResourceManager.GetString("BOX_SETTING_USER_GRP", resourceCulture);
            }
        }

        public static string BOX_USER_PERMISSION {
            get {
                return ResourceManager.GetString("BOX_USER_PERMISSION", resourceCulture);
            }
        }

        public static string CARDID_SAVE_FORMAT_1 {
            get {
                return ResourceManager.GetString("CARDID_SAVE_FORMAT_1", resourceCulture);
            }
        }

        public static string CARDID_SAVE_FORMAT_10 {
            get {
                return ResourceManager.GetString("CARDID_SAVE_FORMAT_10", resourceCulture);
            }
        }

        public static string CARDID_SAVE_FORMAT_11 {
            get {
                return ResourceManager.GetString("CARDID_SAVE_FORMAT_11", resourceCulture);
            }
        }

        public static string CARDID_SAVE_FORMAT_12 {
            get {
                return ResourceManager.GetString("CARDID_SAVE_FORMAT_12", resourceCulture);
            }
        }

        public static string CARDID_SAVE_FORMAT_13 {
            get {
                return ResourceManager.GetString("CARDID_SAVE_FORMAT_13", resourceCulture);
            }
        }

        public static string CARDID_SAVE_FORMAT_2 {
            get {
                return ResourceManager.GetString("CARDID_SAVE_FORMAT_2", resourceCulture);
            }
        }

        public static string CARDID_SAVE_FORMAT_3 {
            get {
                return ResourceManager.GetString("CARDID_SAVE_FORMAT_3", resourceCulture);
            }
        }

        public static string CARDID_SAVE_FORMAT_4 {
            get {
                return ResourceManager.GetString("CARDID_SAVE_FORMAT_4", resourceCulture);
            }
        }

        public static string CARDID_SAVE_FORMAT_5 {
            get {
                return ResourceManager.GetString("CARDID_SAVE_FORMAT_5", resourceCulture);
            }
        }

        public static string CARDID_SAVE_FORMAT_6 {
            get {
                return ResourceManager.GetString("CARDID_SAVE_FORMAT_6", resourceCulture);
            }
        }

        public static string CARDID_SAVE_FORMAT_7 {
            get {
                return ResourceManager.GetString("CARDID_SAVE_FORMAT_7", resourceCulture);
            }
        }

        public static string CARDID_SAVE_FORMAT_8 {
            get {
                return ResourceManager.GetString("CARDID_SAVE_FORMAT_8", resourceCulture);
            }
        }

        public static string CARDID_SAVE_FORMAT_9 {
            get {
                return ResourceManager.GetString("CARDID_SAVE_FORMAT_9", resourceCulture);
            }
        }

        public static string CARDREADER_FORMAT_1 {
            get {
                return ResourceManager.GetString("CARDREADER_FORMAT_1", resourceCulture);
            }
        }

        public static string CARDREADER_FORMAT_10 {
            get {
                return ResourceManager.GetString("CARDREADER_FORMAT_10", resourceCulture);
            }
        }

        public static string CARDREADER_FORMAT_11 {
            get {
                return ResourceManager.GetString("CARDREADER_FORMAT_11", resourceCulture);
            }
        }

        public static string CARDREADER_FORMAT_12 {
            get {
                return ResourceManager.GetString("CARDREADER_FORMAT_12", resourceCulture);
            }
        }

        public static string CARDREADER_FORMAT_13 {
            get {
                return ResourceManager.GetString("CARDREADER_FORMAT_13", resourceCulture);
            }
        }

        public static string CARDREADER_FORMAT_2 {
            get {
                return ResourceManager.GetString("CARDREADER_FORMAT_2", resourceCulture);
            }
        }

        public static string CARDREADER_FORMAT_3 {
            get {
                return ResourceManager.GetString("CARDREADER_FORMAT_3", resourceCulture);
            }
        }

        public static string CARDREADER_FORMAT_4 {
            get {
                return ResourceManager.GetString("CARDREADER_FORMAT_4", resourceCulture);
            }
        }

        public static string CARDREADER_FORMAT_5 {
            get {
                return ResourceManager.GetString("CARDREADER_FORMAT_5", resourceCulture);
            }
        }

        public static string CARDREADER_FORMAT_6 {
            get {
                return ResourceManager.GetString("CARDREADER_FORMAT_6", resourceCulture);
            }
        }

        public static string CARDREADER_FORMAT_7 {
            get {
                return ResourceManager.GetString("CARDREADER_FORMAT_7", resourceCulture);
            }
        }

        public static string CARDREADER_FORMAT_8 {
            get {
                return ResourceManager.GetString("CARDREADER_FORMAT_8", resourceCulture);
            }
        }

        public static string CARDREADER_FORMAT_9 {
            get {
                return ResourceManager.GetString("CARDREADER_FORMAT_9", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_0HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_0HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_10HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_10HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_11HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_11HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_12HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_12HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_13HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_13HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_14HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_14HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_15HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_15HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_16HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_16HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_17HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_17HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_18HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_18HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_19HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_19HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_1HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_1HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_20HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_20HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_21HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_21HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_22HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_22HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_23HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_23HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_2HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_2HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_3HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_3HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_4HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_4HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_5HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_5HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_6HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_6HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_7HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_7HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_8HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_8HOUR", resourceCulture);
            }
        }

        public static string CLEANING_DESIGNATION_TIME_9HOUR {
            get {
                return ResourceManager.GetString("CLEANING_DESIGNATION_TIME_9HOUR", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_ADDR {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_ADDR", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_ADDR_GRP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_ADDR_GRP", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_ADDR_IN_LOCK_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_ADDR_IN_LOCK_MSG", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_ADDR_IN_USE_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_ADDR_IN_USE_MSG", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_ADDR_IN_USE_MSG2 {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_ADDR_IN_USE_MSG2", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_ADDR_S2MF_USE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_ADDR_S2MF_USE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_ADDR_S2MF_USE_SA {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_ADDR_S2MF_USE_SA", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_ANONYMOUS {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_ANONYMOUS", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_AUTHPASSWORD {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_AUTHPASSWORD", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_AUTHUSERNAME {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_AUTHUSERNAME", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_CONNECT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_CONNECT", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_DELETEALL_EXECUTING {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_DELETEALL_EXECUTING", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_DELETEALL_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_DELETEALL_MSG", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_DISPLAY {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_DISPLAY", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_DISPLAY_ADDRLIST {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_DISPLAY_ADDRLIST", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_DISPLAY_CLEAR {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_DISPLAY_CLEAR", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_DISPLAY_EXEC {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_DISPLAY_EXEC", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_DISPLAY_FAXGROUP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_DISPLAY_FAXGROUP", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_DISPLAY_FILTER {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_DISPLAY_FILTER", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_DISPLAY_FREQUENT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_DISPLAY_FREQUENT", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_DISPLAY_MAILGROUP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_DISPLAY_MAILGROUP", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_DISPLAY_SEARCH {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_DISPLAY_SEARCH", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_DISPLAYGROUP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_DISPLAYGROUP", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_DISPLAYTYPE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_DISPLAYTYPE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDIT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDIT", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDIT_ADDRLIST {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDIT_ADDRLIST", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDIT_DEFAULTTYPE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDIT_DEFAULTTYPE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDIT_EDITABLE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDIT_EDITABLE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDIT_EDITADDR {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDIT_EDITADDR", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDIT_EDITGRP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDIT_EDITGRP", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDIT_GRP_DEFAULTTYPE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDIT_GRP_DEFAULTTYPE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDIT_LISTNUM {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDIT_LISTNUM", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDIT_NEXT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDIT_NEXT", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDIT_NEXTALL {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDIT_NEXTALL", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDIT_NONEDITABLE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDIT_NONEDITABLE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDIT_PREV {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDIT_PREV", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDIT_PREVALL {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDIT_PREVALL", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDITADDR {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDITADDR", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDITADDR_DESTGRP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDITADDR_DESTGRP", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDITADDR_FAX {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDITADDR_FAX", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDITADDR_FOLDER {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDITADDR_FOLDER", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDITADDR_MAIL {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDITADDR_MAIL", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDITGRP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDITGRP", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDITGRP_DESTADDR {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDITGRP_DESTADDR", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDITGRP_DESTERROR {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDITGRP_DESTERROR", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDITGRP_GRP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDITGRP_GRP", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EDITGRP_INPUTERROR {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EDITGRP_INPUTERROR", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_ERROR_FAX_FCODE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_ERROR_FAX_FCODE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_ERROR_FAX_FCODEPW {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_ERROR_FAX_FCODEPW", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_ERROR_FOLDER_PATH_FORMAT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_ERROR_FOLDER_PATH_FORMAT", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_ERROR_MAIL_ADDRESS_FORMAT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_ERROR_MAIL_ADDRESS_FORMAT", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EXPORT_PWEMPTY_ERROR {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EXPORT_PWEMPTY_ERROR", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_EXPORTING {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_EXPORTING", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FAX {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FAX", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FAX_QUICKDIAL {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FAX_QUICKDIAL", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FAXCOMMMODE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FAXCOMMMODE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FAXFORWARD {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FAXFORWARD", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FAXFORWARD_COLUMN {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FAXFORWARD_COLUMN", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FAXFORWARD_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FAXFORWARD_MSG", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FCODE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FCODE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FCODE_COM {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FCODE_COM", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FCODEPW {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FCODEPW", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FILESHAREDTYPE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FILESHAREDTYPE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FOLDER {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FOLDER", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FOLDER_AUTHNAME_ERROR {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FOLDER_AUTHNAME_ERROR", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FOLDER_URI_SCHEME_FTP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FOLDER_URI_SCHEME_FTP", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FOLDER_URI_SCHEME_HTTP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FOLDER_URI_SCHEME_HTTP", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FOLDERPATH {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FOLDERPATH", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_FREQUENT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_FREQUENT", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_GROUP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_GROUP", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_GROUP_DELETE_CONFIRM_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_GROUP_DELETE_CONFIRM_MSG", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_GROUP_EMPTY_ERR_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_GROUP_EMPTY_ERR_MSG", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_GROUP_GRP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_GROUP_GRP", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_GROUP_TEXT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_GROUP_TEXT", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_GROUPS {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_GROUPS", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_GRP {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_GRP", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_IMPORT_CONFIRM {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_IMPORT_CONFIRM", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_IMPORT_INPUT_PW {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_IMPORT_INPUT_PW", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_IMPORT_PW_ERROR {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_IMPORT_PW_ERROR", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_IMPORT_VERIFYING {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_IMPORT_VERIFYING", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_KANA {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_KANA", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_LINENUMBER {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_LINENUMBER", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAIL {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIL", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILADDRESS {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILADDRESS", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT_AVAILABLE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT_AVAILABLE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT_BEFORESTART {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT_BEFORESTART", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT_BEFORESTART_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT_BEFORESTART_MSG", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT_BROKEN {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT_BROKEN", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT_CHANGE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT_CHANGE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT_CHECKADDR_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT_CHECKADDR_MSG", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT_DELETE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT_DELETE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT_END {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT_END", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT_EXPIRED {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT_EXPIRED", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT_EXPIRED_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT_EXPIRED_MSG", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT_IMPORT_CAPTION {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT_IMPORT_CAPTION", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT_START {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT_START", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAILCERT_STATUS {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAILCERT_STATUS", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAIN_DELETEALL {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_DELETEALL", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAIN_DISPLAY {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_DISPLAY", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAIN_EDIT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_EDIT", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAIN_EXPORT {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_EXPORT", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAIN_EXPORT_PW {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_EXPORT_PW", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAIN_EXPORT_TYPE {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_EXPORT_TYPE", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAIN_EXPORTTYPE_ALL {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_EXPORTTYPE_ALL", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAIN_EXPORTTYPE_ALL_MSG {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_EXPORTTYPE_ALL_MSG", resourceCulture);
            }
        }

        public static string COMMON_CONTACT_MAIN_EXPORTTYPE_NOSEC {
            get {
                return ResourceManager.GetString("COMMON_CONTACT_MAIN_EXPORTTYPE_NOSEC", resourceCulture);
            }
        }
    }
}
