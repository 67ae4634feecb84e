/*
 * Presents the SNMP option page as bindable properties backed by shared settings objects taken
 * from the OptionSettings passed to the constructor. Each setter stores the new value, writes it
 * into the matching settings object as an int flag, string array or group array, and calls
 * NotifyChanged on the OptionSettings singleton only when the stored value actually differs.
 * CanTransit validates the page and records a numeric ErrorType on failure. The SNMPv3 command
 * asks for the master password when one is in use, then opens the SNMPv3 manager dialog and takes
 * its result as the new connection list.
 */
using System.Collections.Generic;
using System.Linq;

using System.Text.RegularExpressions;
// Settings.OptionSettings below is the root OptionSettings.
using Settings = ElnoVan;


namespace ElnoVan.ViewModel.SubViewModel
{
    /// <summary>
    /// SNMPの設定ページのView用データにアクセスするためのクラス
    /// </summary>
    public class OptionSNMPSettingsPageViewModel : ViewModel.Option.OptionViewModelBase
    {
        /// <summary>
        /// References into the caller's settings data, not copies; the property setters write
        /// straight into these objects.
        /// </summary>
        SNMPv1Settings _SNMPv1Settings;
        SNMPv3Settings _SNMPv3Settings;
        DiscoverConditionSetting _DiscoverConditionSetting;
        PWManagement _PWManagement;

        ///***** private members *****
        bool _UseSNMPv1;
        bool _IsUserCommunityNameFocused;
        bool _UseUserCommunityName;
        string _UserCommunityName;
        bool _UseSNMPv3;
        /// <summary>
        /// An int flag rather than a bool: 1 enables the SNMPv3 settings button and 0 disables it,
        /// kept in step by the UseSNMPv3 setter.
        /// </summary>
        int _IsEnableSNMPv3SettingsButton;
        CommonSettingsGroup[] _SNMPCommonSettings;

        System.Windows.Input.ICommand _StartSNMPv3Settings;
        ///***** private members *****

        int _ErrorType;


        /// <summary>
        /// Assigns through the public setters so PropertyChanged fires. Because each stored value
        /// already matches, NotifyChanged is not called: a stored UseSNMPv1 of 1 makes _ValueInt 1,
        /// which equals the stored value, so nothing is written back.
        /// </summary>
        public OptionSNMPSettingsPageViewModel(OptionSettings OptionSettingData)
        {
            _DiscoverConditionSetting = OptionSettingData.DiscoverSetting;
            _SNMPv1Settings = OptionSettingData.SNMPv1Settings;
            _SNMPv3Settings = OptionSettingData.SNMPv3Settings;
            _PWManagement = OptionSettingData.PassManager;

            // Any nonzero stored value counts as enabled.
            UseSNMPv1 = _SNMPv1Settings.UseSNMPv1 != 0;
            UseUserCommunityName = _DiscoverConditionSetting.UseUserCommunityName != 0;
            UserCommunityName = _DiscoverConditionSetting.GetAvailableSNMPCommunityName();
            UseSNMPv3 = _SNMPv3Settings.UseSNMPv3 != 0;
            SNMPCommonSettings = _SNMPv3Settings.SNMPv3CommonSettings;
        }


        /// <summary>
        /// Group設定
        /// SNMPv1を使用するか
        /// </summary>
        public bool UseSNMPv1
        {
            get { return _UseSNMPv1; }
            set
            {
                // The early return skips redundant writes, notifications and PropertyChanged
                // events.
                if (_UseSNMPv1 == value) return;
                _UseSNMPv1 = value;

                // The settings objects keep these switches as ints, so true becomes 1 and false
                // becomes 0.
                int _ValueInt = value ? 1 : 0;
                if (_SNMPv1Settings.UseSNMPv1 != _ValueInt)
                {
                    _SNMPv1Settings.UseSNMPv1 = _ValueInt;

                    Settings.OptionSettings.GetInstance().NotifyChanged();
                }

                RaisePropertyChanged("UseSNMPv1");
            }
        }

        /// <summary>
        /// User Community Nameにメッセージを表示するフラグ
        /// </summary>
        public bool IsUserCommunityNameFocused
        {
            get { return _IsUserCommunityNameFocused; }
            set
            {
                if (_IsUserCommunityNameFocused == value) return;
                _IsUserCommunityNameFocused = value;
                RaisePropertyChanged("IsUserCommunityNameFocused");
            }
        }

        /// <summary>
        /// Group設定
        /// User Community Nameを使用するか
        /// </summary>
        public bool UseUserCommunityName
        {
            get { return _UseUserCommunityName; }
            set
            {
                if (_UseUserCommunityName == value) return;
                _UseUserCommunityName = value;

                int _ValueInt = value ? 1 : 0;
                if (_DiscoverConditionSetting.UseUserCommunityName != _ValueInt)
                {
                    _DiscoverConditionSetting.UseUserCommunityName = _ValueInt;

                    Settings.OptionSettings.GetInstance().NotifyChanged();
                }

                RaisePropertyChanged("UseUserCommunityName");
            }
        }

        /// <summary>
        /// Group設定
        /// User Community Name 使用する
        /// </summary>
        public string UserCommunityName
        {
            get { return _UserCommunityName; }
            set
            {
                if (_UserCommunityName == value) return;
                _UserCommunityName = value;
                // Compares against the name the discovery setting currently reports. When the two
                // differ, the whole SNMPCommunityNames array is replaced by a one-element array
                // holding the new name, so any other names are dropped.
                if (_DiscoverConditionSetting.GetAvailableSNMPCommunityName() != _UserCommunityName)
                {
                    _DiscoverConditionSetting.SNMPCommunityNames = (new List<string>() { _UserCommunityName }).ToArray();

                    Settings.OptionSettings.GetInstance().NotifyChanged();
                }

                RaisePropertyChanged("UserCommunityName");
            }
        }

