/*
 * Shared formatting helpers used by the service converters. Timestamps travel as UTC text in the
 * layout yyyyMMddTHHmmss, with a separated layout for MIB values. The nullable wrappers turn a
 * missing value into null in either direction. MAC addresses are converted between a bare
 * 12-character form and a colon-separated form, and any other length becomes null.
 */
using System;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    /// <summary>
    /// DTO用の変換クラス。
    /// </summary>
    static class DTOConverter
    {
        /// <summary>
        /// 日時をフォーマットした文字列にする際の書式
        /// </summary>
        private const string DATETIME_FORMAT_ISO8601 = "yyyyMMddTHHmmss";

        /// <summary>
        /// MIB値に日時をセットするときの書式
        /// </summary>
        private const string DATETIME_FORMAT_MIB = "yyyy-MM-ddTHH:mm:ss";

        /// <summary>
        /// MACアドレスの文字列の長さ
        /// </summary>
        private const int MACADDRESS_LENGTH = 12;

        /// <summary>
        /// DateTime型を変換して文字列を返します。
        /// </summary>
        /// <param name="inTime">変換するDateTime</param>
        /// <returns>作成した文字列</returns>
        public static string FromDateTime(DateTime inTime)
        {
            // The value is moved to UTC first, and ToUniversalTime treats an Unspecified Kind as
            // local. The text has no zone suffix: eight date digits, a literal T, then six time
            // digits.
            return inTime.ToUniversalTime().ToString(DATETIME_FORMAT_ISO8601);
        }

        /// <summary>
        /// DateTime型を変換して文字列を返します(MIB値用)。
        /// </summary>
        /// <param name="inTime">変換するDateTime</param>
        /// <returns>作成した文字列</returns>
        public static string FromDateTimeToMib(DateTime inTime)
        {
            // The UTC conversion is the same as in FromDateTime, but the layout puts dashes in the
            // date and colons in the time.
            return inTime.ToUniversalTime().ToString(DATETIME_FORMAT_MIB);
        }

        /// <summary>
        /// 文字列をDateTimeに変換します。
        /// </summary>
        /// <param name="utc">変換する文字列(DateTime型を変換した物)</param>
        /// <returns>作成したDateTime型</returns>
        public static DateTime ToDateTime(string utc)
        {
            // ToUtc either returns a value or throws, so reading Value adds no failure of its own.
            // Null input or bad text fails inside ParseExact.
            return ToUtc(utc).Value;
        }
        /// <summary>
        /// Only the exact compact layout is accepted. AssumeUniversal reads the text as UTC, and
        /// because AdjustToUniversal is not given, the framework returns the equivalent local time
        /// with Kind Local. Null input or any other layout throws.
        /// </summary>
        public static DateTime? ToUtc(string utc)
        {
            return DateTime.ParseExact(utc, DATETIME_FORMAT_ISO8601, null, System.Globalization.DateTimeStyles.AssumeUniversal);
        }

        /// <summary>
        /// DateTime? 型を変換して文字列を返します。
        /// </summary>
        /// <param name="inTime">変換するDateTime?</param>
        /// <returns>作成した文字列(nullの場合nullを返却)</returns>
        public static string FromDateTimeNullable(DateTime? inTime)
        {
            if (null == inTime)
            {
                return null;
            }
            else
            {
                return DTOConverter.FromDateTime(inTime.Value);
            }
        }

        /// <summary>
        /// (ローカル時刻)→DateTimeに変換します
        /// </summary>
        public static DateTime? ToDateTimeNullable(string utc)
        {
            // Blank or null text gives null. Any other text goes down the same ParseExact path as
            // ToUtcNullable, so the two wrappers return the same value.
            if (string.IsNullOrWhiteSpace(utc)) { return null; };

            return DTOConverter.ToDateTime(utc);
        }

        /// <summary>
        /// (UTC)→DateTimeに変換します
        /// </summary>
        public static DateTime? ToUtcNullable(string utc)
        {
            if (string.IsNullOrWhiteSpace(utc)) { return null; }

            return DTOConverter.ToUtc(utc);
        }

        /// <summary>
        /// MACアドレスのセパレーターを追加します。
        /// </summary>
        /// <param name="inMacAddress">MACアドレス</param>
        /// <returns>セパレーター追加後のMACアドレス([00]:[11]:[22]:[33]:[44]:[55])</returns>
        public static string AddSeparator(string inMacAddress)
        {
            string convertMacAddress = string.Empty;

            // Only the length is checked, not the characters: "001122334455" becomes
            // "00:11:22:33:44:55", while null, "0011" or an already separated 17-character address
            // all give null.
            if (inMacAddress != null && MACADDRESS_LENGTH == inMacAddress.Length)
            {
                convertMacAddress = string.Format(
                    "{0}:{1}:{2}:{3}:{4}:{5}",
                    inMacAddress.Substring(0, 2),
                    inMacAddress.Substring(2, 2),
                    inMacAddress.Substring(4, 2),
                    inMacAddress.Substring(6, 2),
                    inMacAddress.Substring(8, 2),
                    inMacAddress.Substring(10, 2));
            }
            else
            {
                convertMacAddress = null;
            }

            return convertMacAddress;
        }

        /// <summary>
        /// MACアドレスのセパレーターを削除します。
        /// </summary>
        /// <param name="inMacAddress">MACアドレス</param>
        /// <returns>セパレーター削除後のMACアドレス([00][11][22][33][44][55])</returns>
        public static string DeleteSeparator(string inMacAddress)
        {
            string convertMacAddress = string.Empty;

            // The argument must be non-null. Because colons are removed first, both
            // "00:11:22:33:44:55" and "001122334455" give "001122334455", and any other resulting
            // length gives null.
            convertMacAddress = inMacAddress.Replace(":", "");

            if (MACADDRESS_LENGTH != convertMacAddress.Length)
            {
                convertMacAddress = null;
            }

            return convertMacAddress;
        }
    }
}
