/*
 * Shows a modal confirmation that, for each of three items the caller marks as applied (ERS, FWU,
 * STC), needs the user to open its license or caution text before a tick counts as agreement. The
 * constructor builds the view model from the three apply flags and attaches the device list. Each
 * open-button handler sets an "opened" flag once its dialog closes. Each checkbox handler stores
 * agreement only if that flag is set, mirrors it into the view model, then calls UpdateButtons. OK
 * returns DialogResult true and Cancel returns false.
 */
using System.Collections.ObjectModel;

using System.Windows;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// ConfigLicenseConfirmWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class ConfigLicenseConfirmWindow : Window
    {
        /// <summary>
        /// Held as a typed reference to DataContext so handlers can read the apply flags and write
        /// the IsChecked properties.
        /// </summary>
        private ConfigLicenseConfirmViewModel m_viewModel;
        /// <summary>
        /// Agreement per item; true only after a tick that followed opening that item's text.
        /// </summary>
        private bool m_agreeERS;
        private bool m_agreeFWU;
        private bool m_agreeSTC;
        /// <summary>
        /// Set after the matching text window closes and never cleared, so later ticks are
        /// accepted.
        /// </summary>
        private bool m_openERS;
        private bool m_openFWU;
        private bool m_openSTC;

        public ConfigLicenseConfirmWindow(ObservableCollection<Data.ApplyDeviceInfo> deviceList, bool ersSet, bool fwuSet, bool stcSet)
        {
            InitializeComponent();
            // The three flags say which items need agreement; UpdateButtons ignores an item whose
            // flag is false.
            DataContext = new ConfigLicenseConfirmViewModel(ersSet, fwuSet, stcSet);
            this.m_viewModel = DataContext as ConfigLicenseConfirmViewModel;
            m_viewModel.SelectedTargetDeviceList = deviceList;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Clears all three view-model check states on load so agreement starts unset and OK
            // starts disabled unless nothing is applied.
            m_viewModel.IsCheckedERS = false;
            m_viewModel.IsCheckedFWU = false;
            m_viewModel.IsCheckedSTC = false;
            UpdateButtons();
        }

        private void LicenseERSCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // A tick counts only if the text was opened or agreement already stood. Example: open
            // false and agree false gives false, so the view model stores an unchecked state.
            m_agreeERS = m_openERS || m_agreeERS;
            m_viewModel.IsCheckedERS = m_agreeERS;
            UpdateButtons();
        }

        private void LicenseERSCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unticking always withdraws agreement, even after the text was read.
            m_agreeERS = false;
            m_viewModel.IsCheckedERS = m_agreeERS;
            UpdateButtons();
        }

        private void buttonLicenseERS_Click(object sender, RoutedEventArgs e)
        {
            ConfigDisplayLicense win = new ConfigDisplayLicense(
                Properties.Resources.MIVOLIX_REMOTE_SERVICES_LA_BUTTON,
                Properties.Resources.Index2918 +
                Properties.Resources.Index2919 +
                Properties.Resources.Index2920 +
                Properties.Resources.Index2921
            );
            win.Owner = this;
            win.ShowDialog();
            // Set after ShowDialog returns, i.e. once the license window has closed.
            m_openERS = true;
        }

        private void UpdateButtons()
        {
            bool buttonFlgErs = true;
            bool buttonFlgFwu = true;
            bool buttonFlgSTC = true;

            // An item blocks OK only when it is applied and not agreed.
            if (m_viewModel.ApplyFWU && !m_agreeFWU)
            {
                buttonFlgFwu = false;
            }

            if (m_viewModel.ApplyERS && !m_agreeERS)
            {
                buttonFlgErs = false;
            }
            if (m_viewModel.ApplySTC && !m_agreeSTC)
            {
                buttonFlgSTC = false;
            }

            // Example: ERS applied and agreed, FWU not applied, STC applied but not agreed gives
            // flags true, true, false, so OK stays disabled.
            buttonOk.IsEnabled = (buttonFlgErs && buttonFlgFwu && buttonFlgSTC);
        }

        private void buttonLicenseFWU_Click(object sender, RoutedEventArgs e)
        {
            ConfigDisplayLicense win = new ConfigDisplayLicense(
                Properties.Resources.MIVOLIX_REMOTE_SERVICES_LA_BUTTON,
                Properties.Resources.Index2918 +
                Properties.Resources.Index2919 +
                Properties.Resources.Index2920 +
                Properties.Resources.Index2921
            );
            win.Owner = this;
            win.ShowDialog();
            m_openFWU = true;
        }

        private void LicenseFWUCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Same rule as ERS: ticking before opening the FWU text stores false.
            m_agreeFWU = m_openFWU || m_agreeFWU;
            m_viewModel.IsCheckedFWU = m_agreeFWU;
            UpdateButtons();
        }

        private void LicenseFWUUheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            m_agreeFWU = false;
            m_viewModel.IsCheckedFWU = m_agreeFWU;
            UpdateButtons();
        }
        private void CautionSTCCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Same rule for the STC caution: it must be opened first.
            m_agreeSTC = m_openSTC || m_agreeSTC;
            m_viewModel.IsCheckedSTC = m_agreeSTC;
            UpdateButtons();
        }

        private void CautionSTCCheckBox_Unchecked(object sender, RoutedEventArgs e)
        {
            m_agreeSTC = false;
            m_viewModel.IsCheckedSTC = m_agreeSTC;
            UpdateButtons();
        }
        private void buttonCautionSTC_Click(object sender, RoutedEventArgs e)
        {
            // Builds the caution body as six dash-prefixed lines, each ending in CRLF.
            string meg = "- " + Properties.Resources.Index2710 + "\r\n" +
                         "- " + Properties.Resources.Index2711 + "\r\n" +
                         "- " + Properties.Resources.Index2712 + "\r\n" +
                         "- " + Properties.Resources.Index2713 + "\r\n" +
                         "- " + Properties.Resources.Index2714 + "\r\n" +
                         "- " + Properties.Resources.Index2715 + "\r\n";
            ConfigDisplayCaution win = new ConfigDisplayCaution(
                Properties.Resources.Index2709,
                meg
                );
            win.Owner = this;
            win.ShowDialog();
            // Like the license buttons, marks the caution as viewed only after its dialog closes.
            m_openSTC = true;
        }

        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
