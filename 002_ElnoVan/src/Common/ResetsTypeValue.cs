/*
 * Reset values: None 0, then NotResetting 3 up to ResetToFactoryDefaults 6.
 */
namespace ElnoVan.Common {
    public enum ResetsTypeValue
    {
        None,
        NotResetting = 3,
        PowerCycleReset,
        ResetToNVRAM,
        ResetToFactoryDefaults
    };
}
