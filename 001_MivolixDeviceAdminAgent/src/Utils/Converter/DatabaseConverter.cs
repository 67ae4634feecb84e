using System;
using System.Globalization;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    /// <summary>
    /// DB操作用の変換クラス。
    /// </summary>
    static class DatabaseConverter
    {
        /// <summary>
        /// SQLiteへの日付の入出力に用いられるフォーマットパターン。
        /// 基本は ISO 8601 ("o", yyyy-MM-ddTHH:mm:ss.fffffffzzz)
        /// であるが、古い Agent が利用していたフォーマット (yyyy-MM-dd HH:mm:ss) との互換性を維持するためにフォールバックを行っている。
        /// </summary>
        static readonly string[] DATETIME_PATTERNS = new string[] { "o", "yyyy-MM-dd HH:mm:ss", @"yyyy-MM-dd HH:mm:ss.fff" };

        /// <summary>
        /// データベースに格納された日付文字列をローカルタイムの DateTime に変換する。
        /// null または空白文字列状の場合は strict に null を返す。
        /// </summary>
        /// <param name="dateString">UTC時刻の日付文字列</param>
        /// <returns>DBで取得した日付</returns>
        public static DateTime? StringToDate(string dateString)
        {
            // Null, empty or all-whitespace input returns null instead of failing the parse.
            if (string.IsNullOrWhiteSpace(dateString))
            {
                return null;
            }

            // RoundtripKind keeps the offset or Z from "o" strings. The older formats without a
            // zone come back as Unspecified and throw a FormatException if none of the patterns
            // match.
            DateTime datetime = DateTime.ParseExact(dateString, DATETIME_PATTERNS, null, DateTimeStyles.RoundtripKind);
            switch (datetime.Kind)
            {
                case DateTimeKind.Utc:
                    break;
                case DateTimeKind.Local:
                    datetime = datetime.ToUniversalTime();
                    break;
                // Values without a zone are treated as UTC, matching the way DateToString always
                // writes UTC.
                default:
                    datetime = DateTime.SpecifyKind(datetime, DateTimeKind.Utc);
                    break;
            }
            // The result is always local time, whatever form it was stored in.
            return datetime.ToLocalTime();
        }

        /// <summary>
        /// ローカルタイムの DateTime をデータベースに格納する日付文字列に変換する。
        /// ISO 8601 形式でタイムゾーンアウェアな文字列に変換する。
        /// </summary>
        /// <param name="datetime">変換対象のローカルタイムの日付</param>
        /// <returns>DBに格納する日付の文字列</returns>
        public static string DateToString(DateTime datetime)
        {
            // Storing in UTC with "o" gives strings like 2020-01-02T03:04:05.0000000Z. Unspecified
            // values are treated as local time by ToUniversalTime.
            return datetime.ToUniversalTime().ToString(DATETIME_PATTERNS[0]);
        }

        /// <summary>
        /// ローカルタイムの DateTime をデータベースに格納する日付文字列に変換する。
        /// ISO 8601 形式でタイムゾーンアウェアな文字列に変換する。
        /// </summary>
        /// <param name="datetime">変換対象のローカルタイムの日付</param>
        /// <returns>DBに格納する日付の文字列</returns>
        public static string DateToString(DateTime? datetime)
        {
            if (datetime == null)
            {
                return null;
            }

            DateTime target = (DateTime)datetime;

            // The same format as the overload that takes a plain DateTime. Only null input returns
            // null.
            return target.ToUniversalTime().ToString(DATETIME_PATTERNS[0]);
        }
    }
}
