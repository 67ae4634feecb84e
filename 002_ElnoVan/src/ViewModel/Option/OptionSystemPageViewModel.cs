using System;
using System.IO;
using System.ServiceProcess;
using System.Windows;
using System.Windows.Input;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using ElnoVan.Common;
using ElnoVan.Properties;
using ElnoVan.View;

namespace ElnoVan.ViewModel.Option
{
    /// <summary>
    /// System page of the options (entry 17 of OptionViewModel.PageVmList): backup of the agent's
    /// DB folder into a zip (MakeCompressedZip) and its restore (UncompressZip), each run in
    /// OptionProgressWindow; and the file dialogs the option pages share.
    /// </summary>
    public class OptionSystemPageViewModel : OptionViewModelBase
    {
        /// <summary>
        /// Outcome of a restore.
        /// </summary>
        public enum OptionBackupRestoreResult
        {
            Success,
            // The agent service could not be stopped.
            SystemError,
            // The archive or its files do not match, or the migration failed; the DB folder is rolled back.
            FileError,
            // The DB files could not be set aside; nothing was changed.
            OriginalFileError,
            DBHigherVersion,
        }

        /// <summary>
        /// Shares of the progress bar in percent: stopping the service ends at RatioServiceStop, the
        /// files take the next RatioFileCompress, the restart starts at RatioServiceRestart.
        /// </summary>
        public const int RatioServiceStop = 10;
        public const int RatioFileCompress = 80;
        public const int RatioServiceRestart = 90;

        private string m_OptionProgressText;
        private double m_OptionProgressValue;
        private ICommand m_BackupCommand;
        private ICommand m_RestoreCommand;

        /// <summary>
        /// True from the start of a restore until the option window was closed after it: closing
        /// the window then skips its cancel, which would read the options the restore replaced.
        /// </summary>
        public bool IsSystemRestoring { get; set; }

        public Func<bool> ShowDialogBox { get; set; }

        public Action<bool> CloseDialogBox { get; set; }

        /// <summary>
        /// The zip the backup writes and its password (empty: not encrypted).
        /// </summary>
        public string BackupPath { get; set; }

        public string PasswordForBackup { get; set; }

        /// <summary>
        /// The zip the restore reads and its password.
        /// </summary>
        public string RestorePath { get; set; }

        public string PasswordForRestore { get; set; }

        /// <summary>
        /// DB version of the backup being restored, and whether it differs from this version's
        /// (then the restored files are migrated); set by RestoreSystem.
        /// </summary>
        public string RestoreDbVersion { get; private set; }

        public bool RestoreMigration { get; private set; }

        /// <summary>
        /// The message of the last restore's outcome.
        /// </summary>
        public string RestoreMessage { get; private set; }

        /// <summary>
        /// Text of the progress window, set while a backup or restore runs.
        /// </summary>
        public string OptionProgressText
        {
            get { return m_OptionProgressText; }
            set
            {
                m_OptionProgressText = value;
                RaisePropertyChanged("OptionProgressText");
            }
        }

        /// <summary>
        /// Bar of the progress window, 0 to 100.
        /// </summary>
        public double OptionProgressValue
        {
            get { return m_OptionProgressValue; }
        }

        public void UpdateOptionProgressVar(double value)
        {
            m_OptionProgressValue = value;
            RaisePropertyChanged("OptionProgressValue");
        }

        public ICommand BackupCommand
        {
            get
            {
                if (m_BackupCommand == null)
                {
                    m_BackupCommand = new RelayCommand(parameter => ExecuteBackup());
                }
                return m_BackupCommand;
            }
        }

        public ICommand RestoreCommand
        {
            get
            {
                if (m_RestoreCommand == null)
                {
                    m_RestoreCommand = new RelayCommand(parameter => ExecuteRestore());
                }
                return m_RestoreCommand;
            }
        }

        private void ExecuteBackup()
        {
            OptionExportSystemWindow window = new OptionExportSystemWindow(MainViewModel, BackupPath);
            if (window.ShowDialog() != true)
            {
                return;
            }
            BackupPath = window.BackupDBFilePath.Text;
            PasswordForBackup = window.BackupDBCheckPassword.IsChecked == true ? window.BackupDBPasswordBox.Password : string.Empty;

            bool result = ShowProgressWindow(OptionSystemCommand.SystemBackup);
            MessageBox.Show(OptionViewModel.View, result ? Resources.EXPORT_COMPLETE : Resources.EXPORT_FAILED, BindDataManager.Instance.ApplicationTitle,
                MessageBoxButton.OK, result ? MessageBoxImage.Information : MessageBoxImage.Error);
        }

