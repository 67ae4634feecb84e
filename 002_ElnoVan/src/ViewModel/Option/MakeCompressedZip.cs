/*
 * Backs up and restores the database directory as a zip archive while the EDAAgent Windows service
 * is stopped, writing progress values and text into the OptionSystemPageViewModel passed in.
 * MakeCompressedZip.DoCompress stops the service and zips the selected *.db files and the
 * config_template_bin tree, AES-256 encrypted when a password is given. It then appends
 * BackupDBList.txt, an XML list of relative names and sizes. UncompressZip.DoUncompress renames
 * the live files aside with a tick suffix, extracts the archive and checks the result against that
 * list or against the original file set. It may then migrate, keeps either the new or the old
 * files, and both classes restart the service afterwards.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Xml.Serialization;
using System.Data;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using Xceed.Wpf.DataGrid;
using ElnoVan.Common;
using ElnoVan.Properties;

namespace ElnoVan.ViewModel.Option
{
    /// <summary>
    /// Creates the backup archive for one target path and password; DoCompress reports its outcome
    /// through IsSuccess instead of throwing.
    /// </summary>
    class MakeCompressedZip
    {
        /// <summary>
        /// Result of the last DoCompress: set true at its start and false on a service-stop, file
        /// or zip failure; a false value also makes DoCompress delete the partly written archive at
        /// Path.
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// Full path of the archive to create; an existing file there is replaced because the
        /// stream is opened with FileMode.Create.
        /// </summary>
        private string Path;
        /// <summary>
        /// Archive password; null or empty produces an unencrypted zip, otherwise each entry is
        /// written with a 256-bit AES key size.
        /// </summary>
        private string DbPassword;
        // DB 및 파일 압축 함수. 

        static private string[] DBFileExceptBackup =
            new string[]
            {
                "firmware_clause",
                "firmware_file_info"
            };
        /// <summary>
        /// TotalFiles is the number of files to write and CompressedFiles how many are already
        /// written; together they give the compression share of the progress value.
        /// </summary>
        int TotalFiles = 0;
        int CompressedFiles = 0;
        /// <summary>
        /// Receives progress bar values and status text; its Ratio constants are combined below
        /// into one progress value that ends at 100.
        /// </summary>
        OptionSystemPageViewModel OptionDataContext;
        public MakeCompressedZip(string path, string passwd, OptionSystemPageViewModel viewModel)
        {
            Path = path;
            DbPassword = passwd;
            OptionDataContext = viewModel;
        }
        /// <summary>
        /// Runs the whole backup synchronously: stop EDAAgent, collect files and sizes, write them
        /// into the zip, append the file list, delete the archive on failure, then restart the
        /// service. Errors inside the backup steps are caught and only clear IsSuccess.
        /// </summary>
        public void DoCompress()
        {
            IsSuccess = true;
            TotalFiles = 0;
            CompressedFiles = 0;
            // Name and size of every file written, serialized at the end as BackupDBList.txt so a
            // restore can verify the extracted files.
            List<FileEntry> strList = new List<FileEntry>();
            using (ServiceController sc = new ServiceController("EDAAgent"))
            {
                // The service is stopped only when it is running; if stopping fails, compression
                // is skipped, but the restart and the final progress update below still run.
                if (sc != null && OptionSystemPageViewModel.IsServiceRunning(sc))
                {
                    try
                    {
                        OptionDataContext.OptionProgressText = Resources.Index1910;
                        sc.Stop();
                        sc.WaitForStatus(ServiceControllerStatus.Stopped);                        
                    }
                    catch (Exception)
                    {
                        IsSuccess = false;                        
                    }
                }

                if (IsSuccess)
                {
                    OptionDataContext.UpdateOptionProgressVar(OptionSystemPageViewModel.RatioServiceStop);
                    FileStream zipFile = null;
                    string dbDir = EDAConstants.DatabaseDirectory;
                    // The trailing backslash makes the directory URI a base, so MakeRelativeUri
                    // yields paths relative to the DB directory with forward slashes, e.g.
                    // "config_template_bin/sub/a.bin".
                    Uri dbDirUri = new Uri(dbDir + "\\");
                    string cfgDir = System.IO.Path.Combine(dbDir, "config_template_bin");
                    try
                    {
                        string[] dbAllFiles = Directory.GetFiles(dbDir, "*.db");
                        List<string> dbFileList = new List<string>();
                            foreach (string fileName in dbAllFiles)
                        {
                            // Files whose names start, case-insensitively, with one of the
                            // DBFileExceptBackup prefixes are left out of both the archive and the
                            // file list; e.g. "Firmware_File_Info.db" is skipped.
                            bool isNeedToClone = false;
                            string shortFileName = System.IO.Path.GetFileName(fileName);
                            foreach (string fileForException in DBFileExceptBackup)
                            {
                                if (shortFileName.StartsWith(fileForException, StringComparison.OrdinalIgnoreCase))
                                {
                                    isNeedToClone = true;
                                    break;
                                }
                            }
                            if (!isNeedToClone)
                            {
                                dbFileList.Add(fileName);
                                FileEntry entry = new FileEntry();
                                FileInfo fi = new FileInfo(fileName);

                                // UnescapeDataString turns URI escapes such as %20 back into the
                                // real characters, so the stored name equals the name the restore
                                // code computes the same way.
                                entry.Name = Uri.UnescapeDataString(dbDirUri.MakeRelativeUri(new Uri(fileName)).ToString());
                                // The size is stored as a decimal string; the restore compares it
                                // as a string with the extracted file's length.
                                entry.Size = fi.Length.ToString();
                                    
                                strList.Add(entry);
                            }
                        }

                        if (Directory.Exists(cfgDir))
                        {
                            // Every file of the config template tree, in all subdirectories, is
                            // included regardless of extension or name prefix.
                            foreach (var file in Directory.GetFiles(cfgDir, "*.*", SearchOption.AllDirectories))
                            {
                                dbFileList.Add(file);
                                FileEntry entry = new FileEntry();
                                FileInfo fi = new FileInfo(file);

                                entry.Name = Uri.UnescapeDataString(dbDirUri.MakeRelativeUri(new Uri(file)).ToString());
                                entry.Size = fi.Length.ToString();

                                strList.Add(entry);
                                }

                            }

                        string[] dbFiles = dbFileList.ToArray();
                        // Progress is RatioServiceStop + (CompressedFiles / TotalFiles) *
                        // RatioFileCompress; with 3 of 4 files done that is RatioServiceStop +
                        // 0.75 * RatioFileCompress.
                        TotalFiles = dbFiles.Count();
                        OptionDataContext.UpdateOptionProgressVar(OptionSystemPageViewModel.RatioServiceStop +
                            ((double)CompressedFiles / (double)TotalFiles) * OptionSystemPageViewModel.RatioFileCompress);
                        OptionDataContext.OptionProgressText = string.Format(Resources.Index1911 + " {0} %", OptionSystemPageViewModel.RatioServiceStop);
                        try
                        {
                            // If the archive cannot be created, failure is recorded and the
                            // exception is rethrown to the outer catch, which skips compression
                            // and goes on to cleanup and restart.
                            zipFile = new FileStream(Path, FileMode.Create, FileAccess.Write);
                        }
                        catch
                        {
                            IsSuccess = false;
                            throw;
                        }
                        // The finally block below calls Finish and Close on the zip stream, so the
                        // archive's central directory is written even after an error during the
                        // entries.
                        using (ZipOutputStream s = new ZipOutputStream(zipFile))
                        {
                            try
                            {
                                s.SetLevel(EDAConstants.SystemCompressLevel);
                                if (!string.IsNullOrEmpty(DbPassword))
                                {
                                    // Set only for a non-empty password; together with each
                                    // entry's AESKeySize this decides whether entries are
                                    // encrypted.
                                    s.Password = DbPassword;
                                }

                                // 4096 * 5 * 1024 = 20,971,520 bytes are read per chunk, and the
                                // per-file progress text is updated once per chunk.
                                byte[] buffer = new byte[4096 * 5 * 1024];    // 20M
                                for (int i = 0; i < TotalFiles; i++)
                                {
                                    FileInfo fi = null;
                                    FileStream fs = null;
                                    try
                                    {
                                        Uri dbUri = new Uri(dbFiles[i]);
                                        // Uses the same relative form as the file list, so archive
                                        // entry names and BackupDBList.txt names line up.
                                        string relativePath = Uri.UnescapeDataString(new Uri(dbDir + "\\").MakeRelativeUri(dbUri).ToString());
                                        double progress = OptionSystemPageViewModel.RatioServiceStop + 
                                            ((double)CompressedFiles / (double)TotalFiles) * OptionSystemPageViewModel.RatioFileCompress;
                                        OptionDataContext.UpdateOptionProgressVar(progress);
                                        OptionDataContext.OptionProgressText = string.Format(Resources.Index1911 + " {0} %", (int)progress);
                                        OptionDataContext.OptionProgressText += System.Environment.NewLine;
                                        OptionDataContext.OptionProgressText += string.Format(Resources.Index1912, relativePath, 0);
                                        // SharpZipLib의 PutNextEntry(string)에서, entryName에 대해
                                        // "entryName.Replace(Path.DirectorySeparatorChar, ZipConstants.ZipDirectorySeparatorChar);"
                                        // 을 수행하므로 \\이나 //형식으로 분리 여부는 무관함.
                                        ZipEntry ze = new ZipEntry(relativePath);

                                        fi = new FileInfo(dbFiles[i]);
                                        // The entry time is the file's last access time, not its
                                        // last write time.
                                        ze.DateTime = fi.LastAccessTime;
                                        ze.ExternalFileAttributes = (int)fi.Attributes;

                                        ze.Size = fi.Length;
                                        // 256 requests AES-256 when a password is set; 0 leaves
                                        // the entry without AES.
                                        ze.AESKeySize = string.IsNullOrEmpty(DbPassword) ? 0 : 256;
                                        s.PutNextEntry(ze);
                                        fs = new FileStream(dbFiles[i], FileMode.Open, FileAccess.Read);
                                        int readCount;
                                        long totalLength = ze.Size;
                                        long sofarLength = 0;
                                        while ((readCount = fs.Read(buffer, 0, buffer.Length)) > 0)
                                        {
                                            s.Write(buffer, 0, readCount);
                                            sofarLength += readCount;
                                            // The text is refreshed only while the file is
                                            // incomplete; the last chunk is covered by the next
                                            // file's update or by the final one.
                                            if (sofarLength < totalLength)
                                            {
                                                // This is the fraction of the current file times one
                                                // file's share of the compression phase; half of a
                                                // file when 4 files are written adds 0.5 *
                                                // RatioFileCompress / 4.
                                                double subProg = (double)sofarLength / (double)totalLength * 
                                                    OptionSystemPageViewModel.RatioFileCompress / TotalFiles;
                                                OptionDataContext.OptionProgressText = string.Format(Resources.Index1911 + " {0} %", (int)(progress + subProg));
                                                OptionDataContext.OptionProgressText += System.Environment.NewLine;
                                                OptionDataContext.OptionProgressText += string.Format(Resources.Index1912,
                                                    relativePath, (int)((double)sofarLength / (double)totalLength * 100));
                                            }
                                        }
                                    }
                                    catch (Exception)
                                    {
                                        throw;
                                    }
                                    finally
                                    {
                                        if (fs != null)
                                            fs.Close();
                                    }
                                    // A file is counted only after all of it has been written, so
                                    // the next iteration's base progress includes it.
                                    CompressedFiles++;
                                }

                                // write DB file list to prevent missing clone-exception DBs.
                                OptionDataContext.UpdateOptionProgressVar(OptionSystemPageViewModel.RatioServiceStop + OptionSystemPageViewModel.RatioFileCompress);
                                OptionDataContext.OptionProgressText = Resources.Index1913;

                                using (MemoryStream memStream = new MemoryStream())
                                {
                                    // Despite the .txt name, the entry holds the XmlSerializer
                                    // output of List<FileEntry>, which UncompressZip.DoUncompress
                                    // deserializes with the same type.
                                    var xmlFormat = new XmlSerializer(typeof(List<FileEntry>));
                                    xmlFormat.Serialize(memStream, strList);

                                    ZipEntry dbListEntry = new ZipEntry("BackupDBList.txt");
                                    dbListEntry.DateTime = DateTime.Now;
                                    dbListEntry.ExternalFileAttributes = (int)System.IO.FileAttributes.Normal;

                                    dbListEntry.Size = memStream.Length;
                                    dbListEntry.AESKeySize = string.IsNullOrEmpty(DbPassword) ? 0 : 256;
                                    s.PutNextEntry(dbListEntry);
                                    byte[] dbListBuffer = new byte[(int)memStream.Length];
                                    // Serialize leaves the position at the end, so it is reset
                                    // before the whole list is copied into one array and written
                                    // as the entry.
                                    memStream.Position = 0;
                                    memStream.Read(dbListBuffer, 0, dbListBuffer.Length);
                                    s.Write(dbListBuffer, 0, dbListBuffer.Length);
                                }
                            }
                            catch (Exception ex)
                            {
                                System.Console.WriteLine("System backup error: " + ex.Message);
                                // Any error while writing entries is logged to the console and
                                // turns into a failed backup; the outer finally then deletes the
                                // archive.
                                IsSuccess = false;
                            }
                            finally
                            {
                                if (s != null)
                                {
                                    s.Finish();
                                    s.Close();
                                }
                            }
                        }
                    }
                    catch
                    {
                        IsSuccess = false;
                    }
                    finally
                    {
                        try
                        {
                            if (zipFile != null)
                                zipFile.Close();
                        }
                        catch (Exception) 
                        { 
                        }

                        try
                        {
                            // After a failed backup the partial archive is removed; errors while
                            // closing or deleting are ignored.
                            if (IsSuccess == false && System.IO.File.Exists(Path))
                                System.IO.File.Delete(Path);
                        }
                        catch (Exception) 
                        { 
                        }
                    }

                }

                try
                {
                    // The service is started here even if it was not running before the backup; a
                    // failed start, or one that does not reach Running within two minutes, is
                    // ignored.
                    if (sc != null)
                    {
                        OptionDataContext.UpdateOptionProgressVar(OptionSystemPageViewModel.RatioServiceRestart);
                        OptionDataContext.OptionProgressText = Resources.Index1914;
                        sc.Start();
                        sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(2));
                    }

                }
                catch (Exception)
                {
                }

                // Progress ends at 100 after a successful backup and after handled failures alike.
                OptionDataContext.UpdateOptionProgressVar(100);
            }
        }

        /// <summary>
        /// Turns a directory scan failure reported through SharpZipLib's ScanFailureEventArgs into
        /// an ApplicationException.
        /// </summary>
        private void CbDirectoryFailure(object sender, ScanFailureEventArgs e)
        {
            throw new System.ApplicationException("Failed to compress folders.");
        }

        /// <summary>
        /// Turns a file scan failure reported through ScanFailureEventArgs into an
        /// ApplicationException.
        /// </summary>
        private void CbFileFailure(object sender, ScanFailureEventArgs e)
        {
            throw new System.ApplicationException("Failed to compress files.");
        }
    }
    /**************************************************************************
     UncompressZip class for DB restore
    **************************************************************************/
    class UncompressZip
    {
        /// <summary>
        /// Restores the DB directory from the archive at Path; the password, migration flag and
        /// target version are read from the view model once in the constructor, so later
        /// reassignments there are not seen.
        /// </summary>
        private string Path;
        private string DbPassword;
        /// <summary>
        /// When true and the restore succeeded, MigrateDB runs before the renamed originals are
        /// deleted.
        /// </summary>
        private bool NeedMigration;
        /// <summary>
        /// Dotted version string; its first two numbers choose between the list-checked and the
        /// legacy restore path, and it is passed to MigrateDB.
        /// </summary>
        private string NewDbVersion;

        /// <summary>
        /// TotalFiles is the number of files the restore expects; UncompressedFiles is advanced by
        /// the extraction callback.
        /// </summary>
        int TotalFiles = 0;
        int UncompressedFiles = 0;
        /// <summary>
        /// Message and icon for the caller's result box; the default message is kept only for a
        /// successful restore.
        /// </summary>
        public string LastMessage = Resources.Index594;
        public System.Windows.MessageBoxImage Image = System.Windows.MessageBoxImage.Information;
        OptionSystemPageViewModel OptionDataContext;
        public UncompressZip(string path, OptionSystemPageViewModel viewModel)
        {
            Path = path;
            OptionDataContext = viewModel;
            DbPassword = OptionDataContext.PasswordForRestore;
            NeedMigration = OptionDataContext.RestoreMigration;
            NewDbVersion = OptionDataContext.RestoreDbVersion;
        }

        /// <summary>
        /// Calls MigrateDatabase with "5.7.0000" and NewDbVersion on the DB directory and, when it
        /// returns true, writes "5.7.0000" into version.db there; returns the utility's result.
        /// </summary>
        public bool MigrateDB()
        {
            EDADBMigration.EDADBUtility migration = new EDADBMigration.EDADBUtility();
            migration.SetDBDir(EDAConstants.DatabaseDirectory);
            bool ret = migration.MigrateDatabase("5.7.0000", NewDbVersion);
            if (ret)
            {
                using (StreamWriter sw = new StreamWriter(System.IO.Path.Combine(EDAConstants.DatabaseDirectory, "version.db")))
                {
                    sw.Write("5.7.0000");
                    sw.Close();
                }
            }
            return ret;
        }

        /// <summary>
        /// Restores in this order: stop the service, rename the live files aside, count the
        /// expected files, extract, verify, migrate if asked, then keep either the new files or the
        /// originals, restart the service and map the outcome to LastMessage and Image. result
        /// holds the first specific failure, and later steps run only while it is Success.
        /// </summary>
        public void DoUncompress()
        {
            bool bRet = true;
            bool isNewDb = true;    // 2.1.5 column count or number of config DB file count changed.(but reserved column is not changed.)
            OptionSystemPageViewModel.OptionBackupRestoreResult result = OptionSystemPageViewModel.OptionBackupRestoreResult.Success;
            TotalFiles = 0;
            ZipFile zipFile = null;
            using (ServiceController sc = new ServiceController("EDAAgent"))
            {
                // A failed stop gives SystemError and skips the whole restore, but the service is
                // still started below.
                if (sc != null && OptionSystemPageViewModel.IsServiceRunning(sc))
                {
                    try
                    {
                        OptionDataContext.OptionProgressText = Resources.Index1910;
                        sc.Stop();
                        sc.WaitForStatus(ServiceControllerStatus.Stopped);
                    }
                    catch (Exception)
                    {
                        bRet = false;
                        result = OptionSystemPageViewModel.OptionBackupRestoreResult.SystemError;
                    }
                }

                if (bRet)
                {
                    DateTime dt = DateTime.Now;
                    // Ticks of the current time make a suffix for this run, so originals become
                    // name.db.<ticks> and the folder config_template_bin.<ticks>.
                    string oldSuffix = dt.Ticks.ToString();
                    string OLD_CFGTEMP_BIN_PATTERN = "config_template_bin." + oldSuffix;

                    OptionDataContext.UpdateOptionProgressVar(OptionSystemPageViewModel.RatioServiceStop);

                    string dbDir = EDAConstants.DatabaseDirectory;
                    Uri dbDirUri = new Uri(EDAConstants.DatabaseDirectory + "\\");
                    string cfgDir = System.IO.Path.Combine(dbDir, "config_template_bin");
                    string old_cfg_bin = System.IO.Path.Combine(dbDir, OLD_CFGTEMP_BIN_PATTERN);
                    try
                    {
                        string[] originalDbFiles = null;
                        try
                        {
                            string[] dbFiles = Directory.GetFiles(dbDir, "*.db");
                            // The original paths are kept for the legacy check, which requires
                            // each extracted file to match one of them.
                            originalDbFiles = new string[dbFiles.Count()];
                            dbFiles.CopyTo(originalDbFiles, 0);

                            foreach (string d in dbFiles)
                            {
                                File.Move(d, d + "." + oldSuffix);
                            }

                            // The exact-name pattern matches at most the single
                            // config_template_bin directory.
                            foreach (string d in Directory.GetDirectories(dbDir, "config_template_bin"))
                            {
                                Directory.Move(d, old_cfg_bin);
                            }
                        }
                        catch (Exception ex)
                        {
                            // If any rename fails, the files and folder already renamed are moved
                            // back and the exception reaches the outer catch with
                            // OriginalFileError kept, so neither cleanup branch below touches the
                            // directory.
                            result = OptionSystemPageViewModel.OptionBackupRestoreResult.OriginalFileError;
                            // To prevent move original files in initial rename error
                            try
                            {
                                foreach (string d in Directory.GetFiles(dbDir))
                                {
                                    if (d.EndsWith(".db." + oldSuffix))
                                    {
                                        // Cutting at the last dot undoes the suffix, e.g.
                                        // "a.db.<ticks>" becomes "a.db".
                                        int pos = d.LastIndexOf(".");
                                        File.Move(d, d.Substring(0, pos));
                                    }
                                }
                                foreach (string d in Directory.GetDirectories(dbDir, OLD_CFGTEMP_BIN_PATTERN))
                                {
                                    if (d.EndsWith(OLD_CFGTEMP_BIN_PATTERN))
                                    {
                                        Directory.Move(d, cfgDir);
                                    }
                                }
                            }
                            catch
                            {
                            }

                            throw new System.ApplicationException("Initial rename fail");
                        }

                        OptionDataContext.OptionProgressText = Resources.Index1970;
                        // Numbers that do not parse count as 0; "2.1.5" gives major 2 and minor 1
                        // and selects the legacy path, while "2.2.0" or "3.0" select the list
                        // check. A string with no dot makes version[1] throw, which ends as
                        // FileError.
                        string[] version = NewDbVersion.Split('.');
                        int major = 0, minor = 0;
                        int.TryParse(version[0], out major);
                        int.TryParse(version[1], out minor);

                        if(major < 2)
                        {
                            isNewDb = false;
                        }
                        else if(major == 2 && minor < 2)
                        {
                            isNewDb = false;
                        }

                        List<FileEntry> strList = new List<FileEntry>();
                        if (isNewDb)
                        {
                            // read file list (to check Config DBfiles.)
                            using (MemoryStream memStream = new MemoryStream())
                            {
                                Stream xmlStream = null;
                                try
                                {
                                    // The archive is opened here only to read BackupDBList.txt and
                                    // is closed in the finally before extraction opens it again.
                                    zipFile = new ZipFile(Path);
                                    zipFile.Password = DbPassword;

                                    ZipEntry dbFile = zipFile.GetEntry("BackupDBList.txt");
                                    // Without the list entry strList stays empty, so TotalFiles
                                    // becomes 0 and the restore is rejected as an invalid zip.
                                    if (dbFile != null)
                                    {
                                        xmlStream = zipFile.GetInputStream(dbFile);

                                        byte[] buffer = new byte[2048];
                                        int readCount;
                                        while ((readCount = xmlStream.Read(buffer, 0, buffer.Length)) > 0)
                                        {
                                            memStream.Write(buffer, 0, readCount);
                                        }
                                        XmlSerializer xmlFormat = new XmlSerializer(typeof(List<FileEntry>));

                                        memStream.Position = 0;
                                        strList = xmlFormat.Deserialize(memStream) as List<FileEntry>;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any error while reading or deserializing the list ends as
                                    // FileError.
                                    result = OptionSystemPageViewModel.OptionBackupRestoreResult.FileError;
                                    throw new System.ApplicationException("DB list not exist");
                                }
                                finally
                                {
                                    if (xmlStream != null)
                                        xmlStream.Close();
                                    if (zipFile != null)
                                    {
                                        zipFile.Close();
                                        zipFile = null;
                                    }
                                }
                            }
                            TotalFiles = strList.Count;
                        }
                        else
                        {
                            // Legacy archives carry no list, so the expected count is the number
                            // of file entries whose names end in ".db", found by walking the
                            // entries once.
                            using (FileStream fs = new FileStream(Path, FileMode.Open, FileAccess.Read))
                            using (ZipInputStream zs = new ZipInputStream(fs))
                            {
                                try
                                {
                                    zs.Password = DbPassword;

                                    ZipEntry theEntry = null;
                                    while ((theEntry = zs.GetNextEntry()) != null)
                                    {
                                        if (theEntry.IsFile && theEntry.Name.EndsWith(".db"))
                                        {
                                            ++TotalFiles;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    result = OptionSystemPageViewModel.OptionBackupRestoreResult.FileError;
                                    throw new System.ApplicationException("Invalid zip file");
                                }
                            }
                        }
                        // An archive with nothing to restore is rejected; the outer catch turns
                        // the still-Success result into FileError.
                        if (TotalFiles <= 0)
                        {
                            throw new System.ApplicationException("Invalid zip file");
                        }


                        // CbCompletedFile runs after each extracted file and CbProgressInFile
                        // during a file; both turn UncompressedFiles and TotalFiles into progress.
                        FastZipEvents events = new FastZipEvents();
                        events.CompletedFile = new CompletedFileHandler(CbCompletedFile);
                        events.Progress = new ProgressHandler(CbProgressInFile);

                        double progress = OptionSystemPageViewModel.RatioServiceStop + 
                            ((double)UncompressedFiles / (double)TotalFiles) * OptionSystemPageViewModel.RatioFileCompress;
                        OptionDataContext.UpdateOptionProgressVar(progress);
                        OptionDataContext.OptionProgressText = string.Format(Resources.Index1916 + " {0} %", (int)progress);

                        FastZip fastZip = new FastZip(events);
                        fastZip.RestoreDateTimeOnExtract = true;
                        fastZip.CreateEmptyDirectories = true;
                        fastZip.Password = DbPassword;

                        // The first pass extracts entries whose names match the regex \.db$; the
                        // originals were renamed, so they are not in the way. The second pass uses
                        // an empty file filter and the directory filter config_template_bin, and
                        // never overwrites existing files.
                        fastZip.ExtractZip(Path, dbDir, @"\.db$");
                        fastZip.ExtractZip(Path, dbDir, FastZip.Overwrite.Never, null, "", @"config_template_bin", false);
                                  
                        // The extracted set is the top-level *.db files plus every file in the
                        // restored config tree; the checks below compare this set.
                        string[] dbExtractedFiles = Directory.GetFiles(dbDir, "*.db");
                        if (Directory.Exists(cfgDir))
                        {
                            dbExtractedFiles = dbExtractedFiles.Concat(Directory.GetFiles(cfgDir, "*.*", SearchOption.AllDirectories)).ToArray();
                        }
                        if (isNewDb)
                        {
                            // The counts must match exactly before names and sizes are compared.
                            if (dbExtractedFiles.Length != strList.Count)
                            {
                                result = OptionSystemPageViewModel.OptionBackupRestoreResult.FileError;
                                throw new System.ApplicationException("Invalid zip file");
                            }

                            foreach (string d in dbExtractedFiles)
                            {
                                string relativePath = Uri.UnescapeDataString(dbDirUri.MakeRelativeUri(new Uri(d)).ToString());

                                // Each list entry can match only once: it is removed on a match
                                // and the loop breaks at once, so the changed list is not
                                // enumerated further. E.g. a list entry a.db with size "100" and
                                // an extracted a.db of 99 bytes fails with a size error.
                                foreach (FileEntry fe in strList)
                                {
                                    if (relativePath == fe.Name)
                                    {
                                        strList.Remove(fe);
                                        FileInfo fi = new FileInfo(d);
                                        if (fi.Length.ToString() != fe.Size)
                                        {
                                            result = OptionSystemPageViewModel.OptionBackupRestoreResult.FileError;
                                            throw new System.ApplicationException("Invalid DB file size");
                                        }
                                        break;
                                    }
                                }
                            }
                            // Entries left over mean a listed file was not extracted.
                            if (strList.Count > 0)
                            {
                                result = OptionSystemPageViewModel.OptionBackupRestoreResult.FileError;
                                throw new System.ApplicationException("Invalid zip file");
                            }
                        }
                        else
                        {
                            // Legacy check: each extracted path must contain some original path
                            // with ".db" removed, e.g. "...\log.db" contains "...\log"; with no
                            // original files, every extracted file fails.
                            foreach (string d in dbExtractedFiles)
                            {
                                int i = 0;
                                for (; i < originalDbFiles.Count(); ++i)
                                {
                                    if (d.Contains(originalDbFiles[i].Replace(".db", "")))
                                    {
                                        break;
                                    }
                                }
                                if (i >= originalDbFiles.Count())
                                {
                                    result = OptionSystemPageViewModel.OptionBackupRestoreResult.FileError;
                                    throw new System.ApplicationException("There are mismatch files.");
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A specific result set before a throw is kept; any other exception
                        // becomes FileError.
                        if (result == OptionSystemPageViewModel.OptionBackupRestoreResult.Success)   // default value
                        {
                            result = OptionSystemPageViewModel.OptionBackupRestoreResult.FileError;
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (zipFile != null)
                            {
                                zipFile.Close();
                                zipFile = null;
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }

                    // 추가된 버전에 따른 마이그레이션
                    if (result == OptionSystemPageViewModel.OptionBackupRestoreResult.Success && NeedMigration)
                    {
                        // A false return or an exception from MigrateDB becomes FileError, which
                        // leads to the rollback below.
                        try
                        {
                            if (!MigrateDB())
                            {
                                throw new System.ApplicationException("Database Migration Failed.");
                            }
                        }
                        catch
                        {
                            result = OptionSystemPageViewModel.OptionBackupRestoreResult.FileError;
                        }
                    }

                    if (result == OptionSystemPageViewModel.OptionBackupRestoreResult.Success)
                    {
                        try
                        {
                            // On success the renamed originals and the old config folder are
                            // deleted; errors here are ignored.
                            foreach (string d in Directory.GetFiles(dbDir, "*.db." + oldSuffix))
                            {
                                File.Delete(d);
                            }
                            foreach (string d in Directory.GetDirectories(dbDir, OLD_CFGTEMP_BIN_PATTERN))
                            {
                                Directory.Delete(d, true);
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    else if (result != OptionSystemPageViewModel.OptionBackupRestoreResult.OriginalFileError)
                    {
                        try
                        {
                            // Rollback deletes every subdirectory except the renamed config folder
                            // and every file not ending in ".db.<ticks>", which also removes files
                            // in the DB directory that were not part of the restore.
                            foreach (string d in Directory.GetDirectories(dbDir).Where(p=> p.EndsWith(OLD_CFGTEMP_BIN_PATTERN) == false) )
                            {
                                Directory.Delete(d, true);
                            }
                            foreach (string d in Directory.GetFiles(dbDir))
                            {
                                if (d.EndsWith(".db." + oldSuffix) == false)
                                {
                                    File.Delete(d);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                        try
                        {
                            // Each remaining file then loses its last extension, turning
                            // "a.db.<ticks>" back into "a.db", and the old folder is moved back to
                            // config_template_bin.
                            foreach (string d in Directory.GetFiles(dbDir))
                            {
                                int pos = d.LastIndexOf(".");
                                File.Move(d, d.Substring(0, pos));
                            }
                            foreach (string d in Directory.GetDirectories(dbDir, OLD_CFGTEMP_BIN_PATTERN))
                            {
                                Directory.Move(d, cfgDir);
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }

                // The service is started whether or not it was running before; failures and a
                // two-minute timeout are ignored.
                if (sc != null)
                {
                    try
                    {
                        OptionDataContext.UpdateOptionProgressVar(OptionSystemPageViewModel.RatioServiceRestart);
                        OptionDataContext.OptionProgressText = Resources.Index1914;
                        sc.Start();
                        sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromMinutes(2));
                    }
                    catch (Exception ex)
                    {
                    }
                }
                OptionDataContext.UpdateOptionProgressVar(100);
            }
            // Image 배경 아이콘 리턴값
            Image = System.Windows.MessageBoxImage.Error;
            // Only Success keeps the Information icon and the default message; DBHigherVersion
            // gets its own message, and every other result gets the generic one.
            switch (result)
            {
                case OptionSystemPageViewModel.OptionBackupRestoreResult.Success:
                    Image = System.Windows.MessageBoxImage.Information;
                    break;
                case OptionSystemPageViewModel.OptionBackupRestoreResult.DBHigherVersion:
                    LastMessage = Resources.Index596;
                    break;
                default:
                    LastMessage = Resources.Index593;
                    break;
            }
        }
        /// <summary>
        /// Called by FastZip after each extracted file; it advances UncompressedFiles and sets the
        /// bar and text to the start of the next file's share.
        /// </summary>
        private void CbCompletedFile(object sender, ScanEventArgs e)
        {
            System.Console.WriteLine("File: {0} end.", e.Name);
            ++UncompressedFiles;
            double progress = OptionSystemPageViewModel.RatioServiceStop + 
                ((double)UncompressedFiles / (double)TotalFiles) * OptionSystemPageViewModel.RatioFileCompress;
            OptionDataContext.UpdateOptionProgressVar(progress);
            OptionDataContext.OptionProgressText = string.Format(Resources.Index1916 + " {0} %", (int)progress);
            OptionDataContext.OptionProgressText += System.Environment.NewLine;
            OptionDataContext.OptionProgressText += string.Format(Resources.Index1912, e.Name, 100);
        }
        private void CbProgressInFile(object sender, ProgressEventArgs e)
        {
            Console.WriteLine("Progress in a File: {0} % end.", e.PercentComplete);
            double diskWriteEstimationFinish = OptionSystemPageViewModel.RatioServiceStop + 
                ((double)UncompressedFiles / (double)TotalFiles) * OptionSystemPageViewModel.RatioFileCompress;
            // The sub-progress is this file's percentage of one file's share; 50 % of a file with
            // 4 expected files adds 50 * RatioFileCompress / 4 / 100. Only the text changes, while
            // the bar keeps its last value.
            double subProg = e.PercentComplete * OptionSystemPageViewModel.RatioFileCompress / TotalFiles / 100;
            OptionDataContext.OptionProgressText = string.Format(Resources.Index1916 + " {0} %", (int)(diskWriteEstimationFinish + subProg));
            OptionDataContext.OptionProgressText += System.Environment.NewLine;
            OptionDataContext.OptionProgressText += string.Format(Resources.Index1912, e.Name, (int)e.PercentComplete);
        }
    }
}
