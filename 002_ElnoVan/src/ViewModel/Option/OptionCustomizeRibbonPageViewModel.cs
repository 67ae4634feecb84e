/*
 * Shows two ribbon customization options from a shared DetailSetting as ints and writes any change
 * back to it. The settings store is told of a change only when the stored value actually differs.
 * A reset command sets both options to 0.
 */
using System.Windows.Input;
using ElnoVan.Common;


namespace ElnoVan.ViewModel.Option
{
    internal class OptionCustomizeRibbonPageViewModel : OptionViewModelBase
    {
        public OptionCustomizeRibbonPageViewModel(DetailSetting detail)
        {
            // _DetailSetting must be assigned before the property setters run, because each setter
            // reads and writes it.
            _DetailSetting = detail;
            this.IsEnableBatchSetting = _DetailSetting.BatchSettings;
            this.IsEnableExtension = _DetailSetting.DeviceExtended;
        }

        private DetailSetting _DetailSetting;

        private int _IsEnableBatchSetting;
        public int IsEnableBatchSetting
        {
            get
            {
                return _IsEnableBatchSetting;
            }
            set
            {
                if (_IsEnableBatchSetting == value)
                {
                    return;
                }
                _IsEnableBatchSetting = value;

                // During construction the stored value already equals the new one, so loading the
                // page raises no change notice; only user edits and the reset do.
                if (_DetailSetting.BatchSettings != value)
                {
                    _DetailSetting.BatchSettings = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }

                // change state
                RaisePropertyChanged("IsEnableBatchSetting");
            }
        }

        private int _IsEnableExtension;
        public int IsEnableExtension
        {
            get
            {
                return _IsEnableExtension;
            }
            set
            {
                if (_IsEnableExtension == value)
                {
                    return;
                }
                _IsEnableExtension = value;

                if (_DetailSetting.DeviceExtended != value)
                {
                    _DetailSetting.DeviceExtended = value;
                    OptionSettings.GetInstance().NotifyChanged();
                }

                // change state
                RaisePropertyChanged("IsEnableExtension");
            }
        }
        private ICommand _FactoryReset;
        public ICommand FactoryReset
        {
            get
            {
                if (_FactoryReset == null)
                {
                    _FactoryReset = new RelayCommand(parameter => ExecuteFactoryReset());
                }
                return _FactoryReset;
            }
        }

        /// <summary>
        /// Each assignment goes through its setter, so NotifyChanged runs once for each option that
        /// was not already 0 and not at all if both were 0.
        /// </summary>
        private void ExecuteFactoryReset()
        {                      
            IsEnableBatchSetting = 0; // false
            IsEnableExtension    = 0;
        }
    }
}
