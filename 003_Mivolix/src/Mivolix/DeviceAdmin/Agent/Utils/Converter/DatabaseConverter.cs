/*
 * Converts DateTime values to and from the text stored in the database. Values are written in
 * round-trip "o" form in UTC and read back as local time. Text without zone information is taken
 * to be UTC.
 */
using System;
using System.Globalization;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    internal static class DatabaseConverter
    {
        /// <summary>
        /// ParseExact accepts any of these; "o" carries a Z or an offset, while the other two carry
        /// no zone and so parse as Unspecified.
        /// </summary>
        private static readonly string[] DATETIME_PATTERNS = new string[]
                {
                    "o",
                    "yyyy-MM-dd HH:mm:ss",
                    "yyyy-MM-dd HH:mm:ss.fff"
                };

        /// <summary>
        /// DBで扱う文字列→DateTimeに変換。
        /// Nullの場合はnullを返す。
        /// </summary>
        /// <param name="dateString"></param>
        /// <returns></returns>
        public static DateTime? StringToDate(string dateString)
        {
            // Blank text yields null; any other text matching none of the patterns makes
            // ParseExact throw FormatException.
            if (String.IsNullOrWhiteSpace(dateString)) return null;

            // 変換。通常はUTC形式で保存されている。
            var date = DateTime.ParseExact(dateString, DATETIME_PATTERNS, null, DateTimeStyles.RoundtripKind);

            // Zone-less text (Unspecified) is stamped as UTC, and offset text (Local under
            // RoundtripKind) is moved to UTC, so every branch reaches the final ToLocalTime from a
            // UTC value.
            switch (date.Kind)
            {
                case DateTimeKind.Unspecified:
                    date = DateTime.SpecifyKind(date, DateTimeKind.Utc);
                    break;

                case DateTimeKind.Local:
                    date = date.ToUniversalTime();
                    break;
            }

            return date.ToLocalTime();
        }

        /// <summary>
        /// DateTime→DBで扱う文字列に変換。
        /// </summary>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public static string DateToString(DateTime datetime)
        {
            // An Unspecified input is treated by ToUniversalTime as local time and shifted
            // accordingly.
            return datetime.ToUniversalTime().ToString("o");
        }

        /// <summary>
        /// DateTime→DBで扱う文字列に変換。
        /// </summary>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public static string DateToString(DateTime? datetime)
        {
            if (datetime.HasValue == false) return null;

            var dateVal = datetime.Value;
            dateVal = dateVal.ToUniversalTime();
            return dateVal.ToString("o");
        }
    }
}
