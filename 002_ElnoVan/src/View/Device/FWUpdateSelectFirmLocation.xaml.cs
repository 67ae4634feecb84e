/*
 * Lets the user choose a schedule's firmware source: Internet, or a local firmware file. The
 * choice and path live in CreateFWUpScheduleViewModel.Data, which the other wizard pages share, so
 * Page_Loaded reads them back each time the page loads. Browsing for a file clears the stored
 * paths, then checks and packages the file through FWScheduleCheckFirmwareViewModel. The path is
 * stored only when every step succeeds. UpdateNextButton runs after each change, so Next stays
 * disabled for a local source until a checked file is set.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using ElnoVan.ViewModel;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;

namespace ElnoVan.View
{
    /// <summary>
    /// Schedule wizard page: firmware from the maker's site, or a firmware file (RCX, or a TM file
    /// .efx/.mot) that is checked and prepared for the agent as soon as it is picked.
    /// </summary>
    public partial class FWUpdateSelectFirmLocation : Page
    {
        public FWUpdateSelectFirmLocation()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            textBoxFilePath.Text = CreateFWUpScheduleViewModel.Data.CustomFWInfo.UserLocalPath;
            if (CreateFWUpScheduleViewModel.Data.FWType == FirmwareTypeFlag.Local)
            {
                radioLocal.IsChecked = true;
            }
            else
            {
                radioInternet.IsChecked = true;
            }
            UpdateNextButton();
        }

        private void radioInternet_Checked(object sender, RoutedEventArgs e)
        {
            CreateFWUpScheduleViewModel.Data.FWType = FirmwareTypeFlag.Internet;
            UpdateNextButton();
        }

        private void radioLocal_Checked(object sender, RoutedEventArgs e)
        {
            CreateFWUpScheduleViewModel.Data.FWType = FirmwareTypeFlag.Local;
            UpdateNextButton();
        }

        private void buttonBrowse_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new Microsoft.Win32.OpenFileDialog() { Filter = "Firmware (*.rcx;*.efx;*.mot)|*.rcx;*.efx;*.mot" };
            if (dlg.ShowDialog() != true)
            {
                return;
            }
            // Picking a file switches the source to Local; radioLocal_Checked records FWType if
            // the radio was not already checked.
            radioLocal.IsChecked = true;

            var info = CreateFWUpScheduleViewModel.Data.CustomFWInfo;
            // Both paths are cleared first, so a failed check leaves no earlier file selected and
            // Next stays disabled for Local.
            info.UserLocalPath = null;
            info.RcxHeaderPath = null;
            string ext = Path.GetExtension(dlg.FileName);
            // Only .efx and .mot map to their own types; every other extension takes the RCX path.
            info.FileExt = ext == ".efx" ? FWFileExtention.EFX : ext == ".mot" ? FWFileExtention.MOT : FWFileExtention.RCX;

            bool result;
            FWScheduleCheckFirmwareViewModel check = new FWScheduleCheckFirmwareViewModel(dlg.FileName);
            if (info.FileExt == FWFileExtention.RCX)
            {
                // The check runs as a task, and each later step is given that task. The && chain
                // stops at the first step that returns false.
                Task<bool> checkResult = Task.Factory.StartNew(() => check.CheckFirmware());
                result = check.MakeLAZipPackage(checkResult) && check.EncryptFWFile(checkResult) && check.PrepareRcxHeader(checkResult);
            }
            else
            {
                Task<bool> checkResult = Task.Factory.StartNew(() => check.CheckCSFWandPrepareHeader());
                result = check.MakeCSLAZipPackage(checkResult) && check.EncryptCSFWFile(checkResult);
            }

            if (result)
            {
                info.UserLocalPath = dlg.FileName;
            }
            else
            {
                MessageBox.Show(Properties.Resources.Index2180, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
            }
            textBoxFilePath.Text = info.UserLocalPath;
            UpdateNextButton();
        }

        /// <summary>
        /// A firmware file must be picked (and have passed its check) before going on.
        /// </summary>
        private void UpdateNextButton()
        {
            CreateFWUpdateSchedule.ParentViewModel.IsNextButtonEnabled(CreateFWUpScheduleViewModel.Data.FWType != FirmwareTypeFlag.Local
                || !string.IsNullOrEmpty(CreateFWUpScheduleViewModel.Data.CustomFWInfo.UserLocalPath));
        }
    }
}
