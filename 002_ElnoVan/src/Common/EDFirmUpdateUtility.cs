using System;
using System.IO;

namespace ElnoVan.Common
{
    /// <summary>
    /// Firmware file helpers (only the members the built files call).
    /// </summary>
    public static class EDFirmUpdateUtility
    {
        /// <summary>
        /// Creates (or keeps) the folder ElnoVan\name under the temp folder, which
        /// CreateFWUpScheduleViewModel.DeleteFWTempFolder removes; empty string on failure.
        /// </summary>
        public static string CreateFWTempFolder(string name)
        {
            try
            {
                string path = Path.Combine(Path.GetTempPath(), "ElnoVan", name);
                Directory.CreateDirectory(path);
                return path;
            }
            catch
            {
                return string.Empty;
            }
        }
    }
}
