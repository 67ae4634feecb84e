using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using ICSharpCode.SharpZipLib.Zip;

namespace ElnoVan.Common
{
    /// <summary>
    /// Firmware file helpers. An RCX firmware file is what 004 takes: the plain firmware encrypted by
    /// Mivolix.PCC's CryptoHelper under 004's key. The plain firmware starts with "model = ..." and
    /// "version = ..." lines, read by tmcccapi's GetFileInfo as 004 reads them, and may go on with
    /// header sections ("[B]" then "1=TRUE", "3=0", "4=120" lines).
    /// </summary>
    public static class EDFirmUpdateUtility
    {
        /// <summary>
        /// The key of RCX files (004 FUEUtility.CRYPTOKEY).
        /// </summary>
        private const string CRYPTOKEY = "CRYPTO_KEY_PLACEHOLDER";

        /// <summary>
        /// The key the agent decrypts a schedule's RCX header body with (001 Scheduler.IsExpectedFWVersion).
        /// </summary>
        private const string HEADERKEY = "CRYPTO_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Licence texts of a firmware package: "&lt;language&gt;/LA.txt" (UTF-16), as the agent reads them.
        /// </summary>
        private const string LATEXT = "LA.txt";

        /// <summary>
        /// Language of the licence text the schedule shows; the callers set the thread's UI culture first.
        /// </summary>
        public static string LACulture
        {
            get { return CultureInfo.CurrentUICulture.Name; }
        }

