using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace ElnoVan.Common
{
    /// <summary>
    /// File Helper
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Checks the length of the file throw expcetion when the file length is zero
        /// </summary>
        /// <param name="filePath">Path to file</param>
        public static void CheckFileLength(string filePath)
        {
            // Rejects a null or empty path before touching the disk.
            Argument.CheckIfNullOrEmpty(filePath, "filePath");
            // Generate Exception when the file does not exist
            var fileInfo = new FileInfo(filePath);
            // FileInfo caches state when first read, so Exists and Length reflect the same check.
            if (!fileInfo.Exists)
                throw ExceptionBuilder.Create<IOException>(String.Format("File '{0}' cannot be found on disk.", filePath));

            // Generate Exception when a file of zero length
            if(fileInfo.Length == 0)
                throw ExceptionBuilder.Create<IOException>(String.Format("File '{0}' is empty.", filePath));
        }

        /// <summary>
        /// Checks the length of the file throw expcetion when the file length is zero
        /// </summary>
        /// <param name="filePath">Path to file</param>
        /// <param name="errorMessage">error message</param>
        public static void CheckFileLength(string filePath, string errorMessage)
        {
            // errorMessage is used as a format string with filePath as {0}. A null message throws,
            // and literal braces must be doubled.
            Argument.CheckIfNullOrEmpty(filePath, "filePath");
            // Generate Exception when the file does not exist
            var fileInfo = new FileInfo(filePath);
            if (!fileInfo.Exists)
                throw ExceptionBuilder.Create<IOException>(String.Format("File '{0}' cannot be found on disk.", filePath));

            // Generate Exception when a file of zero length
            if (fileInfo.Length == 0)
                throw ExceptionBuilder.Create<IOException>(string.Format(errorMessage, filePath));
        }

        /// <summary>
        /// Checks if the file exist else throw exception
        /// </summary>
        /// <param name="filePath">Path to file</param>
        public static void CheckIfFileExists(string filePath)
        {
            Argument.CheckIfNullOrEmpty(filePath, "filePath");
            if (!File.Exists(filePath))
                throw ExceptionBuilder.Create<IOException>(String.Format("File '{0}' cannot be found on disk.", filePath));
        }

        /// <summary>
        /// Checks if the directory exist else throw exception
        /// </summary>
        /// <param name="directoryPath">Path to directory</param>
        public static void CheckIfDirectoryExists(string directoryPath)
        {
            Argument.CheckIfNullOrEmpty(directoryPath, "directoryPath");
            if (!Directory.Exists(directoryPath))
                throw ExceptionBuilder.Create<IOException>(String.Format("Directory '{0}' cannot be found on disk.", directoryPath));
        }

        /// <summary>
        /// Verifies if a file exists
        /// </summary>
        /// <param name="filePath">Path to file</param>
        /// <returns>True if the file exists</returns>
        public static bool FileExists(string filePath)
        {
            // A null or empty path returns false instead of throwing.
            if (Argument.IsNullOrEmpty(filePath))
                return false;
            return File.Exists(filePath);
        }

        /// <summary>
        /// Gets all the files in the directory and subdirectory.
        /// </summary>
        /// <param name="directoryPath">The path to directory</param>
        /// <returns>list of files paths</returns>
        public static List<string> GetAllFilesRecursively(string directoryPath)
        {
            Argument.CheckIfNullOrEmpty(directoryPath, "directoryPath");

            return GetAllFilesRecursively(directoryPath, null);
        }

        /// <summary>
        /// Gets all the files in the directory and subdirectory.
        /// </summary>
        /// <param name="directoryPath">The path to directory</param>
        /// <param name="pattern">Searh pattern parameter that defines the directory to search</param>
        /// <returns>list of files paths</returns>
        public static List<string> GetAllFilesRecursively(string directoryPath, string pattern)
        {
            // A null or empty pattern means every file.
            Argument.CheckIfNullOrEmpty(directoryPath, "directoryPath");

            if (Argument.IsNullOrEmpty(pattern))
                pattern = "*.*";

            var files = new List<string>();
            // A stack makes the walk depth-first, so results are not in alphabetical order.
            var paths = new Stack<string>();

            paths.Push(directoryPath);
            while (paths.Count > 0)
            {
                var path = paths.Pop();
                // An unreadable directory is skipped. If GetFiles succeeds but GetDirectories
                // fails, the files are kept and its subfolders are not searched.
                try
                {
                    files.AddRange(Directory.GetFiles(path, pattern));
                    Array.ForEach(Directory.GetDirectories(path), paths.Push);
                }
                catch
                {
                    // We do not manage this exception, something wrong happened while looking deeper in the directory tree.
                }
            }

            return files;
        }

        /// <summary>
        /// Gets the size of the file, generates an exception if the file doesn't exists
        /// </summary>
        /// <param name="filePath">Path to file</param>
        /// <returns>Size of the file</returns>
        public static long GetFileSize(string filePath)
        {
            Argument.CheckIfNullOrEmpty(filePath, "filePath");

            var info = new FileInfo(filePath);
            if (!info.Exists)
                throw ExceptionBuilder.Create<IOException>(String.Format("File '{0}' cannot be found on disk.", filePath));

            return info.Length;
        }

        /// <summary>
        /// Determines whether the specified file path is an zero length file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>
        ///     <c>true</c> if the specified file path is do not exists or is an zero length file; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsZeroLengthFile(string filePath)
        {
            // Missing files and null or empty paths count as zero length.
            if (!FileExists(filePath))
                return true;
            var fileInfo = new FileInfo(filePath);
            return fileInfo.Length == 0;
        }

        /// <summary>
        /// Creates a file with unique filename to prevent conflict
        /// </summary>
        /// <param name="folder">where the file would resides</param>
        /// <param name="extension">the file extension (null for none)</param>
        /// <returns>The unique file name created</returns>
        public static string CreateUniqueFile(string folder, string extension)
        {
            // A null or empty extension keeps the random name's own three-character extension; it
            // does not produce a name without one.
            Argument.CheckIfNullOrEmpty(folder, "folder");

            string path = null;
            // Draws random names until one is not already a file.
            do
            {
                path = Path.Combine(folder, Path.GetRandomFileName());
                if (!String.IsNullOrEmpty(extension))
                    path = Path.ChangeExtension(path, extension);
            } while (File.Exists(path));
            // The file is created empty and its handle is closed at once, so callers can open it
            // right away.
            using (File.Create(path)) { }
            return path;
        }

        /// <summary>
        /// Gets the numbering file path.
        /// </summary>
        /// <param name="filePath">The destination path file.</param>
        /// <returns>new file path with a numbering pattern e.g. FileName(Number).ext</returns>
        public static string GetNumberingFilePath(string filePath)
        {
            // An empty path returns String.Empty; a path that does not exist is returned
            // unchanged.
            if (Argument.IsNullOrEmpty(filePath))
                return String.Empty;

            if (!File.Exists(filePath))
                return filePath;

            try
            {
                // For example, an existing "report.txt" gives "report(1).txt", then
                // "report(2).txt", and so on.
                var removeExtension = Path.ChangeExtension(filePath, null);
                var extension = Path.GetExtension(filePath);
                UInt32 count = 1;
                do
                {
                    // Post-increment makes the first candidate use 1.
                    filePath = String.Format("{0}({1}){2}", removeExtension, count++, extension);
                } while (File.Exists(filePath));
                return filePath;
            }
            catch
            {
                // do not manage this exception
            }
            // Paths that Path methods reject, such as ones with invalid characters, end here and
            // return String.Empty.
            return String.Empty;
        }

        /// <summary>
        /// Gets the file version.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>version string</returns>
        public static string GetVersion(string filePath)
        {
            Argument.CheckIfNullOrEmpty(filePath, "filePath");
            try
            {
                // A missing or unreadable file throws inside the try, so the caller gets
                // String.Empty instead.
                return FileVersionInfo.GetVersionInfo(filePath).FileVersion;
            }
            catch { }
            return String.Empty;
        }
    }
}
