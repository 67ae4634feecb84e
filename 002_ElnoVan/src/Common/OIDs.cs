/*
 * Holds SNMP OID strings; those ending in ".0" name scalar instances, and those ending in "." need
 * a row index appended before use.
 */
namespace ElnoVan.Common
{
    public static class OIDs
    {
        public const string epsSnmpPrivateCommunityWriteState_0 = "1.3.6.1.4.1.1248.1.1.3.1.2.30.0";

        public const string epsSnmpSecurityAccessEnableState_0 = "1.3.6.1.4.1.1248.1.1.3.1.2.32.0";

        public const string epPrtOperationReplySupportEnable = "1.3.6.1.4.1.1248.1.2.2.21.1.1.4.1.";

        public const string epPrtOperationReplySetting = "1.3.6.1.4.1.1248.1.2.2.21.1.1.5.1.";

        public const string epsAdminMibAccessSupport = "1.3.6.1.4.1.1248.1.1.3.1.30.1.3.0";
    }
}
