/*
 * Wraps a native firmware-writing library and reads firmware header files. The native entry points
 * are imported with the cdecl convention and take unmanaged pointers to fixed-layout structures.
 * GetFWFileInfo has the native GetFileInfo fill a FILE_INFO block, then decodes its two
 * fixed-width text fields. The header helpers read a header as text split at its first ';', with
 * the model name on the left and the firmware version on the right. DecomposeHeaderBody writes
 * such a header from Base64 into a temporary folder and returns its path.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace ElnoVan.Common
{
    /// <summary>
    /// 書き込みライブラリのラッパー
    /// </summary>
    internal class EDTMFLashWriterWrapper
    {
        /// <summary>
        /// ファイル情報構造体
        /// </summary>
        private struct FILE_INFO
        {
            /// <summary>
            /// ByValTStr with SizeConst 80 embeds each string as a fixed 80-byte buffer, which is
            /// why GetFWFileInfo reads the model name at offset 0 and the version at offset 80.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            string PName;											// モデル名
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            string MVersion;										// ファームウェアバージョン
        }

        /// <summary>
        /// ポート情報構造体
        /// </summary>
        private struct PORT_INFO
        {
            private uint iType;										// ポートタイプ
            private string pPortName;								// COM側ポート名
            private uint iBaudRate;									// ボーレート値
            private uint iParity;									// パリティビット長
            private uint iByteSize;									// バイト長
            private uint iStopBit;									// ストップビット長
        }

        /// <summary>
        /// プリンタ情報構造体
        /// </summary>
        private struct PRINTER_INFO
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            private string PrinterName;								// プリンタ名文字列
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            private string MainVersion;								// ファームウェアバージョン番号文字列
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            private string SerialNumber;							// シリアル番号
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            private string Language;								// 言語の指定
            private UInt64 PrinterID;								// プリンタのID
            private UInt64 PrinterID36;								// プリンタのID(CID-36)
        }

        /// <summary>
        /// ファイルの情報を取得する
        /// </summary>
        /// <param name="FileName">ファイル名</param>
        /// <param name="FileInfo">情報へのポインタ</param>
        /// <returns>ステータス</returns>
        // FW-Up.HdrにおいてCallingConventionがcdeclである為
        [DllImport("tmcccapi.dll", EntryPoint = "GetFileInfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetFileInfo(String FileName
            , IntPtr FileInfo);

        /// <summary>
        /// プリンタの情報を取得する
        /// </summary>
        /// <param name="tagPortInfo">ポート情報へのポインタ</param>
        /// <param name="PrinterInfo">プリンタ情報へのポインタ</param>
        /// <returns>ステータス</returns>
        // FW-Up.HdrにおいてCallingConventionがcdeclである為
        [DllImport("tmcccapi.dll", EntryPoint = "GetPrinterInfo", CallingConvention = CallingConvention.Cdecl)]
        private static extern int GetPrinterInfo(IntPtr tagPortInfo
            , IntPtr PrinterInfo);

        /// <summary>
        /// ファームウェアの更新実行関数
        /// </summary>
        /// <param name="FileName">ファイル名</param>
        /// <param name="PortInfo">ポートの情報へのポインタ</param>
        /// <returns>ステータス</returns>
        // FW-Up.HdrにおいてCallingConventionがcdeclである為
        [DllImport("tmcccapi.dll", EntryPoint = "FirmwareUpdate", CallingConvention = CallingConvention.Cdecl)]
        private static extern int FirmwareUpdate(String FileName
            , IntPtr PortInfo);

        /// <summary>
        /// ファームウェア情報ファイルからモデル名とファームウェアバージョンを取得する
        /// </summary>
        /// <param name="FilePath">ファームウェア情報ファイルパス</param>
        /// <param name="strModelName">モデル名</param>
        /// <param name="strFWVersion">ファームウェアバージョン</param>
        /// <returns>true=成功、false=失敗</returns>
        public static bool GetFWFileInfo(string FilePath, ref string strModelName, ref string strFWVersion)
        {
            FILE_INFO Finfo = new FILE_INFO();
            // Marshal.SizeOf gives the unmanaged size of the struct, two 80-byte fields or 160
            // bytes; each of the three returns below frees this block before leaving.
            IntPtr filePtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(Finfo));

            int iRet = -1;

            try
            {
                // A managed exception from the call, such as the library not being found, becomes
                // a false result after the block is freed.
                iRet = GetFileInfo(FilePath, filePtr);              //IntPtr→Ptr
            }
            catch (Exception)
            {
                Marshal.FreeCoTaskMem(filePtr);
                return false;
            }

            // Only a status of 1 counts as success; any other status returns false without reading
            // the block.
            if (iRet == 1)
            {
                byte[] arrFinfoByte = new byte[Marshal.SizeOf(Finfo)];
                Marshal.Copy(filePtr, arrFinfoByte, 0, Marshal.SizeOf(Finfo));   //IntPtr→byte

                // Bytes are copied up to the first zero byte, so the rest of the array stays zero;
                // e.g. a 6-character name leaves 74 trailing zeros, which TrimEnd removes after
                // ASCII decoding.
                byte[] arrMName = new byte[80];
                for (int i = 0; i < 80; i++)
                {
                    if (arrFinfoByte[i] != 0x00)
                        arrMName[i] = arrFinfoByte[i];
                    else
                        break;
                }
                strModelName = System.Text.Encoding.ASCII.GetString(arrMName);
                strModelName = strModelName.TrimEnd('\0');
                byte[] arrFwVersion = new byte[80];
                for (int i = 0; i < 80; i++)
                {
                    // The version field starts 80 bytes in, right after the model name field.
                    if (arrFinfoByte[i + 80] != 0x00)
                        arrFwVersion[i] = arrFinfoByte[i + 80];
                    else
                        break;
                }
                strFWVersion = System.Text.Encoding.ASCII.GetString(arrFwVersion);
                strFWVersion = strFWVersion.TrimEnd('\0');

                Marshal.FreeCoTaskMem(filePtr); 
                return true;
            }

            Marshal.FreeCoTaskMem(filePtr);
            return false;
        }

        /// <summary>
        /// ヘッダファイルの記載から、アップデート対象機であるか判定する
        /// </summary>
        /// <param name="strHeaderPath">ヘッダファイルパス</param>
        /// <param name="strModelName">対象モデル名</param>
        /// <returns>true=対象機 false=非対象機</returns>
        public static bool CheckUpdatableTarget(string strHeaderPath, string strModelName)
        {
            // A missing file is not checked here and surfaces as an exception from StreamReader.
            if (string.IsNullOrEmpty(strHeaderPath))
            {
                return false;
            }

            string strLine = null;
            using (StreamReader sr = new StreamReader(strHeaderPath))
            {
                strLine = sr.ReadToEnd();
            }

            // Only the first ';' matters; without one the header cannot be matched and the method
            // returns false.
            int headerPos = strLine.IndexOf(";"); //[;]で右辺左辺を分離し、左辺側を取得する
            if (headerPos < 0)
            {
                return false;
            }

            // Dashes and spaces go from both sides, so e.g. a left side 'AB-12 (UV)' becomes
            // 'AB12(UV)', then loses '(UV)' below and must equal the model name 'AB-12' turned
            // into 'AB12' exactly, case included.
            string strLeft = strLine.Substring(0, headerPos).Replace("-", "").Replace(" ", "");

            //念のため 対象の[-]と[ ]を除去
            strModelName = strModelName.Replace("-", "");
            strModelName = strModelName.Replace(" ", "");

            if (strLeft.Replace("(UV)", "").Equals(strModelName))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Decodes a Base64 header body into header.txt inside a new temporary folder and returns
        /// its path through headerPath; any failure, including bad Base64 or an empty folder name,
        /// returns false with headerPath set to null.
        /// </summary>
        public static bool DecomposeHeaderBody(string encBody, ref string headerPath)
        {
            bool bRet = true;

            try
            {
                string realTempDir = EDFirmUpdateUtility.CreateFWTempFolder("CS");
                if (string.IsNullOrEmpty(realTempDir))
                {
                    throw new ArgumentNullException();
                }

                headerPath = Path.Combine(realTempDir, "header.txt");

                // エンコードされてるBodyをバイト配列に直して保存
                using (FileStream fs = new FileStream(headerPath, FileMode.Create))
                {
                    byte[] rawbody = Convert.FromBase64String(encBody);
                    using (BinaryWriter bw = new BinaryWriter(fs))
                    {
                        bw.Write(rawbody); // write the rawbody as a file
                    }
                }
            }
            catch
            {
                bRet = false;
                headerPath = null;
            }
            return bRet;
        }

        /// <summary>
        /// ヘッダファイルの中身から、FW VERを取得する
        /// </summary>
        /// <param name="strHeaderPath">ヘッダファイルのパス</param>
        /// <returns>FW VER(失敗時はnull)</returns>
        public static string GetFWVersionFromHeaderFile(string strHeaderPath)
        {
            if (string.IsNullOrEmpty(strHeaderPath))
            {
                return null;
            }

            string strLine = null;
            using (StreamReader sr = new StreamReader(strHeaderPath))
            {
                strLine = sr.ReadToEnd();
            }

            // With no ';', IndexOf gives -1 and the substring starts at 0, so the whole text comes
            // back; e.g. 'AB12;1.05' has ';' at 4 and returns the last 4 characters, '1.05'.
            int headerPos = strLine.IndexOf(";"); //[;]で右辺左辺を分離し、右辺側を取得する
            
            return strLine.Substring(headerPos + 1, strLine.Length - (headerPos + 1));
        }
    }
}
