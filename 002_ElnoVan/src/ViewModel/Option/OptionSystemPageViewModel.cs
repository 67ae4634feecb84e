using System;
using System.IO;
using Microsoft.Win32;

namespace ElnoVan.ViewModel.Option
{
    /// <summary>
    /// System page of the options (entry 17 of OptionViewModel.PageVmList), and the file dialogs
    /// the option pages share.
    /// </summary>
    public class OptionSystemPageViewModel : OptionViewModelBase
    {
        /// <summary>
        /// True while a restore runs; the option window cannot be closed then.
        /// </summary>
        public bool IsSystemRestoring { get; set; }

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