        /// <summary>
        /// The password is asked only for an encrypted archive. After a successful restore the
        /// option window closes, as its pages hold the options the restore replaced.
        /// </summary>
        private void ExecuteRestore()
        {
            string path = ShowOpenFromDialog(RestorePath, Resources.Index599 + "|*.zip");
            if (string.IsNullOrEmpty(path))
            {
                return;
            }
            RestorePath = path;
            PasswordForRestore = string.Empty;
            if (IsEncrypted(path))
            {
                OptionImportSystemWindow window = new OptionImportSystemWindow();
                window.Owner = OptionViewModel.View;
                if (window.ShowDialog() != true)
                {
                    return;
                }
                PasswordForRestore = window.dbPasswordBox.Password;
            }

            IsSystemRestoring = true;
            bool result = ShowProgressWindow(OptionSystemCommand.SystemRestore);
            MessageBox.Show(OptionViewModel.View, RestoreMessage, BindDataManager.Instance.ApplicationTitle,
                MessageBoxButton.OK, result ? MessageBoxImage.Information : MessageBoxImage.Error);
            if (result)
            {
                OptionViewModel.View.Close();
            }
            IsSystemRestoring = false;
        }

        private bool ShowProgressWindow(OptionSystemCommand command)
        {
            UpdateOptionProgressVar(0);
            OptionProgressText = string.Empty;
            OptionProgressWindow window = new OptionProgressWindow(command);
            window.Owner = OptionViewModel.View;
            window.DataContext = this;
            return ShowDialogBox();
        }

        /// <summary>
        /// Zips the DB folder into BackupPath (the agent service is stopped meanwhile). Runs off
        /// the UI thread; true when the zip was written.
        /// </summary>
        public bool BackupSystem()
        {
            MakeCompressedZip zip = new MakeCompressedZip(BackupPath, PasswordForBackup, this);
            zip.DoCompress();
            return zip.IsSuccess;
        }

        /// <summary>
        /// Replaces the DB folder by the files of RestorePath and migrates them to this version
        /// when the backup is of another one. Runs off the UI thread; true on success, and
        /// RestoreMessage tells the outcome.
        /// </summary>
        public bool RestoreSystem()
        {
            RestoreDbVersion = ReadBackupDbVersion();
            RestoreMigration = RestoreDbVersion != EDAApplicationInfo.LongVersion;
            UncompressZip unzip = new UncompressZip(RestorePath, this);
            unzip.DoUncompress();
            RestoreMessage = unzip.LastMessage;
            return unzip.Image == MessageBoxImage.Information;
        }

        /// <summary>
        /// The text of the backup's version.db (the version a restore's migration writes); a
        /// backup without it is of this version. An unreadable archive is left to the restore,
        /// which reports it.
        /// </summary>
        private string ReadBackupDbVersion()
        {
            try
            {
                using (ZipFile zip = new ZipFile(RestorePath))
                {
                    zip.Password = PasswordForRestore;
                    ZipEntry entry = zip.GetEntry("version.db");
                    if (entry != null)
                    {
                        using (StreamReader reader = new StreamReader(zip.GetInputStream(entry)))
                        {
                            return reader.ReadToEnd().Trim();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return EDAApplicationInfo.LongVersion;
        }

        private static bool IsEncrypted(string path)
        {
            try
            {
                using (ZipFile zip = new ZipFile(path))
                {
                    foreach (ZipEntry entry in zip)
                    {
                        if (entry.IsCrypted)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Whether the agent's service runs. Without Windows' service control (Mono on Linux, where
        /// the agent runs under mono-service) it counts as not running, so a backup or restore
        /// goes on without stopping it.
        /// </summary>
        internal static bool IsServiceRunning(ServiceController sc)
        {
            try
            {
                return sc.Status == ServiceControllerStatus.Running;
            }
            catch (NotImplementedException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the chosen full path, or null if the user cancels. An existing file path opens
        /// the dialog in that file's folder; a path that is neither a file nor a folder falls back
        /// to the user's Documents folder.
        /// </summary>
        public static string ShowSaveAsDialog(string initialPath, string fileName, string filter)
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.InitialDirectory = GetInitialDirectory(initialPath);
            saveDialog.CheckPathExists = true;
            saveDialog.FileName = fileName;
            saveDialog.Filter = filter;

            bool? result = saveDialog.ShowDialog();
            return (result == true) ? saveDialog.FileName : null;
        }

        /// <summary>
        /// Returns the chosen file, or null if the user cancels. The dialog opens where
        /// ShowSaveAsDialog would.
        /// </summary>
        public static string ShowOpenFromDialog(string initialPath, string filter)
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.InitialDirectory = GetInitialDirectory(initialPath);
            openDialog.CheckFileExists = true;
            openDialog.Filter = filter;

            bool? result = openDialog.ShowDialog();
            return (result == true) ? openDialog.FileName : null;
        }

        private static string GetInitialDirectory(string initialPath)
        {
            if (File.Exists(initialPath))
            {
                return Path.GetDirectoryName(initialPath);
            }
            if (!Directory.Exists(initialPath))
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            return initialPath;
        }
    }
}
