/*
 * Sheet kinds as combinable bit flags from 2 up to 256; bit value 1 is not assigned, and None is
 * 0.
 */
using System;

namespace ElnoVan.Common
{
    [Flags]
    public enum Sheets
    {
        None = 0,
        Status = 2,
        Network = 4,
        EngineAndPrintLog = 8,
        SupportAndSupplies = 16,
        ColorRegistration = 32,
        ColorChart = 64,
        Coverage = 128,
        ColorDiagnosis = 256
    }
}
