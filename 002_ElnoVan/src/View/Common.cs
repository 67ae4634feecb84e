/*
 * Three WPF value converters turn status-tagged strings from bindings into either a small icon or
 * tooltip text. The two icon converters find a bracketed tag at the start of the string and turn
 * it into a file name such as "OK16.png". They read that PNG from the assembly's embedded
 * resources, freeze the decoded frame, and keep it in a static per-class Hashtable keyed by file
 * name so later conversions reuse it. The tooltip converter strips the matching tag and returns
 * the rest of the text. None of the three converts back to the source.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using ElnoVan.Common;

namespace ElnoVan.View
{
    #region Converter

    /// <summary>
    /// ファームウェア情報ファイルーアイコンファイルパス変換クラスです。
    /// </summary>
    [ValueConversion(typeof(object), typeof(BitmapSource))]
    public class NewFirmIconPathConverter : IValueConverter
    {
        /// <summary>
        /// マニフェストリソースのアイコンファイルのディレクトリパスです。
        /// {RootNameSpace}/{ReosourceStoreDirrectory}/{IconFilesDirectory}/
        /// </summary>
        private const string NewFirmIconsManifestResourcePath
            = "ElnoVan.View.Images.EmbeddedResource.";

        /// <summary>
        /// Cache of decoded frames keyed by file name. It is static, so all instances share it, but
        /// each constructor call replaces it with an empty table and drops frames cached through an
        /// earlier instance.
        /// </summary>
        private static Hashtable m_NewFirmIconHashtable;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public NewFirmIconPathConverter()
        {
            // ハッシュテーブルを作成
            m_NewFirmIconHashtable = new Hashtable();
        }

        /// <summary>
        /// 変換を行います。
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>アイコンファイルのパス情報</returns>
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Null, empty and non-string values all give no image.
            if (string.IsNullOrEmpty(value as string))
            {
                return null;
            }

            string parameterStr = value as string;

            // Stays empty unless the string starts with the new-firmware token, and an empty name
            // makes the check below return null.
            string fileName = string.Empty;

            // "<New>"で始まっているものは新着扱い
            if (parameterStr.StartsWith(EDAConstants.NEW_FIRMWARE_TOKEN))
            {
                // {"<New>"　->　New} + "16.png" => "New16.png"
                fileName = EDAConstants.NEW_FIRMWARE_TOKEN.Trim(new char[] { '<', '>' }) + "16.png";
            }

            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            Stream resourceFileStream = null;
            object obj = null;

            try
            {
                //BitmapFrameが登録済みの場合そのオブジェクトを返す
                if (m_NewFirmIconHashtable.Contains(fileName))
                {
                    // A cached frame is reused as is; it was frozen when it was first stored.
                    obj = (BitmapFrame)m_NewFirmIconHashtable[fileName];
                }
                else
                {
                    // For example, this resolves
                    // "ElnoVan.View.Images.EmbeddedResource.New16.png".
                    resourceFileStream = this.GetType().Assembly.GetManifestResourceStream(
                        NewFirmIconsManifestResourcePath + fileName);
                    // A missing resource yields no image; the finally block still runs, with
                    // nothing to freeze or free.
                    if (resourceFileStream == null)
                    {
                        return null;
                    }

                    if (resourceFileStream != null)
                    {
                        // BitmapCacheOption.OnLoad makes the decoder read the whole image now, so
                        // the stream can be disposed in the finally block without losing the
                        // pixels; only the PNG's first frame is kept and cached.
                        obj = new PngBitmapDecoder(resourceFileStream,
                            BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad).Frames[0];

                        //BitmapFrameを登録
                        m_NewFirmIconHashtable.Add(fileName, obj);
                    }
                    else
                    {
                        obj = new BitmapImage();
                    }
                }
            }
            finally
            {
                // Freezing makes the frame read-only, so one cached instance can be shared by
                // every bound element and used from other threads.
                if (obj != null && obj is System.Windows.Freezable)
                {
                    (obj as System.Windows.Freezable).Freeze();
                }
                // The stream is needed only while decoding, so it is released whether decoding
                // succeeded or threw.
                if (resourceFileStream != null)
                {
                    resourceFileStream.Dispose();
                    resourceFileStream = null;
                }
            }

            return obj;
        }

        /// <summary>
        /// 変換の逆方向の変換を行います。
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Binding.DoNothing tells WPF to leave the source value unchanged, so target-side
            // changes are not written back.
            return System.Windows.Data.Binding.DoNothing;
        }
    }

    /// <summary>
    /// ステータス情報ファイルーアイコンファイルパス変換クラスです。
    /// </summary>
    [ValueConversion(typeof(object), typeof(BitmapSource))]
    public class StatusIconPathConverter : IValueConverter
    {
        /// <summary>
        /// マニフェストリソースのアイコンファイルのディレクトリパスです。
        /// {RootNameSpace}/{ReosourceStoreDirrectory}/{IconFilesDirectory}/
        /// </summary>
        private const string StatusIconsManifestResourcePath
            = "ElnoVan.View.Images.EmbeddedResource.";

        /// <summary>
        /// "Unknown"アイコンファイル名
        /// </summary>
        private const string UnknownIconFileName = "Unknown16.png";

        /// <summary>
        /// "Unknown"アイコンのマニフェストリソースパス
        /// </summary>
        private const string UnknownIconManifestResourcePath
            = "ElnoVan.View.Images.EmbeddedResource.Unknown16.png";

        /// <summary>
        /// Static cache like the one in the new-firmware converter, keyed by file name and likewise
        /// emptied whenever a new instance is constructed.
        /// </summary>
        private static Hashtable m_StatusIconHashtable;

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public StatusIconPathConverter()
        {
            // ハッシュテーブルを作成
            m_StatusIconHashtable = new Hashtable();
        }

        /// <summary>
        /// 変換を行います。
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // Null, empty or non-string values give no icon.
            if (string.IsNullOrEmpty(value as string))
            {
                return null;
            }

            string parameterStr = value as string;
            string fileName = string.Empty;

            //未知のカテゴリが来たときはpngが返ってこないのでifで存在する場合のみ実行する
            foreach (var statusCategory in m_StatusCategoryList)
            {
                // The string is matched by its leading tag; for example "<Error>Paper jam" gives
                // "Error16.png". Every tag has '>' only as its last character, so no tag is a
                // prefix of another and at most one can match.
                if (parameterStr.StartsWith(statusCategory))
                {
                    fileName = statusCategory.Trim(new char[] { '<', '>' }) + "16.png";
                }
            }

            // A string without a known tag gets no icon at all, not the Unknown icon.
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            Stream resourceFileStream = null;
            object obj = null;

            try
            {
                //BitmapFrameが登録済みの場合そのオブジェクトを返す
                if (m_StatusIconHashtable.Contains(fileName))
                {
                    obj = (BitmapFrame)m_StatusIconHashtable[fileName];
                }
                else
                {
                    resourceFileStream = this.GetType().Assembly.GetManifestResourceStream(
                        StatusIconsManifestResourcePath + fileName);
                    // If the tag's PNG is not embedded, the Unknown icon is loaded instead and
                    // cached under its own name. The missing name itself is never cached, so its
                    // lookup repeats on each call. The name check skips a second attempt when the
                    // Unknown icon is the one missing.
                    if (resourceFileStream == null && fileName != UnknownIconFileName)
                    {
                        fileName = UnknownIconFileName;
                        resourceFileStream = this.GetType().Assembly.GetManifestResourceStream(
                            UnknownIconManifestResourcePath);
                    }

                    if (resourceFileStream != null)
                    {
                        // The frame is stored with the indexer, not Add, because after a fallback
                        // the Unknown entry may already be in the table, where Add would throw.
                        obj = new PngBitmapDecoder(resourceFileStream,
                            BitmapCreateOptions.PreservePixelFormat, BitmapCacheOption.OnLoad).Frames[0];

                        //BitmapFrameを登録
                        m_StatusIconHashtable[fileName] = obj;
                    }
                    else
                    {
                        // When even the Unknown icon is missing, an empty BitmapImage is returned
                        // and nothing is cached.
                        obj = new BitmapImage();
                    }
                }
            }
            finally
            {
                if (obj != null && obj is System.Windows.Freezable)
                {
                    (obj as System.Windows.Freezable).Freeze();
                }
                if (resourceFileStream != null)
                {
                    resourceFileStream.Dispose();
                    resourceFileStream = null;
                }
            }

            return obj;
        }

        /// <summary>
        /// 変換の逆方向の変換を行います。
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // As in the new-firmware converter, target-side changes are ignored.
            return System.Windows.Data.Binding.DoNothing;
        }

        /// <summary>
        /// ステータスのリストです。
        /// </summary>
        private static List<string> m_StatusCategoryList = new List<string>()
        { "<OK>", "<Warning>", "<Error>", "<NotReady>", "<Unknown>" };
    }

    /// <summary>
    /// デバイスステータスのツールチップテキスト変換クラスです
    /// 該当するステータスの文字列を<>を含めて削除する
    /// </summary>
    public class DeviceStatusTooltipTextConverter : IValueConverter
    {
        /// <summary>
        /// ステータスのリストです
        /// </summary>
        private static List<string> m_StatusCategoryList = new List<string>()
        { "<OK>", "<Warning>", "<Error>", "<NotReady>", "<Unknown>" };
        
        /// <summary>
        /// Returns the string with its leading status tag removed; for example
        /// "&lt;Warning&gt;Toner low" becomes "Toner low". Untagged strings come back unchanged,
        /// and null, empty or non-string values give null.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (string.IsNullOrEmpty(value as string))
            {
                return null;
            }
            string parameterStr = value as string;

            //未知のカテゴリが来たときは何もせずにそのまま返す
            foreach (var statusCategory in m_StatusCategoryList)
            {
                if (parameterStr.StartsWith(statusCategory))
                {
                    // Replace removes every occurrence of the matched tag, not only the leading
                    // one.
                    parameterStr = parameterStr.Replace(statusCategory, "");
                    break;
                }
            }

            return parameterStr;
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unlike the icon converters, this returns null instead of Binding.DoNothing.
            return null;
        }
    }
    #endregion
}
