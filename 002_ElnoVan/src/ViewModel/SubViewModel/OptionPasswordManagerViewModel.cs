using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;

using ElnoVan.Common;
using ElnoVan.View;
using ElnoVan.ViewModel.Option;

namespace ElnoVan.ViewModel.SubViewModel
{
    /// <summary>
    /// Password manager: the option page (automatic password management, master password) and
    /// the device password window it opens. The page's settings are saved with the options; a
    /// device password goes to the agent as soon as it is changed in the window.
    /// </summary>
    public class OptionPasswordManagerViewModel : OptionViewModelBase
    {
        private PWManagement _PWManagement;
        private PasswordManagerSetting _PasswordManager;
        private ObservableCollection<OptionDevicePassword> _DevicePasswordList;
        private OptionDevicePassword _SelectedDevicePassword;
        private ICommand _ChangeMasterPassword;
        private ICommand _ManageDevicePasswords;
        private ICommand _AddCommand;
        private ICommand _EditCommand;
        private ICommand _DeleteCommand;
        private ICommand _CloseCommand;

        public OptionPasswordManagerViewModel(PWManagement pwManagement, PasswordManagerSetting passwordManager)
        {
            _PWManagement = pwManagement;
            _PasswordManager = passwordManager;
        }

        #region page

        /// <summary>
        /// 1 - the client manages device passwords by itself / 0 - it does not
        /// </summary>
        public int AutoPWManagement
        {
            get { return _PWManagement.AutoPWManagement; }
            set
            {
                if (_PWManagement.AutoPWManagement == value)
                    return;

                _PWManagement.AutoPWManagement = value;
                OptionSettings.GetInstance().NotifyChanged();
                RaisePropertyChanged("AutoPWManagement");
            }
        }

        /// <summary>
        /// 1 - the master password is asked before device passwords or SNMPv3 settings are shown
        /// </summary>
        public int UseMasterPW
        {
            get { return _PWManagement.UseMasterPW; }
            set
            {
                if (_PWManagement.UseMasterPW == value)
                    return;

                _PWManagement.UseMasterPW = value;
                OptionSettings.GetInstance().NotifyChanged();
                RaisePropertyChanged("UseMasterPW");
            }
        }

        public ICommand ChangeMasterPassword
        {
            get
            {
                if (_ChangeMasterPassword == null)
                    _ChangeMasterPassword = new RelayCommand(parameter => ExecuteChangeMasterPassword());
                return _ChangeMasterPassword;
            }
        }

        /// <summary>
        /// The dialog checks the current password; an empty result means it was cancelled.
        /// </summary>
        private void ExecuteChangeMasterPassword()
        {
            string newPassword = new OptionChangeMasterPasswordViewModel(_PWManagement.MasterPW) { MainViewModel = this.MainViewModel }.ShowDialog();
            if (!string.IsNullOrEmpty(newPassword))
            {
                _PWManagement.MasterPW = newPassword;
                OptionSettings.GetInstance().NotifyChanged();
            }
        }

        public ICommand ManageDevicePasswords
        {
            get
            {
                if (_ManageDevicePasswords == null)
                    _ManageDevicePasswords = new RelayCommand(parameter => ShowDialog());
                return _ManageDevicePasswords;
            }
        }

        /// <summary>
        /// The master password must be in use with one set.
        /// </summary>
        public override bool CanTransit()
        {
            return UseMasterPW != 1 || !string.IsNullOrEmpty(_PWManagement.MasterPW);
        }

        #endregion page

        #region device password window

        public Action<bool> CloseDialogBox { get; set; }

        public Func<bool> ShowDialogBox { get; set; }

        /// <summary>
        /// One row per MAC address of the listed devices, and one per stored password whose
        /// address no listed device has.
        /// </summary>
        public ObservableCollection<OptionDevicePassword> DevicePasswordList
        {
            get { return _DevicePasswordList; }
            set
            {
                if (_DevicePasswordList == value)
                    return;

                _DevicePasswordList = value;
                RaisePropertyChanged("DevicePasswordList");
            }
        }

        /// <summary>
        /// The groups to choose the shown devices by; the all-devices group shows every row.
        /// </summary>
        public List<DeviceGroup> GroupList { get; private set; }

        public OptionDevicePassword SelectedDevicePassword
        {
            get { return _SelectedDevicePassword; }
            set
            {
                if (_SelectedDevicePassword == value)
                    return;

                _SelectedDevicePassword = value;
                RaisePropertyChanged("SelectedDevicePassword");
            }
        }

        /// <summary>
        /// Asks for the master password first when it is in use; a wrong one keeps the window
        /// closed.
        /// </summary>
        public void ShowDialog()
        {
            if (UseMasterPW == 1)
            {
                bool entered = new OptionEnterMasterPasswordViewModel(MasterPasswordEnterMode.Confirm, _PWManagement.MasterPW)
                {
                    MainViewModel = this.MainViewModel
                }.ShowDialog();
                if (!entered)
                {
                    return;
                }
            }

            // The tree's two roots are headings; the list starts with the all-devices group.
            GroupList = new List<DeviceGroup>();
            foreach (DeviceGroup root in BindDataManager.Instance.GroupTree)
            {
                foreach (DeviceGroup group in root.ChildGroups)
                {
                    AddGroups(group);
                }
            }
            DevicePasswordList = CreateDevicePasswordList();

            var view = new OptionPasswordManagerView();
            view.DataContext = this;
            view.Owner = OptionViewModel.View;
            ShowDialogBox();
        }

