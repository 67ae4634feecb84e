/*
 * Lists the kinds of device input: an IP address, a DNS name, a search, unknown or other.
 */
namespace ElnoVan.Common
{
    public enum DeviceInputType
    {
        IpAddress,
        DNSName,
        Search,
        Unknown,
        Others
    }
}
