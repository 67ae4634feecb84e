/*
 * Code-behind for a database backup dialog where the user picks a .zip target path and may protect
 * it with a password typed twice. Each change to the path, the password check box or either
 * password box re-runs UpdateOkButton, which keeps OK disabled until the needed fields are filled.
 * OK then checks the password's characters and that both entries match before setting the dialog
 * result to true; Cancel sets it to false.
 */
using ElnoVan.Properties;
using ElnoVan.ViewModel;
using ElnoVan.ViewModel.Option;
using System.Text.RegularExpressions;
using System.Windows;

namespace ElnoVan.View
{
    /// <summary>
    /// OptionExportSystem.xaml の相互作用ロジック
    /// </summary>
    public partial class OptionExportSystemWindow : Window
    {
        private OptionExportSystemViewModel vm;

        /// <summary>
        /// Starting location handed to the save-as dialog.
        /// </summary>
        private string filePath = string.Empty;

        public OptionExportSystemWindow(MainViewModel mainVm, string path)
        {
            InitializeComponent();
            DataContext = new OptionExportSystemViewModel(this, mainVm);
            vm = DataContext as OptionExportSystemViewModel;
            filePath = path;

            // Checked/Unchecked fire only on later changes, so the boxes' enabled state is set
            // here to match the initial check state.
            if (BackupDBCheckPassword.IsChecked.GetValueOrDefault())
            {
                BackupDBPasswordBox.IsEnabled = true;
                BackupDBPasswordBox2.IsEnabled = true;
            }
            else
            {
                BackupDBPasswordBox.IsEnabled = false;
                BackupDBPasswordBox2.IsEnabled = false;
            }
            UpdateOkButton();
        }

        /// <summary>
        /// OK is enabled only if a path is present and, when the password option is checked, both
        /// password boxes are non-empty; e.g. a path with the option checked and the second box
        /// empty leaves OK disabled.
        /// </summary>
        void UpdateOkButton()
        {
            if (string.IsNullOrEmpty(BackupDBFilePath.Text))
            {
                BackupDBButtonOK.IsEnabled = false;
                return;
            }
            if (BackupDBCheckPassword.IsChecked.GetValueOrDefault())
            {
                if (string.IsNullOrEmpty(BackupDBPasswordBox.Password) ||
                    string.IsNullOrEmpty(BackupDBPasswordBox2.Password))
                {
                    BackupDBButtonOK.IsEnabled = false;
                    return;
                }
            }

            BackupDBButtonOK.IsEnabled = true;
            return;
        }

        private void BackupFileReferButton_Click(object sender, RoutedEventArgs e)
        {
            // Suggested file name is "DatabaseBackup" followed by the current short date string.
            string name = "DatabaseBackup" + DateTimeToStringConverter.GetShortDateStringOfNow();
            string p = vm.ShowSaveAsDialog(filePath, name, ElnoVan.Properties.Resources.Index599 + "|*.zip");
            // An empty result keeps the current path; assigning Text raises TextChanged, which
            // refreshes the OK button.
            if (!string.IsNullOrEmpty(p))
            {
                BackupDBFilePath.Text = p;
            }
        }

        private void BackupDBFilePath_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            this.UpdateOkButton();
        }

        private void BackupDBCheckPassword_Checked(object sender, RoutedEventArgs e)
        {
            BackupDBPasswordBox.IsEnabled = true;
            BackupDBPasswordBox2.IsEnabled = true;
            UpdateOkButton();
        }

        private void BackupDBCheckPassword_Unchecked(object sender, RoutedEventArgs e)
        {
            BackupDBPasswordBox.IsEnabled = false;
            BackupDBPasswordBox2.IsEnabled = false;
            UpdateOkButton();
        }



        private void BackupDBButtonOK_Click(object sender, RoutedEventArgs e)
        {
            if (BackupDBCheckPassword.IsChecked.GetValueOrDefault())
            {
                // Accepts only printable ASCII from space (0x20) to tilde (0x7E), at least one
                // character; a password containing "ä" is rejected.
                if (!Regex.IsMatch(BackupDBPasswordBox.Password, @"^[\x20-\x7e]+$"))
                {
                    MessageBox.Show(ElnoVan.Properties.Resources.GENERAL_ERROR_INVALID_STRING, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // Runs only after the character check passes, so the mismatch message appears for
                // otherwise valid input.
                if (BackupDBPasswordBox.Password != BackupDBPasswordBox2.Password)
                {
                    MessageBox.Show(ElnoVan.Properties.Resources.Index614, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
            }
            DialogResult = true;
            this.Close();
        }

        private void BackupDBButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            this.Close();
        }

        /// <summary>
        /// PasswordBox.Password has no change binding here, so both boxes' events re-check the OK
        /// button.
        /// </summary>
        private void BackupDBPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            this.UpdateOkButton();
        }

        private void BackupDBPasswordBox2_PasswordChanged(object sender, RoutedEventArgs e)
        {
            this.UpdateOkButton();
        }
    }
}
