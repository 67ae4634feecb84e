/*
 * Holds a color constant written as an ARGB hex string with a leading '#'.
 */
namespace ElnoVan.Common
{
    public static class ColorConstants
    {
        public const string WARNING_FOREGROUND_COLOR = "#FFFF7800";
    }
}