        private void AddGroups(DeviceGroup group)
        {
            GroupList.Add(group);
            foreach (DeviceGroup child in group.ChildGroups)
            {
                AddGroups(child);
            }
        }

        private ObservableCollection<OptionDevicePassword> CreateDevicePasswordList()
        {
            var rows = new Dictionary<string, OptionDevicePassword>();
            foreach (DataGridDevice device in BindDataManager.Instance.DeviceListRefererDate)
            {
                string mac = ToPasswordListMac(device.MACAddress);
                if (mac == null)
                {
                    continue;
                }
                if (rows.ContainsKey(mac))
                {
                    rows[mac].AddDevice(device);
                }
                else
                {
                    rows.Add(mac, new OptionDevicePassword(mac, device));
                }
            }
            foreach (PasswordSet set in _PasswordManager.ArrayPasswordSet)
            {
                if (!rows.ContainsKey(set.MacAddress))
                {
                    rows.Add(set.MacAddress, new OptionDevicePassword(set.MacAddress, null));
                }
            }
            return new ObservableCollection<OptionDevicePassword>(rows.Values);
        }

        /// <summary>
        /// The password list keys devices by six upper-case hex pairs joined by colons, e.g.
        /// "00:26:AB:00:00:01"; any other separator or none is accepted. Null for anything that
        /// is not 12 hex digits.
        /// </summary>
        private static string ToPasswordListMac(string mac)
        {
            if (string.IsNullOrEmpty(mac))
            {
                return null;
            }
            string digits = mac.Replace(":", "").Replace("-", "").ToUpper();
            if (digits.Length != 12)
            {
                return null;
            }
            foreach (char c in digits)
            {
                if (!Uri.IsHexDigit(c))
                {
                    return null;
                }
            }
            string result = digits.Substring(0, 2);
            for (int i = 2; i < 12; i += 2)
            {
                result += ":" + digits.Substring(i, 2);
            }
            return result;
        }

        /// <summary>
        /// Called by the window when a row's automatic sign-in box is clicked.
        /// </summary>
        public void UpdateUseAutoAuth(OptionDevicePassword devicePassword, bool isChecked)
        {
            devicePassword.SetUseAutoAuthentication(isChecked);
        }

        public ICommand AddCommand
        {
            get
            {
                if (_AddCommand == null)
                    _AddCommand = new RelayCommand(parameter => ExecuteAddCommand());
                return _AddCommand;
            }
        }

        /// <summary>
        /// A password for an address typed in; it joins the row of that address when there is one.
        /// </summary>
        private void ExecuteAddCommand()
        {
            PasswordSet set = new OptionAddDevicePasswordViewModel("", OptionAddDevicePasswordViewModel.Mode.Add) { MainViewModel = this.MainViewModel }.ShowDialog();
            if (set == null)
            {
                return;
            }
            string mac = ToPasswordListMac(set.MacAddress);
            OptionDevicePassword row = null;
            foreach (OptionDevicePassword item in DevicePasswordList)
            {
                if (item.MacAddress == mac)
                {
                    row = item;
                }
            }
            if (row == null)
            {
                row = new OptionDevicePassword(mac, null);
                DevicePasswordList.Add(row);
            }
            row.SetPassword(set.Password);
            SelectedDevicePassword = row;
        }

        public ICommand EditCommand
        {
            get
            {
                if (_EditCommand == null)
                    _EditCommand = new RelayCommand(parameter => ExecuteEditCommand(), parameter => SelectedDevicePassword != null);
                return _EditCommand;
            }
        }

        private void ExecuteEditCommand()
        {
            OptionDevicePassword row = SelectedDevicePassword;
            PasswordSet set = new OptionAddDevicePasswordViewModel(row.MacAddress.Replace(":", ""), OptionAddDevicePasswordViewModel.Mode.Edit) { MainViewModel = this.MainViewModel }.ShowDialog();
            if (set != null)
            {
                row.SetPassword(set.Password);
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                if (_DeleteCommand == null)
                    _DeleteCommand = new RelayCommand(parameter => ExecuteDeleteCommand(), parameter => SelectedDevicePassword != null);
                return _DeleteCommand;
            }
        }

        /// <summary>
        /// A row with no device goes with its password; a device's row stays without one.
        /// </summary>
        private void ExecuteDeleteCommand()
        {
            OptionDevicePassword row = SelectedDevicePassword;
            row.RemovePassword();
            if (row.DeviceInfo == null)
            {
                DevicePasswordList.Remove(row);
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                if (_CloseCommand == null)
                    _CloseCommand = new RelayCommand(parameter => CloseDialogBox(true));
                return _CloseCommand;
            }
        }

        #endregion device password window
    }
}
