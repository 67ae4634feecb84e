/*
 * Scanner operation codes: Reboot 1 and ScannerStatusSheet 101.
 */
namespace ElnoVan.Common {
    public enum ScnOperationType
    {
        Reboot = 1,
        ScannerStatusSheet = 101
    };
}
