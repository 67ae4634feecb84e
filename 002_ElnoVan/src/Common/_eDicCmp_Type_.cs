/*
 * Comparison results: Up 1, Same 0, Down -1, and lower negatives for disabled or unknown cases.
 */
namespace ElnoVan.Common {
    public enum _eDicCmp_Type_ {
        eDicCmp_Up = 1,
        eDicCmp_Same = 0,
        eDicCmp_Down = -1,
        eDicCmp_DisableDown = -2,
        eDicCmp_DisableCustom = -3,
        eDicCmp_Unknown = -4
    }
}
