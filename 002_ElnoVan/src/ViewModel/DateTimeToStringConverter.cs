/*
 * Returns today's date in the short date pattern of EDAConstants.CultureForDateTime, with any
 * parenthesised day-of-week part and every date separator removed.
 */
using ElnoVan.Common;
using System;
using System.Globalization;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// 日時を文字列に変換するクラス
    /// </summary>
    public class DateTimeToStringConverter
    {
        /// <summary>
        /// 現在日付を区切り文字なしの短い形式で取得する
        /// </summary>
        /// <returns>日付文字列</returns>
        public static string GetShortDateStringOfNow()
        {
            // 曜日表記は除外する
            string dayOfWeekPattern = "' ('ddd')'";
            // Works on a clone so that editing ShortDatePattern does not change the shared
            // culture.
            DateTimeFormatInfo format = ((CultureInfo)EDAConstants.CultureForDateTime.Clone()).DateTimeFormat;
            if (format.ShortDatePattern.Contains(dayOfWeekPattern))
            {
                format.ShortDatePattern = format.ShortDatePattern.Replace(dayOfWeekPattern, string.Empty);
            }

            // For example, a yyyy/MM/dd pattern with separator "/" yields eight digits in year,
            // month, day order.
            return DateTime.Now.ToString("d", format).Replace(format.DateSeparator, string.Empty);
        }
    }
}
