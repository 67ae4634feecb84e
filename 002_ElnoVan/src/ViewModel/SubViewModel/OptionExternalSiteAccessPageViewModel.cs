/*
 * Exposes four integer settings of an OuterSiteAccess object as bindable properties for an options
 * page, plus a command that restores their defaults. Each property keeps its own backing field and
 * writes any change through to the wrapped object. A change that really alters the wrapped object
 * also calls NotifyChanged on OptionSettings.GetInstance(). Every change then raises a
 * property-changed event for the view. The reset command assigns through the same setters, so it
 * follows the same write-back and notify path.
 */
using ElnoVan.Common;
using System.Windows.Input;

namespace ElnoVan.ViewModel.SubViewModel
{
    class OptionExternalSiteAccessPageViewModel : Option.OptionViewModelBase
    {
        /// <summary>
        /// Every setter below writes its new value to this object as well as to its own field.
        /// </summary>
        private OuterSiteAccess _SiteAccess;

        private int _AllowInternetAccess;
        /// <summary>
        /// Loading the values this way never calls NotifyChanged. The fields start at 0, so a
        /// stored 0 leaves the setter idle. A nonzero value already matches _SiteAccess, so only
        /// RaisePropertyChanged runs.
        /// </summary>
        public OptionExternalSiteAccessPageViewModel(OuterSiteAccess setting)
        {
            _SiteAccess = setting;
            EdaCheck = _SiteAccess.CheckForUpdateAtStartUp;
            FwCheck = _SiteAccess.CheckDeviceFirmwareLatest;
            EnableFwFunction = _SiteAccess.EnableUpdateButton;
            AllowInternetAccess = _SiteAccess.AllowInternetAccess;
        }

        public int AllowInternetAccess
        {
            set
            {
                if(_AllowInternetAccess != value)
                {
                    _AllowInternetAccess = value;
                    // This second comparison stops NotifyChanged when the wrapped object already
                    // holds the value, as it does during construction.
                    if(_SiteAccess.AllowInternetAccess != value)
                    {
                        _SiteAccess.AllowInternetAccess = value;
                        OptionSettings.GetInstance().NotifyChanged();
                    }
                    RaisePropertyChanged("AllowInternetAccess");
                }
            }
            get
            {
                return _AllowInternetAccess;
            }
        }

        private int _EdaCheck;
        public int EdaCheck
        {
            set
            {
                if (_EdaCheck != value)
                {
                    _EdaCheck = value;
                    if (_SiteAccess.CheckForUpdateAtStartUp != value)
                    {
                        _SiteAccess.CheckForUpdateAtStartUp = value;
                        OptionSettings.GetInstance().NotifyChanged();
                    }
                    RaisePropertyChanged("EdaCheck");
                }
            }
            get
            {
                return _EdaCheck;
            }
        }

        private int _FwCheck;
        public int FwCheck
        {
            set
            {
                if (_FwCheck != value)
                {
                    _FwCheck = value;
                    if (_SiteAccess.CheckDeviceFirmwareLatest != value)
                    {
                        _SiteAccess.CheckDeviceFirmwareLatest = value;
                        OptionSettings.GetInstance().NotifyChanged();
                    }
                    RaisePropertyChanged("FwCheck");
                }
            }
            get
            {
                return _FwCheck;
            }
        }

        private int _EnableFwFunction;
        public int EnableFwFunction
        {
            set
            {
                if (_EnableFwFunction != value)
                {
                    _EnableFwFunction = value;
                    if (_SiteAccess.EnableUpdateButton != value)
                    {
                        _SiteAccess.EnableUpdateButton = value;
                        OptionSettings.GetInstance().NotifyChanged();
                    }
                    RaisePropertyChanged("EnableFwFunction");
                }
            }
            get
            {
                return _EnableFwFunction;
            }
        }

        private ICommand _FactoryReset;
        public ICommand FactoryReset
        {
            get
            {
                // The command is built on the first read and cached, so every later read returns
                // the same instance.
                if (_FactoryReset == null)
                {
                    _FactoryReset = new RelayCommand(parameter =>
                    {
                        ExecuteFactoryReset();
                    });
                }
                return _FactoryReset;
            }
        }

        /// <summary>
        /// EdaCheck and FwCheck are set to 0, and EnableFwFunction and AllowInternetAccess to 1.
        /// Only values that differ get written back and notified. For example, if FwCheck is
        /// already 0, that step does nothing.
        /// </summary>
        private void ExecuteFactoryReset()
        {
            EdaCheck = 0;
            FwCheck = 0;
            EnableFwFunction = 1;
            AllowInternetAccess = 1;
        }
    }
}
