/*
 * Decides whether the alert and report functions are enabled by looking for a key file in the
 * entry assembly's folder. A function is switched off only when its file exists there.
 */
namespace ElnoVan.Common
{
    internal class FunctionEnabledUtility
    {
        /// <summary>
        /// These are key file names checked in the entry assembly's folder. Only their presence
        /// matters, not their contents.
        /// </summary>
        const string ALERT_KEY_FILENAME = "Mivolix.Core.602";
        const string REPORT_KEY_FILENAME = "Mivolix.Core.603";

        /// <summary>
        /// Alert機能の有効状態取得。
        /// </summary>
        /// <returns>有効な場合は「true」を返す。</returns>
        public static bool IsAlertFunctionEnabled()
        {
            // Any exception while resolving the folder or probing the file falls through to the
            // enabled result below.
            try
            {
                var currentDirPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                var fileAlert = System.IO.Path.Combine(currentDirPath, ALERT_KEY_FILENAME);
                var isExist = System.IO.File.Exists(fileAlert);
                // KEYファイルが存在しなければ有効と判定する。
                return !isExist;
            }
            catch
            {
            }

            // A failed check counts as enabled, so an error never disables the function.
            return true;
        }

        /// <summary>
        /// レポート機能の有効状態取得。
        /// </summary>
        /// <returns>有効な場合は「true」を返す。</returns>
        public static bool IsReportFunctionEnabled()
        {
            // This is the same lookup as the alert check, but against the report key file.
            try
            {
                var currentDirPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetEntryAssembly().Location);
                var fileAlert = System.IO.Path.Combine(currentDirPath, REPORT_KEY_FILENAME);
                var isExist = System.IO.File.Exists(fileAlert);
                // KEYファイルが存在しなければ有効と判定する。
                return !isExist;
            }
            catch
            {
            }

            return true;
        }
    }
}
