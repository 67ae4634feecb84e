/*
 * Holds the state for a license confirmation view covering three items, ERS, FWU and STC. The
 * constructor fixes which items apply. Each Visible property turns its Apply flag into Visible or
 * Collapsed, while the IsChecked properties carry the user's ticks and raise change notifications.
 * The target device list starts empty and can be replaced.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.View;
using ElnoVan.ViewModel;
using Microsoft.Identity.Client;
using System.Collections.ObjectModel;
using System.Net.Http;
using System.Security.Policy;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.DataGrid;

namespace ElnoVan.ViewModel
{
    public class ConfigLicenseConfirmViewModel : ViewModelBase
    {
        private bool m_isCheckedERS;
        private bool m_isCheckedFWU;
        private bool m_isCheckedSTC;

        private ObservableCollection<ApplyDeviceInfo> m_targetDeviceList = new ObservableCollection<ApplyDeviceInfo>();

        /// <summary>
        /// Set by the constructor. None of the three Apply properties raises PropertyChanged, so a
        /// later change refreshes no bindings on them or on the Visible properties.
        /// </summary>
        public bool ApplyERS
        {
            get;
            set;
        }

        public bool ApplyFWU
        {
            get;
            set;
        }

        public bool ApplySTC
        {
            get;
            set;
        }

        /// <summary>
        /// Collapsed when ApplyERS is false, which hides the item; VisibleFWU and VisibleSTC follow
        /// the same rule for their own flags.
        /// </summary>
        public Visibility VisibleERS
        {
            get
            {
                if (!this.ApplyERS)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public Visibility VisibleFWU
        {
            get
            {
                if (!this.ApplyFWU)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        public Visibility VisibleSTC
        {
            get
            {
                if (!this.ApplySTC)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// Starts false. The setter raises the notification even when the value is unchanged, and
        /// the FWU and STC setters behave the same way.
        /// </summary>
        public bool IsCheckedERS
        {
            get { return this.m_isCheckedERS; }
            set
            {
                this.m_isCheckedERS = value;
                RaisePropertyChanged("IsCheckedERS");
            }
        }

        public bool IsCheckedFWU
        {
            get { return this.m_isCheckedFWU; }
            set
            {
                this.m_isCheckedFWU = value;
                RaisePropertyChanged("IsCheckedFWU");
            }
        }

        public bool IsCheckedSTC
        {
            get { return this.m_isCheckedSTC; }
            set
            {
                this.m_isCheckedSTC = value;
                RaisePropertyChanged("IsCheckedSTC");
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ConfigLicenseConfirmViewModel(bool needERS, bool needFWU, bool needSTC)
        {
            // The three flags are fixed here and decide which items the view shows.
            ApplyERS = needERS;
            ApplyFWU = needFWU;
            ApplySTC = needSTC;
        }

        /// <summary>
        /// デバイス
        /// </summary>
        /// <remarks>
        /// SelectedTargetDeviceList
        /// </remarks>
        public ObservableCollection<ApplyDeviceInfo> SelectedTargetDeviceList
        {
            get { return this.m_targetDeviceList; }

            // Replacing the collection raises no change notification, so a view already bound to
            // it keeps showing the old instance.
            set { this.m_targetDeviceList = value; }
        }
    }
}
