/*
 * Maps a numeric result string to a status icon embedded under the Configuration images path. The
 * string selects a file name, and the decoded PNG is cached in a static table under that name. A
 * missing resource falls back to the unsupported icon.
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
	/// 詳細結果アイコン変換クラス
	/// </summary>
	[ValueConversion(typeof(object), typeof(BitmapSource))]
	public class ResultDetailIconPathConverter : IValueConverter
	{
		private const string ResultIconsManifestResourcePath = "ElnoVan.View.Images.Configuration.";
		private const string UnsupportedIconFileName = "itm_unsupport.png";
		private const string UnsupportedIconManifestResourcePath = "ElnoVan.View.Images.Configuration.itm_unsupport.png";

		/// <summary>
		/// Each constructor call replaces this shared cache with an empty table.
		/// </summary>
		private static Hashtable m_ResultDetailIconHashtable;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ResultDetailIconPathConverter()
		{
			m_ResultDetailIconHashtable = new Hashtable();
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
			// Null, non-string or empty input returns null, so the target shows no image.
			if (string.IsNullOrEmpty(value as string))
			{
				return null;
			}

			string result = value as string;

			// Unmatched values keep this default. For example, "7" or "abc" shows the unsupported
			// icon, while "-2" shows itm_outrange.png.
			string iconFileName = UnsupportedIconFileName;

			// Matching is on the whole string, so " 1" or "+1" falls to the default.
			switch(result)
			{
				case "1":		// 成功
					iconFileName = "itm_success.png";
					break;
				case "0":		// 成功
					iconFileName = "dev_success.png";
					break;
				case "-1":		// オーバーフロー
					iconFileName = "itm_overflow.png";
					break;
				case "-2":	// アンダーフロー
					iconFileName = "itm_outrange.png";
					break;
				case "-3":		// 未対応パラメータ(デバイス非対応アラート)
					iconFileName = UnsupportedIconFileName;
					break;
				case "-4":		// unicastでない(マルチユーザー未使用アラート)
					iconFileName = "itm_unicast.png";
					break;
				case "-5":		// 失敗
					iconFileName = "dev_fail.png";
					break;
				case "-6":		// Information...
					iconFileName = "itm_information.png";
					break;
				default:
					break;
			}

			//イメージ取得を試みる
			BitmapFrame img = null;
			Stream imgStream = null;
			try
			{
				if (m_ResultDetailIconHashtable.Contains(iconFileName))
				{
					img = (BitmapFrame)m_ResultDetailIconHashtable[iconFileName];
				}
				else
				{
					imgStream = this.GetType().Assembly.GetManifestResourceStream(ResultIconsManifestResourcePath + iconFileName);

					//イメージ読み込み失敗 and デフォルトアイコンの表示を試みる
					if ((imgStream == null) && (iconFileName != UnsupportedIconFileName))
					{
						// The unsupported icon is tried once in place of the missing file and is
						// cached under its own name, so the missing name is looked up again on
						// each later call.
						iconFileName = UnsupportedIconFileName;
						imgStream = this.GetType().Assembly.GetManifestResourceStream(UnsupportedIconManifestResourcePath);
					}

					if (imgStream != null)
					{
						// OnLoad decodes the full image now, which lets the finally block dispose
						// the stream while the frame stays usable.
						PngBitmapDecoder pbd = new PngBitmapDecoder(imgStream, BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad);
						img = pbd.Frames[0];

						m_ResultDetailIconHashtable.Add(iconFileName, img);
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

			if (img != null)
			{
				return img;
			}
			else
			{
				// Reached when no resource could be loaded or decoding threw; the binding then
				// gets an empty image rather than null.
				return new BitmapImage();  // UI部品が表示するための型に変換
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
