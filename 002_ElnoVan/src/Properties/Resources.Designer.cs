namespace ElnoVan.Properties {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class Resources {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;
        internal Resources() {
        }
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new System.Resources.ResourceManager("ElnoVan.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        public static string _30409 {
            get {
                return ResourceManager.GetString("30409", resourceCulture);
            }
        }
        public static string _53763 {
            get {
                return ResourceManager.GetString("53763", resourceCulture);
            }
        }
        public static string _53764 {
            get {
                return ResourceManager.GetString("53764", resourceCulture);
            }
        }
        public static string _53765 {
            get {
                return ResourceManager.GetString("53765", resourceCulture);
            }
        }
        public static string _53766 {
            get {
                return ResourceManager.GetString("53766", resourceCulture);
            }
        }
        public static string _53767 {
            get {
                return ResourceManager.GetString("53767", resourceCulture);
            }
        }
        public static string _53768 {
            get {
                return ResourceManager.GetString("53768", resourceCulture);
            }
        }
        public static string _53769 {
            get {
                return ResourceManager.GetString("53769", resourceCulture);
            }
        }
        public static string _53770 {
            get {
                return ResourceManager.GetString("53770", resourceCulture);
            }
        }
        public static string _53771 {
            get {
                return ResourceManager.GetString("53771", resourceCulture);
            }
        }
        public static string _53772 {
            get {
                return ResourceManager.GetString("53772", resourceCulture);
            }
        }
        public static string _53773 {
            get {
                return ResourceManager.GetString("53773", resourceCulture);
            }
        }
        public static string _53774 {
            get {
                return ResourceManager.GetString("53774", resourceCulture);
            }
        }
        public static string _53775 {
            get {
                return ResourceManager.GetString("53775", resourceCulture);
            }
        }
        public static string _53776 {
            get {
                return ResourceManager.GetString("53776", resourceCulture);
            }
        }
        public static string _53777 {
            get {
                return ResourceManager.GetString("53777", resourceCulture);
            }
        }
        public static string _53778 {
            get {
                return ResourceManager.GetString("53778", resourceCulture);
            }
        }
        public static string _53779 {
            get {
                return ResourceManager.GetString("53779", resourceCulture);
            }
        }
        public static string _53780 {
            get {
                return ResourceManager.GetString("53780", resourceCulture);
            }
        }
        public static string _53781 {
            get {
                return ResourceManager.GetString("53781", resourceCulture);
            }
        }
        public static string _53782 {
            get {
                return ResourceManager.GetString("53782", resourceCulture);
            }
        }
        public static string _53783 {
            get {
                return ResourceManager.GetString("53783", resourceCulture);
            }
        }
        public static string _53784 {
            get {
                return ResourceManager.GetString("53784", resourceCulture);
            }
        }
        public static string _53785 {
            get {
                return ResourceManager.GetString("53785", resourceCulture);
            }
        }
        public static string _53786 {
            get {
                return ResourceManager.GetString("53786", resourceCulture);
            }
        }
        public static string _53787 {
            get {
                return ResourceManager.GetString("53787", resourceCulture);
            }
        }
        public static string _53788 {
            get {
                return ResourceManager.GetString("53788", resourceCulture);
            }
        }
        public static string _53789 {
            get {
                return ResourceManager.GetString("53789", resourceCulture);
            }
        }
        public static string _53790 {
            get {
                return ResourceManager.GetString("53790", resourceCulture);
            }
        }
        public static string _53791 {
            get {
                return ResourceManager.GetString("53791", resourceCulture);
            }
        }
        public static string _53792 {
            get {
                return ResourceManager.GetString("53792", resourceCulture);
            }
        }
        public static string _53793 {
            get {
                return ResourceManager.GetString("53793", resourceCulture);
            }
        }
        public static string _53794 {
            get {
                return ResourceManager.GetString("53794", resourceCulture);
            }
        }
        public static string _53795 {
            get {
                return ResourceManager.GetString("53795", resourceCulture);
            }
        }
        public static string _53796 {
            get {
                return ResourceManager.GetString("53796", resourceCulture);
            }
        }
        public static string _53797 {
            get {
                return ResourceManager.GetString("53797", resourceCulture);
            }
        }
        public static string _53798 {
            get {
                return ResourceManager.GetString("53798", resourceCulture);
            }
        }
        public static string _53799 {
            get {
                return ResourceManager.GetString("53799", resourceCulture);
            }
        }
        public static string _53800 {
            get {
                return ResourceManager.GetString("53800", resourceCulture);
            }
        }
        public static string _53801 {
            get {
                return ResourceManager.GetString("53801", resourceCulture);
            }
        }
        public static string _53802 {
            get {
                return ResourceManager.GetString("53802", resourceCulture);
            }
        }
        public static string _53803 {
            get {
                return ResourceManager.GetString("53803", resourceCulture);
            }
        }
        public static string _53804 {
            get {
                return ResourceManager.GetString("53804", resourceCulture);
            }
        }
        public static string _53805 {
            get {
                return ResourceManager.GetString("53805", resourceCulture);
            }
        }
        public static string _53806 {
            get {
                return ResourceManager.GetString("53806", resourceCulture);
            }
        }
        public static string _53807 {
            get {
                return ResourceManager.GetString("53807", resourceCulture);
            }
        }
        public static string _53808 {
            get {
                return ResourceManager.GetString("53808", resourceCulture);
            }
        }
        public static string _53809 {
            get {
                return ResourceManager.GetString("53809", resourceCulture);
            }
        }
        public static string _53810 {
            get {
                return ResourceManager.GetString("53810", resourceCulture);
            }
        }
        public static string _53811 {
            get {
                return ResourceManager.GetString("53811", resourceCulture);
            }
        }
        public static string _53812 {
            get {
                return ResourceManager.GetString("53812", resourceCulture);
            }
        }
        public static string _53813 {
            get {
                return ResourceManager.GetString("53813", resourceCulture);
            }
        }
        public static string _53814 {
            get {
                return ResourceManager.GetString("53814", resourceCulture);
            }
        }
        public static string _53815 {
            get {
                return ResourceManager.GetString("53815", resourceCulture);
            }
        }
        public static string _53816 {
            get {
                return ResourceManager.GetString("53816", resourceCulture);
            }
        }
        public static string _53817 {
            get {
                return ResourceManager.GetString("53817", resourceCulture);
            }
        }
        public static string _53818 {
            get {
                return ResourceManager.GetString("53818", resourceCulture);
            }
        }
        public static string _53843 {
            get {
                return ResourceManager.GetString("53843", resourceCulture);
            }
        }
        public static string _53844 {
            get {
                return ResourceManager.GetString("53844", resourceCulture);
            }
        }
        public static string _53845 {
            get {
                return ResourceManager.GetString("53845", resourceCulture);
            }
        }
        public static string _53846 {
            get {
                return ResourceManager.GetString("53846", resourceCulture);
            }
        }
        public static string _53847 {
            get {
                return ResourceManager.GetString("53847", resourceCulture);
            }
        }
        public static string _53849 {
            get {
                return ResourceManager.GetString("53849", resourceCulture);
            }
        }
        public static string _53850 {
            get {
                return ResourceManager.GetString("53850", resourceCulture);
            }
        }
        public static string _53855 {
            get {
                return ResourceManager.GetString("53855", resourceCulture);
            }
        }
        public static string _53856 {
            get {
                return ResourceManager.GetString("53856", resourceCulture);
            }
        }
        public static string _53858 {
            get {
                return ResourceManager.GetString("53858", resourceCulture);
            }
        }
        public static string _53859 {
            get {
                return ResourceManager.GetString("53859", resourceCulture);
            }
        }
        public static string _53860 {
            get {
                return ResourceManager.GetString("53860", resourceCulture);
            }
        }
        public static string _53861 {
            get {
                return ResourceManager.GetString("53861", resourceCulture);
            }
        }
        public static string _53862 {
            get {
                return ResourceManager.GetString("53862", resourceCulture);
            }
        }
        public static string _53863 {
            get {
                return ResourceManager.GetString("53863", resourceCulture);
            }
        }
        public static string _53864 {
            get {
                return ResourceManager.GetString("53864", resourceCulture);
            }
        }
        public static string _53865 {
            get {
                return ResourceManager.GetString("53865", resourceCulture);
            }
        }
        public static string _53866 {
            get {
                return ResourceManager.GetString("53866", resourceCulture);
            }
        }
        public static string _53867 {
            get {
                return ResourceManager.GetString("53867", resourceCulture);
            }
        }
        public static string _53871 {
            get {
                return ResourceManager.GetString("53871", resourceCulture);
            }
        }
        public static string _53872 {
            get {
                return ResourceManager.GetString("53872", resourceCulture);
            }
        }
        public static string _53875 {
            get {
                return ResourceManager.GetString("53875", resourceCulture);
            }
        }
        public static string _802DOT1X_ANONYMOUSNAME {
            get {
                return ResourceManager.GetString("802DOT1X_ANONYMOUSNAME", resourceCulture);
            }
        }
        public static string _802DOT1X_AUTH_GRP {
            get {
                return ResourceManager.GetString("802DOT1X_AUTH_GRP", resourceCulture);
            }
        }
        public static string _802DOT1X_CERTVALIDATION {
            get {
                return ResourceManager.GetString("802DOT1X_CERTVALIDATION", resourceCulture);
            }
        }
        public static string _802DOT1X_CLIENT_GRP {
            get {
                return ResourceManager.GetString("802DOT1X_CLIENT_GRP", resourceCulture);
            }
        }
        public static string _802DOT1X_CLIENTCERT {
            get {
                return ResourceManager.GetString("802DOT1X_CLIENTCERT", resourceCulture);
            }
        }
        public static string _802DOT1X_EAPTYPE {
            get {
                return ResourceManager.GetString("802DOT1X_EAPTYPE", resourceCulture);
            }
        }
        public static string _802DOT1X_EAPTYPE_EAPTLS {
            get {
                return ResourceManager.GetString("802DOT1X_EAPTYPE_EAPTLS", resourceCulture);
            }
        }
        public static string _802DOT1X_EAPTYPE_EAPTTLS {
            get {
                return ResourceManager.GetString("802DOT1X_EAPTYPE_EAPTTLS", resourceCulture);
            }
        }
        public static string _802DOT1X_EAPTYPE_PEAPMSCHAPV2 {
            get {
                return ResourceManager.GetString("802DOT1X_EAPTYPE_PEAPMSCHAPV2", resourceCulture);
            }
        }
        public static string _802DOT1X_EAPTYPE_PEAPTLS {
            get {
                return ResourceManager.GetString("802DOT1X_EAPTYPE_PEAPTLS", resourceCulture);
            }
        }
        public static string _802DOT1X_ENCRYPT_HIGH {
            get {
                return ResourceManager.GetString("802DOT1X_ENCRYPT_HIGH", resourceCulture);
            }
        }
        public static string _802DOT1X_ENCRYPT_LOW {
            get {
                return ResourceManager.GetString("802DOT1X_ENCRYPT_LOW", resourceCulture);
            }
        }
        public static string _802DOT1X_ENCRYPT_MEDIUM {
            get {
                return ResourceManager.GetString("802DOT1X_ENCRYPT_MEDIUM", resourceCulture);
            }
        }
        public static string _802DOT1X_ENCRYPTSTRENGTH {
            get {
                return ResourceManager.GetString("802DOT1X_ENCRYPTSTRENGTH", resourceCulture);
            }
        }
        public static string _802DOT1X_PASSWORD {
            get {
                return ResourceManager.GetString("802DOT1X_PASSWORD", resourceCulture);
            }
        }
        public static string _802DOT1X_SERVER_GRP {
            get {
                return ResourceManager.GetString("802DOT1X_SERVER_GRP", resourceCulture);
            }
        }
        public static string _802DOT1X_SERVERCERT {
            get {
                return ResourceManager.GetString("802DOT1X_SERVERCERT", resourceCulture);
            }
        }
        public static string _802DOT1X_SERVERID {
            get {
                return ResourceManager.GetString("802DOT1X_SERVERID", resourceCulture);
            }
        }
        public static string _802DOT1X_USERID {
            get {
                return ResourceManager.GetString("802DOT1X_USERID", resourceCulture);
            }
        }
        public static string _802DOT1X_WIRED_GRP {
            get {
                return ResourceManager.GetString("802DOT1X_WIRED_GRP", resourceCulture);
            }
        }
        public static string _802DOT1X_WIREDENABLE {
            get {
                return ResourceManager.GetString("802DOT1X_WIREDENABLE", resourceCulture);
            }
        }
        public static string _90356 {
            get {
                return ResourceManager.GetString("90356", resourceCulture);
            }
        }
        public static string _90372 {
            get {
                return ResourceManager.GetString("90372", resourceCulture);
            }
        }
        public static string ACCEL_ENABLE {
            get {
                return ResourceManager.GetString("ACCEL_ENABLE", resourceCulture);
            }
        }
        public static string ACCEL_TIMEOUT {
            get {
                return ResourceManager.GetString("ACCEL_TIMEOUT", resourceCulture);
            }
        }
        public static string ACCESSCTRL_ADDRESS_CONTROL {
            get {
                return ResourceManager.GetString("ACCESSCTRL_ADDRESS_CONTROL", resourceCulture);
            }
        }
        public static string ACCESSCTRL_ADDRESS_ENABLE {
            get {
                return ResourceManager.GetString("ACCESSCTRL_ADDRESS_ENABLE", resourceCulture);
            }
        }
        public static string ACCESSCTRL_ADDRESS_ENDADDR {
            get {
                return ResourceManager.GetString("ACCESSCTRL_ADDRESS_ENDADDR", resourceCulture);
            }
        }
        public static string ACCESSCTRL_ADDRESS_ERROR_DUPLICATE_RANGE {
            get {
                return ResourceManager.GetString("ACCESSCTRL_ADDRESS_ERROR_DUPLICATE_RANGE", resourceCulture);
            }
        }
        public static string ACCESSCTRL_ADDRESS_IPADDR {
            get {
                return ResourceManager.GetString("ACCESSCTRL_ADDRESS_IPADDR", resourceCulture);
            }
        }
        public static string ACCESSCTRL_ADDRESS_IPADDR_MSG {
            get {
                return ResourceManager.GetString("ACCESSCTRL_ADDRESS_IPADDR_MSG", resourceCulture);
            }
        }
        public static string ACCESSCTRL_ADDRESS_SETTING_GRP {
            get {
                return ResourceManager.GetString("ACCESSCTRL_ADDRESS_SETTING_GRP", resourceCulture);
            }
        }
        public static string ACCESSCTRL_ADDRESS_STARTADDR {
            get {
                return ResourceManager.GetString("ACCESSCTRL_ADDRESS_STARTADDR", resourceCulture);
            }
        }
        public static string ACCESSCTRL_IPRANGE {
            get {
                return ResourceManager.GetString("ACCESSCTRL_IPRANGE", resourceCulture);
            }
        }
        public static string ACCESSCTRL_PORT_CUSTOMRAW {
            get {
                return ResourceManager.GetString("ACCESSCTRL_PORT_CUSTOMRAW", resourceCulture);
            }
        }
        public static string ACCESSCTRL_PORT_CUSTOMRAW_NUM {
            get {
                return ResourceManager.GetString("ACCESSCTRL_PORT_CUSTOMRAW_NUM", resourceCulture);
            }
        }
        public static string ACCESSCTRL_PORT_FTP {
            get {
                return ResourceManager.GetString("ACCESSCTRL_PORT_FTP", resourceCulture);
            }
        }
        public static string ACCESSCTRL_PORT_LPR {
            get {
                return ResourceManager.GetString("ACCESSCTRL_PORT_LPR", resourceCulture);
            }
        }
        public static string ACCESSCTRL_PORT_PORT2501 {
            get {
                return ResourceManager.GetString("ACCESSCTRL_PORT_PORT2501", resourceCulture);
            }
        }
        public static string ACCESSCTRL_PORT_PORT9100 {
            get {
                return ResourceManager.GetString("ACCESSCTRL_PORT_PORT9100", resourceCulture);
            }
        }
        public static string ACCESSLIMIT_ALLOW {
            get {
                return ResourceManager.GetString("ACCESSLIMIT_ALLOW", resourceCulture);
            }
        }
        public static string ACCESSLIMIT_COLOR_ALLOW {
            get {
                return ResourceManager.GetString("ACCESSLIMIT_COLOR_ALLOW", resourceCulture);
            }
        }
        public static string ACCESSLIMIT_COLOR_NOTALLOW {
            get {
                return ResourceManager.GetString("ACCESSLIMIT_COLOR_NOTALLOW", resourceCulture);
            }
        }
        public static string ACCESSLIMIT_ERROR_DUPLICATE_USER {
            get {
                return ResourceManager.GetString("ACCESSLIMIT_ERROR_DUPLICATE_USER", resourceCulture);
            }
        }
        public static string ACCESSLIMIT_NOTALLOW {
            get {
                return ResourceManager.GetString("ACCESSLIMIT_NOTALLOW", resourceCulture);
            }
        }
        public static string ACCESSLIMIT_USER_UNREGIST {
            get {
                return ResourceManager.GetString("ACCESSLIMIT_USER_UNREGIST", resourceCulture);
            }
        }
        public static string ADDRESS_CONTROL_ALLOW {
            get {
                return ResourceManager.GetString("ADDRESS_CONTROL_ALLOW", resourceCulture);
            }
        }
        public static string ADDRESS_CONTROL_DENY {
            get {
                return ResourceManager.GetString("ADDRESS_CONTROL_DENY", resourceCulture);
            }
        }
        public static string ADDRESS_IN_USE_BY_FUNCTIONS {
            get {
                return ResourceManager.GetString("ADDRESS_IN_USE_BY_FUNCTIONS", resourceCulture);
            }
        }
        public static string ADDRESS_IN_USE_BY_FUNCTIONS_CAUTION {
            get {
                return ResourceManager.GetString("ADDRESS_IN_USE_BY_FUNCTIONS_CAUTION", resourceCulture);
            }
        }
        public static string ADM_DEST_DETAIL_DISP_PROHIBIT_ENABLE {
            get {
                return ResourceManager.GetString("ADM_DEST_DETAIL_DISP_PROHIBIT_ENABLE", resourceCulture);
            }
        }
        public static string ADM_DOMAINLIMIT_ALLOW {
            get {
                return ResourceManager.GetString("ADM_DOMAINLIMIT_ALLOW", resourceCulture);
            }
        }
        public static string ADM_DOMAINLIMIT_DENY {
            get {
                return ResourceManager.GetString("ADM_DOMAINLIMIT_DENY", resourceCulture);
            }
        }
        public static string ADM_DOMAINLIMIT_DO_NOT_USE {
            get {
                return ResourceManager.GetString("ADM_DOMAINLIMIT_DO_NOT_USE", resourceCulture);
            }
        }
        public static string ADM_FUNCTIONAL_RESTRICTION {
            get {
                return ResourceManager.GetString("ADM_FUNCTIONAL_RESTRICTION", resourceCulture);
            }
        }
        public static string ADM_LANG_CHOICE_PROHIBIT_ENABLE {
            get {
                return ResourceManager.GetString("ADM_LANG_CHOICE_PROHIBIT_ENABLE", resourceCulture);
            }
        }
        public static string ADM_MAIL_ADDR_EDIT_PROHIBIT_ENABLE {
            get {
                return ResourceManager.GetString("ADM_MAIL_ADDR_EDIT_PROHIBIT_ENABLE", resourceCulture);
            }
        }
        public static string ADM_SCAN_TO_MAIL_DEST_HISTORY_DISP_PROHIBIT_ENABLE {
            get {
                return ResourceManager.GetString("ADM_SCAN_TO_MAIL_DEST_HISTORY_DISP_PROHIBIT_ENABLE", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_BOX {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_BOX", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_COLORPRINT {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_COLORPRINT", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_COLORPRINT_DESC {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_COLORPRINT_DESC", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_COLORPRINT_LIST {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_COLORPRINT_LIST", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_COLORPRINT_NOTALLOW_LIST {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_COLORPRINT_NOTALLOW_LIST", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_COLORPRINT_SETTING {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_COLORPRINT_SETTING", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_COPY {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_COPY", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_ENABLE {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_ENABLE", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_FAX {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_FAX", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_GUESTUSER_SETTING {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_GUESTUSER_SETTING", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_MEMORYPRINT {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_MEMORYPRINT", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_PASSWORD {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_PASSWORD", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_PCPRINT {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_PCPRINT", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_PROHIBITCANCEL_OTHERUSERJOB {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_PROHIBITCANCEL_OTHERUSERJOB", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_PULLPRINT_ENABLE {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_PULLPRINT_ENABLE", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_PWPRINT_ENABLE {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_PWPRINT_ENABLE", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_SCAN {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_SCAN", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_SETTING_GRP {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_SETTING_GRP", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_UNAUTHORIZEDJOB {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_UNAUTHORIZEDJOB", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_USERLIST {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_USERLIST", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_USERNAME {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_USERNAME", resourceCulture);
            }
        }
        public static string ADMIN_ACCESSLIMIT_USERSETTING {
            get {
                return ResourceManager.GetString("ADMIN_ACCESSLIMIT_USERSETTING", resourceCulture);
            }
        }
        public static string ADMIN_DOMAINLIMIT_DOMAIN {
            get {
                return ResourceManager.GetString("ADMIN_DOMAINLIMIT_DOMAIN", resourceCulture);
            }
        }
        public static string ADMIN_DOMAINLIMIT_LIMITMETHOD {
            get {
                return ResourceManager.GetString("ADMIN_DOMAINLIMIT_LIMITMETHOD", resourceCulture);
            }
        }
        public static string ADMIN_FAVORITE_DESCRIPTION {
            get {
                return ResourceManager.GetString("ADMIN_FAVORITE_DESCRIPTION", resourceCulture);
            }
        }
        public static string ADMIN_FAVORITE_GRP {
            get {
                return ResourceManager.GetString("ADMIN_FAVORITE_GRP", resourceCulture);
            }
        }
        public static string ADMIN_FAVORITE_NAME {
            get {
                return ResourceManager.GetString("ADMIN_FAVORITE_NAME", resourceCulture);
            }
        }
        public static string ADMIN_FAVORITE_URL {
            get {
                return ResourceManager.GetString("ADMIN_FAVORITE_URL", resourceCulture);
            }
        }
        public static string ADMIN_FUNCTIONAL_RESTRICTION_DEST_DETAIL_DISP_PROHIBIT_ENABLE {
            get {
                return ResourceManager.GetString("ADMIN_FUNCTIONAL_RESTRICTION_DEST_DETAIL_DISP_PROHIBIT_ENABLE", resourceCulture);
            }
        }
        public static string ADMIN_FUNCTIONAL_RESTRICTION_LANG_CHOICE_PROHIBIT_ENABLE {
            get {
                return ResourceManager.GetString("ADMIN_FUNCTIONAL_RESTRICTION_LANG_CHOICE_PROHIBIT_ENABLE", resourceCulture);
            }
        }
        public static string ADMIN_FUNCTIONAL_RESTRICTION_MAIL_ADDR_EDIT_PROHIBIT_ENABLE {
            get {
                return ResourceManager.GetString("ADMIN_FUNCTIONAL_RESTRICTION_MAIL_ADDR_EDIT_PROHIBIT_ENABLE", resourceCulture);
            }
        }
        public static string ADMIN_FUNCTIONAL_RESTRICTION_SCAN_TO_MAIL_DEST_HISTORY_DISP_PROHIBIT_ENABLE {
            get {
                return ResourceManager.GetString("ADMIN_FUNCTIONAL_RESTRICTION_SCAN_TO_MAIL_DEST_HISTORY_DISP_PROHIBIT_ENABLE", resourceCulture);
            }
        }
        public static string ADMIN_INFO_ADMINNAME {
            get {
                return ResourceManager.GetString("ADMIN_INFO_ADMINNAME", resourceCulture);
            }
        }
        public static string ADMIN_INFO_GRP {
            get {
                return ResourceManager.GetString("ADMIN_INFO_GRP", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE_COPY {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE_COPY", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE_FAX {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE_FAX", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE_GRP {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE_GRP", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE_HOME {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE_HOME", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE_PRINT {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE_PRINT", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE_SCAN {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE_SCAN", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE_SCANTO_CLOUD {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE_SCANTO_CLOUD", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE_SCANTO_DCP {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE_SCANTO_DCP", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE_SCANTO_EMAIL {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE_SCANTO_EMAIL", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE_SCANTO_EVM {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE_SCANTO_EVM", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE_SCANTO_FOLDER {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE_SCANTO_FOLDER", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE_SCANTO_MEMORY {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE_SCANTO_MEMORY", resourceCulture);
            }
        }
        public static string ADMIN_INITMODE_SCANTO_WSD {
            get {
                return ResourceManager.GetString("ADMIN_INITMODE_SCANTO_WSD", resourceCulture);
            }
        }
        public static string ADMIN_LICENSE_EXTENSIONS {
            get {
                return ResourceManager.GetString("ADMIN_LICENSE_EXTENSIONS", resourceCulture);
            }
        }
        public static string ADMIN_LICENSE_IPFAX {
            get {
                return ResourceManager.GetString("ADMIN_LICENSE_IPFAX", resourceCulture);
            }
        }
        public static string ADMIN_LICENSE_KEY {
            get {
                return ResourceManager.GetString("ADMIN_LICENSE_KEY", resourceCulture);
            }
        }
        public static string ADMIN_LICENSE_KEY_LIST {
            get {
                return ResourceManager.GetString("ADMIN_LICENSE_KEY_LIST", resourceCulture);
            }
        }
        public static string ADMIN_LICENSE_OCR {
            get {
                return ResourceManager.GetString("ADMIN_LICENSE_OCR", resourceCulture);
            }
        }
        public static string ADMIN_LICENSE_PRINTSETS {
            get {
                return ResourceManager.GetString("ADMIN_LICENSE_PRINTSETS", resourceCulture);
            }
        }
        public static string ADMIN_LICENSE_RED_ERASER {
            get {
                return ResourceManager.GetString("ADMIN_LICENSE_RED_ERASER", resourceCulture);
            }
        }
        public static string ADMIN_LICENSE_USAGE_END {
            get {
                return ResourceManager.GetString("ADMIN_LICENSE_USAGE_END", resourceCulture);
            }
        }
    }
}