        /// <summary>
        /// Creates (or keeps) the folder ElnoVan\name under the machine TEMP folder (else under
        /// CommonApplicationData\MIVOLIX, as the reports' temp folder), which
        /// CreateFWUpScheduleViewModel.DeleteFWTempFolder removes; empty string on failure.
        /// </summary>
        public static string CreateFWTempFolder(string name)
        {
            try
            {
                string temp = Environment.GetEnvironmentVariable("TEMP", EnvironmentVariableTarget.Machine);
                string path = Path.Combine(string.IsNullOrEmpty(temp) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MIVOLIX") : temp, "ElnoVan", name);
                Directory.CreateDirectory(path);
                return path;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// The first file matching pattern under directory (subfolders included) and its folder.
        /// </summary>
        public static bool FindFile(string directory, string pattern, out string fileDirectory, out string filePath)
        {
            fileDirectory = directory;
            filePath = null;
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
            {
                return false;
            }
            filePath = Directory.GetFiles(directory, pattern, SearchOption.AllDirectories).FirstOrDefault();
            if (filePath == null)
            {
                return false;
            }
            fileDirectory = Path.GetDirectoryName(filePath);
            return true;
        }

        /// <summary>
        /// Decrypts the picked RCX file into its temp folder (named after the file, where the later
        /// steps look) as &lt;name&gt;.rcx and checks that it reads as firmware (model and version).
        /// </summary>
        public static bool CheckFirmwarePackage(string path)
        {
            string folder = CreateFWTempFolder(Path.GetFileName(path));
            if (string.IsNullOrEmpty(folder))
            {
                return false;
            }
            string text = ReadFirmwareText(path, false);
            if (text == null)
            {
                return false;
            }
            string rcx = Path.Combine(folder, Path.GetFileNameWithoutExtension(path) + ".rcx");
            File.WriteAllText(rcx, text);
            string model = null;
            string version = null;
            return ReadFileInfo(rcx, ref model, ref version);
        }

        /// <summary>
        /// Packs the licence texts found in folder ("&lt;language&gt;/LA.txt") into LA.zip for the agent
        /// and gives the one of LACulture (else the first) to show. A folder without licence texts
        /// gives empty paths.
        /// </summary>
        public static bool MakeLAPackage(string folder, ref string packagePath, ref string usePath)
        {
            try
            {
                string[] texts = Directory.GetFiles(folder, LATEXT, SearchOption.AllDirectories);
                if (texts.Length == 0)
                {
                    packagePath = string.Empty;
                    usePath = string.Empty;
                    return true;
                }
                packagePath = Path.Combine(folder, "LA.zip");
                using (ZipOutputStream zip = new ZipOutputStream(File.Create(packagePath)))
                {
                    foreach (string text in texts)
                    {
                        zip.PutNextEntry(new ZipEntry(Path.GetFileName(Path.GetDirectoryName(text)) + "/" + LATEXT));
                        byte[] data = File.ReadAllBytes(text);
                        zip.Write(data, 0, data.Length);
                    }
                }
                usePath = texts.FirstOrDefault(t => string.Equals(Path.GetFileName(Path.GetDirectoryName(t)), LACulture, StringComparison.OrdinalIgnoreCase)) ?? texts[0];
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Encrypts the RCX file in folder under 004's key into &lt;name&gt;_encrypted beside it.
        /// </summary>
        public static bool EncryptFWFile(string folder, ref string encryptedPath)
        {
            string rcxFolder;
            string rcx;
            if (!FindFile(folder, "*.rcx", out rcxFolder, out rcx))
            {
                return false;
            }
            try
            {
                string path = Path.Combine(rcxFolder, Path.GetFileNameWithoutExtension(rcx) + "_encrypted");
                using (FileStream input = File.OpenRead(rcx))
                using (FileStream output = File.Create(path))
                {
                    Mivolix.PCC.CryptoHelper.EncryptFile(input, output, CRYPTOKEY);
                }
                encryptedPath = path;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Writes the plain header of an RCX file (plain or encrypted) to &lt;rcx&gt;_header.
        /// </summary>
        public static bool ExtractRcxHeaderFromFWFile(string rcxPath, ref string headerPath)
        {
            string text = ReadFirmwareText(rcxPath, true);
            if (text == null)
            {
                return false;
            }
            headerPath = rcxPath + "_header";
            File.WriteAllText(headerPath, text);
            return true;
        }

        /// <summary>
        /// The header file encrypted under the agent's header key, as Base64 (FirmwareFileInfo.HeaderFileRCX).
        /// </summary>
        public static bool ComposeRcxHeaderBody(string headerPath, ref string encryptedBody)
        {
            try
            {
                using (FileStream input = File.OpenRead(headerPath))
                using (MemoryStream output = new MemoryStream())
                {
                    Mivolix.PCC.CryptoHelper.EncryptFile(input, output, HEADERKEY);
                    encryptedBody = Convert.ToBase64String(output.ToArray());
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The value of key in [section] of an RCX file or header (quotes removed); null if absent.
        /// </summary>
        public static string GetRcxInfoString(string rcx, string section, string key)
        {
            string text = ReadFirmwareText(rcx, true);
            if (text == null)
            {
                return null;
            }
            string current = string.Empty;
            foreach (string raw in text.Split('\n'))
            {
                string line = raw.Trim();
                if (line.StartsWith("["))
                {
                    current = line.Trim('[', ']');
                    continue;
                }
                int eq = line.IndexOf('=');
                if (eq > 0 && current == section && line.Substring(0, eq).Trim() == key)
                {
                    return line.Substring(eq + 1).Trim().Trim('"');
                }
            }
            return null;
        }

        /// <summary>
        /// GetRcxInfoString as a number; null if absent or not a number.
        /// </summary>
        public static int? GetRcxInfoInt(string rcx, string section, string key)
        {
            int value;
            if (int.TryParse(GetRcxInfoString(rcx, section, key), out value))
            {
                return value;
            }
            return null;
        }

        /// <summary>
        /// The firmware version of an RCX file or header and how it compares with version (Up: the
        /// file's is newer); empty and Unknown if the file does not read, Unknown if version is
        /// empty or has no dot (a printer not yet acquired).
        /// </summary>
        public static void GetMainFWVersion(string rcx, string version, out string mainVersion, out _eDicCmp_Type_ type)
        {
            string model = null;
            mainVersion = null;
            type = _eDicCmp_Type_.eDicCmp_Unknown;
            if (!ReadFileInfo(rcx, ref model, ref mainVersion))
            {
                mainVersion = string.Empty;
                return;
            }
            if (string.IsNullOrEmpty(version) || !version.Contains("."))
            {
                return;
            }
            int compare = CompareVersion(mainVersion, version);
            type = compare > 0 ? _eDicCmp_Type_.eDicCmp_Up : compare < 0 ? _eDicCmp_Type_.eDicCmp_Down : _eDicCmp_Type_.eDicCmp_Same;
        }

        /// <summary>
        /// Whether the file's firmware version is newer than version. The firmware files here carry
        /// no option-firmware condition, so optionVersion does not count.
        /// </summary>
        public static bool IsNewerFWVersion(string rcx, string version, string optionVersion)
        {
            string mainVersion;
            _eDicCmp_Type_ type;
            GetMainFWVersion(rcx, version, out mainVersion, out type);
            return type == _eDicCmp_Type_.eDicCmp_Up;
        }

        /// <summary>
        /// The part of version shaped like format (digits for digits, letters for letters, the
        /// other characters as they are), e.g. "1.10" for "1.10" in the format of "1.02"; empty if none.
        /// </summary>
        public static string ConvertFirmVersionFormat(string version, string format)
        {
            if (string.IsNullOrEmpty(version) || string.IsNullOrEmpty(format))
            {
                return string.Empty;
            }
            StringBuilder pattern = new StringBuilder();
            foreach (char c in format)
            {
                pattern.Append(char.IsDigit(c) ? "[0-9]" : char.IsLetter(c) ? "[A-Za-z]" : Regex.Escape(c.ToString()));
            }
            return Regex.Match(version, pattern.ToString()).Value;
        }

        /// <summary>
        /// The version in the format of the firmware's OS id (A/2). The firmware here carries dotted
        /// numbers whatever the id: the dotted-number part of version, empty if none.
        /// </summary>
        public static string ConvertFirmVersionFormat(string version, int osId)
        {
            if (string.IsNullOrEmpty(version))
            {
                return string.Empty;
            }
            return Regex.Match(version, @"[0-9]+(\.[0-9]+)+").Value;
        }

        /// <summary>
        /// Dotted numbers compare as numbers ("1.10" is above "1.02"), anything else as text.
        /// </summary>
        private static int CompareVersion(string a, string b)
        {
            Version va;
            Version vb;
            if (Version.TryParse(a, out va) && Version.TryParse(b, out vb))
            {
                return va.CompareTo(vb);
            }
            return string.CompareOrdinal(a ?? string.Empty, b ?? string.Empty);
        }

        /// <summary>
        /// Model and version of a firmware file (plain or encrypted) by tmcccapi's GetFileInfo on
        /// its plain text, as 004 reads a decoded file.
        /// </summary>
        private static bool ReadFileInfo(string rcx, ref string model, ref string version)
        {
            string text = ReadFirmwareText(rcx, true);
            if (text == null)
            {
                return false;
            }
            string plain = Path.GetTempFileName();
            try
            {
                File.WriteAllText(plain, text);
                return EDTMFLashWriterWrapper.GetFWFileInfo(plain, ref model, ref version);
            }
            finally
            {
                File.Delete(plain);
            }
        }

        /// <summary>
        /// The plain text of an RCX file, decrypted under 004's key; a file that is not encrypted
        /// (a header, a decrypted RCX) is read as it is if plainAllowed. Null if it does not read.
        /// </summary>
        private static string ReadFirmwareText(string path, bool plainAllowed)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return null;
            }
            try
            {
                using (MemoryStream plain = new MemoryStream())
                {
                    Mivolix.PCC.CryptoHelper.DecryptFile(path, plain, CRYPTOKEY);
                    return Encoding.UTF8.GetString(plain.ToArray());
                }
            }
            catch (InvalidDataException)
            {
                return plainAllowed ? File.ReadAllText(path) : null;
            }
            catch
            {
                return null;
            }
        }
    }
}
