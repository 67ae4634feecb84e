/*
 * Turns a result string that carries a leading numeric tag, such as "<0>Done", into a device
 * status icon embedded under the Configuration images path. The tag selects a file name, and
 * decoded PNGs are cached in a static table by name. A missing resource falls back to the
 * unsupported device icon.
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
	/// 動作結果アイコン変換クラス
	/// </summary>
	[ValueConversion(typeof(object), typeof(BitmapSource))]
	public class ResultIconPathConverter : IValueConverter
	{
		private const string ResultIconsManifestResourcePath = "ElnoVan.View.Images.Configuration.";
		private const string UnsupportedIconFileName = "dev_unsupport.png";
		private const string UnsupportedIconManifestResourcePath = "ElnoVan.View.Images.Configuration.dev_unsupport.png";

		/// <summary>
		/// Shared by all instances, but each constructor call replaces it with an empty table.
		/// </summary>
		private static Hashtable m_ResultIconHashtable;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ResultIconPathConverter()
		{
			m_ResultIconHashtable = new Hashtable();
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

			string result = value as string;

			// Strings without a leading tag keep this default, so "Done" and "x<1>" both show the
			// unsupported icon.
			string iconFileName = UnsupportedIconFileName;

			int bpos = result.IndexOf("<");   //先頭から"<"を探す
			int epos = result.IndexOf(">");   //先頭から">"を探す

			// "<" must be the first character and ">" must follow it. In "<-3>Timeout", bpos is 0
			// and epos is 3, so Substring(1, 2) gives "-3" and selects dev_commfail.png.
			if ((bpos == 0) && (bpos < epos))
			{
				// An empty tag "<>" or an unknown code such as "<9>" matches no case and keeps the
				// unsupported icon.
				switch (result.Substring(bpos + 1, epos - bpos - 1))   //"<"と">"の間の文字（開始+1文字から、">"と"<"の位置の差分の文字が対象）
				{
					case "1":
						iconFileName = "dev_perfect.png";
						break;
					case "0":
						iconFileName = "dev_success.png";
						break;
					case "-1":
						iconFileName = "dev_cancel.png";
						break;
					case "-2":
						iconFileName = UnsupportedIconFileName;
						break;
					case "-3":
						iconFileName = "dev_commfail.png";
						break;
					case "-4":
						iconFileName = "dev_passfail.png";
						break;
					case "-5":
						iconFileName = "dev_fail.png";
						break;
					default:
						break;
				}
			}

			//イメージ取得を試みる
			BitmapFrame img = null;
			Stream imgStream = null;
			try
			{
				if (m_ResultIconHashtable.Contains(iconFileName))
				{
					img = (BitmapFrame)m_ResultIconHashtable[iconFileName];
				}
				else
				{
					imgStream = this.GetType().Assembly.GetManifestResourceStream(ResultIconsManifestResourcePath + iconFileName);

					//イメージ読み込み失敗 and デフォルトアイコンの表示を試みる
					if ((imgStream == null) && (iconFileName != UnsupportedIconFileName))
					{
						// The substitute is cached under the unsupported name, so the missing file
						// name is looked up again on each later call.
						iconFileName = UnsupportedIconFileName;
						imgStream = this.GetType().Assembly.GetManifestResourceStream(UnsupportedIconManifestResourcePath);
					}

					if (imgStream != null)
					{
						// OnLoad reads the whole image before the finally block disposes the
						// stream.
						PngBitmapDecoder pbd = new PngBitmapDecoder(imgStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
						img = pbd.Frames[0];
						m_ResultIconHashtable.Add(iconFileName, img);
					}
				}
			}
			catch
			{
				//エラーで落とすと使い勝手が悪いのでエラーでも処理を続行する
			}
			finally
			{
				if (imgStream != null)
				{
					imgStream.Dispose();
					imgStream = null;
				}
			}

			// UI部品が表示するための型に変換.
			if (img != null)
			{
				return img;
			}
			else
			{
				// Returned when nothing could be loaded or decoding threw, giving the binding an
				// empty image instead of null.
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
