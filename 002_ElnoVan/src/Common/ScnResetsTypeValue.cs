/*
 * Scanner reset values; Reboot, the only member, is 1.
 */
namespace ElnoVan.Common {
    public enum ScnResetsTypeValue
    {
        Reboot = 1
    };
}
