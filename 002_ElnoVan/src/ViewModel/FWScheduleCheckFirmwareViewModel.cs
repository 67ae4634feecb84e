/*
 * Validates a chosen firmware file and prepares the files and header data needed to register a
 * firmware update schedule. Each step returns true or false and records its output paths or data
 * in the shared CreateFWUpScheduleViewModel.Data.CustomFWInfo. The steps that take a Task<bool>
 * block on that task's Result, normally the outcome of CheckFirmware, and do nothing when it is
 * false. On the package path, EncryptFWFile must run before PrepareRcxHeader, which reads the
 * UpdateFilePath that EncryptFWFile stores. For .efx and .mot files, CheckCSFWandPrepareHeader
 * replaces FWPath with a temporary copy, which EncryptCSFWFile then records.
 */
using System;

using ElnoVan.Common;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using ElnoVan.Model;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Globalization;
using System.Windows;
using Mivolix.EDAdmin.ComLib.IF;
using log4net;

using Path = System.IO.Path;

namespace ElnoVan.ViewModel
{
    internal class FWScheduleCheckFirmwareViewModel
    {
        /// <summary>
        /// ファームウェアファイルのパス
        /// </summary>
        public string FWPath { get; set; }

        /// <summary>
        /// コンストラクター 
        /// </summary>
        /// <param name="path"></param>
        public FWScheduleCheckFirmwareViewModel(string path)
        {
            this.FWPath = path;
        }

        /// <summary>
        /// ダイアログボックスの処理 ファームウェアのチェックを行う
        /// </summary>
        public bool CheckFirmware()
        {
            return EDFirmUpdateUtility.CheckFirmwarePackage(this.FWPath);
        }

        public bool MakeLAZipPackage(Task<Boolean> checkResult)
        {
            // Applies the configured language to the current thread's culture so resource text
            // matches it; with the automatic setting, the thread keeps its default culture.
            if (EDAConstants.Language != EDAConstants.LANGUAGE_AUTO)
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(EDAConstants.Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(EDAConstants.Language);
            }

            // Reading Result blocks until the check task finishes and rethrows any failure of that
            // task wrapped in an AggregateException.
            if (checkResult.Result)
            {
                // The temp folder is named after the firmware file name. MakeLAPackage fills both
                // paths by ref, and they are stored only when it succeeds.
                string tempFolder = EDFirmUpdateUtility.CreateFWTempFolder(Path.GetFileName(FWPath));
                string clausePackagePath = string.Empty;
                string clauseUsePath = string.Empty;
                bool result = EDFirmUpdateUtility.MakeLAPackage(tempFolder, ref clausePackagePath, ref clauseUsePath);

                if (result)
                {
                    CreateFWUpScheduleViewModel.Data.CustomFWInfo.ClauseUsePath = clauseUsePath;
                    CreateFWUpScheduleViewModel.Data.CustomFWInfo.ClausePackagePath = clausePackagePath;
                }
                return result;
            }
            return false;
        }

        public bool EncryptFWFile(Task<Boolean> checkResult)
        {
            if (checkResult.Result)
            {
                string tempFolder = EDFirmUpdateUtility.CreateFWTempFolder(Path.GetFileName(FWPath));
                string encUpdateFilePath = string.Empty;
                bool result = EDFirmUpdateUtility.EncryptFWFile(tempFolder, ref encUpdateFilePath);

                if (result)
                {
                    // Example: an encrypted path ending in "fw_encrypted" gives an UpdateFilePath
                    // ending in "fw.rcx". Replace changes every occurrence of "_encrypted",
                    // including any in folder names.
                    CreateFWUpScheduleViewModel.Data.CustomFWInfo.UpdateFilePath = encUpdateFilePath.Replace("_encrypted", ".rcx");    //CheckDataとくっつけるとその時のファイル名で暗号化するので、後で繋ぐよ
                    CreateFWUpScheduleViewModel.Data.CustomFWInfo.EncUpdateFilePath = encUpdateFilePath;
                }
                return result;
            }
            return false;
        }

