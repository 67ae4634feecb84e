/*
 * Guard methods that throw when an argument fails a check and return silently otherwise. Each
 * passes paramName into the exception, so the caller's bad argument is named.
 */
using System;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
    /// <summary>
    /// 引数チェックを行うメソッドを格納するクラスです。
    /// </summary>
    static class ArgumentChecker
    {
        /// <summary>
        /// 値がnullかどうかをチェックします。
        /// null判定を行うには型は参照型である必要があります。
        /// </summary>
        /// <typeparam name="T">チェック対象の型（自動的に推論されます）</typeparam>
        /// <param name="value">チェック対象</param>
        /// <param name="paramName">引数名</param>
        public static void ThrowIfNull<T>(T value, string paramName) where T : class
        {
            if(value == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        /// <summary>
        /// 文字列がnull以長さ0かどうかを
        /// </summary>
        public static void ThrowIfNullOrEmpty(string value, string paramName)
        {
            if(string.IsNullOrEmpty(value))
            {
                throw new ArgumentException("parameter is null or empty.", paramName);
            }
        }

        public static void ThrowIfNullOrWhiteSpace(string value, string paramName)
        {
            // Also rejects strings made only of spaces, tabs or line breaks, which
            // ThrowIfNullOrEmpty accepts.
            if(string.IsNullOrWhiteSpace(value))
            {
                throw new ArgumentException("parameter is null or white space.", paramName);
            }
        }

        public static void ThrowIfOutOfRange<T>(T value, T min, T max, string paramName) where T : IComparable, IComparable<T>
        {
            // Both bounds are inclusive, so a value equal to min or max passes. If min exceeds
            // max, every value throws.
            if(min.CompareTo(value) > 0 || max.CompareTo(value) < 0)
            {
                throw new ArgumentOutOfRangeException(paramName);
            }
        }

        public static void ThrowIfEnumNotContains(Type enumType, object value, string paramName)
        {
            // Enum.IsDefined itself throws when value is null or its type doesn't match the enum.
            // Flag combinations not declared as members count as undefined.
            if(!Enum.IsDefined(enumType, value))
            {
                throw new ArgumentOutOfRangeException(paramName);
            }
        }
    }
}
