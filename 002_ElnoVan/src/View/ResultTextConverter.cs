using System;
using System.Windows.Data;


namespace ElnoVan.View
{
	/// <summary>
	/// 動作結果表示名変換クラス
	/// </summary>
	[ValueConversion(typeof(object), typeof(string))]
	public class ResultTextConverter : IValueConverter
	{
		#region IValueConverter メンバ

		/// <summary>
		/// IValueConverter Convertオーバーライド
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (string.IsNullOrEmpty(value as string))
			{
				return null;
			}

			string result = value as string;

			string strText = result;
			int bpos = result.IndexOf("<");   //先頭から"<"を探す
			int epos = result.IndexOf(">");   //先頭から">"を探す

			// The same "<code>" rule as ResultIconPathConverter, so icon and text always split the
			// value at the same place.
			if ((bpos == 0) && (bpos < epos))
			{
				// "<0>Done" shows "Done"; "<0>" alone shows an empty string.
				strText = result.Substring(epos + 1);
			}

			// Text without a leading "<...>" is shown unchanged.
			return strText;
		}

		/// <summary>
		/// IValueConverter ConvertBackオーバーライド
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return Binding.DoNothing;
		}

		#endregion
	}
}
