/*
 * Presents the UseInitializeTemplate number of a ConfigSetting as a bool for binding, writing it
 * back as 1 or 0. OptionSettings is notified, and PropertyChanged raised, only when a new value
 * actually differs. The factory reset command goes through the same setter by setting the flag to
 * true.
 */
using ElnoVan.Common;
using System.Windows.Input;

namespace ElnoVan.ViewModel.Option
{
    /// <summary>
    /// [ViewModel]コンフィグ画面ViewModelクラス
    /// </summary>
    class OptionConfigPageViewModel : OptionViewModelBase
    {
        /// <summary>
        /// 設定情報一時保管用
        /// </summary>
        private ConfigSetting _ConfigSetting = null;
        private ICommand _FactoryReset = null;
        private bool _IsEnableConfigPreset = true;

        public OptionConfigPageViewModel(ConfigSetting config)
        {
            _ConfigSetting = config;
            // Any positive stored value reads as true; for example, 2 shows as enabled, but
            // enabling later writes 1.
            _IsEnableConfigPreset = config.UseInitializeTemplate > 0;
        }

        public bool IsEnableConfigPreset
        {
            get
            {
                return _IsEnableConfigPreset;
            }
            set
            {
                if (_IsEnableConfigPreset == value)
                {
                    return;
                }

                _IsEnableConfigPreset = value;

                int valueInt = value == true ? 1 : 0;

                // Writing and calling NotifyChanged happen only when the stored number differs
                // from 1 or 0. This avoids reporting a change when the stored value already
                // matches.
                if (_ConfigSetting.UseInitializeTemplate != valueInt)
                {
                    _ConfigSetting.UseInitializeTemplate = valueInt;
                    OptionSettings.GetInstance().NotifyChanged();
                }
                RaisePropertyChanged("IsEnableConfigPreset");
            }
        }

        /// <summary>
        /// 初期設定へ戻すコマンド
        /// </summary>
        public ICommand FactoryReset
        {
            get
            {
                if (_FactoryReset == null)
                {
                    _FactoryReset = new RelayCommand(parameter => this.ExecuteFactoryReset());
                }
                return _FactoryReset;
            }
        }
        /// <summary>
        /// 初期設定へ戻すボタンコマンドの実装
        /// </summary>
        private void ExecuteFactoryReset()
        {
            // 初期値に戻す
            IsEnableConfigPreset = true;
        }
    }
}
