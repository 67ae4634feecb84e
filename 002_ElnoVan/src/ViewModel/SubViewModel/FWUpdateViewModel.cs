/*
 * Checks a downloaded firmware catalogue against the devices in the shared device list, and can
 * run an external updater executable with a generated config file. CofirmFWUpdate fetches the
 * catalogue and re-keys it to model names through EditFWUpdatesForScan. ConfirmFWUpdateMainProcess
 * then walks the devices, downloading one rcx file per distinct catalogue URL, and
 * CompareFWVersion records each device's result in BindDataManager. The temporary download folders
 * are deleted afterwards. m_Cts must be assigned before CofirmFWUpdate runs, because the device
 * loop reads its token; OnFWUpdateCancel signals that same source.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.ServiceProcess;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Input;

using log4net;

namespace ElnoVan.ViewModel.SubViewModel
{
    using System.IO;
    using System.Collections.Generic;
    using ElnoVan.View;
    using System.Linq;
    using System.Net;
    using ElnoVan.Common;
    using System.Diagnostics;
    using ElnoVan.Common.Update;
    using ElnoVan.Properties;

    internal class FWUpdateViewModel : ViewModelBase
    {

        #region PrivateVariable

        /// <summary>
        /// On an OS whose major version is 5, this is appended to ALLUSERSPROFILE to reach the
        /// application data root.
        /// </summary>
        public const string XPAppDataFolder = "\\Application Data";
        public const string EnwaDefaultPath = "{0}\\MIVOLIX\\Mivolix Firmware Updater\\ENWA.ini";
        /// <summary>
        /// {1} receives a yyyyMMddTHHmmss timestamp, so each backup of the existing config gets a
        /// name that is distinct to the second.
        /// </summary>
        public const string EnwaRenamePathFormat = "{0}\\MIVOLIX\\Mivolix Firmware Updater\\ENWA_{1}.ini";

        /// <summary>
        /// The trailing space matters: Replace removes the token and the space together, leaving
        /// just the model name.
        /// </summary>
        public const string MIVOLIX_TOKEN = "MIVOLIX ";

        public const string NewScannerVersionDicForm = "ADF {0}FB  {0}";

        /// <summary>
        /// Composite format in which {0} is the unicast address and {1} is the application data
        /// root used for the log path. UDP broadcast and multicast are disabled and unicast has
        /// Count=1, so the written config lists exactly one address.
        /// </summary>
        public const string enwaIniFormat = "[TIMEOUT]\r\n"
                                    + "Timeout=6\r\n"
                                    + "[RETRY]\r\n"
                                    + "Max=1\r\n"
                                    + "[UDP_IP]\r\n"
                                    + "Enable=false\r\n"
                                    + "Count=0\r\n"
                                    + "MCastEnable=false\r\n"
                                    + "MCastTTL=4\r\n"
                                    + "[UNICAST_IP]\r\n"
                                    + "Enable=true\r\n"
                                    + "Count=1\r\n"
                                    + "Address0={0}\r\n"
                                    + "[LOG]\r\n"
                                    + "Enable=true\r\n"
                                    + "Path={1}\\MIVOLIX\\Mivolix Firmware Updater\r\n"
                                    + "[POWEROFF]\r\n"
                                    + "Warning=false\r\n";

        private MainWindow View { get; set; }
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #region public

        /// <summary>
        /// Dialogを閉める関数のポインタ設定。Dialog展開側より設定を受ける。
        /// </summary>
        public Action<bool> CloseDialogBox { get; set; }

        /// <summary>
        /// Dialog展開関数のポインタ設定。Dialog展開側より設定を受ける。
        /// </summary>
        public Func<bool> ShowDialogBox { get; set; }

        /// <summary>
        /// Starts as a resource string set in the constructor.
        /// </summary>
        public string StatusText { get; set; }
        /// <summary>
        /// Placed in front of the fixed switches on the external updater's command line.
        /// </summary>
        public string Arguments { get; set; }
        public string AcceptUnicastIPAddress { get; set; }
        /// <summary>
        /// Serves as the CanExecute result of OnFWUpdateCancel, so clearing it disables the cancel
        /// button.
        /// </summary>
        public bool IsCancelEnable { get; set; }

        /// <summary>
        /// ファームウェア更新の結果を表すコード。
        /// </summary> 
        public FWUpdateResultCode FWResultCode { get; set; }

        #endregion

        #region constructoor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FWUpdateViewModel(MainWindow mainWindow)
        {
            this.StatusText = Resources.Index566;
            this.View = mainWindow;
            this.IsCancelEnable = true;
        }
        #endregion

        #region public method

        /// <summary>
        /// ダイアログを開く
        /// </summary>
        /// <param name="mode">起動モード</param>
        /// <returns></returns>
        public bool ShowDialog(UPDATEMODE mode)
        {
            // The dialog is bound to this view model and owned by the main window; the return
            // value comes from ShowDialogBox, which the opener must assign before this is called.
            var updateWindow = new FWUpdateDialog(mode)
            {
                Owner = this.View,
                DataContext = this,
            };
            return this.ShowDialogBox();
        }

        /// <summary>
        /// Check for firmware update &amp; Do firmware update
        /// </summary>
        /// <returns>Is firmware update confirmed or not.</returns>
        public bool CofirmFWUpdate()
        {
            // With "auto" the thread keeps its current culture; otherwise both CultureInfo values
            // are set, so resource lookups and formatting on this thread follow the configured
            // language.
            if (EDAConstants.Language != "auto")
            {
                Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(EDAConstants.Language);
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(EDAConstants.Language);
            }

            // Stays true unless the main process reports a disconnected network; an empty
            // catalogue returns false before this is used.
            var isNewFWAvailable = true;

            IWebProxy proxy = OptionSettings.GetInstance().GetAppWebProxySetting();

            var updater = new GenericUpdater(EDAConstants.FWConfirmURL, "*", System.IO.Path.GetTempPath(), proxy);
            var availableUpdates = updater.GetAllFWefuFiles(true);
            if (availableUpdates.Count > 0)
            {
                // Re-keying must happen before matching, since devices are looked up by ModelName.
                EditFWUpdatesForScan(ref availableUpdates);
                Dictionary<string, string> fwRcxpathList = new Dictionary<string, string>();
                //Confirm for FW Update
                isNewFWAvailable = ConfirmFWUpdateMainProcess(ref updater, ref availableUpdates, ref fwRcxpathList);

                // Each value is a downloaded rcx path. Its folder is deleted recursively and
                // errors are ignored. Models that share a URL share one path, so the Exists check
                // skips a folder already removed for an earlier model.
                foreach (string path in fwRcxpathList.Values)
                {
                    if (Directory.Exists(System.IO.Path.GetDirectoryName(path)))
                    {
                        try
                        {
                            Directory.Delete(System.IO.Path.GetDirectoryName(path), true);
                        }
                        catch { }
                    }
                }
            }
            else
            {
                //If active update is nothing, It returns false.
                return false;
            }

            return isNewFWAvailable;
        }

        /// <summary>
        /// Example: the key "&lt;token&gt;X100_NWFW" becomes "X100" in the first pass; a key
        /// "&lt;token&gt;X100" gains an alias "X100" in the second pass. Aliases point to the same
        /// NewFileInfo object.
        /// </summary>
        private static void EditFWUpdatesForScan(ref Dictionary<String, NewFileInfo> availableUpdates)
        {
            // Catalogue keys such as "MIVOLIX X100_NWFW" are re-keyed to the bare model name
            // "X100" so they match DataGridDevice.ModelName.
            var regex2 = new Regex(@"^MIVOLIX (?<model>.+)_NWFW$");

            // The keys are iterated over a copy because the dictionary is modified inside the
            // loop.
            foreach (var item in new List<string>(availableUpdates.Keys))
            {
                var m = regex2.Match(item);
                if (m.Success)
                {
                    var model = m.Groups["model"].Value;
                    // If a bare key with that model name already exists, Add throws
                    // ArgumentException, and the exception leaves CofirmFWUpdate.
                    availableUpdates.Add(model, availableUpdates[item]);
                    availableUpdates.Remove(item);
                }
            }

            // The second pass also sees the keys produced by the first pass.
            foreach (var item in new List<string>(availableUpdates.Keys))
            {
                // A second alias without the token is added for keys like "MIVOLIX X100". An
                // existing bare key wins, so the token-prefixed entry never replaces it.
                if (item.StartsWith(MIVOLIX_TOKEN))
                {
                    var fw = item.Replace(MIVOLIX_TOKEN, "");
                    if (!availableUpdates.Keys.Contains(fw))
                    {
                        availableUpdates.Add(fw, availableUpdates[item]);
                    }
                }
            }
        }

        /// <summary>
        /// The token is checked before each device and passed to each download, so cancelling stops
        /// both the device loop and any download in progress.
        /// </summary>
        public CancellationTokenSource m_Cts { get; set; }
        public CancellationToken CancelRequest { get; set; }

        private ICommand onFWUpdateCancel;
        public ICommand OnFWUpdateCancel
        {
            // The command is created lazily once and reused on later gets.
            get { return this.onFWUpdateCancel ?? (this.onFWUpdateCancel = new RelayCommand(parameter =>
            {
                try
                {
                    m_Cts.Cancel();
                }
                catch
                {
                    // Any exception from Cancel, including the NullReferenceException raised when
                    // no source has been assigned, closes the dialog with false instead.
                    this.CloseDialogBox(false);
                }
            }, parameter =>
            {
                return IsCancelEnable;
            })); }
        }
        public string DeviceID { get; set; }
        public string CurrentVersion { get; set; }
        public string NewVersion { get; set; }
        public string DeleteForderName { get; set; }
        #endregion

        #region private method
        /// <summary>
        /// Devices are processed in list order. A cancel request breaks the loop but still returns
        /// true, while a disconnected network returns false at once. NIC option devices, devices
        /// with an empty firmware version and models missing from the catalogue are skipped.
        /// </summary>
        private bool ConfirmFWUpdateMainProcess(ref GenericUpdater updater, ref Dictionary<String, NewFileInfo> availableUpdates, ref Dictionary<string, string> fwRcxpathList)
        {
            var deviceList = BindDataManager.Instance.DeviceListRefererDate;
            var urlDic = new Dictionary<string, string>();
            for (int i = 0; i < deviceList.Count; i++)
            {
                //If receive cancel request, for is stopped.
                if (m_Cts.Token.IsCancellationRequested)
                {
                    break;
                }

                if (BindDataManager.Instance.CurrentNetworkState == BindDataManager.NetworkStateType.Disconnected)
                {
                    return false;
                }

                DataGridDevice device = deviceList[i];
                if (!DeviceFunctionUtility.IsNicOptionDevice(device.AdditionalInformation))
                {
                    // checks for firmware update only if update is available for the model
                    if (availableUpdates.ContainsKey(device.ModelName) && !string.IsNullOrEmpty(device.FirmwareVersion))
                    {
                        // A model already present in fwRcxpathList reuses its file and goes
                        // straight to the comparison.
                        if (!fwRcxpathList.Keys.Contains(device.ModelName))
                        {
                            updater.UpdateWebSite = availableUpdates[device.ModelName].Url;
                            // urlDic maps each URL to the first model that downloaded it. Example:
                            // if X100 and X200 share a URL, X100 downloads the file and X200
                            // receives X100's rcx path without a second download.
                            if (urlDic.Keys.Contains(updater.UpdateWebSite))
                            {
                                fwRcxpathList.Add(device.ModelName, fwRcxpathList[urlDic[updater.UpdateWebSite]]);
                            }
                            else
                            {
                                try
                                {
                                    var status = updater.DownloadUpdate(new List<NewFileInfo> { availableUpdates[device.ModelName] }, m_Cts.Token);
                                    // A failed or throwing download skips the device without
                                    // adding an entry. This matters because CompareFWVersion
                                    // indexes fwRcxpathList by model and would throw on a missing
                                    // key.
                                    if (status.Count > 0 && status[0].Success)
                                    {
                                        fwRcxpathList.Add(device.ModelName, updater.FWRcxPath);
                                        urlDic.Add(updater.UpdateWebSite, device.ModelName);
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                                catch
                                {
                                    continue;
                                }
                            }
                        }

                        CompareFWVersion(ref availableUpdates, ref fwRcxpathList, ref device);
                    }
                }
            }

            return true;
        }

        private void CompareFWVersion(ref Dictionary<String, NewFileInfo> availableUpdates, ref Dictionary<string, string> fwRcxpathList, ref DataGridDevice device)
        {
            //If fw rcx download is failed, this method skips.
            if (!string.IsNullOrEmpty(fwRcxpathList[device.ModelName]))
            {
                // convertFWVersion2 is the catalogue version converted against the device's
                // format; an empty result triggers the retry further down using the main firmware
                // version.
                string convertFWVersion2 = EDFirmUpdateUtility.ConvertFirmVersionFormat(availableUpdates[device.ModelName].FileVersion, device.FirmwareVersion);

                bool needMatchMainFW = false;
                if (string.IsNullOrEmpty(convertFWVersion2))
                {
                    needMatchMainFW = true;
                }

                string convertFWVersion1 = string.Empty;
                string compareFWVer = string.Empty;

                //Check accepted Firmupdate Ver.
                int? majorFWVer = EDFirmUpdateUtility.GetRcxInfoInt(fwRcxpathList[device.ModelName], "A", "2");

                // For 0x10 or 0x0D the device version is converted using that number, and
                // compareFWVer stays empty. Any other value, or none, takes the main-version path,
                // which fills compareFWVer.
                if (majorFWVer.HasValue && (majorFWVer.Value == 0x10 || majorFWVer.Value == 0x0D))
                {
                    convertFWVersion1 = EDFirmUpdateUtility.ConvertFirmVersionFormat(device.FirmwareVersion, majorFWVer.Value);
                }
                else
                {
                    var cmpType = _eDicCmp_Type_.eDicCmp_Unknown;
                    EDFirmUpdateUtility.GetMainFWVersion(fwRcxpathList[device.ModelName], device.FirmwareVersion, out compareFWVer, out cmpType);
                    convertFWVersion1 = EDFirmUpdateUtility.ConvertFirmVersionFormat(device.FirmwareVersion, compareFWVer);
                }

                // The decision combines the rcx file, the converted current version and the
                // device's option firmware version.
                var isFWUpdateAvailable = EDFirmUpdateUtility.IsNewerFWVersion(fwRcxpathList[device.ModelName], convertFWVersion1, device.OptionFirmwareVersion);

                if (isFWUpdateAvailable)
                {
                    // The retry happens only when the first conversion failed and the main-version
                    // path found a version. If the retry is still empty, the method returns
                    // without calling SetFWVersionInfo, so the device's recorded info is left
                    // unchanged.
                    if (needMatchMainFW)
                    {
                        if (!string.IsNullOrEmpty(compareFWVer))
                        {
                            convertFWVersion2 = EDFirmUpdateUtility.ConvertFirmVersionFormat(compareFWVer, device.FirmwareVersion);

                            if (string.IsNullOrEmpty(convertFWVersion2))
                            {
                                return;
                            }
                        }
                    }
                }

                if (isFWUpdateAvailable)
                {
                    // The version shown as the update target may be empty when the 0x10 or 0x0D
                    // path was taken and the first conversion failed.
                    BindDataManager.Instance.SetFWVersionInfo(device.DeviceID, isFWUpdateAvailable, convertFWVersion2);
                }
                else
                {
                    BindDataManager.Instance.SetFWVersionInfo(device.DeviceID, isFWUpdateAvailable, null);
                }
            }
        }

        /// <summary>
        /// Reads the file version of the downloaded updater executable and compares major, minor
        /// and build numerically. For example, 3.4.10 is at least 3.4.4 and gives true, while 3.3.9
        /// gives false. GetVersionInfo sits outside the try block, so a missing file throws instead
        /// of returning false.
        /// </summary>
        private bool IsFWUOptionIPAddressSettingSupport(GenericUpdater updater)
        {
            FileVersionInfo fileVer = FileVersionInfo.GetVersionInfo(updater.UpdateDirectoryName + "\\" + updater.UpdateFileName);

            try
            {
                Version accuracyVer = new Version(fileVer.FileMajorPart, fileVer.FileMinorPart, fileVer.FileBuildPart);
                Version legacyVer = new Version(3, 4, 4);
                return accuracyVer >= legacyVer;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// FullPass対応Firmware Updater Ver3.4.4以降のみ、ENWAの退避・書き込みをEUSが代行する
        /// </summary>
        /// <param name="updater">ダウンロードしたアップデートファイルの格納情報</param>
        private void LaunchFirmwareUpdaterVer344Over(GenericUpdater updater)
        {
            // For an OS major version of 5, the XP-style folder is appended.
            string appData = Environment.GetEnvironmentVariable("ALLUSERSPROFILE");
            if (Environment.OSVersion.Version.Major == 5)
            {
                appData += XPAppDataFolder;
            }

            string defaultPath = string.Format(EnwaDefaultPath, appData);

            // The invariant culture keeps the timestamp format independent of the culture set in
            // CofirmFWUpdate.
            string renamePath = string.Format(EnwaRenamePathFormat, appData, DateTime.Now.ToString("yyyyMMddTHHmmss", DateTimeFormatInfo.InvariantInfo));

            // Any existing config is moved aside so the updater reads the generated one; a failed
            // move is ignored.
            if (!string.IsNullOrEmpty(defaultPath) && !string.IsNullOrEmpty(renamePath) && File.Exists(defaultPath))
            {
                try
                {
                    File.Move(defaultPath, renamePath);
                }
                catch { }
            }

            // FileMode.Create overwrites any ENWA.ini already in the download directory.
            using (FileStream fs = new FileStream(string.Format("{0}\\ENWA.ini", updater.UpdateDirectoryName), FileMode.Create, FileAccess.Write))
            {
                using (StreamWriter sw = new StreamWriter(fs))
                {
                    string buf = string.Format(enwaIniFormat, AcceptUnicastIPAddress, appData);
                    sw.Write(buf);
                    sw.Flush();
                }
            }

            // Null becomes empty, and double quotes are removed so the address stays within the
            // single pair of quotes in the argument.
            var ipAddress = (AcceptUnicastIPAddress ?? string.Empty).Replace("\"", string.Empty);
            var arg = string.Format("{0} /W /SU:I:\"{1}\"", Arguments, ipAddress);
            // Restoring the config has to wait until the updater process has exited, so this call
            // blocks until it does.
            ProcessHelper.RunAndWait(updater.UpdateFileName, updater.UpdateDirectoryName, arg);

            // The updater's config is replaced by the backup; if either step fails, the
            // timestamped backup is left where it is.
            if (File.Exists(renamePath))
            {
                try
                {
                    if (File.Exists(defaultPath))
                    {
                        File.Delete(defaultPath);
                    }

                    File.Move(renamePath, defaultPath);
                }
                catch { }
            }
        }
        #endregion
    }
}
