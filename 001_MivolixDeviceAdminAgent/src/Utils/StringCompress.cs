/*
 * Packs a string into a one-entry zip archive written as Base64 text, and unpacks such text back
 * into a string. ToBase64 turns the text into bytes, writes them as a single entry through
 * SharpZipLib and Base64-encodes the whole archive. FromBase64 reverses these steps and reads only
 * the first entry. Both methods return null or empty input unchanged, and both sides must use the
 * same encoding, which defaults to UTF-8.
 */
namespace Mivolix.DeviceAdmin.Agent.Utils
{
    #region using
    using System;
    using System.IO;
    using ICSharpCode.SharpZipLib.Zip;
    using System.Text;
    #endregion

    /// <summary>
    /// 文字列を圧縮するクラス
    /// </summary>
    public static class StringCompress
    {
        /// <summary>
        /// 指定した文字列をBase64に圧縮して返す。
        /// base64Encode(zip(txt))
        /// </summary>
        /// <remarks>
        /// .NET標準の圧縮は入力サイズ(byte[])が小さいと圧縮効率が悪化するため、SharpZipLibを使用している。
        /// ※ .NET標準の実装でも、10000byte程度の入力を渡せば圧縮率 1/3 程度はイケるようだ。
        /// </remarks>
        /// <param name="src">圧縮前の文字列。</param>
        /// <param name="enc">指定文字列のEncoding。nullの場合UTF-8。</param>
        /// <returns>srcがnullまたはEmptyの場合は、srcをそのまま返す。それ以外は圧縮後のBase64文字列を返す。</returns>
        public static string ToBase64(string src, Encoding enc = null)
        {
            if (string.IsNullOrEmpty(src))
            {
                return src;
            }

            var rawData = (enc ?? Encoding.UTF8).GetBytes(src);
            using (var dest = new MemoryStream())
            {
                using (var zipOut = new ZipOutputStream(dest))
                {
                    // The entry name is fixed, and FromBase64 ignores it because it simply reads
                    // whichever entry comes first.
                    zipOut.PutNextEntry(new ZipEntry("raw"));
                    zipOut.Write(rawData, 0, rawData.Length);
                    zipOut.CloseEntry();
                    // Closing finishes the archive before dest is read, so the Base64 output
                    // encodes a complete zip rather than a truncated one.
                    zipOut.Close();
                }

                // MemoryStream.ToArray still returns the written bytes even if closing the zip
                // stream has also closed dest.
                return Convert.ToBase64String(dest.ToArray());
            }
        }

        /// <summary>
        /// 指定した形式のBase64圧縮文字列を解凍して返す。
        /// unzip(base64Decode(src))
        /// </summary>
        /// <param name="src">解凍対象のBase64文字列。</param>
        /// <param name="enc">指定文字列のEncoding。nullの場合UTF-8。</param>
        /// <returns>srcがnullまたはEmptyの場合は、srcをそのまま返す。
        /// それ以外かつFormatが不正ならsrcをそのまま返す。
        /// 圧縮されていないデータならsrcをそのまま返す。</returns>
        public static string FromBase64(string src, Encoding enc = null)
        {
            if (string.IsNullOrEmpty(src))
            {
                return src;
            }

            try
            {
                // Text that is not valid Base64 throws FormatException here, which the outer catch
                // turns into returning src unchanged.
                var zipData = Convert.FromBase64String(src);
                using (var dest = new MemoryStream())
                {
                    // 圧縮されていないデータは zipIn.GetNextEntry でInvalidDataExceptionになる
                    using (var source = new MemoryStream(zipData))
                    {
                        try
                        {
                            using (var zipIn = new ZipInputStream(source))
                            {
                                // Moves to the first entry, so any later entries in the archive
                                // are never read.
                                zipIn.GetNextEntry();
                                var buffer = new byte[128];
                                var read = 0;
                                // Copies the entry in 128-byte chunks until Read returns 0, which
                                // marks the end of the entry.
                                while ((read = zipIn.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    dest.Write(buffer, 0, read);
                                }

                                zipIn.CloseEntry();
                                zipIn.Close();
                                return (enc ?? Encoding.UTF8).GetString(dest.ToArray());
                            }
                        }
                        catch (InvalidDataException)
                        {
                            // Valid Base64 that is not a zip archive comes back as the original
                            // string, so callers cannot tell plain text from a failed unpack.
                            return src;
                        }
                        catch (ICSharpCode.SharpZipLib.SharpZipBaseException)
                        {
                            return src;
                        }
                    }
                }
            }
            catch (FormatException)
            {
                // FromBase64Stringの引数Formatが不正の場合はsrcを返す
                return src;
            }
        }
    }
}
