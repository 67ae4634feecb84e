using System.Globalization;
using System.IO;

namespace ElnoVan.Common
{
    /// <summary>
    /// Language of the OS the client runs on, and files localized for it (help file and the like).
    /// </summary>
    public static class LocalizedHelper
    {
        /// <summary>
        /// The file in the culture's folder beside the client (e.g. "ja-JP\name", then "ja\name"),
        /// else the file beside the client; null when none exists.
        /// </summary>
        public static string GetLocalizedPath(string fileName)
        {
            string dir = Path.GetDirectoryName(typeof(LocalizedHelper).Assembly.Location);
            CultureInfo culture = CultureInfo.CurrentUICulture;
            foreach (string folder in new[] { culture.Name, culture.TwoLetterISOLanguageName, string.Empty })
            {
                string path = Path.Combine(Path.Combine(dir, folder), fileName);
                if (File.Exists(path))
                {
                    return path;
                }
            }
            return null;
        }

        public static bool IsOSLanguageJA()
        {
            return CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "ja";
        }

        /// <summary>
        /// Japanese, Chinese or Korean: languages that write words without spaces between them.
        /// </summary>
        public static bool IsOSLanguageAsia()
        {
            switch (CultureInfo.InstalledUICulture.TwoLetterISOLanguageName)
            {
                case "ja":
                case "zh":
                case "ko":
                    return true;
                default:
                    return false;
            }
        }
    }
}
