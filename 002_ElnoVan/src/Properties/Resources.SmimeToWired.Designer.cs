namespace ElnoVan.Properties {
    
    
    /// <summary>
    ///   一個強類型的資源類別，用以尋找當地語系的字串等等。
    /// </summary>
    public partial class Resources {

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATURE_ATRUN 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATURE_ATRUN {
            get {
                return ResourceManager.GetString("SMIME_SIGNATURE_ATRUN", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATURE_B2M 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATURE_B2M {
            get {
                return ResourceManager.GetString("SMIME_SIGNATURE_B2M", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATURE_B2M_ATRUN 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATURE_B2M_ATRUN {
            get {
                return ResourceManager.GetString("SMIME_SIGNATURE_B2M_ATRUN", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATURE_DISABLE 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATURE_DISABLE {
            get {
                return ResourceManager.GetString("SMIME_SIGNATURE_DISABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATURE_ENABLE 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATURE_ENABLE {
            get {
                return ResourceManager.GetString("SMIME_SIGNATURE_ENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATURE_F2M 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATURE_F2M {
            get {
                return ResourceManager.GetString("SMIME_SIGNATURE_F2M", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATURE_GRP 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATURE_GRP {
            get {
                return ResourceManager.GetString("SMIME_SIGNATURE_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATURE_S2M 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATURE_S2M {
            get {
                return ResourceManager.GetString("SMIME_SIGNATURE_S2M", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATURE_S2M_ATRUN 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATURE_S2M_ATRUN {
            get {
                return ResourceManager.GetString("SMIME_SIGNATURE_S2M_ATRUN", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATUREALGORITHM_MD5 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATUREALGORITHM_MD5 {
            get {
                return ResourceManager.GetString("SMIME_SIGNATUREALGORITHM_MD5", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATUREALGORITHM_SHA_1 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATUREALGORITHM_SHA_1 {
            get {
                return ResourceManager.GetString("SMIME_SIGNATUREALGORITHM_SHA_1", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATUREALGORITHM_SHA_256 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATUREALGORITHM_SHA_256 {
            get {
                return ResourceManager.GetString("SMIME_SIGNATUREALGORITHM_SHA_256", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATUREALGORITHM_SHA_384 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATUREALGORITHM_SHA_384 {
            get {
                return ResourceManager.GetString("SMIME_SIGNATUREALGORITHM_SHA_384", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SMIME_SIGNATUREALGORITHM_SHA_512 的當地語系化資源。
        /// </summary>
        public static string SMIME_SIGNATUREALGORITHM_SHA_512 {
            get {
                return ResourceManager.GetString("SMIME_SIGNATUREALGORITHM_SHA_512", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_AUTHENTICATION_SETTINGS 的當地語系化資源。
        /// </summary>
        public static string SNMP_AUTHENTICATION_SETTINGS {
            get {
                return ResourceManager.GetString("SNMP_AUTHENTICATION_SETTINGS", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_COMMUNITY_GRP 的當地語系化資源。
        /// </summary>
        public static string SNMP_COMMUNITY_GRP {
            get {
                return ResourceManager.GetString("SNMP_COMMUNITY_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_ENABLEV1 的當地語系化資源。
        /// </summary>
        public static string SNMP_ENABLEV1 {
            get {
                return ResourceManager.GetString("SNMP_ENABLEV1", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_ENABLEV1V2C 的當地語系化資源。
        /// </summary>
        public static string SNMP_ENABLEV1V2C {
            get {
                return ResourceManager.GetString("SNMP_ENABLEV1V2C", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_ENABLEV2C 的當地語系化資源。
        /// </summary>
        public static string SNMP_ENABLEV2C {
            get {
                return ResourceManager.GetString("SNMP_ENABLEV2C", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_ENABLEV3 的當地語系化資源。
        /// </summary>
        public static string SNMP_ENABLEV3 {
            get {
                return ResourceManager.GetString("SNMP_ENABLEV3", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_ENCRYPTION_SETTINGS 的當地語系化資源。
        /// </summary>
        public static string SNMP_ENCRYPTION_SETTINGS {
            get {
                return ResourceManager.GetString("SNMP_ENCRYPTION_SETTINGS", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_ERROR_PASSWORDEMPTY 的當地語系化資源。
        /// </summary>
        public static string SNMP_ERROR_PASSWORDEMPTY {
            get {
                return ResourceManager.GetString("SNMP_ERROR_PASSWORDEMPTY", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPTRAP_1_ENABLE 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPTRAP_1_ENABLE {
            get {
                return ResourceManager.GetString("SNMP_IPTRAP_1_ENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPTRAP_1_GRP 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPTRAP_1_GRP {
            get {
                return ResourceManager.GetString("SNMP_IPTRAP_1_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPTRAP_2_ENABLE 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPTRAP_2_ENABLE {
            get {
                return ResourceManager.GetString("SNMP_IPTRAP_2_ENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPTRAP_2_GRP 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPTRAP_2_GRP {
            get {
                return ResourceManager.GetString("SNMP_IPTRAP_2_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPTRAP_3_ENABLE 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPTRAP_3_ENABLE {
            get {
                return ResourceManager.GetString("SNMP_IPTRAP_3_ENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPTRAP_3_GRP 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPTRAP_3_GRP {
            get {
                return ResourceManager.GetString("SNMP_IPTRAP_3_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPTRAP_4_ENABLE 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPTRAP_4_ENABLE {
            get {
                return ResourceManager.GetString("SNMP_IPTRAP_4_ENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPTRAP_4_GRP 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPTRAP_4_GRP {
            get {
                return ResourceManager.GetString("SNMP_IPTRAP_4_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPTRAP_ADDRESS 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPTRAP_ADDRESS {
            get {
                return ResourceManager.GetString("SNMP_IPTRAP_ADDRESS", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPTRAP_COMMUNITY 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPTRAP_COMMUNITY {
            get {
                return ResourceManager.GetString("SNMP_IPTRAP_COMMUNITY", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPTRAP_PORT 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPTRAP_PORT {
            get {
                return ResourceManager.GetString("SNMP_IPTRAP_PORT", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPXTRAP_1_ENABLE 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPXTRAP_1_ENABLE {
            get {
                return ResourceManager.GetString("SNMP_IPXTRAP_1_ENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPXTRAP_1_GRP 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPXTRAP_1_GRP {
            get {
                return ResourceManager.GetString("SNMP_IPXTRAP_1_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPXTRAP_2_ENABLE 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPXTRAP_2_ENABLE {
            get {
                return ResourceManager.GetString("SNMP_IPXTRAP_2_ENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPXTRAP_2_GRP 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPXTRAP_2_GRP {
            get {
                return ResourceManager.GetString("SNMP_IPXTRAP_2_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPXTRAP_3_ENABLE 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPXTRAP_3_ENABLE {
            get {
                return ResourceManager.GetString("SNMP_IPXTRAP_3_ENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPXTRAP_3_GRP 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPXTRAP_3_GRP {
            get {
                return ResourceManager.GetString("SNMP_IPXTRAP_3_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPXTRAP_4_ENABLE 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPXTRAP_4_ENABLE {
            get {
                return ResourceManager.GetString("SNMP_IPXTRAP_4_ENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPXTRAP_4_GRP 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPXTRAP_4_GRP {
            get {
                return ResourceManager.GetString("SNMP_IPXTRAP_4_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPXTRAP_ADDRESS 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPXTRAP_ADDRESS {
            get {
                return ResourceManager.GetString("SNMP_IPXTRAP_ADDRESS", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPXTRAP_COMMUNITY 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPXTRAP_COMMUNITY {
            get {
                return ResourceManager.GetString("SNMP_IPXTRAP_COMMUNITY", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_IPXTRAP_SOCKET 的當地語系化資源。
        /// </summary>
        public static string SNMP_IPXTRAP_SOCKET {
            get {
                return ResourceManager.GetString("SNMP_IPXTRAP_SOCKET", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_PASSWORD_MSG 的當地語系化資源。
        /// </summary>
        public static string SNMP_PASSWORD_MSG {
            get {
                return ResourceManager.GetString("SNMP_PASSWORD_MSG", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_READONLY 的當地語系化資源。
        /// </summary>
        public static string SNMP_READONLY {
            get {
                return ResourceManager.GetString("SNMP_READONLY", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_READWRITE 的當地語系化資源。
        /// </summary>
        public static string SNMP_READWRITE {
            get {
                return ResourceManager.GetString("SNMP_READWRITE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_SETTING_ERROR_EMPTY 的當地語系化資源。
        /// </summary>
        public static string SNMP_SETTING_ERROR_EMPTY {
            get {
                return ResourceManager.GetString("SNMP_SETTING_ERROR_EMPTY", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_SETTING_V3CONTEXTNAME 的當地語系化資源。
        /// </summary>
        public static string SNMP_SETTING_V3CONTEXTNAME {
            get {
                return ResourceManager.GetString("SNMP_SETTING_V3CONTEXTNAME", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_SETTING_V3USERNAME 的當地語系化資源。
        /// </summary>
        public static string SNMP_SETTING_V3USERNAME {
            get {
                return ResourceManager.GetString("SNMP_SETTING_V3USERNAME", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_TEMPLATE_MSG 的當地語系化資源。
        /// </summary>
        public static string SNMP_TEMPLATE_MSG {
            get {
                return ResourceManager.GetString("SNMP_TEMPLATE_MSG", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_V1V2C_ACCESSAUTHORITY 的當地語系化資源。
        /// </summary>
        public static string SNMP_V1V2C_ACCESSAUTHORITY {
            get {
                return ResourceManager.GetString("SNMP_V1V2C_ACCESSAUTHORITY", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_V1V2CMODE_READONLY 的當地語系化資源。
        /// </summary>
        public static string SNMP_V1V2CMODE_READONLY {
            get {
                return ResourceManager.GetString("SNMP_V1V2CMODE_READONLY", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_V1V2CMODE_READWRITE 的當地語系化資源。
        /// </summary>
        public static string SNMP_V1V2CMODE_READWRITE {
            get {
                return ResourceManager.GetString("SNMP_V1V2CMODE_READWRITE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_V3ALGORITHM 的當地語系化資源。
        /// </summary>
        public static string SNMP_V3ALGORITHM {
            get {
                return ResourceManager.GetString("SNMP_V3ALGORITHM", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_V3ALGORITHM_AES128 的當地語系化資源。
        /// </summary>
        public static string SNMP_V3ALGORITHM_AES128 {
            get {
                return ResourceManager.GetString("SNMP_V3ALGORITHM_AES128", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_V3ALGORITHM_DES 的當地語系化資源。
        /// </summary>
        public static string SNMP_V3ALGORITHM_DES {
            get {
                return ResourceManager.GetString("SNMP_V3ALGORITHM_DES", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_V3ALGORITHM_MD5 的當地語系化資源。
        /// </summary>
        public static string SNMP_V3ALGORITHM_MD5 {
            get {
                return ResourceManager.GetString("SNMP_V3ALGORITHM_MD5", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_V3ALGORITHM_SHA1 的當地語系化資源。
        /// </summary>
        public static string SNMP_V3ALGORITHM_SHA1 {
            get {
                return ResourceManager.GetString("SNMP_V3ALGORITHM_SHA1", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_V3ALGORITHM_SHA224 的當地語系化資源。
        /// </summary>
        public static string SNMP_V3ALGORITHM_SHA224 {
            get {
                return ResourceManager.GetString("SNMP_V3ALGORITHM_SHA224", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_V3ALGORITHM_SHA256 的當地語系化資源。
        /// </summary>
        public static string SNMP_V3ALGORITHM_SHA256 {
            get {
                return ResourceManager.GetString("SNMP_V3ALGORITHM_SHA256", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_V3ALGORITHM_SHA384 的當地語系化資源。
        /// </summary>
        public static string SNMP_V3ALGORITHM_SHA384 {
            get {
                return ResourceManager.GetString("SNMP_V3ALGORITHM_SHA384", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMP_V3ALGORITHM_SHA512 的當地語系化資源。
        /// </summary>
        public static string SNMP_V3ALGORITHM_SHA512 {
            get {
                return ResourceManager.GetString("SNMP_V3ALGORITHM_SHA512", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMPV1V2C_SETTINGS 的當地語系化資源。
        /// </summary>
        public static string SNMPV1V2C_SETTINGS {
            get {
                return ResourceManager.GetString("SNMPV1V2C_SETTINGS", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SNMPV3_SETTINGS 的當地語系化資源。
        /// </summary>
        public static string SNMPV3_SETTINGS {
            get {
                return ResourceManager.GetString("SNMPV3_SETTINGS", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SOUND_BEEP 的當地語系化資源。
        /// </summary>
        public static string SOUND_BEEP {
            get {
                return ResourceManager.GetString("SOUND_BEEP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SOUND_BEEP_PATTERN2 的當地語系化資源。
        /// </summary>
        public static string SOUND_BEEP_PATTERN2 {
            get {
                return ResourceManager.GetString("SOUND_BEEP_PATTERN2", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SOUND_MELODY 的當地語系化資源。
        /// </summary>
        public static string SOUND_MELODY {
            get {
                return ResourceManager.GetString("SOUND_MELODY", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SOUND_MELODY_PATTERN1 的當地語系化資源。
        /// </summary>
        public static string SOUND_MELODY_PATTERN1 {
            get {
                return ResourceManager.GetString("SOUND_MELODY_PATTERN1", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SOUND_PATTERN1 的當地語系化資源。
        /// </summary>
        public static string SOUND_PATTERN1 {
            get {
                return ResourceManager.GetString("SOUND_PATTERN1", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SOUND_PATTERN2 的當地語系化資源。
        /// </summary>
        public static string SOUND_PATTERN2 {
            get {
                return ResourceManager.GetString("SOUND_PATTERN2", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SOUND_PATTERN3 的當地語系化資源。
        /// </summary>
        public static string SOUND_PATTERN3 {
            get {
                return ResourceManager.GetString("SOUND_PATTERN3", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_ENCRYPT_112 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_ENCRYPT_112 {
            get {
                return ResourceManager.GetString("SSLTLS_ENCRYPT_112", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_ENCRYPT_128 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_ENCRYPT_128 {
            get {
                return ResourceManager.GetString("SSLTLS_ENCRYPT_128", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_ENCRYPT_192 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_ENCRYPT_192 {
            get {
                return ResourceManager.GetString("SSLTLS_ENCRYPT_192", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_ENCRYPT_256 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_ENCRYPT_256 {
            get {
                return ResourceManager.GetString("SSLTLS_ENCRYPT_256", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_ENCRYPT_80 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_ENCRYPT_80 {
            get {
                return ResourceManager.GetString("SSLTLS_ENCRYPT_80", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_ENCRYPTSTRENGTH 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_ENCRYPTSTRENGTH {
            get {
                return ResourceManager.GetString("SSLTLS_ENCRYPTSTRENGTH", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_REDIRECT 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_REDIRECT {
            get {
                return ResourceManager.GetString("SSLTLS_REDIRECT", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_SERVER_GRP 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_SERVER_GRP {
            get {
                return ResourceManager.GetString("SSLTLS_SERVER_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_SERVER_VERSION 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_SERVER_VERSION {
            get {
                return ResourceManager.GetString("SSLTLS_SERVER_VERSION", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_SERVER_VERSION_TLS1_0 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_SERVER_VERSION_TLS1_0 {
            get {
                return ResourceManager.GetString("SSLTLS_SERVER_VERSION_TLS1_0", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_SERVER_VERSION_TLS1_1 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_SERVER_VERSION_TLS1_1 {
            get {
                return ResourceManager.GetString("SSLTLS_SERVER_VERSION_TLS1_1", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_SERVER_VERSION_TLS1_2 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_SERVER_VERSION_TLS1_2 {
            get {
                return ResourceManager.GetString("SSLTLS_SERVER_VERSION_TLS1_2", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_SERVER_VERSION_TLS1_3 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_SERVER_VERSION_TLS1_3 {
            get {
                return ResourceManager.GetString("SSLTLS_SERVER_VERSION_TLS1_3", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 SSLTLS_SERVERCERT 的當地語系化資源。
        /// </summary>
        public static string SSLTLS_SERVERCERT {
            get {
                return ResourceManager.GetString("SSLTLS_SERVERCERT", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 STRING_CLOUD_STORAGE_FOR_INDIVIDUALS 的當地語系化資源。
        /// </summary>
        public static string STRING_CLOUD_STORAGE_FOR_INDIVIDUALS {
            get {
                return ResourceManager.GetString("STRING_CLOUD_STORAGE_FOR_INDIVIDUALS", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 STRING_CLOUDSTORAGE 的當地語系化資源。
        /// </summary>
        public static string STRING_CLOUDSTORAGE {
            get {
                return ResourceManager.GetString("STRING_CLOUDSTORAGE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 STRING_CLOUDSTORAGE_PRINT 的當地語系化資源。
        /// </summary>
        public static string STRING_CLOUDSTORAGE_PRINT {
            get {
                return ResourceManager.GetString("STRING_CLOUDSTORAGE_PRINT", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 STRING_CLOUDSTORAGE_UPLOAD 的當地語系化資源。
        /// </summary>
        public static string STRING_CLOUDSTORAGE_UPLOAD {
            get {
                return ResourceManager.GetString("STRING_CLOUDSTORAGE_UPLOAD", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 STRING_PRINTER 的當地語系化資源。
        /// </summary>
        public static string STRING_PRINTER {
            get {
                return ResourceManager.GetString("STRING_PRINTER", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 STRING_SCANNER 的當地語系化資源。
        /// </summary>
        public static string STRING_SCANNER {
            get {
                return ResourceManager.GetString("STRING_SCANNER", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 STRING_TYPE 的當地語系化資源。
        /// </summary>
        public static string STRING_TYPE {
            get {
                return ResourceManager.GetString("STRING_TYPE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TargetGroup 的當地語系化資源。
        /// </summary>
        public static string TargetGroup {
            get {
                return ResourceManager.GetString("TargetGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIP_BASIC_ERROR_INVALID_GW 的當地語系化資源。
        /// </summary>
        public static string TCPIP_BASIC_ERROR_INVALID_GW {
            get {
                return ResourceManager.GetString("TCPIP_BASIC_ERROR_INVALID_GW", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIP_BASIC_ERROR_INVALID_SUBNET 的當地語系化資源。
        /// </summary>
        public static string TCPIP_BASIC_ERROR_INVALID_SUBNET {
            get {
                return ResourceManager.GetString("TCPIP_BASIC_ERROR_INVALID_SUBNET", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIP_BASICv6_ERROR_ADDR_DUPLICATE 的當地語系化資源。
        /// </summary>
        public static string TCPIP_BASICv6_ERROR_ADDR_DUPLICATE {
            get {
                return ResourceManager.GetString("TCPIP_BASICv6_ERROR_ADDR_DUPLICATE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIP_BASICv6_ERROR_ADDR_NOINPUT 的當地語系化資源。
        /// </summary>
        public static string TCPIP_BASICv6_ERROR_ADDR_NOINPUT {
            get {
                return ResourceManager.GetString("TCPIP_BASICv6_ERROR_ADDR_NOINPUT", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIP_BASICv6_ERROR_GW_NOINPUT 的當地語系化資源。
        /// </summary>
        public static string TCPIP_BASICv6_ERROR_GW_NOINPUT {
            get {
                return ResourceManager.GetString("TCPIP_BASICv6_ERROR_GW_NOINPUT", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIP_BASICv6_ERROR_INVALID_ADDR 的當地語系化資源。
        /// </summary>
        public static string TCPIP_BASICv6_ERROR_INVALID_ADDR {
            get {
                return ResourceManager.GetString("TCPIP_BASICv6_ERROR_INVALID_ADDR", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIP_BASICv6_ERROR_INVALID_FORMAT 的當地語系化資源。
        /// </summary>
        public static string TCPIP_BASICv6_ERROR_INVALID_FORMAT {
            get {
                return ResourceManager.GetString("TCPIP_BASICv6_ERROR_INVALID_FORMAT", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIP_BASICv6_ERROR_INVALID_PREFIX 的當地語系化資源。
        /// </summary>
        public static string TCPIP_BASICv6_ERROR_INVALID_PREFIX {
            get {
                return ResourceManager.GetString("TCPIP_BASICv6_ERROR_INVALID_PREFIX", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIP_DNS_ERROR_ADDR_DUPLICATE 的當地語系化資源。
        /// </summary>
        public static string TCPIP_DNS_ERROR_ADDR_DUPLICATE {
            get {
                return ResourceManager.GetString("TCPIP_DNS_ERROR_ADDR_DUPLICATE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASIC_APIPA 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASIC_APIPA {
            get {
                return ResourceManager.GetString("TCPIPBASIC_APIPA", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASIC_BOOTP 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASIC_BOOTP {
            get {
                return ResourceManager.GetString("TCPIPBASIC_BOOTP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASIC_DEFAULTGATEWAY 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASIC_DEFAULTGATEWAY {
            get {
                return ResourceManager.GetString("TCPIPBASIC_DEFAULTGATEWAY", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASIC_IPADDRESS 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASIC_IPADDRESS {
            get {
                return ResourceManager.GetString("TCPIPBASIC_IPADDRESS", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASIC_IPADDRESS_GRP 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASIC_IPADDRESS_GRP {
            get {
                return ResourceManager.GetString("TCPIPBASIC_IPADDRESS_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASIC_IPAUTO 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASIC_IPAUTO {
            get {
                return ResourceManager.GetString("TCPIPBASIC_IPAUTO", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASIC_PING 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASIC_PING {
            get {
                return ResourceManager.GetString("TCPIPBASIC_PING", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASIC_RARP 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASIC_RARP {
            get {
                return ResourceManager.GetString("TCPIPBASIC_RARP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASIC_SETTING_GRP 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASIC_SETTING_GRP {
            get {
                return ResourceManager.GetString("TCPIPBASIC_SETTING_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASIC_SUBNETMASK 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASIC_SUBNETMASK {
            get {
                return ResourceManager.GetString("TCPIPBASIC_SUBNETMASK", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASICv6_ANONYMOUS 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASICv6_ANONYMOUS {
            get {
                return ResourceManager.GetString("TCPIPBASICv6_ANONYMOUS", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASICv6_DHCPv6CLIENT 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASICv6_DHCPv6CLIENT {
            get {
                return ResourceManager.GetString("TCPIPBASICv6_DHCPv6CLIENT", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASICv6_ENABLEv6 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASICv6_ENABLEv6 {
            get {
                return ResourceManager.GetString("TCPIPBASICv6_ENABLEv6", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASICv6_GATEWAY 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASICv6_GATEWAY {
            get {
                return ResourceManager.GetString("TCPIPBASICv6_GATEWAY", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASICv6_IPADDRESS 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASICv6_IPADDRESS {
            get {
                return ResourceManager.GetString("TCPIPBASICv6_IPADDRESS", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASICv6_IPADDRESS_GRP 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASICv6_IPADDRESS_GRP {
            get {
                return ResourceManager.GetString("TCPIPBASICv6_IPADDRESS_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASICv6_MANUAL 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASICv6_MANUAL {
            get {
                return ResourceManager.GetString("TCPIPBASICv6_MANUAL", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TCPIPBASICv6_SETTING_GRP 的當地語系化資源。
        /// </summary>
        public static string TCPIPBASICv6_SETTING_GRP {
            get {
                return ResourceManager.GetString("TCPIPBASICv6_SETTING_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TEMPLATEINFO_COMMENT 的當地語系化資源。
        /// </summary>
        public static string TEMPLATEINFO_COMMENT {
            get {
                return ResourceManager.GetString("TEMPLATEINFO_COMMENT", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TEMPLATEINFO_CREATOR 的當地語系化資源。
        /// </summary>
        public static string TEMPLATEINFO_CREATOR {
            get {
                return ResourceManager.GetString("TEMPLATEINFO_CREATOR", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TEMPLATEINFO_LASTMODIFY 的當地語系化資源。
        /// </summary>
        public static string TEMPLATEINFO_LASTMODIFY {
            get {
                return ResourceManager.GetString("TEMPLATEINFO_LASTMODIFY", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TEMPLATEINFO_NAME 的當地語系化資源。
        /// </summary>
        public static string TEMPLATEINFO_NAME {
            get {
                return ResourceManager.GetString("TEMPLATEINFO_NAME", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIME_DATEFORMAT_1 的當地語系化資源。
        /// </summary>
        public static string TIME_DATEFORMAT_1 {
            get {
                return ResourceManager.GetString("TIME_DATEFORMAT_1", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIME_DATEFORMAT_12H 的當地語系化資源。
        /// </summary>
        public static string TIME_DATEFORMAT_12H {
            get {
                return ResourceManager.GetString("TIME_DATEFORMAT_12H", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIME_DATEFORMAT_2 的當地語系化資源。
        /// </summary>
        public static string TIME_DATEFORMAT_2 {
            get {
                return ResourceManager.GetString("TIME_DATEFORMAT_2", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIME_DATEFORMAT_24H 的當地語系化資源。
        /// </summary>
        public static string TIME_DATEFORMAT_24H {
            get {
                return ResourceManager.GetString("TIME_DATEFORMAT_24H", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIME_DATEFORMAT_3 的當地語系化資源。
        /// </summary>
        public static string TIME_DATEFORMAT_3 {
            get {
                return ResourceManager.GetString("TIME_DATEFORMAT_3", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIME_STARTSTOP_ERROR_SAMETIME 的當地語系化資源。
        /// </summary>
        public static string TIME_STARTSTOP_ERROR_SAMETIME {
            get {
                return ResourceManager.GetString("TIME_STARTSTOP_ERROR_SAMETIME", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIME_STOPRESTART_ERROR_SAMETIME 的當地語系化資源。
        /// </summary>
        public static string TIME_STOPRESTART_ERROR_SAMETIME {
            get {
                return ResourceManager.GetString("TIME_STOPRESTART_ERROR_SAMETIME", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIMEOUT_COMM_GRP 的當地語系化資源。
        /// </summary>
        public static string TIMEOUT_COMM_GRP {
            get {
                return ResourceManager.GetString("TIMEOUT_COMM_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIMEOUT_CUSTOMRAW 的當地語系化資源。
        /// </summary>
        public static string TIMEOUT_CUSTOMRAW {
            get {
                return ResourceManager.GetString("TIMEOUT_CUSTOMRAW", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIMEOUT_FTP 的當地語系化資源。
        /// </summary>
        public static string TIMEOUT_FTP {
            get {
                return ResourceManager.GetString("TIMEOUT_FTP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIMEOUT_IPP 的當地語系化資源。
        /// </summary>
        public static string TIMEOUT_IPP {
            get {
                return ResourceManager.GetString("TIMEOUT_IPP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIMEOUT_LPR 的當地語系化資源。
        /// </summary>
        public static string TIMEOUT_LPR {
            get {
                return ResourceManager.GetString("TIMEOUT_LPR", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIMEOUT_PORT9100 的當地語系化資源。
        /// </summary>
        public static string TIMEOUT_PORT9100 {
            get {
                return ResourceManager.GetString("TIMEOUT_PORT9100", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIMEOUT_WSD 的當地語系化資源。
        /// </summary>
        public static string TIMEOUT_WSD {
            get {
                return ResourceManager.GetString("TIMEOUT_WSD", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TIMEOUT_WSDSCAN 的當地語系化資源。
        /// </summary>
        public static string TIMEOUT_WSDSCAN {
            get {
                return ResourceManager.GetString("TIMEOUT_WSDSCAN", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TLS_SERVER_VERSION 的當地語系化資源。
        /// </summary>
        public static string TLS_SERVER_VERSION {
            get {
                return ResourceManager.GetString("TLS_SERVER_VERSION", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TLS_SERVER_VERSION_TLS1_0 的當地語系化資源。
        /// </summary>
        public static string TLS_SERVER_VERSION_TLS1_0 {
            get {
                return ResourceManager.GetString("TLS_SERVER_VERSION_TLS1_0", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TLS_SERVER_VERSION_TLS1_1 的當地語系化資源。
        /// </summary>
        public static string TLS_SERVER_VERSION_TLS1_1 {
            get {
                return ResourceManager.GetString("TLS_SERVER_VERSION_TLS1_1", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TLS_SERVER_VERSION_TLS1_2 的當地語系化資源。
        /// </summary>
        public static string TLS_SERVER_VERSION_TLS1_2 {
            get {
                return ResourceManager.GetString("TLS_SERVER_VERSION_TLS1_2", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TLS_SERVER_VERSION_TLS1_3 的當地語系化資源。
        /// </summary>
        public static string TLS_SERVER_VERSION_TLS1_3 {
            get {
                return ResourceManager.GetString("TLS_SERVER_VERSION_TLS1_3", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 TotalPageNum 的當地語系化資源。
        /// </summary>
        public static string TotalPageNum {
            get {
                return ResourceManager.GetString("TotalPageNum", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 UNIT_MMINCH 的當地語系化資源。
        /// </summary>
        public static string UNIT_MMINCH {
            get {
                return ResourceManager.GetString("UNIT_MMINCH", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 UNIT_MMSECOND 的當地語系化資源。
        /// </summary>
        public static string UNIT_MMSECOND {
            get {
                return ResourceManager.GetString("UNIT_MMSECOND", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 UPNP_DEVICENAME 的當地語系化資源。
        /// </summary>
        public static string UPNP_DEVICENAME {
            get {
                return ResourceManager.GetString("UPNP_DEVICENAME", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 UPNP_ENABLE 的當地語系化資源。
        /// </summary>
        public static string UPNP_ENABLE {
            get {
                return ResourceManager.GetString("UPNP_ENABLE", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 UPNP_LOCATION 的當地語系化資源。
        /// </summary>
        public static string UPNP_LOCATION {
            get {
                return ResourceManager.GetString("UPNP_LOCATION", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 UPNP_SETTTING_GRP 的當地語系化資源。
        /// </summary>
        public static string UPNP_SETTTING_GRP {
            get {
                return ResourceManager.GetString("UPNP_SETTTING_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 USERADJUST_ID 的當地語系化資源。
        /// </summary>
        public static string USERADJUST_ID {
            get {
                return ResourceManager.GetString("USERADJUST_ID", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 USERADJUST_MSG 的當地語系化資源。
        /// </summary>
        public static string USERADJUST_MSG {
            get {
                return ResourceManager.GetString("USERADJUST_MSG", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 USERADJUST_REV 的當地語系化資源。
        /// </summary>
        public static string USERADJUST_REV {
            get {
                return ResourceManager.GetString("USERADJUST_REV", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 USERADJUST_SETTING 的當地語系化資源。
        /// </summary>
        public static string USERADJUST_SETTING {
            get {
                return ResourceManager.GetString("USERADJUST_SETTING", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 USERDEFINED_PRESET_LOAD 的當地語系化資源。
        /// </summary>
        public static string USERDEFINED_PRESET_LOAD {
            get {
                return ResourceManager.GetString("USERDEFINED_PRESET_LOAD", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIFIDIRECT_BAND 的當地語系化資源。
        /// </summary>
        public static string WIFIDIRECT_BAND {
            get {
                return ResourceManager.GetString("WIFIDIRECT_BAND", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIFIDIRECT_BAND_24 的當地語系化資源。
        /// </summary>
        public static string WIFIDIRECT_BAND_24 {
            get {
                return ResourceManager.GetString("WIFIDIRECT_BAND_24", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIFIDIRECT_BAND_5 的當地語系化資源。
        /// </summary>
        public static string WIFIDIRECT_BAND_5 {
            get {
                return ResourceManager.GetString("WIFIDIRECT_BAND_5", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIFIDIRECT_IP_CAUTION_MSG 的當地語系化資源。
        /// </summary>
        public static string WIFIDIRECT_IP_CAUTION_MSG {
            get {
                return ResourceManager.GetString("WIFIDIRECT_IP_CAUTION_MSG", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIFIDIRECT_IP_ERROR_MSG 的當地語系化資源。
        /// </summary>
        public static string WIFIDIRECT_IP_ERROR_MSG {
            get {
                return ResourceManager.GetString("WIFIDIRECT_IP_ERROR_MSG", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIFIDIRECT_IPADDRESS 的當地語系化資源。
        /// </summary>
        public static string WIFIDIRECT_IPADDRESS {
            get {
                return ResourceManager.GetString("WIFIDIRECT_IPADDRESS", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIFIDIRECT_IPAUTO 的當地語系化資源。
        /// </summary>
        public static string WIFIDIRECT_IPAUTO {
            get {
                return ResourceManager.GetString("WIFIDIRECT_IPAUTO", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIFIDIRECT_SSID 的當地語系化資源。
        /// </summary>
        public static string WIFIDIRECT_SSID {
            get {
                return ResourceManager.GetString("WIFIDIRECT_SSID", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIFIDIRECT_SSID_MSG 的當地語系化資源。
        /// </summary>
        public static string WIFIDIRECT_SSID_MSG {
            get {
                return ResourceManager.GetString("WIFIDIRECT_SSID_MSG", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_802DOT3AZ 的當地語系化資源。
        /// </summary>
        public static string WIRED_802DOT3AZ {
            get {
                return ResourceManager.GetString("WIRED_802DOT3AZ", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_BASIC_GRP 的當地語系化資源。
        /// </summary>
        public static string WIRED_BASIC_GRP {
            get {
                return ResourceManager.GetString("WIRED_BASIC_GRP", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_LINKSD 的當地語系化資源。
        /// </summary>
        public static string WIRED_LINKSD {
            get {
                return ResourceManager.GetString("WIRED_LINKSD", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_LINKSD_1000BASETAD 的當地語系化資源。
        /// </summary>
        public static string WIRED_LINKSD_1000BASETAD {
            get {
                return ResourceManager.GetString("WIRED_LINKSD_1000BASETAD", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_LINKSD_1000BASETHD 的當地語系化資源。
        /// </summary>
        public static string WIRED_LINKSD_1000BASETHD {
            get {
                return ResourceManager.GetString("WIRED_LINKSD_1000BASETHD", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_LINKSD_100BASETXAD 的當地語系化資源。
        /// </summary>
        public static string WIRED_LINKSD_100BASETXAD {
            get {
                return ResourceManager.GetString("WIRED_LINKSD_100BASETXAD", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_LINKSD_100BASETXAUTO 的當地語系化資源。
        /// </summary>
        public static string WIRED_LINKSD_100BASETXAUTO {
            get {
                return ResourceManager.GetString("WIRED_LINKSD_100BASETXAUTO", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_LINKSD_100BASETXHD 的當地語系化資源。
        /// </summary>
        public static string WIRED_LINKSD_100BASETXHD {
            get {
                return ResourceManager.GetString("WIRED_LINKSD_100BASETXHD", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_LINKSD_10BASE2 的當地語系化資源。
        /// </summary>
        public static string WIRED_LINKSD_10BASE2 {
            get {
                return ResourceManager.GetString("WIRED_LINKSD_10BASE2", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_LINKSD_10BASETAD 的當地語系化資源。
        /// </summary>
        public static string WIRED_LINKSD_10BASETAD {
            get {
                return ResourceManager.GetString("WIRED_LINKSD_10BASETAD", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_LINKSD_10BASETHD 的當地語系化資源。
        /// </summary>
        public static string WIRED_LINKSD_10BASETHD {
            get {
                return ResourceManager.GetString("WIRED_LINKSD_10BASETHD", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_LINKSD_AUTO 的當地語系化資源。
        /// </summary>
        public static string WIRED_LINKSD_AUTO {
            get {
                return ResourceManager.GetString("WIRED_LINKSD_AUTO", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_PORT 的當地語系化資源。
        /// </summary>
        public static string WIRED_PORT {
            get {
                return ResourceManager.GetString("WIRED_PORT", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_PORT_AUTO 的當地語系化資源。
        /// </summary>
        public static string WIRED_PORT_AUTO {
            get {
                return ResourceManager.GetString("WIRED_PORT_AUTO", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_PORT_MDI 的當地語系化資源。
        /// </summary>
        public static string WIRED_PORT_MDI {
            get {
                return ResourceManager.GetString("WIRED_PORT_MDI", resourceCulture);
            }
        }

        /// <summary>
        ///   查詢類型為 System.String 且名稱為 WIRED_PORT_MDIX 的當地語系化資源。
        /// </summary>
        public static string WIRED_PORT_MDIX {
            get {
                return ResourceManager.GetString("WIRED_PORT_MDIX", resourceCulture);
            }
        }
    }
}
