/*
 * Device types for ENPC as distinct bits: 1, 2 and 4.
 */
namespace ElnoVan.Common
{
    public enum DeviceTypeForENPC
    {
        NotScanner = 1,
        Scanner = 2,
        UnKnown = 4
    };
}
