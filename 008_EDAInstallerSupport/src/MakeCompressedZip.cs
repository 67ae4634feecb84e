/*
 * Writes a zip backup of a database folder: the .db files directly in DBPath, minus names starting
 * with an excluded prefix, plus every file under its config_template_bin subfolder, followed by a
 * BackupDBList.txt entry listing each file's relative name and size as XML. The constructor must
 * succeed first, since it resolves the output path and switches the process-wide current directory
 * to the output folder; DoCompress then runs, normally on a worker thread, and puts the current
 * directory back when it ends. GetProgress is the only channel back to the caller: 0 to 90 while
 * entries are written, 100 when done, and a negative code naming the failing step, in which case
 * the partial archive is deleted.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.Serialization;

namespace EDAInstallerSupport
{
    /// <summary>
    /// 自動バックアップを取る
    /// </summary>
    public class MakeCompressedZip
    {
        /// <summary>
        /// Written by the worker thread and polled by BackupSupport; negative values are error
        /// codes (-2 missing output folder, -4 empty path, -6 output not creatable, -5 entry copy
        /// failed, -3 count mismatch or close failure, -7 or -8 other failure, -9 partial file not
        /// deletable).
        /// </summary>
        public int GetProgress { get; set; }
        // バックアップ先
        String Path;
        // データベースパス
        String DBPath;
        //  パスワード
        String DbPassword;
        // バックアップする前のフォルダー
        String CurrentDir;
        // 計算
        int TotalFiles;
        /// <summary>
        /// TotalFiles and CompressedFiles feed the percentage and are reset at the start of
        /// DoCompress.
        /// </summary>
        int CompressedFiles;

        /// <summary>
        /// Constructer
        /// </summary>
        public MakeCompressedZip(string path, String strDBPath, String passwd)
        {
            Path = path;
            DBPath = strDBPath;
            DbPassword = passwd;
            GetProgress = 0;

            // バックアップファイルの保存先フォルダーをカレントにする
            string tempDir = System.IO.Path.GetDirectoryName(path);
            // GetDirectoryName gives null or empty for a bare file name, so Directory.Exists is
            // false and such a path is also reported as -2.
            if (Directory.Exists(tempDir))
            {
                CurrentDir = Directory.GetCurrentDirectory();
                // Resolved before the current directory changes, so a relative path still points
                // where it did for the caller.
                Path = System.IO.Path.GetFullPath(path);
                // The current directory belongs to the whole process, so other threads see this
                // change until RestoreCurrentDir runs.
                Directory.SetCurrentDirectory(tempDir);
            }
            else
            {
                // バックアップファイルの保存先パスが存在しない
                GetProgress = -2;
                // CurrentDir stays null on this path, so nothing is restored later.
                return;
            }

        }

        /// <summary>
        /// Destructor
        /// 何か処理があるなら
        /// </summary>
        ~MakeCompressedZip()
        {
            // Restored here only if DoCompress has not already restored it.
            if (Directory.Exists(CurrentDir))
            {
                Directory.SetCurrentDirectory(CurrentDir);
            }
        }

        /// <summary>
        /// Clearing CurrentDir after the restore makes the finalizer's Directory.Exists(null) check
        /// false, so it does not set the directory again at some later time.
        /// </summary>
        private void RestoreCurrentDir()
        {
            if (Directory.Exists(CurrentDir))
            {
                Directory.SetCurrentDirectory(CurrentDir);
            }
            CurrentDir = null;
        }

        public void DoCompress()
        {
            // Stops on the constructor's -2 code; no current directory was changed in that case.
            if (GetProgress < 0) return;

            if ("" == Path || "" == DBPath)
            {
                GetProgress = -4;
                RestoreCurrentDir();
                return;
            }

            GetProgress = 0;
            TotalFiles = 0;
            CompressedFiles = 0;

            List<FileEntry> zipFileEntryList = new List<FileEntry>();
            FileStream fsOut = null;
            string currentDbPath = DBPath;

            try
            {
                // The trailing backslash makes the Uri a directory: without it, C:\db relative to
                // C:\db\a.db would give db/a.db instead of a.db.
                Uri baseUri = new Uri(currentDbPath + "\\");
                string config_template_bin = System.IO.Path.Combine(currentDbPath, CONFIGTEMPLATE_BINARY_DIR_NAME);

                // バックアップする前DBファイルのチェック
                String[] db_files = Directory.GetFiles(DBPath, "*.db");
                List<string> db_file_list = new List<string>();

                foreach (String db_file in db_files)
                {
                    bool isIgnoreFile = false;
                    string db_filename = System.IO.Path.GetFileName(db_file);
                    // A file named FIRMWARE_CLAUSE.db is skipped as well, because the prefix match
                    // ignores case.
                    foreach (string backupIgnoreFile in DBFileExceptBackup)
                    {
                        if (db_filename.StartsWith(backupIgnoreFile, StringComparison.OrdinalIgnoreCase))
                        {
                            isIgnoreFile = true;
                            break;
                        }
                    }
                    if (!isIgnoreFile)
                    {
                        // ZIP処理するファイルの表示に使う
                        db_file_list.Add(db_file); 
                        // HISTORY表示に使う                       
                        FileEntry fileEntry = new FileEntry();
                        FileInfo fileInfo = new FileInfo(db_file);
                        // Unescaping turns the Uri form back into the file name, so a%20b.db is
                        // listed as a b.db.
                        fileEntry.Name = Uri.UnescapeDataString(baseUri.MakeRelativeUri(new Uri(db_file)).ToString());
                        fileEntry.Size = fileInfo.Length.ToString();
                        zipFileEntryList.Add(fileEntry);
                    }
                }

                // config_template_binファイルの拾い出し
                if (Directory.Exists(config_template_bin))
                {
                    // Every file at any depth is taken, with no extension or prefix filter.
                    String[] configTemplateBinFiles = Directory.GetFiles(config_template_bin, "*.*", System.IO.SearchOption.AllDirectories);
                    foreach (String file in configTemplateBinFiles)
                    {
                        String temp_file_name = System.IO.Path.GetFileName(file);
                        // ZIP処理するファイルの表示に使う
                        db_file_list.Add(file);
                        // HISTORY表示に使う
                        FileEntry fileEntry = new FileEntry();
                        FileInfo fileInfo = new FileInfo(file);
                        fileEntry.Name = Uri.UnescapeDataString(baseUri.MakeRelativeUri(new Uri(file)).ToString());
                        fileEntry.Size = fileInfo.Length.ToString();
                        zipFileEntryList.Add(fileEntry);
                    }
                }

                // ファイルのリスト
                string[] filelist = db_file_list.ToArray();
                TotalFiles = filelist.Count();
                // With no files found TotalFiles is 0, this integer division throws, and the outer
                // catch reports -8.
                GetProgress = CompressedFiles / TotalFiles;

                // 出力先の検証
                try
                {
                    // FileMode.Create overwrites an existing archive at Path.
                    fsOut = new FileStream(Path, FileMode.Create, FileAccess.Write);
                }
                catch
                {
                    GetProgress = -6;
                    throw;
                }

                // ストリームのお作成
                ZipOutputStream zipout_stream = new ZipOutputStream(fsOut);

                try
                {
                    zipout_stream.SetLevel(5);
                    if (!String.IsNullOrEmpty(DbPassword))
                    {
                        zipout_stream.Password = DbPassword;
                    }

                    // One 20 MiB buffer is reused for every file.
                    byte[] data = new byte[1024 * 1024 * 20];

                    for (int i = 0; i < TotalFiles; i++)
                    {
                        FileInfo fInfo = null;
                        FileStream readStream = null;

                        try
                        {
                            Uri fUri = new Uri(filelist[i]);
                            // With DBPath C:\db, the file C:\db\config_template_bin\a\b.bin
                            // becomes the entry config_template_bin/a/b.bin.
                            string filename = Uri.UnescapeDataString(new Uri(currentDbPath + "\\").MakeRelativeUri(fUri).ToString());

                            // Scaled to 0..90 before each file: with 4 files and 3 done, 3 / 4 *
                            // 90 = 67.5, cast to 67.
                            GetProgress = (int)((double)CompressedFiles / (double)TotalFiles * 90);
                            ZipEntry zipEntry = new ZipEntry(filename);
                            fInfo = new FileInfo(filelist[i]);

                            zipEntry.DateTime = fInfo.LastAccessTime;
                            zipEntry.ExternalFileAttributes = (int)fInfo.Attributes;
                            zipEntry.Size = fInfo.Length;
                            // Each entry gets AES-256 encryption only when a password was given.
                            zipEntry.AESKeySize = String.IsNullOrEmpty(DbPassword) ? 0 : 256;

                            zipout_stream.PutNextEntry(zipEntry);

                            // SharpZipLib公式のサンプルでは using が使われているが途中、Exceptionが発生すると不具合になる可能性がある
                            readStream = new FileStream(filelist[i], FileMode.Open, FileAccess.Read);
                            int len = 0;
                            while ((len = readStream.Read(data, 0, data.Length)) > 0)
                            {
                                zipout_stream.Write(data, 0, len);
                            }
                        }
                        catch (System.Exception)
                        {
                            GetProgress = -5;
                            // Rethrown after setting -5; the outer catches keep any negative code,
                            // so -5 is not replaced by -7 or -8.
                            throw;
                        }
                        finally
                        {
                            if (readStream != null)
                            {
                                readStream.Close();
                            }
                        }

                        // 完成した数を数えます。
                        CompressedFiles++;
                    }

                    if (CompressedFiles != TotalFiles)
                    {
                        GetProgress = -3;
                        throw new Exception("Zipping Failure");
                    }

                    // The list entry is written last, after all data files, with the same
                    // encryption setting.
                    using (MemoryStream readStreamForFileList = new MemoryStream())
                    {
                        XmlSerializer xs = new XmlSerializer(typeof(List<FileEntry>));
                        xs.Serialize(readStreamForFileList, zipFileEntryList);
                        ZipEntry zipEntry = new ZipEntry("BackupDBList.txt");
                        zipEntry.DateTime = System.DateTime.Now;
                        // ファイル属性: Normal
                        zipEntry.ExternalFileAttributes = 128;
                        zipEntry.Size = readStreamForFileList.Length;
                        zipEntry.AESKeySize = String.IsNullOrEmpty(DbPassword) ? 0 : 256;
                        zipout_stream.PutNextEntry(zipEntry);

                        byte[] listData = new byte[readStreamForFileList.Length];
                        readStreamForFileList.Position = 0;
                        readStreamForFileList.Read(listData, 0, listData.Length);
                        zipout_stream.Write(listData, 0, listData.Length);
                    }

                    if (zipout_stream != null)
                    {
                        zipout_stream.Finish();
                        zipout_stream.Close();
                    }

                    // Nulling the stream keeps the finally block below from finishing and closing
                    // it a second time.
                    zipout_stream = null;

                    // 100 is set only after the list entry is written and the archive finished.
                    GetProgress = 100;
                }
                catch (System.Exception)
                {
                    // A more specific negative code set by an inner step is kept; only a
                    // non-negative progress becomes -7.
                    if (0 <= GetProgress)
                    {
                        GetProgress = -7;
                    }
                    throw;
                }
                finally
                {
                    // On a failure path the stream is finished and closed here, before the outer
                    // finally deletes the file.
                    if (zipout_stream != null)
                    {
                        zipout_stream.Finish();
                        zipout_stream.Close();
                    }
                }
            }
            catch
            {
                // Catches failures before the zip stream exists, such as listing the files or
                // reading their sizes.
                if (0 <= GetProgress)
                {
                    GetProgress = -8;
                }
            }
            finally
            {
                try
                {
                    if (fsOut != null)
                    {
                        fsOut.Close();
                    }
                }
                catch (System.Exception)
                {
                    GetProgress = -3;
                }

                try
                {
                    // Any negative code, including one set just above in this finally, removes the
                    // partial archive.
                    if ((0 > GetProgress) && File.Exists(Path))
                    {
                        File.Delete(Path);
                    }
                }
                catch (System.Exception)
                {
                    GetProgress = -9;
                }

                // Runs on every path past the start checks, so the directory changed by the
                // constructor is put back.
                RestoreCurrentDir();
            }
        }

        private void cbDirectoryFailure(object sender, ScanFailureEventArgs e)
        {
            throw new ApplicationException("Failed to compress folders.");
        }

        private void cbFileFailure(object sender, ScanFailureEventArgs e)
        {
            throw new ApplicationException("Failed to compress files.");
        }

        /// <summary>
        /// File-name prefixes of .db files left out of the backup; matched with StartsWith,
        /// ignoring case.
        /// </summary>
        static string[] DBFileExceptBackup = {
            "firmware_clause",
            "firmware_file_info"
        };

        /// <summary>
        /// One row of BackupDBList.txt: the entry's path relative to DBPath and its byte length as
        /// text; XmlSerializer writes both public fields.
        /// </summary>
        [Serializable]
        public class FileEntry
        {
            public String Name;
            public String Size;
        }

        /// <summary>
        /// Subfolder of DBPath whose whole tree is added to the archive.
        /// </summary>
        private const string CONFIGTEMPLATE_BINARY_DIR_NAME = "config_template_bin";
    }
}
