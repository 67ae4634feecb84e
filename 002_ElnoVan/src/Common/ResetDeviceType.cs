/*
 * Device kinds a reset can target: Printer 0, Scanner 1.
 */
namespace ElnoVan.Common {
    public enum ResetDeviceType
    {
        Printer,
        Scanner,
    };
}
