/*
 * Checks for an application update and installs it if the user agrees. Execute returns true as
 * soon as one status from ProcessUpdate reports success. It returns false when there is no network
 * or web access, when no update is available, when the user declines, or when no status succeeds,
 * in which case an error message is shown first. The proxy from the option settings is used both
 * for the connectivity test and by the updater.
 */
using System.Net;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using Mivolix.EDAdmin;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using ElnoVan.Common;
using ElnoVan.Common.Update;
using ElnoVan.Model;
using ElnoVan.Properties;
using ElnoVan.View;
using ElnoVan.ViewModel.BindData;
using ElnoVan.ViewModel.SubViewModel;

using MessageBox = System.Windows.MessageBox;

namespace ElnoVan.ViewModel
{
    internal class AppUpdateViewModel
    {
        // Updates configuration SectionName
        private const string m_UpdateSectionName = "MivolixDeviceAdmin2";

        /// <summary>
        /// Execute
        /// </summary>
        public bool Execute()
        {
            // The updater receives the folder of the running executable as its deploy directory.
            string deployDirectory = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);

            // #Mantis51155
            IWebProxy webProxy = OptionSettings.GetInstance().GetAppWebProxySetting();
            GenericUpdater updater = null;

            if (IsConnectedToInternet(webProxy) == false)
            {
                MessageBox.Show(Resources.Index1372
                           , BindDataManager.Instance.ApplicationTitle
                           , MessageBoxButton.OK
                           , MessageBoxImage.Error
                           , MessageBoxResult.OK
                           , MessageBoxOptions.DefaultDesktopOnly);
                return false;
            }

            updater = new GenericUpdater(
                                            EDAConstants.GetConfirmURLWithAccessQuery(), 
                                            m_UpdateSectionName, 
                                            deployDirectory, 
                                            webProxy
                                            );
            // Only a non-empty list leads to the confirmation prompt, and No is the prompt's
            // default result.
            var files = updater.GetAvailableUpdates(true);
            if (files.Count > 0)
            {
                if (MessageBoxResult.Yes == MessageBox.Show(Resources.Index1313
                        , BindDataManager.Instance.ApplicationTitle
                        , MessageBoxButton.YesNo
                        , MessageBoxImage.Information
                        , MessageBoxResult.No
                        , MessageBoxOptions.DefaultDesktopOnly))
                {
                    // The update site comes from the first listed file only, even when several
                    // updates are available.
                    updater.UpdateWebSite = files[0].CreateUpdateURLWithAccessQuery();
                    // The loop returns on the first successful status, so later statuses are not
                    // enumerated.
                    foreach (UpdateStatus status in updater.ProcessUpdate(files))
                    {
                        if (status.Success)
                        {
                            return true;
                        }
                    }

                    MessageBox.Show(Resources.Index1090
                               , BindDataManager.Instance.ApplicationTitle
                               , MessageBoxButton.OK
                               , MessageBoxImage.Error
                               , MessageBoxResult.OK
                               , MessageBoxOptions.DefaultDesktopOnly);
                }
            }

            return false;
        }

        private bool IsConnectedToInternet(IWebProxy proxy)
        {
            // The && short-circuits: the web access test is skipped when no network interface is
            // reported available.
            return (NetworkInterface.GetIsNetworkAvailable() && ConnectionHelper.TestWebAccess(10000, proxy));
        }
    }
}