        public bool PrepareRcxHeader(Task<Boolean> checkResult)
        {
            if (checkResult.Result)
            {
                bool result = false;

                string temp = CreateFWUpScheduleViewModel.Data.CustomFWInfo.UpdateFilePath;
                string plainHeaderPath = null;
                string encRcxHeaderBody = null;
                // Two stages in order: extract the plain header from the file at UpdateFilePath,
                // then compose the encoded header body from it. result keeps the first failing
                // stage's false, and both outputs are stored only when both stages succeed.
                if ((result = EDFirmUpdateUtility.ExtractRcxHeaderFromFWFile(temp, ref plainHeaderPath)) != false)
                {
                    if ((result = EDFirmUpdateUtility.ComposeRcxHeaderBody(plainHeaderPath, ref encRcxHeaderBody)) != false)
                    {
                        CreateFWUpScheduleViewModel.Data.CustomFWInfo.RcxHeaderPath = plainHeaderPath;
                        CreateFWUpScheduleViewModel.Data.CustomFWInfo.EncRcxHeaderBody = encRcxHeaderBody;
                    }
                }
                return result;
            }
            return false;
        }

        public bool CheckCSFWandPrepareHeader()
        {
            // The last four characters must be .efx or .mot, compared ordinally and
            // case-sensitively, so "fw.MOT" is refused; a path shorter than four characters makes
            // Substring throw.
            int extLen = this.FWPath.Length;
            string ext = this.FWPath.Substring(extLen - 4, 4);
            if (ext.Equals(".efx"))
            {
                ;
            }
            else if (ext.Equals(".mot"))
            {
                ;
            }
            else
            {
                return false;
            }

            // Uses the fixed folder name "CS" rather than the file name; a null or empty folder
            // path ends the step.
            string tempFolder = EDFirmUpdateUtility.CreateFWTempFolder("CS");
            if (string.IsNullOrEmpty(tempFolder))
            {
                return false;
            }

            string fileName = Path.GetFileName(this.FWPath);
            string copyPath = Path.Combine(tempFolder, fileName);
            try
            {
                // The copy overwrites any earlier file of the same name, and its attributes are
                // reset to Normal so a read-only source does not leave a read-only copy.
                File.Copy(this.FWPath, copyPath, true);
                File.SetAttributes(copyPath, FileAttributes.Normal);
            }
            catch (Exception e)
            {
                e.ToString();
                return false;
            }

            // From here on, FWPath names the copy, which EncryptCSFWFile later stores as both
            // update paths.
            this.FWPath = copyPath;

            string fwPlainBody = string.Empty;
            string fwPlainHeader = string.Empty;

            if (EDTMFLashWriterWrapper.GetFWFileInfo(this.FWPath, ref fwPlainBody, ref fwPlainHeader))
            {
                if (fwPlainBody.Length > 0)
                {
                    // The header file holds body and header joined by a semicolon, e.g. body "B"
                    // and header "H" give "B;H". Its bytes are then read back and stored
                    // Base64-encoded as EncRcxHeaderBody.
                    string contentsData = fwPlainBody + ";" + fwPlainHeader;

                    string newPath = Path.Combine(tempFolder, "header.txt");
                    using (StreamWriter sw = new StreamWriter(newPath, false))
                    {
                        sw.Write(contentsData);
                    }

                    CreateFWUpScheduleViewModel.Data.CustomFWInfo.RcxHeaderPath = newPath;

                    string textData = null;
                    byte[] binary;
                    using (FileStream fs = new FileStream(newPath, FileMode.Open, FileAccess.Read))
                    {
                        binary = new byte[fs.Length];
                        fs.Read(binary, 0, binary.Length);
                        textData = Convert.ToBase64String(binary);
                    }
                    CreateFWUpScheduleViewModel.Data.CustomFWInfo.EncRcxHeaderBody = textData;

                    return true;
                }
            }

            return false;
        }


        /// <summary>
        /// Only applies the thread culture and passes the check result through; no package is built
        /// for this kind of file.
        /// </summary>
        public bool MakeCSLAZipPackage(Task<Boolean> checkResult)
        {
            if (EDAConstants.Language != EDAConstants.LANGUAGE_AUTO)
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(EDAConstants.Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(EDAConstants.Language);
            }

            if (checkResult.Result)
            {
                return true;
            }
            return false;
        }

        public bool EncryptCSFWFile(Task<Boolean> checkResult)
        {
            if (checkResult.Result)
            {
                CreateFWUpScheduleViewModel.Data.CustomFWInfo.UpdateFilePath = this.FWPath;
                CreateFWUpScheduleViewModel.Data.CustomFWInfo.EncUpdateFilePath = this.FWPath;
                return true;
            }
            return false;
        }

    }
}
