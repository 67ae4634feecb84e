/*
 * Converts a description string that starts with a tag such as "<name.png>" into the PNG embedded
 * under the Configuration images resource path, so a binding can show an icon. Decoded frames are
 * kept in a static table keyed by file name and are reused on later calls.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Windows.Media.Effects;



namespace ElnoVan.View
{
	/// <summary>
	/// （説明）アイコン変換クラス
	/// </summary>
	[ValueConversion(typeof(object), typeof(BitmapSource))]
	public class DescriptionIconPathConverter : IValueConverter
	{
		private const string ResultIconsManifestResourcePath = "ElnoVan.View.Images.Configuration.";

		/// <summary>
		/// Each constructor call replaces this shared table with an empty one, so icons cached by
		/// earlier instances are decoded again.
		/// </summary>
		private static Hashtable m_DescriptionDetailIconHashtable;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DescriptionIconPathConverter()
		{
			m_DescriptionDetailIconHashtable = new Hashtable();
		}

		#region IValueConverter メンバ

		/// <summary>
		/// IValueConverter Convertオーバーライド
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (string.IsNullOrEmpty(value as string))
			{
				return null;
			}

			string txt = value as string;

			// <***.png> の部分のみ取り出す.
			int bpos = txt.IndexOf("<");   //先頭から"<"を探す
			int epos = txt.IndexOf(">");   //先頭から">"を探す
			string iconFileName = string.Empty;
			// The tag counts only when "<" is the first character and a ">" follows it.
			// "<ok.png>Done" yields "ok.png", while "Done<ok.png>", "<>Done" or a string without
			// ">" yields an empty name and a null result.
			if ((bpos == 0) && (bpos < epos))
			{
				iconFileName = txt.Substring(bpos + 1, epos - bpos - 1);
			}

			// アイコンファイル名が空の場合は、アイコンを表示しない.
			if (string.IsNullOrEmpty(iconFileName))
			{
				return null;
			}

			//イメージ取得を試みる
			BitmapFrame img = null;
			try
			{
				if (m_DescriptionDetailIconHashtable.Contains(iconFileName))
				{
					img = (BitmapFrame)m_DescriptionDetailIconHashtable[iconFileName];
				}
				else
				{
					using (Stream imgStream = this.GetType().Assembly.GetManifestResourceStream(ResultIconsManifestResourcePath + iconFileName))
					{
						if (imgStream != null)
						{
							// OnLoad reads the whole image while the stream is open, so the frame
							// stays usable after the using block disposes the stream.
							PngBitmapDecoder pbd = new PngBitmapDecoder(imgStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
							img = pbd.Frames[0];
							m_DescriptionDetailIconHashtable.Add(iconFileName, img);
						}
					}
				}
			}
			catch
			{
				// エラーで落とすと使い勝手が悪いのでエラーでも処理を続行する.
			}

			// UI部品が表示するための型に変換.
			if (img != null)
			{
				return img;
			}
			else
			{
				// A name with no embedded resource, or a decoding error, ends here with an empty
				// image. Such names are not cached, so they are looked up again on each call.
				return new BitmapImage();
			}
		}

		/// <summary>
		/// IValueConverter ConvertBackオーバーライド
		/// </summary>
		/// <param name="value"></param>
		/// <param name="targetType"></param>
		/// <param name="parameter"></param>
		/// <param name="culture"></param>
		/// <returns></returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return Binding.DoNothing;
		}

		#endregion
	}
}
