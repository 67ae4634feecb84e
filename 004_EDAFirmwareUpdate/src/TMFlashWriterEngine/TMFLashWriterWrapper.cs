/*
 * Wraps three native tmcccapi.dll calls to read the firmware version inside an update file, find a
 * printer by serial number, and run a firmware update on its port. Data crosses the boundary in
 * CoTaskMem blocks: PORT_INFO goes in through StructureToPtr, while the FILE_INFO and PRINTER_INFO
 * blocks come back as raw bytes that are sliced at fixed 80-byte offsets instead of being
 * unmarshaled. TMFW_ExecuteFWUpdate takes a port name of the kind TMFW_GetPrinterInfo returns and
 * an expected version of the kind TMFW_GetFWFileInfo reads, and its integer result is what
 * TMFW_ConvertFwUpdateResult maps to an UpdateStatusCode.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace EDAFirmwareUpdate.TMFlashWriterEngine
{
    /// <summary>
    /// TMFlashWriterのラッパークラス
    /// DLLを呼び出し、TMプリンタのファームウェアのアップデートを行う
    /// </summary>
    internal class TMFLashWriterWrapper
    {
        /// <summary>
        /// SerialNumberとMainVersionの文字列長
        /// </summary>
        public const int DATA_SIZE = 80;


        /// <summary>
        /// ファームウェアアップデータ格納情報
        /// </summary>
        private struct FILE_INFO
        {
            /// <summary>
            /// With default ANSI struct marshaling each ByValTStr field takes DATA_SIZE (80) bytes,
            /// so MainVersion starts at byte 80; TMFW_GetFWFileInfo reads that offset directly.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DATA_SIZE)]
            private string PrinterName;                                 // プリンタ名(未使用)
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DATA_SIZE)]
            private string MainVersion;                                 // FWバージョン(上限文字列長)
        };

        /// <summary>
        /// ポートの設定情報
        /// </summary>
        public struct PORT_INFO
        {
            /// <summary>
            /// Only iType and pPortName are ever set; the other four fields go to the native side
            /// as 0.
            /// </summary>
            public uint iType;              // ポートの種別
            public string pPortName;        // ポート名
            private uint iBaudRate;         // ボーレート(使用しない)
            private uint iParity;           // パリティ(使用しない)
            private uint iByteSize;         // データビット(使用しない)
            private uint iStopBit;          // ストップビット(使用しない)
        };

        /// <summary>
        /// プリンタの情報
        /// </summary>
        private struct PRINTER_INFO
        {
            /// <summary>
            /// Byte layout read by getPrinterInfo: PrinterName at 0, MainVersion at 80,
            /// SerialNumber at 160, each DATA_SIZE long; reordering or resizing these fields shifts
            /// those offsets.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DATA_SIZE)]
            private string PrinterName;         // プリンタ名(使用しない)
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DATA_SIZE)]
            private string MainVersion;         // FWバージョン(上限文字列長)
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DATA_SIZE)]
            private string SerialNumber;        // シリアル番号(上限文字列長)
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DATA_SIZE)]
            private string Language;            // 言語種別(使用しない)
            private UInt64 PrinterID;           // プリンタID(使用しない)
            private UInt64 PrinterID36;         // プリンタID(使用しない)
        };

        #region DLL仕様

        /// <summary>
        /// ファームウェアアップデータの情報を取得する
        /// </summary>
        /// <param name="FileName">ファームウェアファイル名(絶対パスで指定)</param>
        /// <param name="FileInfo">ファイルアップデータ情報</param>
        /// <returns>取得したファームウェアファイル情報の値</returns>
        [DllImport("tmcccapi.dll", CallingConvention = CallingConvention.Cdecl)]
        private extern static int GetFileInfo(
            [MarshalAs(UnmanagedType.LPStr)] string FileName,
            IntPtr FileInfo);

        /// <summary>
        /// プリンタの情報を取得する
        /// </summary>
        /// <param name="PortInfo">ポート情報</param>
        /// <param name="PrinterInfo">プリンタ情報</param>
        /// <returns>取得したプリンタ情報の値</returns>
        [DllImport("tmcccapi.dll", CallingConvention = CallingConvention.Cdecl)]
        private extern static int GetPrinterInfo(IntPtr PortInfo, IntPtr PrinterInfo);

        /// <summary>
        /// ファームウェアアップデート実行関数
        /// ４種類のポートで動作可能なように、DLLの外からはポートの情報を引数として渡せるようにする
        /// </summary>
        /// <param name="FileName">ファームウェアファイル名(絶対パスで指定)</param>
        /// <param name="PortInfo">ポート情報</param>
        /// <returns>ファームウェアアップデートの実行結果</returns>
        [DllImport("tmcccapi.dll", CallingConvention = CallingConvention.Cdecl)]
        private extern static int FirmwareUpdate(
            [MarshalAs(UnmanagedType.LPStr)] string FileName,
            IntPtr PortInfo);

        #endregion

        /// <summary>
        /// 指定されたファームウェアファイルからバージョン情報を取得する
        /// </summary>
        /// <param name="FilePath"> ファームウェアファイルパス</param>
        /// <param name="strFWVersion"> ファイルから取得したファームウェアバージョン</param>
        /// <returns> 取得成功(true)、取得失敗(false)</returns>
        public static bool TMFW_GetFWFileInfo(string FilePath, ref string strFWVersion)
        {
            FILE_INFO fileInfo = new FILE_INFO();

            IntPtr pFileInfo;
            // Allocated but not filled here; its contents come only from GetFileInfo.
            pFileInfo = Marshal.AllocCoTaskMem(Marshal.SizeOf(fileInfo));

            int ret = -1;
            try
            {
                ret = GetFileInfo(FilePath, pFileInfo);
            }
            catch (Exception)
            {
                return false;
            }

            // GetFileInfo signals success with 1, unlike GetPrinterInfo and FirmwareUpdate which
            // use 0; any other value, or an exception from the call, returns false and leaves
            // strFWVersion unchanged.
            if (ret == 1)
            {
                byte[] dataVersion = new byte[Marshal.SizeOf(fileInfo)];
                Marshal.Copy(pFileInfo, dataVersion, 0, Marshal.SizeOf(fileInfo));
                byte[] foundVersion = new byte[DATA_SIZE];

                // バージョン文字列のみを切り出す
                for (int i = 0; i < DATA_SIZE; i++)
                {
                    // Copies bytes 80 to 159 up to the first NUL, so a version shorter than 80
                    // bytes stops early.
                    if (dataVersion[i + DATA_SIZE] == 0)
                    {
                        break;
                    }
                    foundVersion[i] = dataVersion[i + DATA_SIZE];
                }

                // バージョン情報を文字列に変換
                strFWVersion = System.Text.Encoding.ASCII.GetString(foundVersion);
                // foundVersion is always 80 bytes, so its unused tail decodes to '\0' characters
                // that TrimEnd removes; 4 version bytes give a 4-character string.
                strFWVersion = strFWVersion.TrimEnd('\0');

                // ポインタの解放
                Marshal.FreeCoTaskMem(pFileInfo);

                return true;
            }
            return false;
        }

        /// <summary>
        /// 指定されたプリンタからファームウェアバージョン等を取得する
        /// </summary>
        /// <param name="strSN"> プリンタのシリアル番号</param>
        /// <param name="strPortName"> 情報取得したポート名</param>
        /// <param name="strFWVersion"> 取得したファームウェアバージョン</param>
        /// <returns> 取得成功(true)、取得失敗(false)</returns>
        public static bool TMFW_GetPrinterInfo(string strSN, ref string strPortName, ref string strFWVersion)
        {
            // Probes ten fixed port names in order and stops at the first printer whose serial
            // equals strSN.
            for (int i = 1; i <= 10; i++)
            {
                // SerialポートでのポートNo探索
                string portName = string.Concat(@"TMSPRT0");
                // Pads the number to three digits: i = 3 gives TMSPRT003, i = 10 gives TMSPRT010.
                if (i < 10)
                {
                    portName = string.Concat(portName, "0");
                }
                portName = string.Concat(portName, i.ToString());

                string retsn = null;
                // strFWVersion is overwritten by every probe that answers, so after a false return
                // it may hold the version of a printer with another serial.
                if(getPrinterInfo(portName, ref strFWVersion, ref retsn))
                {
                	// Exact, case-sensitive comparison; strSN must be non-null for Equals to be
                	// called on it.
                	if (strSN.Equals(retsn))
                	{
                		strPortName = portName;
                		return true;
                	}
                }
            }

            return false;
        }

        /// <summary>
        /// 指定されたポート名のプリンタの情報を取得する
        /// </summary>
        /// <param name="strPortName"> ポート名</param>
        /// <param name="strFWVersion"> 取得したファームウェアバージョン</param>
        /// <param name="strSN"> 取得したプリンタのシリアル番号([out] で受け取るとエラー発生のため[ref]で受取り)</param>
        /// <returns> 取得成功(true)、取得失敗(false)</returns>
        private static bool getPrinterInfo(
            string strPortName, ref string strFWVersion, ref string strSN)
        {
            PORT_INFO portInfo = new PORT_INFO();
            // The same port type value, 6, is used here and in TMFW_ExecuteFWUpdate.
            portInfo.iType = 6;
            portInfo.pPortName = strPortName;

            IntPtr pPortInfo;
            pPortInfo = Marshal.AllocCoTaskMem(Marshal.SizeOf(portInfo));
            // fDeleteOld is false because the block is freshly allocated and holds no earlier
            // structure to release; pPortName is marshaled as a string pointer.
            Marshal.StructureToPtr(
                portInfo,
                pPortInfo,
                false);

            PRINTER_INFO prtInfo = new PRINTER_INFO();

            IntPtr pPrtInfo;
            pPrtInfo = Marshal.AllocCoTaskMem(Marshal.SizeOf(prtInfo));

            int ret = -1;
            try
            {
                ret = GetPrinterInfo(pPortInfo, pPrtInfo);
            }
            catch (Exception)
            {
                return false;
            }

            // Any nonzero code leaves both ref strings unchanged and returns false.
            if (ret == 0)
            {
                byte[] data = new byte[Marshal.SizeOf(prtInfo)];
                Marshal.Copy(pPrtInfo, data, 0, Marshal.SizeOf(prtInfo));
                byte[] foundVersion = new byte[DATA_SIZE];

                // バージョン文字列のみを切り出す
                for (int i = 0; i < DATA_SIZE; i++)
                {
                    if (data[i + DATA_SIZE] == 0)
                    {
                        break;
                    }
                    foundVersion[i] = data[i + DATA_SIZE];
                }

                // バージョン情報を文字列に変換
                strFWVersion = System.Text.Encoding.ASCII.GetString(foundVersion);
                strFWVersion = strFWVersion.TrimEnd('\0');

                // シリアル番号文字列のみを切り出す
                byte[] foundSn = new byte[DATA_SIZE];
                for (int i = 0; i < DATA_SIZE; i++)
                {
                    // The serial number is read from bytes 160 to 239 with the same stop-at-NUL
                    // rule as the version.
                    if (data[i + DATA_SIZE * 2] == 0)
                    {
                        break;
                    }
                    foundSn[i] = data[i + DATA_SIZE * 2];
                }
                // シリアル番号情報を文字列に変換
                strSN = System.Text.Encoding.ASCII.GetString(foundSn);
                strSN = strSN.TrimEnd('\0');

                // ポインタの解放
                Marshal.FreeCoTaskMem(pPrtInfo);

                // A reply with an empty version or serial counts as failure, so the serial scan
                // and the post-update poll both skip it.
                if ((strFWVersion.Length > 0) && (strSN.Length > 0))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ファームウェアアップデートを実行する
        /// </summary>
        /// <param name="strFilePath"> FW更新ファイルパス</param>
        /// <param name="strFileFWVersion"> FW更新ファイルのバージョン</param>
        /// <param name="strPortName"> 更新するプリンタのポート名</param>
        /// <returns> ファームウェアアップデート実行結果のエラーコード</returns>
        public static int TMFW_ExecuteFWUpdate(
            string strFilePath, string strFileFWVersion, string strPortName)
        {
            PORT_INFO portInfo = new PORT_INFO();
            portInfo.iType = 6;
            portInfo.pPortName = strPortName;

            IntPtr pPortInfo;
            pPortInfo = Marshal.AllocCoTaskMem(Marshal.SizeOf(portInfo));
            Marshal.StructureToPtr(
                portInfo,
                pPortInfo,
                false);

            int ret = -1;
            try
            {
                // A nonzero code from FirmwareUpdate is returned to the caller as-is, without
                // polling.
                ret = FirmwareUpdate(strFilePath, pPortInfo);
            }
            catch (Exception)
            {
                // 1000 lies outside every range in TMFW_ConvertFwUpdateResult and therefore maps
                // to Failure.
                return 1000;
            }

            if (ret == 0)
            {
                string strVer = null, strSN = null;
                int i = 0;
                // Polls the same port up to 30 times, one second apart (about 30 seconds plus call
                // time), until the printer reports exactly strFileFWVersion; the fetched serial is
                // not compared.
                do
                {
                    // 再起動完了するまで、ファームウェアバージョンをチェック
                    if (getPrinterInfo(strPortName, ref strVer, ref strSN))
                    {
                    	if (strVer.Equals(strFileFWVersion))
                    	{
                    		// 正常なFWバージョンが取れた場合は、完了
                    		return 0;
                    	}
                    }
                    Thread.Sleep(1000);
                    i++;
                }
                while (i < 30);
                // 指定した時間メモリを確認したが、正常なバージョンを取得できなかった場合は
                // 確認不可の結果とする
                ret = 100;
            }

            // After an unsuccessful poll this is 100, which TMFW_ConvertFwUpdateResult maps to
            // SendError together with 101 to 105.
            return ret;
        }

        /// <summary>
        /// ファームウェアアップデート実行結果のエラーコードから、ファームウェアアップデート結果コードへ変換する
        /// </summary>
        /// <param name="nRet"> ファームウェアアップデート実行結果のエラーコード</param>
        /// <returns> 変換されたファームウェアアップデート結果コード</returns>
        public static UpdateStatusCode TMFW_ConvertFwUpdateResult(int nRet)
        {
            // Tests run top to bottom and the first match wins, which decides the result where
            // ranges overlap.
            UpdateStatusCode FWUpdStatusCode = UpdateStatusCode.Complete;
            if (nRet == 0)
            {
                FWUpdStatusCode = UpdateStatusCode.Complete;
            }
            else if ((100 <= nRet) && (nRet <= 105))
            {
                FWUpdStatusCode = UpdateStatusCode.SendError;
            }
            else if (nRet == 401)
            {
                // 401 is caught here before the 401 to 416 range below, so 401 gives SendError and
                // only 402 to 416 give NetworkError.
                FWUpdStatusCode = UpdateStatusCode.SendError;
            }
            else if ((200 <= nRet) && (nRet <= 205))
            {
                FWUpdStatusCode = UpdateStatusCode.WrongFirmware;
            }
            else if (nRet == 503)
            {
                FWUpdStatusCode = UpdateStatusCode.WrongFirmware;
            }
            else if (nRet == 206)
            {
                // 206 sits just past the 200 to 205 WrongFirmware range and reports
                // AuthenticationError instead.
                FWUpdStatusCode = UpdateStatusCode.AuthenticationError;
            }
            else if ((401 <= nRet) && (nRet <= 416))
            {
                FWUpdStatusCode = UpdateStatusCode.NetworkError;
            }
            else
            {
                // Everything unmatched becomes Failure, for example negative values, 106 to 199,
                // 207 to 400, 417 to 502, and 504 upward, including 1000.
                FWUpdStatusCode = UpdateStatusCode.Failure;
            }

            return FWUpdStatusCode;
        }
    }
}
