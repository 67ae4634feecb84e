/*
 * Gives the rest of the program culture-dependent text through static, read-only string properties
 * on the partial Resources class, one property for each named entry. Each getter calls
 * ResourceManager.GetString with a key equal to its own property name and with the class's
 * resourceCulture member, so the text that comes back depends on that culture at the moment of the
 * read. Nothing is cached in these properties: every access is a new lookup. No property depends
 * on another, so they can be read in any order. Entries are grouped by name prefix, such as
 * CONTACT_, DEVICESETTING_, DNS_, EC_ERROR_ and MIVOLIX_REMOTE_SERVICES_.
 */
namespace ElnoVan.Properties {
    public partial class Resources {
        
        /// <summary>
        /// Static, so callers read it as Resources.CONNECT_TO_GOOGLE_DRIVE without creating an
        /// instance. Only a getter is declared, so no caller can assign a value.
        /// </summary>
        public static string CONNECT_TO_GOOGLE_DRIVE {
            get {
                // The key literal must match the entry name in the resource data exactly. The
                // property name only mirrors it, so renaming the property alone does not change
                // which entry is fetched, and editing the literal alone makes the lookup miss.
                return ResourceManager.GetString("CONNECT_TO_GOOGLE_DRIVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CONNECT_TO_ keys come in pairs. OneDrive, SharePoint and Teams each have a plain key
        /// and a PERSONAL_ key, while Google Drive has only the plain one.
        /// </summary>
        public static string CONNECT_TO_MICROSOFT_ONEDRIVE {
            // The getter holds no state of its own. Each read goes back to ResourceManager.
            get {
                // resourceCulture is passed at call time rather than stored with the property.
                // Changing it between two reads of this getter can make the two reads return
                // different text.
                return ResourceManager.GetString("CONNECT_TO_MICROSOFT_ONEDRIVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is separate from CONNECT_TO_PERSONAL_MICROSOFT_SHAREPOINT further down. The two
        /// are fetched independently.
        /// </summary>
        public static string CONNECT_TO_MICROSOFT_SHAREPOINT {
            get {
                return ResourceManager.GetString("CONNECT_TO_MICROSOFT_SHAREPOINT", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the other CONNECT_TO_ getters, this one takes no argument. The service is fixed by
        /// the key text.
        /// </summary>
        public static string CONNECT_TO_MICROSOFT_TEAMS {
            get {
                return ResourceManager.GetString("CONNECT_TO_MICROSOFT_TEAMS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is separate from CONNECT_TO_MICROSOFT_ONEDRIVE, and the two may hold different
        /// text. Callers must pick the getter they need, because neither key is derived from the
        /// other.
        /// </summary>
        public static string CONNECT_TO_PERSONAL_MICROSOFT_ONEDRIVE {
            get {
                return ResourceManager.GetString("CONNECT_TO_PERSONAL_MICROSOFT_ONEDRIVE", resourceCulture);
            }
        }
        
        public static string CONNECT_TO_PERSONAL_MICROSOFT_SHAREPOINT {
            get {
                return ResourceManager.GetString("CONNECT_TO_PERSONAL_MICROSOFT_SHAREPOINT", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the third of the PERSONAL_ keys. Adding another service would need a new
        /// resource entry plus a new getter whose literal matches it.
        /// </summary>
        public static string CONNECT_TO_PERSONAL_MICROSOFT_TEAMS {
            get {
                return ResourceManager.GetString("CONNECT_TO_PERSONAL_MICROSOFT_TEAMS", resourceCulture);
            }
        }
        
        /// <summary>
        /// CONTACT_CONNECTMODE_ has two keys, ACTIVE and PASSIVE, and each is fetched by its own
        /// getter.
        /// </summary>
        public static string CONTACT_CONNECTMODE_ACTIVE {
            get {
                return ResourceManager.GetString("CONTACT_CONNECTMODE_ACTIVE", resourceCulture);
            }
        }
        
        public static string CONTACT_CONNECTMODE_PASSIVE {
            get {
                return ResourceManager.GetString("CONTACT_CONNECTMODE_PASSIVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like the option keys around it, this key is read with the same single GetString call and
        /// gets no special handling.
        /// </summary>
        public static string CONTACT_ERROR_FAXFORWARD_OVER {
            get {
                return ResourceManager.GetString("CONTACT_ERROR_FAXFORWARD_OVER", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal must stay spelled exactly as the resource entry is. Editing only one of the
        /// two makes the lookup miss.
        /// </summary>
        public static string CONTACT_FAXCOMMMODE_LINE {
            get {
                return ResourceManager.GetString("CONTACT_FAXCOMMMODE_LINE", resourceCulture);
            }
        }
        
        /// <summary>
        /// CONTACT_FAXFORWARD_NO and CONTACT_FAXFORWARD_YES are two independent entries. Nothing
        /// here ties them together, and each is looked up on its own.
        /// </summary>
        public static string CONTACT_FAXFORWARD_NO {
            get {
                return ResourceManager.GetString("CONTACT_FAXFORWARD_NO", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the YES counterpart of the key above. Swapping the two getters at a call site
        /// would swap the text shown.
        /// </summary>
        public static string CONTACT_FAXFORWARD_YES {
            get {
                return ResourceManager.GetString("CONTACT_FAXFORWARD_YES", resourceCulture);
            }
        }
        
        /// <summary>
        /// CONTACT_FOLDER_URI_SCHEME_HTTPS is a different key from CONTACT_SHAREDTYPE_HTTPS further
        /// down. The two are fetched separately and need not hold the same text.
        /// </summary>
        public static string CONTACT_FOLDER_URI_SCHEME_HTTPS {
            get {
                return ResourceManager.GetString("CONTACT_FOLDER_URI_SCHEME_HTTPS", resourceCulture);
            }
        }
        
        /// <summary>
        /// CONTACT_GROUP_ALL and CONTACT_TYPE_ALL are distinct keys despite the shared ALL ending.
        /// </summary>
        public static string CONTACT_GROUP_ALL {
            get {
                return ResourceManager.GetString("CONTACT_GROUP_ALL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CONTACT_SHAREDTYPE_ group has ten keys: FTP, FTPS, GOOGLEDRIVE, HTTP, HTTPS,
        /// ONEDRIVE, SHAREPOINT, SMB, TEAMS and WEBDAV. Each has its own getter.
        /// </summary>
        public static string CONTACT_SHAREDTYPE_FTP {
            get {
                return ResourceManager.GetString("CONTACT_SHAREDTYPE_FTP", resourceCulture);
            }
        }
        
        /// <summary>
        /// FTPS is a full key of its own, not FTP with a letter appended at run time. Every key in
        /// this class is a complete fixed literal.
        /// </summary>
        public static string CONTACT_SHAREDTYPE_FTPS {
            get {
                return ResourceManager.GetString("CONTACT_SHAREDTYPE_FTPS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is independent of CONNECT_TO_GOOGLE_DRIVE above. Editing one entry leaves the
        /// other unchanged.
        /// </summary>
        public static string CONTACT_SHAREDTYPE_GOOGLEDRIVE {
            get {
                return ResourceManager.GetString("CONTACT_SHAREDTYPE_GOOGLEDRIVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// HTTP and HTTPS are two separate lookups, and neither falls back to the other.
        /// </summary>
        public static string CONTACT_SHAREDTYPE_HTTP {
            get {
                return ResourceManager.GetString("CONTACT_SHAREDTYPE_HTTP", resourceCulture);
            }
        }
        
        public static string CONTACT_SHAREDTYPE_HTTPS {
            get {
                return ResourceManager.GetString("CONTACT_SHAREDTYPE_HTTPS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is separate from both CONNECT_TO_MICROSOFT_ONEDRIVE and
        /// CONNECT_TO_PERSONAL_MICROSOFT_ONEDRIVE, so three distinct entries carry the ONEDRIVE
        /// name.
        /// </summary>
        public static string CONTACT_SHAREDTYPE_ONEDRIVE {
            get {
                return ResourceManager.GetString("CONTACT_SHAREDTYPE_ONEDRIVE", resourceCulture);
            }
        }
        
        /// <summary>
        /// As with OneDrive, this SHAREPOINT key does not share a lookup with the CONNECT_TO_
        /// SharePoint keys.
        /// </summary>
        public static string CONTACT_SHAREDTYPE_SHAREPOINT {
            get {
                return ResourceManager.GetString("CONTACT_SHAREDTYPE_SHAREPOINT", resourceCulture);
            }
        }
        
        /// <summary>
        /// SMB is read with the same single call as its neighbours and needs no extra argument.
        /// </summary>
        public static string CONTACT_SHAREDTYPE_SMB {
            get {
                return ResourceManager.GetString("CONTACT_SHAREDTYPE_SMB", resourceCulture);
            }
        }
        
        /// <summary>
        /// This TEAMS key stands apart from the two CONNECT_TO_ Teams keys and is fetched
        /// independently.
        /// </summary>
        public static string CONTACT_SHAREDTYPE_TEAMS {
            get {
                return ResourceManager.GetString("CONTACT_SHAREDTYPE_TEAMS", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last of the ten SHAREDTYPE getters. Their order here has no effect on
        /// lookup, since each call names its own key.
        /// </summary>
        public static string CONTACT_SHAREDTYPE_WEBDAV {
            get {
                return ResourceManager.GetString("CONTACT_SHAREDTYPE_WEBDAV", resourceCulture);
            }
        }
        
        /// <summary>
        /// CONTACT_TYPE_ has seven keys: ALL, FAX, FAXGROUP, FOLDER, MAIL, MAILGROUP and NONE.
        /// </summary>
        public static string CONTACT_TYPE_ALL {
            get {
                return ResourceManager.GetString("CONTACT_TYPE_ALL", resourceCulture);
            }
        }
        
        public static string CONTACT_TYPE_FAX {
            get {
                return ResourceManager.GetString("CONTACT_TYPE_FAX", resourceCulture);
            }
        }
        
        /// <summary>
        /// FAXGROUP is its own key, not FAX with a suffix added at run time.
        /// </summary>
        public static string CONTACT_TYPE_FAXGROUP {
            get {
                return ResourceManager.GetString("CONTACT_TYPE_FAXGROUP", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key is distinct from CONTACT_FOLDER_URI_SCHEME_HTTPS, although both carry FOLDER in
        /// the name.
        /// </summary>
        public static string CONTACT_TYPE_FOLDER {
            get {
                return ResourceManager.GetString("CONTACT_TYPE_FOLDER", resourceCulture);
            }
        }
        
        public static string CONTACT_TYPE_MAIL {
            get {
                return ResourceManager.GetString("CONTACT_TYPE_MAIL", resourceCulture);
            }
        }
        
        /// <summary>
        /// MAILGROUP and MAIL are two entries, each fetched without reference to the other.
        /// </summary>
        public static string CONTACT_TYPE_MAILGROUP {
            get {
                return ResourceManager.GetString("CONTACT_TYPE_MAILGROUP", resourceCulture);
            }
        }
        
        /// <summary>
        /// NONE is an ordinary entry. The getter fetches its text like any other, with no special
        /// case.
        /// </summary>
        public static string CONTACT_TYPE_NONE {
            get {
                return ResourceManager.GetString("CONTACT_TYPE_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        /// This CONTACTS_ key has no number and is separate from the ten numbered category keys
        /// that follow.
        /// </summary>
        public static string CONTACTS_CATEGORY {
            get {
                return ResourceManager.GetString("CONTACTS_CATEGORY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The number is part of the key text and padded to two digits. So _01 through _09 carry a
        /// leading zero, and _10 does not.
        /// </summary>
        public static string CONTACTS_CATEGORY_01 {
            get {
                return ResourceManager.GetString("CONTACTS_CATEGORY_01", resourceCulture);
            }
        }
        
        public static string CONTACTS_CATEGORY_02 {
            get {
                return ResourceManager.GetString("CONTACTS_CATEGORY_02", resourceCulture);
            }
        }
        
        public static string CONTACTS_CATEGORY_03 {
            get {
                return ResourceManager.GetString("CONTACTS_CATEGORY_03", resourceCulture);
            }
        }
        
        public static string CONTACTS_CATEGORY_04 {
            get {
                return ResourceManager.GetString("CONTACTS_CATEGORY_04", resourceCulture);
            }
        }
        
        /// <summary>
        /// No getter computes its key. To select one of the ten by a value known only at run time,
        /// a caller would format it to two digits (for example 5 as 05) and prefix
        /// CONTACTS_CATEGORY_.
        /// </summary>
        public static string CONTACTS_CATEGORY_05 {
            get {
                return ResourceManager.GetString("CONTACTS_CATEGORY_05", resourceCulture);
            }
        }
        
        public static string CONTACTS_CATEGORY_06 {
            get {
                return ResourceManager.GetString("CONTACTS_CATEGORY_06", resourceCulture);
            }
        }
        
        public static string CONTACTS_CATEGORY_07 {
            get {
                return ResourceManager.GetString("CONTACTS_CATEGORY_07", resourceCulture);
            }
        }
        
        public static string CONTACTS_CATEGORY_08 {
            get {
                return ResourceManager.GetString("CONTACTS_CATEGORY_08", resourceCulture);
            }
        }
        
        public static string CONTACTS_CATEGORY_09 {
            get {
                return ResourceManager.GetString("CONTACTS_CATEGORY_09", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the tenth numbered category key. An eleventh would need both a resource entry
        /// and a new getter.
        /// </summary>
        public static string CONTACTS_CATEGORY_10 {
            get {
                return ResourceManager.GetString("CONTACTS_CATEGORY_10", resourceCulture);
            }
        }
        
        /// <summary>
        /// CONTACTS_DESTINATIONMULTI_ERROR and CONTACTS_FORWARDMULTI_ERROR are separate keys, each
        /// fetched on its own.
        /// </summary>
        public static string CONTACTS_DESTINATIONMULTI_ERROR {
            get {
                return ResourceManager.GetString("CONTACTS_DESTINATIONMULTI_ERROR", resourceCulture);
            }
        }
        
        public static string CONTACTS_FORWARDMULTI_ERROR {
            get {
                return ResourceManager.GetString("CONTACTS_FORWARDMULTI_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CONTACTS_MSG_ keys come as four: CANNOT_DISABLED and CANNOT_ENABLED, each in a plain
        /// form and an _SA form.
        /// </summary>
        public static string CONTACTS_MSG_CANNOT_DISABLED {
            get {
                return ResourceManager.GetString("CONTACTS_MSG_CANNOT_DISABLED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _SA form is a distinct key, so its text can differ from CONTACTS_MSG_CANNOT_DISABLED
        /// even in the same culture.
        /// </summary>
        public static string CONTACTS_MSG_CANNOT_DISABLED_SA {
            get {
                return ResourceManager.GetString("CONTACTS_MSG_CANNOT_DISABLED_SA", resourceCulture);
            }
        }
        
        public static string CONTACTS_MSG_CANNOT_ENABLED {
            get {
                return ResourceManager.GetString("CONTACTS_MSG_CANNOT_ENABLED", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the _SA counterpart of CONTACTS_MSG_CANNOT_ENABLED. Choosing the wrong getter
        /// returns the other entry's text.
        /// </summary>
        public static string CONTACTS_MSG_CANNOT_ENABLED_SA {
            get {
                return ResourceManager.GetString("CONTACTS_MSG_CANNOT_ENABLED_SA", resourceCulture);
            }
        }

        /// <summary>
        /// CONTACTSMNG_ groups nine keys: CATEGORY_EDIT, PANE, SRCHOPT with BEGINS, ENDS and
        /// INCLUDE beneath it, and VIEWOPT with LIST and TILE.
        /// </summary>
        public static string CONTACTSMNG_CATEGORY_EDIT {
            get {
                return ResourceManager.GetString("CONTACTSMNG_CATEGORY_EDIT", resourceCulture);
            }
        }
        
        public static string CONTACTSMNG_PANE {
            get {
                return ResourceManager.GetString("CONTACTSMNG_PANE", resourceCulture);
            }
        }
        
        /// <summary>
        /// CONTACTSMNG_SRCHOPT and its three suffixed keys are four separate lookups. The shared
        /// prefix creates no link between them.
        /// </summary>
        public static string CONTACTSMNG_SRCHOPT {
            get {
                return ResourceManager.GetString("CONTACTSMNG_SRCHOPT", resourceCulture);
            }
        }
        
        public static string CONTACTSMNG_SRCHOPT_BEGINS {
            get {
                return ResourceManager.GetString("CONTACTSMNG_SRCHOPT_BEGINS", resourceCulture);
            }
        }
        
        public static string CONTACTSMNG_SRCHOPT_ENDS {
            get {
                return ResourceManager.GetString("CONTACTSMNG_SRCHOPT_ENDS", resourceCulture);
            }
        }
        
        public static string CONTACTSMNG_SRCHOPT_INCLUDE {
            get {
                return ResourceManager.GetString("CONTACTSMNG_SRCHOPT_INCLUDE", resourceCulture);
            }
        }
        
        /// <summary>
        /// VIEWOPT and its LIST and TILE keys are fetched independently, like the SRCHOPT set
        /// above.
        /// </summary>
        public static string CONTACTSMNG_VIEWOPT {
            get {
                return ResourceManager.GetString("CONTACTSMNG_VIEWOPT", resourceCulture);
            }
        }
        
        public static string CONTACTSMNG_VIEWOPT_LIST {
            get {
                return ResourceManager.GetString("CONTACTSMNG_VIEWOPT_LIST", resourceCulture);
            }
        }
        
        public static string CONTACTSMNG_VIEWOPT_TILE {
            get {
                return ResourceManager.GetString("CONTACTSMNG_VIEWOPT_TILE", resourceCulture);
            }
        }
        
        /// <summary>
        /// COPYFUNC_ has two keys, COMPRESS and SETTING_GRP.
        /// </summary>
        public static string COPYFUNC_COMPRESS {
            get {
                return ResourceManager.GetString("COPYFUNC_COMPRESS", resourceCulture);
            }
        }
        
        public static string COPYFUNC_SETTING_GRP {
            get {
                return ResourceManager.GetString("COPYFUNC_SETTING_GRP", resourceCulture);
            }
        }

        /// <summary>
        /// CUSTOM_RAW_INVALID_NUMBER is the only key under its prefix and is read the same way as
        /// every other key.
        /// </summary>
        public static string CUSTOM_RAW_INVALID_NUMBER {
            get {
                return ResourceManager.GetString("CUSTOM_RAW_INVALID_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        /// DATA_DELETE_CTRL and DATA_DELETE_DESC are two keys. DELETEALL_COMPLETE below is a third
        /// lookup that is not connected to them.
        /// </summary>
        public static string DATA_DELETE_CTRL {
            get {
                return ResourceManager.GetString("DATA_DELETE_CTRL", resourceCulture);
            }
        }
        
        public static string DATA_DELETE_DESC {
            get {
                return ResourceManager.GetString("DATA_DELETE_DESC", resourceCulture);
            }
        }
        
        public static string DELETEALL_COMPLETE {
            get {
                return ResourceManager.GetString("DELETEALL_COMPLETE", resourceCulture);
            }
        }

        /// <summary>
        /// The DEVICESETTING_ keys are spread over eight subgroups: ACTIONS, BINDING, CONVSD,
        /// JOBINFO, MEDIATYPE, OVERRIDE, RAM and VOLUME.
        /// </summary>
        public static string DEVICESETTING_ACTIONS_CALIBRATION {
            get {
                return ResourceManager.GetString("DEVICESETTING_ACTIONS_CALIBRATION", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_ACTIONS_CHECKMEDIASIZE {
            get {
                return ResourceManager.GetString("DEVICESETTING_ACTIONS_CHECKMEDIASIZE", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_ACTIONS_FEED {
            get {
                return ResourceManager.GetString("DEVICESETTING_ACTIONS_FEED", resourceCulture);
            }
        }
        
        /// <summary>
        /// DEVICESETTING_ACTIONS_FEED_FEEDNOTCUT and DEVICESETTING_ACTIONS_FEEDNOTCUT differ only
        /// by the FEED_ segment and are two separate entries. Mixing up the getters returns the
        /// other entry's text.
        /// </summary>
        public static string DEVICESETTING_ACTIONS_FEED_FEEDNOTCUT {
            get {
                return ResourceManager.GetString("DEVICESETTING_ACTIONS_FEED_FEEDNOTCUT", resourceCulture);
            }
        }
        
        /// <summary>
        /// FEEDCUT and FEEDNOTCUT are distinct keys, and neither is derived from ACTIONS_FEED.
        /// </summary>
        public static string DEVICESETTING_ACTIONS_FEEDCUT {
            get {
                return ResourceManager.GetString("DEVICESETTING_ACTIONS_FEEDCUT", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_ACTIONS_FEEDNOTCUT {
            get {
                return ResourceManager.GetString("DEVICESETTING_ACTIONS_FEEDNOTCUT", resourceCulture);
            }
        }
        
        /// <summary>
        /// ACTIONS_NONE is looked up like any other entry.
        /// </summary>
        public static string DEVICESETTING_ACTIONS_NONE {
            get {
                return ResourceManager.GetString("DEVICESETTING_ACTIONS_NONE", resourceCulture);
            }
        }
        
        /// <summary>
        /// SHORTCALIBRATION is its own key, separate from ACTIONS_CALIBRATION at the top of this
        /// subgroup.
        /// </summary>
        public static string DEVICESETTING_ACTIONS_SHORTCALIBRATION {
            get {
                return ResourceManager.GetString("DEVICESETTING_ACTIONS_SHORTCALIBRATION", resourceCulture);
            }
        }
        
        /// <summary>
        /// BINDING_ has two keys, LONG and SHORT, each with its own getter.
        /// </summary>
        public static string DEVICESETTING_BINDING_LONG {
            get {
                return ResourceManager.GetString("DEVICESETTING_BINDING_LONG", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_BINDING_SHORT {
            get {
                return ResourceManager.GetString("DEVICESETTING_BINDING_SHORT", resourceCulture);
            }
        }
        
        /// <summary>
        /// CONVSD_ holds two keys, 1PJOB and LASTODD. A segment may start with a digit because the
        /// property name as a whole still begins with a letter.
        /// </summary>
        public static string DEVICESETTING_CONVSD_1PJOB {
            get {
                return ResourceManager.GetString("DEVICESETTING_CONVSD_1PJOB", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_CONVSD_LASTODD {
            get {
                return ResourceManager.GetString("DEVICESETTING_CONVSD_LASTODD", resourceCulture);
            }
        }
        
        /// <summary>
        /// JOBINFO_ has OFF, P1 and P2 as three separate entries.
        /// </summary>
        public static string DEVICESETTING_JOBINFO_OFF {
            get {
                return ResourceManager.GetString("DEVICESETTING_JOBINFO_OFF", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_JOBINFO_P1 {
            get {
                return ResourceManager.GetString("DEVICESETTING_JOBINFO_P1", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_JOBINFO_P2 {
            get {
                return ResourceManager.GetString("DEVICESETTING_JOBINFO_P2", resourceCulture);
            }
        }
        
        /// <summary>
        /// MEDIATYPE_AUTO is fetched with the same single call as the rest.
        /// </summary>
        public static string DEVICESETTING_MEDIATYPE_AUTO {
            get {
                return ResourceManager.GetString("DEVICESETTING_MEDIATYPE_AUTO", resourceCulture);
            }
        }
        
        /// <summary>
        /// The OVERRIDE_ keys A4TOLT, A4WITHLT and LTTOA4 are three separate entries. A4TOLT and
        /// LTTOA4 are not computed from each other.
        /// </summary>
        public static string DEVICESETTING_OVERRIDE_A4TOLT {
            get {
                return ResourceManager.GetString("DEVICESETTING_OVERRIDE_A4TOLT", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_OVERRIDE_A4WITHLT {
            get {
                return ResourceManager.GetString("DEVICESETTING_OVERRIDE_A4WITHLT", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_OVERRIDE_LTTOA4 {
            get {
                return ResourceManager.GetString("DEVICESETTING_OVERRIDE_LTTOA4", resourceCulture);
            }
        }
        
        /// <summary>
        /// RAM_ has MAX, NONE and STANDARD, each as its own lookup.
        /// </summary>
        public static string DEVICESETTING_RAM_MAX {
            get {
                return ResourceManager.GetString("DEVICESETTING_RAM_MAX", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_RAM_NONE {
            get {
                return ResourceManager.GetString("DEVICESETTING_RAM_NONE", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_RAM_STANDARD {
            get {
                return ResourceManager.GetString("DEVICESETTING_RAM_STANDARD", resourceCulture);
            }
        }
        
        /// <summary>
        /// VOLUME_ has five keys: LOUD, LOUD_LONG, MEDIUM, MEDIUM_LONG and OFF. Each _LONG key is a
        /// separate entry, not a form built from the short key.
        /// </summary>
        public static string DEVICESETTING_VOLUME_LOUD {
            get {
                return ResourceManager.GetString("DEVICESETTING_VOLUME_LOUD", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_VOLUME_LOUD_LONG {
            get {
                return ResourceManager.GetString("DEVICESETTING_VOLUME_LOUD_LONG", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_VOLUME_MEDIUM {
            get {
                return ResourceManager.GetString("DEVICESETTING_VOLUME_MEDIUM", resourceCulture);
            }
        }
        
        public static string DEVICESETTING_VOLUME_MEDIUM_LONG {
            get {
                return ResourceManager.GetString("DEVICESETTING_VOLUME_MEDIUM_LONG", resourceCulture);
            }
        }
        
        /// <summary>
        /// OFF has no _LONG counterpart among the VOLUME_ keys.
        /// </summary>
        public static string DEVICESETTING_VOLUME_OFF {
            get {
                return ResourceManager.GetString("DEVICESETTING_VOLUME_OFF", resourceCulture);
            }
        }

        /// <summary>
        /// DISCONNECT_REMOTE_CONNECTION stands alone and shares no lookup with the
        /// MIVOLIX_REMOTE_SERVICES keys.
        /// </summary>
        public static string DISCONNECT_REMOTE_CONNECTION {
            get {
                return ResourceManager.GetString("DISCONNECT_REMOTE_CONNECTION", resourceCulture);
            }
        }
        
        /// <summary>
        /// The DNS_ group has eleven keys: ADDRESSLIST, DIRECTREGIST, DOMAIN, DOMAIN_AUTO, ENABLE,
        /// HOST, HOST_AUTO, HOSTDOMAIN_GRP, REGIST, SERVERADDRESS and SETTING_GRP.
        /// </summary>
        public static string DNS_ADDRESSLIST {
            get {
                return ResourceManager.GetString("DNS_ADDRESSLIST", resourceCulture);
            }
        }
        
        public static string DNS_DIRECTREGIST {
            get {
                return ResourceManager.GetString("DNS_DIRECTREGIST", resourceCulture);
            }
        }
        
        public static string DNS_DOMAIN {
            get {
                return ResourceManager.GetString("DNS_DOMAIN", resourceCulture);
            }
        }
        
        /// <summary>
        /// DNS_DOMAIN and DNS_DOMAIN_AUTO are separate entries. The _AUTO key is not DNS_DOMAIN
        /// with text added at run time.
        /// </summary>
        public static string DNS_DOMAIN_AUTO {
            get {
                return ResourceManager.GetString("DNS_DOMAIN_AUTO", resourceCulture);
            }
        }
        
        public static string DNS_ENABLE {
            get {
                return ResourceManager.GetString("DNS_ENABLE", resourceCulture);
            }
        }
        
        public static string DNS_HOST {
            get {
                return ResourceManager.GetString("DNS_HOST", resourceCulture);
            }
        }
        
        /// <summary>
        /// The same applies to DNS_HOST and DNS_HOST_AUTO: they are two fixed keys with two
        /// independent lookups.
        /// </summary>
        public static string DNS_HOST_AUTO {
            get {
                return ResourceManager.GetString("DNS_HOST_AUTO", resourceCulture);
            }
        }
        
        /// <summary>
        /// Two DNS_ keys end in _GRP, HOSTDOMAIN_GRP and SETTING_GRP, and they are fetched
        /// separately.
        /// </summary>
        public static string DNS_HOSTDOMAIN_GRP {
            get {
                return ResourceManager.GetString("DNS_HOSTDOMAIN_GRP", resourceCulture);
            }
        }
        
        /// <summary>
        /// DNS_REGIST and DNS_DIRECTREGIST are two keys looked up independently.
        /// </summary>
        public static string DNS_REGIST {
            get {
                return ResourceManager.GetString("DNS_REGIST", resourceCulture);
            }
        }
        
        public static string DNS_SERVERADDRESS {
            get {
                return ResourceManager.GetString("DNS_SERVERADDRESS", resourceCulture);
            }
        }
        
        public static string DNS_SETTING_GRP {
            get {
                return ResourceManager.GetString("DNS_SETTING_GRP", resourceCulture);
            }
        }
        
        /// <summary>
        /// DOCSTATE_ holds ALL, READ and UNREAD.
        /// </summary>
        public static string DOCSTATE_ALL {
            get {
                return ResourceManager.GetString("DOCSTATE_ALL", resourceCulture);
            }
        }
        
        public static string DOCSTATE_READ {
            get {
                return ResourceManager.GetString("DOCSTATE_READ", resourceCulture);
            }
        }
        
        public static string DOCSTATE_UNREAD {
            get {
                return ResourceManager.GetString("DOCSTATE_UNREAD", resourceCulture);
            }
        }
        
        /// <summary>
        /// EC_ERROR_ has eight keys: INTERNET_ACCESS, OTHER, OTHER_OWNER_REGISTERED, SAME_DEVICE,
        /// SERVER_CONNECTION, SOURCE_UNREGISTERED, UNAUTHORIZED and UNREGISTERED_OR_DISCONNECTED.
        /// </summary>
        public static string EC_ERROR_INTERNET_ACCESS {
            get {
                return ResourceManager.GetString("EC_ERROR_INTERNET_ACCESS", resourceCulture);
            }
        }
        
        public static string EC_ERROR_OTHER {
            get {
                return ResourceManager.GetString("EC_ERROR_OTHER", resourceCulture);
            }
        }
        
        /// <summary>
        /// EC_ERROR_OTHER_OWNER_REGISTERED is not a variant of EC_ERROR_OTHER. The getter passes
        /// its full name as a single key.
        /// </summary>
        public static string EC_ERROR_OTHER_OWNER_REGISTERED {
            get {
                return ResourceManager.GetString("EC_ERROR_OTHER_OWNER_REGISTERED", resourceCulture);
            }
        }
        
        public static string EC_ERROR_SAME_DEVICE {
            get {
                return ResourceManager.GetString("EC_ERROR_SAME_DEVICE", resourceCulture);
            }
        }
        
        public static string EC_ERROR_SERVER_CONNECTION {
            get {
                return ResourceManager.GetString("EC_ERROR_SERVER_CONNECTION", resourceCulture);
            }
        }
        
        public static string EC_ERROR_SOURCE_UNREGISTERED {
            get {
                return ResourceManager.GetString("EC_ERROR_SOURCE_UNREGISTERED", resourceCulture);
            }
        }
        
        public static string EC_ERROR_UNAUTHORIZED {
            get {
                return ResourceManager.GetString("EC_ERROR_UNAUTHORIZED", resourceCulture);
            }
        }
        
        public static string EC_ERROR_UNREGISTERED_OR_DISCONNECTED {
            get {
                return ResourceManager.GetString("EC_ERROR_UNREGISTERED_OR_DISCONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        /// EndOfServiceLifeWarning is the one key among these getters written in mixed case rather
        /// than upper case with underscores. The literal keeps that exact form.
        /// </summary>
        public static string EndOfServiceLifeWarning {
            get {
                return ResourceManager.GetString("EndOfServiceLifeWarning", resourceCulture);
            }
        }
        
        /// <summary>
        /// ENERGY_CONSUMPTION_ has three keys: AUTOSHUTDOWNENABLE, POWEROFF_DISCONNECT and
        /// POWEROFF_INACTIVE.
        /// </summary>
        public static string ENERGY_CONSUMPTION_AUTOSHUTDOWNENABLE {
            get {
                return ResourceManager.GetString("ENERGY_CONSUMPTION_AUTOSHUTDOWNENABLE", resourceCulture);
            }
        }
        
        public static string ENERGY_CONSUMPTION_POWEROFF_DISCONNECT {
            get {
                return ResourceManager.GetString("ENERGY_CONSUMPTION_POWEROFF_DISCONNECT", resourceCulture);
            }
        }
        
        public static string ENERGY_CONSUMPTION_POWEROFF_INACTIVE {
            get {
                return ResourceManager.GetString("ENERGY_CONSUMPTION_POWEROFF_INACTIVE", resourceCulture);
            }
        }

        /// <summary>
        /// EPAS_TYPECHANGE_MSG is the only key under its prefix.
        /// </summary>
        public static string EPAS_TYPECHANGE_MSG {
            get {
                return ResourceManager.GetString("EPAS_TYPECHANGE_MSG", resourceCulture);
            }
        }
        
        /// <summary>
        /// The unsuffixed MIVOLIX_REMOTE_SERVICES key is separate from the numbered _00 to _23
        /// entries below it.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES {
            get {
                // The key has no suffix, so a read of this property fetches one entry on its own.
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES", resourceCulture);
            }
        }
        
        /// <summary>
        /// Numbering starts at _00, so the 24 numbered keys run from _00 to _23. A position counted
        /// from zero, such as 9, formats to the suffix _09.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_00 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_00", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_01 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_01", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_02 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_02", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_03 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_03", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like its neighbours, this getter takes no argument. The number in the name is fixed in
        /// the source.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_04 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_04", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_05 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_05", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_06 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_06", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_07 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_07", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_08 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_08", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_09 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_09", resourceCulture);
            }
        }
        
        /// <summary>
        /// From _10 on, the two-digit suffix has no leading zero, so 10 gives
        /// MIVOLIX_REMOTE_SERVICES_10 as written here.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_10 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_10", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_11 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_11", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_12 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_12", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_13 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_13", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_14 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_14", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_15 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_15", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_16 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_16", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_17 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_17", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_18 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_18", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_19 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_19", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_20 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_20", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_21 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_21", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_22 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_22", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last numbered MIVOLIX_REMOTE_SERVICES key shown.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_23 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_23", resourceCulture);
            }
        }
        
        /// <summary>
        /// The named MIVOLIX_REMOTE_SERVICES_ keys after the numbered block, starting with
        /// AGENT_KEY, are separate entries. Their text comes from the resource data, not from any
        /// value computed here.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_AGENT_KEY {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_AGENT_KEY", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CAPTION_ keys are CUTOFF, SEND_DATE, SEND_INTERVAL and WEEK, and each caption is
        /// fetched on its own.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_CAPTION_CUTOFF {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_CAPTION_CUTOFF", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_CAPTION_SEND_DATE {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_CAPTION_SEND_DATE", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_CAPTION_SEND_INTERVAL {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_CAPTION_SEND_INTERVAL", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_CAPTION_WEEK {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_CAPTION_WEEK", resourceCulture);
            }
        }
        
        /// <summary>
        /// The CUTOFF_ keys are 10TH, 15TH, 20TH, 5TH, END and NO. The number is part of the key
        /// text, so 5 gives CUTOFF_5TH with no leading zero, unlike the numbered keys above.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_CUTOFF_10TH {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_CUTOFF_10TH", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_CUTOFF_15TH {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_CUTOFF_15TH", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_CUTOFF_20TH {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_CUTOFF_20TH", resourceCulture);
            }
        }
        
        /// <summary>
        /// 5TH follows 20TH here, but the order of the getters has no effect, because each names
        /// its own key.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_CUTOFF_5TH {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_CUTOFF_5TH", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_CUTOFF_END {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_CUTOFF_END", resourceCulture);
            }
        }
        
        /// <summary>
        /// CUTOFF_NO is an ordinary entry, looked up like the numeric cutoff keys.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_CUTOFF_NO {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_CUTOFF_NO", resourceCulture);
            }
        }
        
        /// <summary>
        /// DAY_INVALID is a separate key from SEND_DAY below.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_DAY_INVALID {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_DAY_INVALID", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_DESC {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_DESC", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_ESA {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_ESA", resourceCulture);
            }
        }
        
        /// <summary>
        /// The LA_ keys are AGREE, BUTTON, CHECK and DESC, four separate lookups.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_LA_AGREE {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_LA_AGREE", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_LA_BUTTON {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_LA_BUTTON", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_LA_CHECK {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_LA_CHECK", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_LA_DESC {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_LA_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        /// SEND_DATE_DESC1 and SEND_DATE_DESC2 are two entries. The trailing digit is part of each
        /// key and is not padded.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_SEND_DATE_DESC1 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_SEND_DATE_DESC1", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_SEND_DATE_DESC2 {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_SEND_DATE_DESC2", resourceCulture);
            }
        }
        
        /// <summary>
        /// SEND_DAY, SEND_HOUR and SEND_MINUTE are three separate keys, and SEND_SCHEDULE is a
        /// fourth.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_SEND_DAY {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_SEND_DAY", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_SEND_HOUR {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_SEND_HOUR", resourceCulture);
            }
        }
        
        public static string MIVOLIX_REMOTE_SERVICES_SEND_MINUTE {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_SEND_MINUTE", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like all the others, this getter has no setter and repeats the lookup on every read.
        /// </summary>
        public static string MIVOLIX_REMOTE_SERVICES_SEND_SCHEDULE {
            get {
                return ResourceManager.GetString("MIVOLIX_REMOTE_SERVICES_SEND_SCHEDULE", resourceCulture);
            }
        }
    }
}
