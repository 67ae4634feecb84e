using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Mivolix.EDAdmin.ComLib.IF;
using ElnoVan.Common;
using ElnoVan.View;
using ElnoVan.View.Option;
using ElnoVan.ViewModel.Option;
using ElnoVan.ViewModel.SubViewModel;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// The options dialog. Each page edits the OptionSettings singleton in place and marks it
    /// changed; OK writes the singleton back to the agent as a whole, Cancel reloads it from the
    /// agent. The menu entries and PageVmList follow the order of OptionPageIndex.
    /// </summary>
    public class OptionViewModel : ViewModelBase
    {
        /// <summary>
        /// Position of each entry in the menu and in PageVmList.
        /// </summary>
        public enum OptionPageIndex
        {
            // The entry the menu starts on; the window moves on to the first page once loaded.
            NONE = 0,
            STARTUP,
            DATA_COLLECTION,
            DETAIL,
            CUSTOMIZE_RIBBON,
            EXTERNAL_SITE_ACCESS,
            REGULAR_DISCOVERY,
            // Heading of the three search-condition pages that follow; it has no page of its own.
            SEARCH_CONDITION,
            SEARCH_IP_ADDRESS,
            SEARCH_IP_ADDRESS_RANGE,
            SEARCH_NW_ADDRESS,
            SNMP_SETTINGS,
            ALERT,
            CONFIG,
            PASSWORD_MANAGER,
            SYSTEM_ADMINISTRATION,
            LOCAL_SERVER_AUTHENTICATION,
            // OptionView casts entry 17 to OptionSystemPageViewModel.
            SYSTEM,
        }

        private int _SelectedIndex;
        private bool m_IsLoaded;
        private ICommand _OkCommand;
        private ICommand _CancelCommand;

        // No field holds a WPF type, so that the class loads where WPF is absent: the tests run
        // the save of the OK command under Mono.
        private static object m_View;

        /// <summary>
        /// The option window while it is shown; the pages use it as the owner of their messages.
        /// </summary>
        public static Window View { get { return m_View as Window; } }

        public MainViewModel MainViewModel { get; private set; }

        public List<OptionViewModelBase> PageVmList { get; private set; }

        /// <summary>
        /// The entry shown before the last change of SelectedIndex; -1 until the first change.
        /// </summary>
        public int PrevIndex { get; private set; }

        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            set
            {
                if (_SelectedIndex == value)
                {
                    return;
                }
                PrevIndex = _SelectedIndex;
                _SelectedIndex = value;
                RaisePropertyChanged("SelectedIndex");
                RaisePropertyChanged("CurrentPage");
            }
        }

        /// <summary>
        /// The page of the selected entry, made anew each time; what it shows is kept by its view
        /// model.
        /// </summary>
        public Page CurrentPage
        {
            get
            {
                Page page = CreatePage((OptionPageIndex)SelectedIndex);
                if (page != null)
                {
                    page.DataContext = PageVmList[SelectedIndex];
                }
                return page;
            }
        }

        /// <summary>
        /// Set when OK or Cancel closes the window, so that the window's closing does not run the
        /// cancel again.
        /// </summary>
        public bool IsClosingByCommand { get; private set; }

        public Func<bool> ShowDialogBox { get; set; }

        public Action<bool> CloseDialogBox { get; set; }

        /// <summary>
        /// The settings are read from the agent first, so every page starts from the stored values.
        /// </summary>
        public OptionViewModel(MainViewModel mainViewModel, OptionPageIndex page = OptionPageIndex.NONE)
        {
            MainViewModel = mainViewModel;
            int result;
            EDAComClient client = EDAComClient.GetInstance();
            m_IsLoaded = client.GetOptionSettings(out result) == ResultCode.RESULT_CODE_NORMAL;
            client.GetDevicePasswordList(out result);

            OptionSettings settings = OptionSettings.GetInstance();
            PageVmList = new List<OptionViewModelBase>
            {
                new OptionViewModelBase(),
                new OptionStartupPageViewModel(settings.DeviceMenu),
                new OptionDataCollectionPageViewModel(settings.DeviceDataCollection, settings.Timer),
                new OptionDetailPageViewModel(settings.DeviceMenu, settings.Forms),
                new OptionCustomizeRibbonPageViewModel(settings.DeviceMenu),
                new OptionExternalSiteAccessPageViewModel(settings.SiteAccess),
                new OptionRegularDiscoveryPageViewModel(settings.RegularDiscovery),
                new OptionViewModelBase(),
                new OptionSearchConditionIpAddressPageViewModel(settings.DiscoverSetting),
                new OptionSearchConditionIpAddressRangePageViewModel(settings.DiscoverSetting),
                new OptionSearchConditionNwAddressPageViewModel(settings.DiscoverSetting),
                new OptionSNMPSettingsPageViewModel(settings),
                new OptionAlertPageViewModel(settings.Alert),
                new OptionConfigPageViewModel(settings.Config),
                new OptionPasswordManagerViewModel(settings.PassManager, settings.PasswordManager),
                new OptionSystemAdministrationSettingPageViewModel(settings),
                new OptionLocalServerAuthenticationSettingsPageViewModel(settings),
                new OptionSystemPageViewModel(),
            };
            foreach (OptionViewModelBase pageVm in PageVmList)
            {
                pageVm.MainViewModel = mainViewModel;
            }

            // Only what the user changes from here on marks the settings to be written on OK.
            settings.IsSettingChanged = false;
            PrevIndex = -1;
            _SelectedIndex = (int)page;
        }

        /// <summary>
        /// Shows the window modally; true when it was closed with OK. Without the settings from
        /// the agent the window is not shown, so that OK cannot write others over them.
        /// </summary>
        public bool ShowDialog()
        {
            if (!m_IsLoaded)
            {
                MessageBox.Show(MainViewModel.View, Properties.Resources.Index613, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
            OptionView view = new OptionView();
            view.DataContext = this;
            view.Owner = MainViewModel.View;
            m_View = view;
            try
            {
                return ShowDialogBox();
            }
            finally
            {
                m_View = null;
            }
        }

        public ICommand OkCommand
        {
            get
            {
                if (_OkCommand == null)
                {
                    _OkCommand = new RelayCommand(parameter => ExecuteOkCommand());
                }
                return _OkCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (_CancelCommand == null)
                {
                    _CancelCommand = new RelayCommand(parameter =>
                    {
                        if (ExecuteCancelCommand())
                        {
                            IsClosingByCommand = true;
                            CloseDialogBox(false);
                        }
                    });
                }
                return _CancelCommand;
            }
        }

        /// <summary>
        /// The page on show is checked first; the others were checked when they were left.
        /// </summary>
        private void ExecuteOkCommand()
        {
            if (!PageVmList[SelectedIndex].CanTransit())
            {
                return;
            }
            if (!SaveOptionSettings())
            {
                MessageBox.Show(View, Properties.Resources.Index613, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            IsClosingByCommand = true;
            CloseDialogBox(true);
        }

        /// <summary>
        /// Drops the pages' edits by reading the settings from the agent again. Returns whether
        /// the window may close.
        /// </summary>
        public bool ExecuteCancelCommand()
        {
            int result;
            EDAComClient.GetInstance().GetOptionSettings(out result);
            OptionSettings.GetInstance().IsSettingChanged = false;
            return true;
        }

        /// <summary>
        /// Writes the settings to the agent when a page changed them. False when the agent does
        /// not take them; they stay marked as changed then.
        /// </summary>
        public static bool SaveOptionSettings()
        {
            OptionSettings settings = OptionSettings.GetInstance();
            if (!settings.IsSettingChanged)
            {
                return true;
            }
            int result;
            if (EDAComClient.GetInstance().SetOptionSettings(out result) != ResultCode.RESULT_CODE_NORMAL ||
                result >= EDAComClient.IFProcessingResultCode.RESULT_CODE_NO_OR_BROKEN_DB_FILE)
            {
                return false;
            }
            settings.IsSettingChanged = false;
            return true;
        }

        private Page CreatePage(OptionPageIndex index)
        {
            switch (index)
            {
                case OptionPageIndex.STARTUP:
                    return new OptionStartupPage();
                case OptionPageIndex.DATA_COLLECTION:
                    return new OptionDataCollectionPage();
                case OptionPageIndex.DETAIL:
                    return new OptionDetailPage();
                case OptionPageIndex.CUSTOMIZE_RIBBON:
                    return new OptionCustomizeRibbonPage();
                case OptionPageIndex.EXTERNAL_SITE_ACCESS:
                    return new OptionExternalSiteAccessPage();
                case OptionPageIndex.REGULAR_DISCOVERY:
                    return new OptionRegularDiscoveryPage();
                case OptionPageIndex.SEARCH_IP_ADDRESS:
                    return new OptionSearchConditionIpAddressPage();
                case OptionPageIndex.SEARCH_IP_ADDRESS_RANGE:
                    return new OptionSearchConditionIpAddressRangePage();
                case OptionPageIndex.SEARCH_NW_ADDRESS:
                    return new OptionSearchConditionNwAddressPage();
                case OptionPageIndex.SNMP_SETTINGS:
                    return new OptionSNMPSettingsPage();
                case OptionPageIndex.ALERT:
                    return new OptionAlertPage();
                case OptionPageIndex.CONFIG:
                    return new OptionConfigPage();
                case OptionPageIndex.PASSWORD_MANAGER:
                    return new OptionPasswordManagerPage();
                case OptionPageIndex.SYSTEM_ADMINISTRATION:
                    return new OptionSysteAdministrationSettingPage();
                case OptionPageIndex.LOCAL_SERVER_AUTHENTICATION:
                    return new OptionLocalServerAuthenticationSettingsPage();
                case OptionPageIndex.SYSTEM:
                    return new OptionSystemPage();
                default:
                    return null;
            }
        }
    }
}
