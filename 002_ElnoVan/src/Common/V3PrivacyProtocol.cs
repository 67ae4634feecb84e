/*
 * SNMPv3 privacy choices, where None is 0, the default.
 */
namespace ElnoVan.Common
{
    public enum V3PrivacyProtocol
    {
        None,
        DES,
        AES128
    }
}
