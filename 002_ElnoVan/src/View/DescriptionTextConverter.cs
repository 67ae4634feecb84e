using System;
using System.Windows.Data;


namespace ElnoVan.View
{
	/// <summary>
	/// （説明）表示名変換クラス
	/// </summary>
	[ValueConversion(typeof(object), typeof(string))]
	public class DescriptionTextConverter : IValueConverter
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

			string txt = value as string;

			// <***.png> の部分を除去して表示する.
			string txtForView = txt;
			int bpos = txt.IndexOf("<");   //先頭から"<"を探す
			int epos = txt.IndexOf(">");   //先頭から">"を探す
			// Matches DescriptionIconPathConverter's rule, so the "<name>" prefix is stripped only
			// when the icon converter reads one.
			if ((bpos == 0) && (bpos < epos))
			{
				// ">"の手前までを除去（たとえ空文字になっても、取得した文字列を返す.
				txtForView = txt.Substring(epos + 1);
			}

			return txtForView;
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
