/*
 * SNMP operation results: None 0, followed by parameter, security and SNMPv3 errors.
 */
namespace ElnoVan.Common {
    public enum SnmpResult
    {
        None,
        Error_Other,
        Error_Parameter,
        Error_Sec_Password,
        Error_Sec_LoginSession,
        Error_V3_UserName,
        Error_V3_Authentication,
        Error_V3_Decryption
    }
}
