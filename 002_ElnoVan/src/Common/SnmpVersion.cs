/*
 * SNMP versions whose enum values equal the version numbers 1, 2 and 3.
 */
namespace ElnoVan.Common
{
    public enum SnmpVersion
    {
        Version1 = 1,
        Version2 = 2,
        Version3 = 3
    }
}
