using System;

namespace Mivolix.DeviceAdmin.Agent.Utils
{
	/// <summary>
	/// 引数チェッククラス
	/// </summary>
	static class ArgumentChecker
	{
		/// <summary>
		/// nullの場合は例外を送出
		/// </summary>
		/// <typeparam name="T">chection target type</typeparam>
		/// <param name="value">check value</param>
		/// <param name="paramName">param name</param>
		public static void ThrowIfNull<T>(T value, string paramName) where T : class
		{
			if (value == null)
			{
				// The value-typed generic constraint prevents calling this with structs.
				throw new ArgumentNullException(paramName);
			}
		}

		/// <summary>
		/// nullまたは空文字の場合は例外を送出
		/// </summary>
		/// <param name="value">check value</param>
		/// <param name="paramName">param name</param>
		public static void ThrowIfNullOrEmpty(string value, string paramName)
		{
			if (string.IsNullOrEmpty(value))
			{
				throw new ArgumentException("parameter is null or empty.", paramName);
			}
		}

		/// <summary>
		/// nullまたは空文字またはスペースのみの場合は例外を送出
		/// </summary>
		/// <param name="value">check targetf</param>
		/// <param name="paramName">param name</param>
		public static void ThrowIfNullOrWhiteSpace(string value, string paramName)
		{
			// Also rejects strings made only of tabs or newlines.
			if (string.IsNullOrWhiteSpace(value))
			{
				throw new ArgumentException("parameter is null or white space.", paramName);
			}
		}

		/// <summary>
		/// 範囲外であれば例外を出力する
		/// </summary>
		/// <typeparam name="T">check value target</typeparam>
		/// <param name="value">check value</param>
		/// <param name="min">range minimum value</param>
		/// <param name="max">range maximum value</param>
		/// <param name="paramName">param name</param>
		public static void ThrowIfOutOfRange<T>(T value, T min, T max, string paramName) where T : System.IComparable, System.IComparable<T>
		{
			// Either condition alone is enough: a value below min or above max is out of range,
			// so this throws.
			if ((min.CompareTo(value) > 0) || (max.CompareTo(value) < 0))
			{
				throw new ArgumentOutOfRangeException(paramName);
			}
		}

		/// <summary>
		/// 列挙型に定義されていない値の場合は例外を送出
		/// </summary>
		/// <param name="enumType">enum type</param>
		/// <param name="value">check value</param>
		/// <param name="paramName">param name</param>
		public static void ThrowIfEnumNotContains(Type enumType, object value, string paramName)
		{
			// Enum.IsDefined throws when value is of a different type than the enum's values.
			if (!Enum.IsDefined(enumType, value))
			{
				throw new ArgumentOutOfRangeException(paramName);
			}
		}
	}
}
