/*
 * SNMPv3 authentication choices, where None is 0, the default.
 */
namespace ElnoVan.Common
{
    public enum V3AuthenticationProtocol
    {
        None,
        MD5,
        SHA1,
        SHA224,
        SHA256,
        SHA384,
        SHA512
    }


}
