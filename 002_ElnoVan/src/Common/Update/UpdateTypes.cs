using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace ElnoVan.Common.Update
{
    // Types the updater files (GenericUpdater, Downloader, DownloadTask) use; written from their callers.

    internal interface IDownloader
    {
        event DownloadTaskCompletedEventHandler DownloadCompleted;
        event DownloadTaskErrorEventHandler DownloadError;
        event DownloadTaskProgressEventHandler DownloadProgress;
        event DownloadTaskStartedEventHandler DownloadStarted;
    }

    internal delegate void DownloadTaskCompletedEventHandler(object sender, TaskEventArgs e);

    internal delegate void DownloadTaskErrorEventHandler(object sender, DownloadTaskErrorEventArgs e);

    internal delegate void DownloadTaskProgressEventHandler(object sender, DownloadTaskProgressEventArgs e);

    internal delegate void DownloadTaskStartedEventHandler(object sender, TaskEventArgs e);

    public delegate void UpdateProgressEventHandler(object sender, UpdateInfoEventArgs e);

    internal enum DownloadTaskState
    {
        NotStarted,
        Completed,
    }

    /// <summary>
    /// Result of one file of an update run.
    /// </summary>
    public class UpdateStatus
    {
        public bool Success { get; set; }

        public string Message { get; set; }
    }

    /// <summary>
    /// A file of the installed product found under the scanned path.
    /// </summary>
    public class CurrentFileInfo
    {
        public CurrentFileInfo(string filePath)
        {
            FilePath = filePath;
        }

        public string FilePath { get; private set; }
    }

    /// <summary>
    /// Reads the update ini file through kernel32 GetPrivateProfileString (kernel32NativeMethods).
    /// </summary>
    internal static class IniFileHelper
    {
        private const uint BUFFERSIZE = 32768;

        public static string[] GetSectionNames(string filePath)
        {
            StringBuilder buffer = new StringBuilder((int)BUFFERSIZE);
            uint length = kernel32NativeMethods.GetPrivateProfileString(null, null, string.Empty, buffer, BUFFERSIZE, filePath);
            if (length == 0)
            {
                return null;
            }
            return buffer.ToString(0, (int)length).Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static string GetKeyString(string filePath, string sectionName, string keyName)
        {
            StringBuilder buffer = new StringBuilder((int)BUFFERSIZE);
            uint length = kernel32NativeMethods.GetPrivateProfileString(sectionName, keyName, string.Empty, buffer, BUFFERSIZE, filePath);
            return buffer.ToString(0, (int)length);
        }
    }

    /// <summary>
    /// The OS token the update ini's section names are matched against. The tokens the ini uses are
    /// not in the repository: this is the running OS version as Major.Minor (6.1 is Windows 7).
    /// </summary>
    internal static class OSVersionInfo
    {
        public static string GetVersionInfoString()
        {
            Version version = Environment.OSVersion.Version;
            return string.Format("{0}.{1}", version.Major, version.Minor);
        }
    }

    internal static class ProcessHelper
    {
        /// <summary>
        /// Starts fileName in directoryName and returns at once. The process gets this process's
        /// rights (no lowering of an elevated token is done).
        /// </summary>
        public static void RunWithoutElevation(string fileName, string directoryName, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(directoryName, fileName), arguments ?? string.Empty);
            info.WorkingDirectory = directoryName;
            info.UseShellExecute = false;
            Process.Start(info);
        }

        /// <summary>
        /// Starts fileName in directoryName and waits until it ends.
        /// </summary>
        public static void RunAndWait(string fileName, string directoryName, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(directoryName, fileName), arguments ?? string.Empty);
            info.WorkingDirectory = directoryName;
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
            }
        }
    }
}
