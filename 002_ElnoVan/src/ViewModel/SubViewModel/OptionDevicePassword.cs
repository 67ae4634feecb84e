using System.Collections.Generic;

using ElnoVan.Common;

namespace ElnoVan.ViewModel.SubViewModel
{
    /// <summary>
    /// One row of the device password manager: the password stored for a MAC address, with the
    /// devices that have that address. Changes go to the agent at once through EDAComClient and
    /// to the local list in OptionSettings.PasswordManager.
    /// </summary>
    public class OptionDevicePassword : ViewModelBase
    {
        private readonly List<string> m_DeviceIDs = new List<string>();
        private string _Password;
        private bool _UseAutoAuthentication;

        /// <summary>
        /// mac is in the colon form the password list uses, e.g. "00:26:AB:00:00:01".
        /// </summary>
        public OptionDevicePassword(string mac, DataGridDevice device)
        {
            MacAddress = mac;
            DeviceInfo = device;
            if (device != null)
            {
                m_DeviceIDs.Add(device.DeviceID);
            }

            PasswordSet set = OptionSettings.GetInstance().PasswordManager.GetDevicePasswordInfo(mac);
            _Password = (set == null) ? string.Empty : set.Password;
            _UseAutoAuthentication = (set == null) || (set.UseAutoAuthentication == (int)FlagSw.ON);
        }

        /// <summary>
        /// The first device with this address; null when no listed device has it.
        /// </summary>
        public DataGridDevice DeviceInfo { get; private set; }

        public string MacAddress { get; private set; }

        public string IPAddress { get { return DeviceInfo == null ? string.Empty : DeviceInfo.IPAddress; } }

        public string ModelName { get { return DeviceInfo == null ? string.Empty : DeviceInfo.ModelName; } }

        public string Password
        {
            get { return _Password; }
            private set
            {
                _Password = value;
                RaisePropertyChanged("Password");
                RaisePropertyChanged("HasPassword");
            }
        }

        public bool HasPassword { get { return !string.IsNullOrEmpty(Password); } }

        public bool UseAutoAuthentication
        {
            get { return _UseAutoAuthentication; }
            private set
            {
                _UseAutoAuthentication = value;
                RaisePropertyChanged("UseAutoAuthentication");
            }
        }

        /// <summary>
        /// More than one device has this MAC address; they share the password.
        /// </summary>
        public bool IsMACDuplicates { get { return m_DeviceIDs.Count > 1; } }

        public bool IsDeviceIDInclude(string deviceID)
        {
            return m_DeviceIDs.Contains(deviceID);
        }

        public void AddDevice(DataGridDevice device)
        {
            m_DeviceIDs.Add(device.DeviceID);
        }

        /// <summary>
        /// An empty password is stored as such: the device is then used without one.
        /// </summary>
        public void SetPassword(string password)
        {
            OptionSettings.GetInstance().PasswordManager.UpdateDevicePasswordInfo(MacAddress, password);
            Password = password;
        }

        public void RemovePassword()
        {
            OptionSettings.GetInstance().PasswordManager.DeleteDevicePasswordInfo(MacAddress);
            Password = string.Empty;
            UseAutoAuthentication = true;
        }

        /// <summary>
        /// Whether the client signs in to the device with the stored password by itself. Only an
        /// address that has a stored entry keeps the flag.
        /// </summary>
        public void SetUseAutoAuthentication(bool use)
        {
            PasswordSet set = OptionSettings.GetInstance().PasswordManager.GetDevicePasswordInfo(MacAddress);
            if (set == null)
            {
                return;
            }
            set.UseAutoAuthentication = use ? (int)FlagSw.ON : (int)FlagSw.OFF;
            int result;
            EDAComClient.GetInstance().SetDevicePasswordByMacAddress(MacAddress, set.Password, set.UseAutoAuthentication, out result);
            UseAutoAuthentication = use;
        }
    }
}