        /// <summary>
        /// Group設定
        /// SNMPv3を使用するか
        /// </summary>
        public bool UseSNMPv3
        {
            get { return _UseSNMPv3; }
            set
            {
                if (_UseSNMPv3 == value) return;
                _UseSNMPv3 = value;

                int _ValueInt = value ? 1 : 0;
                if (_SNMPv3Settings.UseSNMPv3 != _ValueInt)
                {
                    _SNMPv3Settings.UseSNMPv3 = _ValueInt;

                    Settings.OptionSettings.GetInstance().NotifyChanged();
                }

                // Changing UseSNMPv3 also enables or disables the settings button, so the two stay
                // consistent.
                IsEnableSNMPv3SettingsButton = _UseSNMPv3 ? 1 : 0;
                RaisePropertyChanged("UseSNMPv3");
            }
        }
        /// <summary>
        /// Group設定
        /// SNMPv3の設定ボタンを有効にするか
        /// </summary>
        public int IsEnableSNMPv3SettingsButton
        {
            get { return _IsEnableSNMPv3SettingsButton; }
            set
            {
                if (_IsEnableSNMPv3SettingsButton == value) return;
                _IsEnableSNMPv3SettingsButton = value;
                RaisePropertyChanged("IsEnableSNMPv3SettingsButton");
            }
        }

        /// <summary>
        /// Group設定
        /// SNMPv3の接続情報
        /// </summary>
        public CommonSettingsGroup[] SNMPCommonSettings
        {
            get { return _SNMPCommonSettings; }
            set
            {
                // Arrays are compared by reference, so changes made in place inside the same array
                // instance are not detected here.
                if (_SNMPCommonSettings == value) return;
                _SNMPCommonSettings = value;

                if (_SNMPv3Settings.SNMPv3CommonSettings != value)
                {
                    _SNMPv3Settings.SNMPv3CommonSettings = value;

                    // Unlike the other setters, this one raises no PropertyChanged.
                    Settings.OptionSettings.GetInstance().NotifyChanged();
                }
            }
        }

        /// <summary>
        /// SNMPv3の設定ダイアログを開くコマンド
        /// </summary>
        public System.Windows.Input.ICommand StartSNMPv3Settings
        {
            get
            {
                // Built once on first access; later reads return the same command instance.
                if (_StartSNMPv3Settings == null)
                {
                    _StartSNMPv3Settings = new Common.RelayCommand(
                        parameter => ExecuteStartSNMPv3CommonSettings()
                    );
                }

                return _StartSNMPv3Settings;
            }
        }



        /// <summary>
        /// エラーの種類
        /// </summary>
        public int ErrorType
        {
            // The setter raises no PropertyChanged.
            get { return _ErrorType; }
            set
            {
                if (_ErrorType == value) return;
                _ErrorType = value;
            }
        }




        /// <summary>
        /// Returns false with ErrorType set on the first failed check: 1 when neither SNMP version
        /// is enabled, 2 for an empty user community name, 3 for a name with characters outside
        /// printable ASCII, and 4 when SNMPv3 has no connection entries.
        /// </summary>
        public override bool CanTransit()
        {
            bool ret = false;

            if (UseSNMPv1 == false && UseSNMPv3 == false)
            {
                ErrorType = 1;
            }
            else
            {
                if (UseSNMPv1)
                {
                    if (UseUserCommunityName)
                    {
                        // The name is checked only when both SNMPv1 and the user community name
                        // are enabled. IsUserCommunityNameFocused is set so the view can show its
                        // message.
                        if (string.IsNullOrEmpty(UserCommunityName))
                        {
                            ErrorType = 2;
                            IsUserCommunityNameFocused = true;
                            return ret;

                        }

                        // Allows only printable ASCII from space to tilde: "public" passes, while
                        // a name containing a tab or "é" fails.
                        Regex _AscPatrn = new Regex(@"^[\x20-\x7e]+$");
                        if (_AscPatrn.IsMatch(UserCommunityName) == false)
                        {
                            ErrorType = 3;
                            IsUserCommunityNameFocused = true;
                            return ret;
                        }
                    }
                }

                if (UseSNMPv3)
                {
                    // A null array and an empty array are both rejected.
                    if (SNMPCommonSettings == null || SNMPCommonSettings.Length < 1)
                    {
                        ErrorType = 4;
                        return ret;
                    }
                }

                ret = true;

            }

            return ret;
        }


        private void ExecuteStartSNMPv3CommonSettings()
        {

            bool ret = false;
            // Only a value of exactly 1 requires confirmation; any other value skips the password
            // dialog.
            if (_PWManagement.UseMasterPW == 1)
            {
                ret = new ViewModel.Option.OptionEnterMasterPasswordViewModel(ViewModel.Option.MasterPasswordEnterMode.Confirm, _PWManagement.MasterPW)
                {
                    MainViewModel = this.MainViewModel

                }.ShowDialog();
            }
            else
            {
                ret = true;
            }


            // If the password dialog returns false, the SNMPv3 settings stay unchanged.
            if (ret)
            {
                SubViewModel.OptionSNMPv3SettingManagerViewModel vm = new OptionSNMPv3SettingManagerViewModel();

                vm.MainViewModel = this.MainViewModel;
                // The dialog result goes through the SNMPCommonSettings setter, so a new array is
                // written into _SNMPv3Settings and triggers NotifyChanged. A null result is stored
                // as well, and CanTransit then fails with ErrorType 4 while SNMPv3 is enabled.
                SNMPCommonSettings = vm.ShowDialog(_SNMPv3Settings);
            }
        }

    }

}
