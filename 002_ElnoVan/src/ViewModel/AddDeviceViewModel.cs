/*
 * Shows the add-device dialog and validates what was entered. It refuses the request while a
 * discovery or data acquisition is running, resolves a DNS name to an address where possible, and
 * confirms that the target answers a ping. It then hands the address to the device main view
 * model, which adds the device. GetMAC turns a MAC string into colon-separated pairs. SetPassword
 * uses GetMAC to give a device unknown to the password manager an empty password entry and records
 * it in the binding manager. The only state it shares with other view models is the
 * BindDataManager singleton.
 */
using System;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Mivolix.EDAdmin.ComLib.Dto.Option;
using ElnoVan.Common;
using ElnoVan.Model;
using ElnoVan.Properties;
using ElnoVan.View;
using ElnoVan.ViewModel.SubViewModel;
using log4net;
using static ElnoVan.Common.EDAComClient;

namespace ElnoVan.ViewModel
{
    public class AddDeviceViewModel : ViewModelBase
    {
        /// <summary>
        /// Difine Lock
        /// </summary>
        private static object m_LockTmpDBDeviceDict = new object();
        private static object m_LockUiUpdate = new object();

        // Log
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Product MAC address length
        /// </summary>
        private const int MACADDR_LENGTH = 12;

        #region Instance member

        /// <summary>
        ///  Data binding class for control display
        /// </summary>
        private BindDataManager m_BindDataManager = null;

        /// <summary>
        /// View object
        /// </summary>
        private MainWindow m_View;

        /// <summary>
        /// DeviceMainView object
        /// </summary>
        private DeviceMainView m_DeviceView;

        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public AddDeviceViewModel(MainWindow view)
        {
            // Set View
            this.m_View = view;
            // The window's DataContext must be a MainViewModel; if it is not, the cast gives null
            // and reading DeviceMainViewModel throws.
            this.m_DeviceView = (view.DataContext as MainViewModel).DeviceMainViewModel.DeviceView;

            // Data binding class for control display
            this.m_BindDataManager = BindDataManager.Instance;
        }
        #endregion

        #region Instance Methods

        /// <summary>
        /// Execute
        /// </summary>
        public void Execute()
        {
            string inputID = string.Empty;
            DeviceInputType inputType = DeviceInputType.Others;

            // Dialog
            AddDeviceWindow dialog = new AddDeviceWindow(this.m_View);
            bool? result = dialog.ShowDialog();
            // ShowDialog returns false or null when the dialog is closed without confirming, and
            // both cases end the command with nothing changed.
            if ((result == false) || (result == null))
            {
                return;
            }

            // This check runs only after the dialog closes. The user can fill in the dialog while
            // a command runs, but the add is refused with a warning if discovery or acquisition is
            // still executing at that point.
            if (BindDataManager.Instance.ExecutingCommand == BindDataManager.ExcutingCommandType.Discover
                || BindDataManager.Instance.ExecutingCommand == BindDataManager.ExcutingCommandType.AcquireData)
            {
                MessageBox.Show(this.m_View,
                    string.Format(Resources.Index2814, Resources.Index2805) + "\n" + Resources.Index2815,
                    BindDataManager.Instance.ApplicationTitle,
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // Get property
            inputType = dialog.InputType;
            inputID = dialog.InputID;
            
            if (inputType == DeviceInputType.IpAddress)
            {
                // Only IP address input is syntax-checked here; DNS names go straight to
                // resolution and ping. A broadcast address is refused even though it parses as a
                // valid address.
                if (IpAddressUtility.IsValidIpAddress(inputID) == false ||
                    IpAddressUtility.IsBroadcastAddress(inputID) == true) //#Mantis51152
                {
                    MessageBox.Show(this.m_View,
                                          Resources.Index149,
                                          BindDataManager.Instance.ApplicationTitle,
                                          MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
            }

            // ▼Forced communication check
            logger.Info("[Device] Add device");

            string ip = inputID;

            // If the name cannot be resolved, ip keeps the name as typed and the ping below is
            // tried with it. A failed ping then shows the DNS warning rather than the address
            // error.
            if (inputType == DeviceInputType.DNSName)
            {
                // #Mantis51059
                IPAddress ipAddress = IPHelper.GetIPAddressForDNS(ip);
                if (ipAddress != null)
                {
                    ip = ipAddress.ToString();
                }
            }

            // When the ping fails and the input type is neither IpAddress nor DNSName, the method
            // logs and returns without showing a message box.
            if (IPHelper.Ping(ip,
                              DeviceInfoGetterModel.PING_TIMEOUT,
                              DeviceInfoGetterModel.PING_RETRY) == false)
            {
                // device error
                if (inputType == DeviceInputType.IpAddress)
                {
                    MessageBox.Show(this.m_View,
                                          Resources.Index1030,
                                          BindDataManager.Instance.ApplicationTitle,
                                          MessageBoxButton.OK, MessageBoxImage.Error);
                }
                else if (inputType == DeviceInputType.DNSName)
                {
                    MessageBox.Show(this.m_View,
                        Resources.Index564,
                        BindDataManager.Instance.ApplicationTitle,
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                // The log records the text as typed, not the resolved address.
                logger.Info(string.Format(@"[Device] Add [MAC:UNKNOWN IP:{0}] Failed", inputID));
                return;
            }
            // ▲Forced communication check

            MainViewModel mainVM = this.m_View.DataContext as MainViewModel;
            // Call AddDevice
            mainVM.DeviceMainViewModel.ExecuteAddDevice(ip);
        }
        #endregion

        /// <summary>
        /// Store the password
        /// </summary>
        private bool SetPassword(Device device)
        {
            // GetMAC returns an empty string for empty or unrecognized input, so such a device is
            // rejected before the password manager is touched.
            string macAddr = GetMAC(device.Mac);
            if (string.IsNullOrEmpty(macAddr))
            {
                return false;
            }

            OptionSettings optionSettings = OptionSettings.GetInstance();
            // An existing password entry is left unchanged. Only a MAC with no entry gets an empty
            // password and is added to the binding manager's list of newly set devices.
            if (optionSettings.PasswordManager.GetDevicePasswordInfo(macAddr) == null)
            {
                optionSettings.PasswordManager.UpdateDevicePasswordInfo(macAddr, string.Empty);
                this.m_BindDataManager.AddNewPasswordSetDevices(device);
            }

            return true;
        }

        /// <summary>
        /// Obtain a MAC address
        /// </summary>
        /// <param name="str">String of MAC address</param>
        static internal string GetMAC(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return string.Empty;
            }

            string macAddr = string.Empty;
            // The pattern is not anchored, so any string that contains six colon-separated hex
            // pairs matches and is returned whole. Example: "00:1A:2B:3C:4D:5E" comes back
            // unchanged.
            if (Regex.IsMatch(str, "([0-9a-fA-F][0-9a-fA-F]:){5}([0-9a-fA-F][0-9a-fA-F])"))
            {
                macAddr = str;
            }
            else if (str.Length == MACADDR_LENGTH)
            {
                // A 12-character string is split into pairs, so "001A2B3C4D5E" becomes
                // "00:1A:2B:3C:4D:5E". The characters are not checked to be hex here, and strings
                // of any other length, such as dash-separated forms, fall through to the empty
                // result.
                macAddr = string.Format("{0}:{1}:{2}:{3}:{4}:{5}", str.Substring(0, 2), str.Substring(2, 2),
                                        str.Substring(4, 2), str.Substring(6, 2), str.Substring(8, 2), str.Substring(10, 2));
            }

            return macAddr;
        }
    }
}
