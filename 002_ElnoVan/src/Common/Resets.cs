/*
 * Reset kinds as bit flags 2, 4, 8 and 16, with None 0.
 */
using System;

namespace ElnoVan.Common
{
    [Flags]
    public enum Resets
    {
        None = 0,
        NotResetting = 16,
        PowerCycleReset = 8,
        ResetToNVRAM = 4,
        ResetToFactoryDefaults = 2
    }

}
