using System.Collections.Generic;

namespace ElnoVan.ViewModel.Option
{
    /// <summary>
    /// System administration page: display language, the USB agent's port and the proxy used for
    /// internet access. Setters write valid values straight into the settings objects.
    /// </summary>
    internal class OptionSystemAdministrationSettingPageViewModel : OptionViewModelBase
    {
        private const int PORT_MINIMUM = 1;
        private const int PORT_MAXIMUM = 65535;

        private CommonForms _Forms;
        private USBAgentSetting _UsbSetting;
        private OuterSiteAccess _SiteAccess;
        private string _USBPort;
        private string _ProxyPort;

        /// <summary>
        /// The port the USB agent had on entry; an emptied port box falls back to it.
        /// </summary>
        public int PreviousUSBPort;

        /// <summary>
        /// The proxy port on entry; an emptied port box falls back to it.
        /// </summary>
        public int OldProxyPort;

        public OptionSystemAdministrationSettingPageViewModel(OptionSettings settings)
        {
            _Forms = settings.Forms;
            _UsbSetting = settings.UsbSetting;
            _SiteAccess = settings.SiteAccess;

            LanguageList = new List<string>
            {
                CommonForms.LANGUAGE_AUTO, CommonForms.LANGUAGE_JAPANESE, CommonForms.LANGUAGE_ENGLISH,
                CommonForms.LANGUAGE_FRENCH, CommonForms.LANGUAGE_ITALIAN, CommonForms.LANGUAGE_GERMAN,
                CommonForms.LANGUAGE_SPANISH, CommonForms.LANGUAGE_TRADITIONAL_CHINESE, CommonForms.LANGUAGE_RUSSIAN,
                CommonForms.LANGUAGE_PORTUGUESE_BRAZIL, CommonForms.LANGUAGE_SIMPLIFIED_CHINESE,
                CommonForms.LANGUAGE_PORTUGUESE_PORTUGAL, CommonForms.LANGUAGE_DUTCH, CommonForms.LANGUAGE_KOREAN,
                CommonForms.LANGUAGE_POLISH,
            };
            PreviousUSBPort = _UsbSetting.UsbAgentPort;
            _USBPort = PreviousUSBPort.ToString();
            OldProxyPort = _SiteAccess.ProxySettingPortNumber;
            _ProxyPort = OldProxyPort.ToString();
        }

        public List<string> LanguageList { get; private set; }

        /// <summary>
        /// An unset language shows as "auto".
        /// </summary>
        public string Language
        {
            get { return string.IsNullOrEmpty(_Forms.Language) ? CommonForms.LANGUAGE_AUTO : _Forms.Language; }
            set
            {
                if (Language == value)
                    return;

                _Forms.Language = value;
                OptionSettings.GetInstance().NotifyChanged();
                RaisePropertyChanged("Language");
            }
        }

        /// <summary>
        /// The box holds text so that partial input can be shown; only a port from 1 to 65535 is
        /// stored.
        /// </summary>
        public string USBPort
        {
            get { return _USBPort; }
            set
            {
                if (_USBPort == value)
                    return;

                _USBPort = value;
                int port;
                if (int.TryParse(value, out port) && PORT_MINIMUM <= port && port <= PORT_MAXIMUM && _UsbSetting.UsbAgentPort != port)
                {
                    _UsbSetting.UsbAgentPort = port;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("USBPort");
            }
        }

        /// <summary>
        /// OuterSiteAccess.ProxySettingType as int: system proxy, no proxy, or the proxy below.
        /// </summary>
        public int UseProxySettingType
        {
            get { return _SiteAccess.UseProxySettingType; }
            set
            {
                if (_SiteAccess.UseProxySettingType == value)
                    return;

                _SiteAccess.UseProxySettingType = value;
                OptionSettings.GetInstance().NotifyChanged();
                RaisePropertyChanged("UseProxySettingType");
                RaisePropertyChanged("IsEnableProxyServer");
            }
        }

        /// <summary>
        /// The proxy fields are used only with the manual proxy.
        /// </summary>
        public bool IsEnableProxyServer
        {
            get { return UseProxySettingType == (int)OuterSiteAccess.ProxySettingType.ManualProxy; }
        }

        public string ProxyServerAddress
        {
            get { return _SiteAccess.ProxySettingHostName; }
            set
            {
                if (_SiteAccess.ProxySettingHostName == value)
                    return;

                _SiteAccess.ProxySettingHostName = value;
                OptionSettings.GetInstance().NotifyChanged();
                RaisePropertyChanged("ProxyServerAddress");
            }
        }

        /// <summary>
        /// As USBPort: only a port from 1 to 65535 is stored.
        /// </summary>
        public string ProxyPort
        {
            get { return _ProxyPort; }
            set
            {
                if (_ProxyPort == value)
                    return;

                _ProxyPort = value;
                int port;
                if (int.TryParse(value, out port) && PORT_MINIMUM <= port && port <= PORT_MAXIMUM && _SiteAccess.ProxySettingPortNumber != port)
                {
                    _SiteAccess.ProxySettingPortNumber = port;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("ProxyPort");
            }
        }

        public string ProxyAccount
        {
            get { return _SiteAccess.ProxySettingLoginID; }
            set
            {
                if (_SiteAccess.ProxySettingLoginID == value)
                    return;

                _SiteAccess.ProxySettingLoginID = value;
                OptionSettings.GetInstance().NotifyChanged();
                RaisePropertyChanged("ProxyAccount");
            }
        }

        public string ProxyPassword
        {
            get { return _SiteAccess.ProxySettingPassword; }
            set
            {
                if (_SiteAccess.ProxySettingPassword == value)
                    return;

                _SiteAccess.ProxySettingPassword = value;
                OptionSettings.GetInstance().NotifyChanged();
                RaisePropertyChanged("ProxyPassword");
            }
        }

        /// <summary>
        /// Both port boxes must hold a port from 1 to 65535; the proxy port only with the manual
        /// proxy.
        /// </summary>
        public override bool CanTransit()
        {
            return IsValidPort(USBPort) && (!IsEnableProxyServer || IsValidPort(ProxyPort));
        }

        private static bool IsValidPort(string text)
        {
            int port;
            return int.TryParse(text, out port) && PORT_MINIMUM <= port && port <= PORT_MAXIMUM;
        }
    }
}
