/*
 * Builds and recognizes the placeholder text that replaces personal data: a fixed marker, the
 * local time as yyyy-MM-dd HH:mm:ss, and a number from the caller, separated by single spaces.
 */
using System;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    /// <summary>
    /// 個人情報削除（GDPR対応）UTILITYクラス
    /// </summary>
    public class GdprUtility
    {
        private const string REPLACED_STRING_FOR_GDPR = "modified by system";

        private const string REPLACED_DATETIME_FOR_GDPR = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// 置換文字列を取得する
        /// </summary>
        /// <param name="dateTime"></param>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string GetReplacedString(DateTime dateTime, int number)
        {
            string strDateTime = dateTime.ToLocalTime().ToString(REPLACED_DATETIME_FOR_GDPR);
            return String.Format("{0} {1} {2}", REPLACED_STRING_FOR_GDPR, strDateTime, number);
        }

        /// <summary>
        /// 置換文字列は与えられた文字列か判定する
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsReplacedString(string str)
        {
            if (String.IsNullOrEmpty(str))
            {
                return false;
            }

            // The literal is the marker constant plus the space that follows it in
            // GetReplacedString's format, so it must change together with
            // REPLACED_STRING_FOR_GDPR.
            return str.StartsWith("modified by system ");
        }
    }
}
