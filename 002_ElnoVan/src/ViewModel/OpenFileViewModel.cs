/*
 * Loads a device list that the user picks from a .plf, .txt or .prdf file and registers the
 * devices in the shared device data. Execute shows the file dialog, asks for confirmation in
 * Replace mode, pauses regular discovery and then branches on the extension. For .plf and .txt
 * files, the entries go to a DeviceInfoGetterModel, whose Collected events call AddDeviceInfo; the
 * last event, or an error result, queues Stop through BackgroundBeginInvoke. For .prdf files, the
 * file is decrypted, deserialized and stored as backlog devices in one synchronous pass. Stop
 * writes unprocessed entries to a file, offers the duplicates, restores the UI and thread-pool
 * limits, and resumes discovery if this instance paused it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using ElnoVan.Model;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using ElnoVan.View;
using ElnoVan.Common;
using ElnoVan.ViewModel.BindData;
using System.Xml.Serialization;
using CryptoHelper = Mivolix.PCC.CryptoHelper;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// This class processes opening a file.
    /// </summary>
    public class OpenFileViewModel : ViewModelBase
    {
        /// <summary>
        /// This enum defines the input modes.
        /// </summary>
        public enum InputMode
        {
            /// <summary>
            /// This enum indicates additional input.
            /// </summary>
            Add = 0,

            /// <summary>
            /// This enum indicates replacement input.
            /// </summary>
            Replace = 1,
        }

        /// <summary>
        /// Extensions of the input files.
        /// </summary>
        private const string EXTENSION_IPADDRLIST = ".txt";
        /// <summary>
        /// Device-list files are read by PlfFileFormatReaderWriter.ReadFile and looked up device by
        /// device through the getter; Stop also writes leftover entries back out in this format.
        /// </summary>
        private const string EXTENSION_DEVICELIST = ".plf";
        /// <summary>
        /// Device-data files are decrypted and deserialized in GetPrdfFormatItems and stored as
        /// backlog devices; they never use the getter or the progress bar.
        /// </summary>
        private const string EXTENSION_DEVICEDATA = ".prdf";

        /// <summary>
        /// Xml name elements for reading and writing for extended file format.
        /// </summary>
        private const string KEY_TYPE = "Type";

        /// <summary>
        /// GetPrdfFormatItems compares these property names case-sensitively against each entry in
        /// a .prdf file; the comparison uses Equals, so a name in a different case is kept only as
        /// a plain DeviceDetail.
        /// </summary>
        private const string KEY_ID = "ID";
        private const string KEY_ID2 = "ID2";
        /// <summary>
        /// Department, Office, Contact and Note fill UserInput1 to UserInput4 in that order, and
        /// these become the device's UserInputData.
        /// </summary>
        private const string KEY_Department = "Department";
        private const string KEY_Office = "Office";
        private const string KEY_Contact = "Contact";
        private const string KEY_Note = "Note";
        private const string KEY_IP = "IP";
        private const string KEY_DNS = "DNS";
        private const string KEY_MAC = "MAC";
        /// <summary>
        /// The names "DES" and "MF" are taken as they stand: their values go to ModelName and
        /// Manufacturer.
        /// </summary>
        private const string KEY_MODELNAME = "DES";
        private const string KEY_MANUFACTURER = "MF";
        private const string KEY_USBID = "USBID";
        private const string KEY_USBPORT = "USBPORT";
        private const string KEY_USBEMUL = "USBEMUL";
        /// <summary>
        /// The value of this property is parsed as an integer of flag bits; TryParse leaves 0 when
        /// the text is not a number.
        /// </summary>
        private const string KEY_AdditionalInformation = "AdditionalInformation";

        /// <summary>
        /// Length of MAC address.
        /// </summary>
        private const int MACADDR_LENGTH = 12;

        /// <summary>
        /// Logger
        /// </summary>
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Bind data manager
        /// </summary>
        private BindDataManager m_BindDataManager;

        /// <summary>
        /// Mainwindow View
        /// </summary>
        private MainWindow m_View;

        /// <summary>
        /// DeviceMainView
        /// </summary>
        private DeviceMainView m_DeviceView;

        /// <summary>
        /// Option setting data
        /// </summary>
        private OptionSettings m_OptionSettingData;

        /// <summary>
        /// Lock object for exclusive control of EDAComClient
        /// </summary>
        private static object m_LockEDAComClient = new object();

        /// <summary>
        /// Lock object for the temporary device dictionary
        /// </summary>
        private static object m_LockTmpDBDeviceDict = new object();

        /// <summary>
        /// Type of input mode.
        /// </summary>
        private InputMode m_Mode;

        /// <summary>
        /// Input device information.
        /// </summary>
        private DeviceInfoGetterModel m_getter;

        /// <summary>
        /// Mac <-> device id dictionary
        /// </summary>
        private Dictionary<string, string> m_MacDeviceIdDict = new Dictionary<string, string>();

        /// <summary>
        /// To determine whether the stop process has been called.
        /// </summary>
        private volatile CalledStopFlag m_IsCalledStop = CalledStopFlag.NotCalledStop;

        /// <summary>
        /// Device list in current selected device group.
        /// </summary>
        private Dictionary<string, Mivolix.EDAdmin.ComLib.Dto.Device.Device> m_TmpDBDeviceDict;

        /// <summary>
        /// File Name.
        /// </summary>
        private string m_fileName = "";

        /// <summary>
        /// File extension.
        /// </summary>
        private string m_fileExtension = OpenFileViewModel.EXTENSION_DEVICELIST;

        /// <summary>
        /// New detected device list from file load
        /// </summary>
        private List<string> m_newDetectedDeviceList = new List<string>();

        /// <summary>
        /// Lock object for UI update
        /// </summary>
        private static object m_LockUiUpdate = new object();

        /// <summary>
        /// devicde dictionary
        /// </summary>
        private ConcurrentDictionary<string, Mivolix.EDAdmin.ComLib.Dto.Device.Device> m_DuplicateDict = new System.Collections.Concurrent.ConcurrentDictionary<string, Mivolix.EDAdmin.ComLib.Dto.Device.Device>();

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">MainWindow view.</param>
        /// <param name="mode">the mode to input.</param>
        public OpenFileViewModel(MainWindow view, InputMode mode)
        {
            // The view and the settings and manager singletons are captured once here; every later
            // method relies on them being set.
            this.m_View = view;
            // The main window's DataContext is cast to MainViewModel to reach the device view
            // whose summary bar and selection this class changes.
            this.m_DeviceView = (view.DataContext as MainViewModel).DeviceMainViewModel.DeviceView;

            // BindDataManager is the shared instance, so ExecutingCommand and device changes made
            // here are seen by the rest of the UI.
            this.m_BindDataManager = BindDataManager.Instance;

            this.m_OptionSettingData = OptionSettings.GetInstance();

            this.m_Mode = mode;

            // The mode fixes which device dictionary AddDeviceInfo checks before it sends a MAC to
            // the server.
            if (mode == InputMode.Add)
            {
                // This assigns a reference, not a copy, so devices that AddDeviceInfo adds to
                // m_TmpDBDeviceDict also land in BindDataManager.DBDeviceDict.
                this.m_TmpDBDeviceDict = this.m_BindDataManager.DBDeviceDict;
                List<Mivolix.EDAdmin.ComLib.Dto.Device.Device> deviceList = this.m_TmpDBDeviceDict.Values.ToList();

                // The MAC-to-ID map holds only devices that have a non-blank Mac, a non-blank
                // DeviceId and the PasswordCandidate bit set. For example, a device with Mac
                // "001122334455", DeviceId "17" and that bit set gets an entry, so the same MAC
                // read from the file later returns "17" without a server call. The same device
                // without the bit gets no entry and is sent to the server again.
                this.m_MacDeviceIdDict = deviceList.Where((x) => { return !string.IsNullOrWhiteSpace(x.Mac) && !string.IsNullOrWhiteSpace(x.DeviceId) && (x.AdditionalInformation & (int)EpDeviceAdditionalInformationFlag.PasswordCandidate) != 0; }).ToDictionary((x) => { return x.Mac; }, (x) => { return x.DeviceId; });
            }
            else if (mode == InputMode.Replace)
            {
                // Replace mode starts from an empty dictionary because the Set…FormatItems methods
                // delete every device before reading the file.
                this.m_TmpDBDeviceDict = new Dictionary<string, Mivolix.EDAdmin.ComLib.Dto.Device.Device>();
            }

            // The thread-pool limits in force when this instance is created are kept so that Stop
            // can pass them back to ThreadPool.SetMaxThreads.
            ThreadPool.GetMaxThreads(out m_maxWorkerThread, out m_maxCompletionPortThread);
        }

        /// <summary>
        /// Filled by the constructor and read only by Stop.
        /// </summary>
        private int m_maxWorkerThread;
        private int m_maxCompletionPortThread;

        /// <summary>
        /// This attribute indicates a cancel or not.
        /// </summary>
        private bool isCancel;

        /// <summary>
        /// Set a cancel or not.
        /// </summary>
        public bool IsCancel
        {
            // Stop reads this flag: when it is true, no follow-up data acquisition starts for the
            // newly added devices.
            get
            {
                return this.isCancel;
            }

            // Setting the flag does not halt the getter by itself; it only affects what Stop does
            // after the load ends.
            set
            {
                this.isCancel = value;
            }
        }
        /// <summary>
        /// True only while this instance has switched regular discovery off.
        /// RestartRegularDiscovery and Stop read it to switch discovery back on once, then clear
        /// it.
        /// </summary>
        private bool skipRegularDiscovery;

        /// <summary>
        /// This method opens a file.
        /// </summary>
        /// <returns>A flag determine whether open a file or not.</returns>
        public bool Execute()
        {
            // Both drop-down lists are closed before the modal file dialog opens.
            m_View.OpenList.IsDropDownOpen = false;
            m_View.GDevList.IsDropDownOpen = false;

            OpenFileDialog dialog = null;
            // When the backlog group is selected, only .prdf files can be chosen. Otherwise the
            // first filter covers .plf and .txt together and the second covers .prdf.
            if (DeviceGroup.SelectedItem != null && StandardConfigurationGroup.BackLogGroupID == DeviceGroup.SelectedItem.DefaultGroupID)
            {
                dialog = new OpenFileDialog()
                {
                    FilterIndex = 1,
                    Filter = string.Format("{0}({1})|*{1}", Properties.Resources.Index556, OpenFileViewModel.EXTENSION_DEVICEDATA),
                    Title = Properties.Resources.Index24,
                    CheckFileExists = true,
                    CheckPathExists = true
                };
            }
            else
            {
                // With the constants, the first filter pair becomes
                // "label(*.plf;*.txt)|*.plf;*.txt", so one entry lists both extensions.
                dialog = new OpenFileDialog()
                {
                    FilterIndex = 1,
                    Filter = string.Format("{0}({1})|{1}|{2}({3})|{3}", Properties.Resources.Index557, string.Format("*{0};*{1}", OpenFileViewModel.EXTENSION_DEVICELIST, OpenFileViewModel.EXTENSION_IPADDRLIST), Properties.Resources.Index556, string.Format("*{0}", OpenFileViewModel.EXTENSION_DEVICEDATA)),
                    Title = Properties.Resources.Index24,
                    CheckFileExists = true,
                    CheckPathExists = true
                };
            }

            // Display dialog
            if (dialog.ShowDialog(this.m_View) == false)
            {
                // Cancelling the dialog returns before any state, mode or discovery setting has
                // changed.
                return false;
            }

            bool resultFileOpen = false;

            // The bare file name and the extension are kept in fields so that Stop can name the
            // file of unprocessed entries after the loaded file.
            this.m_fileName = Path.GetFileNameWithoutExtension(dialog.FileName);
            // Path.GetExtension keeps the leading dot, matching the constants. The string
            // comparison below is ordinal, so ".PLF" does not match and takes the warning branch.
            this.m_fileExtension = Path.GetExtension(dialog.FileName);

            if (this.m_fileExtension != OpenFileViewModel.EXTENSION_DEVICELIST &&
                this.m_fileExtension != OpenFileViewModel.EXTENSION_DEVICEDATA &&
                this.m_fileExtension != OpenFileViewModel.EXTENSION_IPADDRLIST)
            {
                MessageBox.Show(this.m_View, Properties.Resources.Index1838, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // Replace mode needs two OK answers: one whose text depends on the file kind, then a
            // general warning. Cancel on either one returns before anything is deleted.
            if (this.m_Mode == InputMode.Replace)
            {
                if (this.m_fileExtension == OpenFileViewModel.EXTENSION_DEVICEDATA)
                {
                    if (MessageBox.Show(this.m_View, Properties.Resources.Index1561, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel) == MessageBoxResult.Cancel)
                    {
                        return false;
                    }
                }
                else
                {
                    if (MessageBox.Show(this.m_View, string.Format(Properties.Resources.Index2235, Properties.Resources.Index2131), BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel) == MessageBoxResult.Cancel)
                    {
                        return false;
                    }
                }

                if (MessageBox.Show(this.m_View, Properties.Resources.Index1562, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.Cancel) == MessageBoxResult.Cancel)
                {
                    return false;
                }
            }

            // A load is refused while discovery or data acquisition is running, because all three
            // use the single ExecutingCommand value that the load sets to OpenFile.
            if (this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Discover ||
                this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.AcquireData)
            {
                MessageBox.Show(this.m_View, string.Format(Properties.Resources.Index2814, Properties.Resources.Index2805) + "\n" + Properties.Resources.Index2815, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }

            // If regular discovery is enabled, it is stopped, the option is turned off in the
            // shared settings, and the settings are saved through the com client.
            if (this.m_OptionSettingData.RegularDiscovery.IsEnableRegularDiscovery == (int)OptionSettings.DataManager.RegularDiscoveryData.RegularDiscoveryFlag.Enable)
            {
                // Stop from regular discovery 
                RegularDiscoveryViewModel rdVm = RegularDiscoveryViewModel.Instance;
                if (rdVm != null)
                {
                    rdVm.StopRegularDiscovery();
                    rdVm.SkipDiscover = true;
                }

                // Update OptionSettings
                m_OptionSettingData.RegularDiscovery.IsEnableRegularDiscovery = (int)OptionSettings.DataManager.RegularDiscoveryData.RegularDiscoveryFlag.Disable;
                // This is set before the save, so the later restart code knows this instance
                // changed the setting.
                skipRegularDiscovery = true;
                ElnoVan.Common.EDAComClient comClient = ElnoVan.Common.EDAComClient.GetInstance();
                if (comClient != null)
                {
                    int resultCode;
                    // The save counts as failed when the retry result is not RETRY_FINISH_NORMAL
                    // or when resultCode is at or above RESULT_CODE_NO_OR_BROKEN_DB_FILE; the load
                    // is then abandoned.
                    if (comClient.SetOptionSettings(out resultCode) != EDAComClient.IFRetryResult.RETRY_FINISH_NORMAL ||
                        resultCode >= EDAComClient.IFProcessingResultCode.RESULT_CODE_NO_OR_BROKEN_DB_FILE)
                    {
                        MessageBox.Show(ElnoVan.Properties.Resources.Index613, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                        return false;
                    }
                }
            }

            // Exactly one loader runs, chosen by the extension already checked above. Each loader
            // shows its own warning before it returns false.
            if (this.m_fileExtension == OpenFileViewModel.EXTENSION_DEVICELIST)
            {
                resultFileOpen = this.SetPlfFormatItems(dialog.FileName);
            }
            else if (this.m_fileExtension == OpenFileViewModel.EXTENSION_DEVICEDATA)
            {
                resultFileOpen = this.SetPrdfFormatItems(dialog.FileName);
            }
            else if (this.m_fileExtension == OpenFileViewModel.EXTENSION_IPADDRLIST)
            {
                resultFileOpen = this.SetTxtFormatItems(dialog.FileName);
            }


            // A failed load puts the window back to idle: progress bar and cancel button hidden,
            // timer re-enabled.
            if (!resultFileOpen)
            {
                this.SetDefaultWindow();
            }

            // A .prdf load is already complete here, and a failed load has nothing running, so
            // discovery can resume now. A .plf or .txt load is still running, and discovery
            // resumes in Stop instead.
            if (!resultFileOpen || this.m_fileExtension == OpenFileViewModel.EXTENSION_DEVICEDATA)
            {
                this.RestartRegularDiscovery();
            }
            else
            {
                // The totals in the summary bar stay hidden while the asynchronous load runs; Stop
                // makes them visible again.
                DeviceGroup.IsDisplayTotalCount = false;

                this.m_DeviceView.SummaryBarSelectCount.Visibility = Visibility.Hidden;
                this.m_DeviceView.SummaryBarSlash.Visibility = Visibility.Hidden;
                this.m_DeviceView.SummaryBarTotalCount.Visibility = Visibility.Hidden;
            }

            // Output to log
            logger.InfoFormat("[Device] {0} device list (File: {1})", m_Mode.ToString(), dialog.FileName);

            // True means the .plf or .txt lookup has started, or the .prdf import has finished; it
            // does not mean every device was added.
            return resultFileOpen;
        }

        /// <summary>
        /// This method updates the progress bar.
        /// </summary>
        /// <param name="iTotal">Total number of files that need to read</param>
        /// <param name="iCollected">Total number of cumulative files that have been read</param>
        private void UpdateProgressBar(int iTotal, int iCollected)
        {
            // The counts are converted to double so the division is not integer division. For
            // example, 3 of 8 collected gives 37.5 percent instead of 0.
            double dTotal = iTotal;
            double dCollected = iCollected;

            Action action = new Action(delegate ()
            {
                this.m_View.progressBar.Value = dCollected / dTotal * 100.0;
            });

            // Callers include the Collected handler, so the progress-bar change is posted through
            // BackgroundBeginInvoke rather than set directly.
            BackgroundBeginInvoke(action);
        }

        /// <summary>
        /// Stop reading file.
        /// </summary>
        /// <param name="isError">Error flag.</param>
        /// <param name="isConfirm">Confirm flag.</param>
        public void Stop(bool isError, bool isConfirm = true)
        {
            // The flag makes the body run once even when the completion event and an error path
            // both queue Stop. Once set, it also makes AddDeviceInfo drop further results.
            if (m_IsCalledStop != CalledStopFlag.CalledStop)
            {
                this.m_IsCalledStop = CalledStopFlag.CalledStop;

                // The getter is stopped, then the handler is detached so that no further Collected
                // events reach this instance. The getter is created only on the .plf and .txt
                // paths.
                this.m_getter.StopGetting();
                this.m_getter.Collected -= new DeviceInfoGetterModel.DeviceInfoGetterModelEventHandler(this.m_getter_Collected);
                // The UI lock is the one AddDeviceInfo holds while it calls SetDBDevice, so the
                // duplicate handling and the export here do not interleave with a late
                // registration.
                lock (m_LockUiUpdate)
                {
                    //add exist sopport plf list
                    if (this.m_DuplicateDict.Count > 0)
                    {
                        this.SetDuplicatedDevices(this.m_DuplicateDict);
                        this.m_DuplicateDict.Clear();
                    }

                    // Entries that failed or were never processed are written to a new file in the
                    // loaded format, so that the user can load that file again later.
                    List<PlfFileFormatElement> nonProccessedList = this.m_getter.GetFailedAndNoExecuteDevices();
                    PlfFileFormat NoProccessedPlfs = new PlfFileFormat() { Devices = new List<PlfFileFormatElement>(nonProccessedList) };
                    if (nonProccessedList.Count() > 0)
                    {
                        // The output name is the loaded file's base name, an underscore, a local
                        // timestamp in yyyyMMddHHmmss form and the original extension.
                        string outFileName = String.Format("{0}_{1}{2}", m_fileName, DateTime.Now.ToString("yyyyMMddHHmmss"), m_fileExtension);

                        //search File setting location
                        Assembly assembly = Assembly.GetEntryAssembly();
                        // The default "Logs" is replaced by the File path of the appender named
                        // RollingFileAppender when that appender is a FileAppender with a
                        // non-empty path.
                        string fileOutPath = "Logs";
                        foreach (log4net.Appender.IAppender Appender in logger.Logger.Repository.GetAppenders())
                        {
                            if (Appender is log4net.Appender.FileAppender && Appender.Name.Equals("RollingFileAppender") && ((log4net.Appender.FileAppender)Appender).File.Length > 0)
                            {
                                fileOutPath = ((log4net.Appender.FileAppender)Appender).File;
                                break;
                            }
                        }
                        // The path is resolved against the entry assembly's folder; Path.Combine
                        // returns the second path unchanged when it is absolute. The directory
                        // part is then taken, so an appender file "Logs\app.log" gives the folder
                        // "Logs", while the default "Logs" gives the assembly folder itself.
                        string logDir = Path.GetDirectoryName(Path.Combine(Path.GetDirectoryName(assembly.Location), fileOutPath));

                        if (!Directory.Exists(logDir))
                        {
                            Directory.CreateDirectory(logDir);
                        }

                        string outputPath = Path.Combine(logDir, outFileName);

                        bool isSuccess = false;
                        string errorMessage = "";
                        // Only the .plf and .txt formats are written; any other extension leaves
                        // isSuccess false, so nothing is reported or logged.
                        switch (m_fileExtension)
                        {
                            case OpenFileViewModel.EXTENSION_DEVICELIST:
                                isSuccess = PlfFileFormatReaderWriter.WriteFile(outputPath, NoProccessedPlfs, ref errorMessage);
                                break;

                            case OpenFileViewModel.EXTENSION_IPADDRLIST:
                                isSuccess = PlfFileFormatReaderWriter.ExportText_IDs(outputPath, NoProccessedPlfs, ref errorMessage);
                                break;
                        }

                        if (isSuccess)
                        {
                            // When isConfirm is false, the message box is skipped but the log line
                            // is still written.
                            if (isConfirm)
                            {
                                string message = string.Format(ElnoVan.Properties.Resources.Index1824, outputPath);
                                MessageBox.Show(this.m_View, message, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Information);
                            }

                            // Output to log
                            logger.InfoFormat("[Device] Create NonProccessed DeviceList (File: {0})", outputPath);
                        }
                    }
                }

                // This undoes the hiding done in Execute once the load has ended.
                DeviceGroup.IsDisplayTotalCount = true;

                // auto sorting result
                isError = isError | !ElnoVan.ViewModel.BindData.AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList();

                this.m_DeviceView.SummaryBarSelectCount.Visibility = Visibility.Visible;
                this.m_DeviceView.SummaryBarSlash.Visibility = Visibility.Visible;
                this.m_DeviceView.SummaryBarTotalCount.Visibility = Visibility.Visible;

                // This resets ExecutingCommand to Idle, which also makes any late Collected event
                // or AddDeviceInfo call return at once.
                this.SetDefaultWindow();

                // The undo/redo history is cleared when this load registered at least one new
                // device.
                if (m_newDetectedDeviceList.Count > 0)
                {
                    UndoRedoViewModel.GetInstance(m_View).ClearStack();
                }

                // The limits captured in the constructor are passed back to
                // ThreadPool.SetMaxThreads, on error as well as on success.
                ThreadPool.SetMaxThreads(m_maxWorkerThread, m_maxCompletionPortThread);

                // On error, the user sees a message, discovery resumes, and the follow-up
                // acquisition is skipped.
                if (isError)
                {
                    MessageBox.Show(this.m_View, Properties.Resources.Index542, BindDataManager.Instance.ApplicationTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                    this.RestartRegularDiscovery();
                    return;
                }

                // Restart acquire data after discovering targeting devices only
                if (!this.IsCancel && m_newDetectedDeviceList.Count > 0)
                {
                    AcquireDataForNewDetectedDevicesViewModel acquire = new AcquireDataForNewDetectedDevicesViewModel(this.m_View);
                    acquire.AdditionalMode = AdditionalOperationsMode.Normal;
                    acquire.NewDetectedDeviceList = this.m_newDetectedDeviceList;
                    this.m_DeviceView.SetAquireNewDetectedDevicesDataObject(acquire);
                    acquire.Execute();
                }
                // This repeats RestartRegularDiscovery inline. The new acquisition starts before
                // discovery is re-enabled.
                if (this.skipRegularDiscovery)
                {
                    this.m_OptionSettingData.RegularDiscovery.IsEnableRegularDiscovery = (int)OptionSettings.DataManager.RegularDiscoveryData.RegularDiscoveryFlag.Enable;

                    ElnoVan.Common.EDAComClient comClient = ElnoVan.Common.EDAComClient.GetInstance();
                    if (comClient != null)
                    {
                        int resultCode;
                        if (comClient.SetOptionSettings(out resultCode) != EDAComClient.IFRetryResult.RETRY_FINISH_NORMAL ||
                            resultCode >= EDAComClient.IFProcessingResultCode.RESULT_CODE_NO_OR_BROKEN_DB_FILE)
                        {
                            MessageBox.Show(ElnoVan.Properties.Resources.Index613, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                        }
                    }

                    RegularDiscoveryViewModel rdVm = RegularDiscoveryViewModel.Instance;
                    if (rdVm != null)
                    {
                        rdVm.SkipDiscover = false;
                        rdVm.StartRegularDiscovery();
                    }

                    this.skipRegularDiscovery = false;
                }
            }
        }

        /// <summary>
        /// Re-enable regular discovery if it was disabled for file loading.
        /// </summary>
        private void RestartRegularDiscovery()
        {
            // This does nothing unless Execute switched discovery off in this instance.
            if (!this.skipRegularDiscovery)
            {
                return;
            }

            // The setting is re-enabled in memory before it is saved. A failed save only shows a
            // message, and discovery is still restarted below.
            this.m_OptionSettingData.RegularDiscovery.IsEnableRegularDiscovery = (int)OptionSettings.DataManager.RegularDiscoveryData.RegularDiscoveryFlag.Enable;

            ElnoVan.Common.EDAComClient comClient = ElnoVan.Common.EDAComClient.GetInstance();
            if (comClient != null)
            {
                int resultCode;
                if (comClient.SetOptionSettings(out resultCode) != EDAComClient.IFRetryResult.RETRY_FINISH_NORMAL ||
                    resultCode >= EDAComClient.IFProcessingResultCode.RESULT_CODE_NO_OR_BROKEN_DB_FILE)
                {
                    MessageBox.Show(ElnoVan.Properties.Resources.Index613, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }

            RegularDiscoveryViewModel rdVm = RegularDiscoveryViewModel.Instance;
            if (rdVm != null)
            {
                rdVm.SkipDiscover = false;
                rdVm.StartRegularDiscovery();
            }

            // The flag is cleared so that a second call does nothing.
            this.skipRegularDiscovery = false;
        }

        /// <summary>
        /// This method sets the default window (before opening a file).
        /// </summary>
        private void SetDefaultWindow()
        {
            // Going Idle is the signal that m_getter_Collected and AddDeviceInfo check before
            // doing any work.
            this.m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.Idle;

            this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceOpen, string.Empty);

            this.m_View.cancelButton.Visibility = Visibility.Hidden;
            this.m_View.progressBar.Visibility = Visibility.Hidden;
            this.m_View.progressBar.Value = 0.0;
            this.m_View.UseTimer.IsEnabled = true;

            // DoEvents is called after the visual changes and before the selection, group-view and
            // summary refresh below.
            this.DoEvents();

            this.m_DeviceView.SelectAndFocusCurrentItemDeviceList();
            this.m_View.ChangeSelectedGroupMemberView();
            this.m_DeviceView.UpdateStatusSummaryOnlyTotalCount();
        }

        /// <summary>
        /// This method get EDA command from .txt format file.
        /// </summary>
        /// <param name="filePath">Target file path.</param>
        /// <returns>Success/Fail of get item values from the Txt format file.</returns>
        private bool SetTxtFormatItems(string filePath)
        {
            // ExecutingCommand is set to OpenFile before the getter starts, because the Collected
            // handler and AddDeviceInfo ignore results while it is Idle.
            this.m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.OpenFile;
            this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceOpen, Properties.Resources.Index118);

            this.m_View.cancelButton.Visibility = Visibility.Visible;
            this.m_View.progressBar.Value = 0.0;
            this.m_View.progressBar.Visibility = Visibility.Visible;
            this.m_View.UseTimer.IsEnabled = false;
            this.DoEvents();

            // Replace mode deletes all devices through NewDeviceViewModel first. If that fails,
            // the method returns false and Execute resets the window.
            if (this.m_Mode == InputMode.Replace)
            {
                // Delete all devices.
                NewDeviceViewModel newDevice = new NewDeviceViewModel(m_View);

                if (newDevice.Execute(false) == false)
                {
                    return false;
                }
            }

            // The warning covers a file that cannot be read or holds no entries. In Replace mode
            // the deletion above has already happened by then.
            if (this.StartGetTxtFormatItems(filePath) == false)
            {
                MessageBox.Show(this.m_View, ElnoVan.Properties.Resources.Index563, ElnoVan.ViewModel.BindDataManager.Instance.ApplicationTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Read device information from text file.
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <returns>Read device information was successful or not.</returns>
        private bool StartGetTxtFormatItems(string filePath)
        {
            PlfFileFormat ipIdLists = null;

            try
            {
                // ImportText_IDs fills ipIdLists through ref. A null result, an empty list or any
                // exception counts as a failed read.
                PlfFileFormatReaderWriter.ImportText_IDs(filePath, ref ipIdLists);
                if (ipIdLists == null || ipIdLists.Devices.Count < 1)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            // Each load creates its own getter. The handler is attached before Execute so that no
            // early event is missed.
            this.m_getter = new DeviceInfoGetterModel();
            this.m_getter.Collected += this.m_getter_Collected;
            this.m_getter.Execute(ipIdLists.Devices);

            return true;
        }

        /// <summary>
        /// This method gets EDA command from .plf format file.
        /// </summary>
        /// <param name="filePath">Target file path.</param>
        /// <returns>Success/Fail of get item values from the plf format file.</returns>
        private bool SetPlfFormatItems(string filePath)
        {
            // This is the same preparation as for .txt files: OpenFile is set so that getter
            // results are accepted, and the progress bar and cancel button are shown.
            this.m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.OpenFile;
            this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceOpen, Properties.Resources.Index118);

            this.m_View.cancelButton.Visibility = Visibility.Visible;
            this.m_View.progressBar.Value = 0.0;
            this.m_View.progressBar.Visibility = Visibility.Visible;
            this.m_View.UseTimer.IsEnabled = false;
            this.DoEvents();

            // Replace mode removes every existing device before the file is read. A failed
            // deletion stops the load before any lookup starts.
            if (this.m_Mode == InputMode.Replace)
            {
                // Delete all devices.
                NewDeviceViewModel newDevice = new NewDeviceViewModel(m_View);

                if (newDevice.Execute(false) == false)
                {
                    return false;
                }
            }

            // This shows the same warning as the .txt path when the list cannot be read or is
            // empty.
            if (this.StartGetPlfFormatItems(filePath) == false)
            {
                MessageBox.Show(this.m_View, ElnoVan.Properties.Resources.Index563, ElnoVan.ViewModel.BindDataManager.Instance.ApplicationTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Read device information from plf file.
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <returns>Read device information was successful or not.</returns>
        private bool StartGetPlfFormatItems(string filePath)
        {
            PlfFileFormat deviceList = null;
            // ReadFile reports failure through its return value; the list is filled through ref
            // only on success.
            if (!PlfFileFormatReaderWriter.ReadFile(filePath, ref deviceList))
                return false;

            // The getter receives its own copy of the device list.
            List<PlfFileFormatElement> ipIdMacLists = new List<PlfFileFormatElement>(deviceList.Devices);

            // An empty list is treated as a failed read, so no getter is started and the caller
            // shows a warning.
            if (ipIdMacLists.Count < 1)
            {
                return false;
            }

            // As in the .txt path, the handler is attached before Execute; Stop detaches it again.
            this.m_getter = new DeviceInfoGetterModel();
            this.m_getter.Collected += this.m_getter_Collected;
            this.m_getter.Execute(ipIdMacLists);

            return true;
        }

        /// <summary>
        /// To add device information to the list of device, and update statusbar
        /// </summary>
        /// <param name="sender">Data collection model.</param>
        /// <param name="e">Information obtained from the device.</param>
        private void m_getter_Collected(object sender, DeviceInfoGetterModel.DeviceInfoGetterModelEventArgs e)
        {
            // The handler may run on any thread the getter raises events from, so UI work is
            // posted and shared data is locked further down.
            DeviceInfoGetterModel.InputDeviceItem item = e.item;

            // After Stop or SetDefaultWindow has set Idle, late events are dropped, including a
            // late completion event.
            if (this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
            {
                return;
            }

            if (item != null)
            {
                if (this.m_BindDataManager.ExecutingCommand != BindDataManager.ExcutingCommandType.Idle)
                {
                    // The bar shows currentCollected out of totalInput, as reported by the getter.
                    this.UpdateProgressBar(e.totalInput, e.currentCollected);
                }

                // Only successful lookups are registered; failed ones come back through
                // GetFailedAndNoExecuteDevices in Stop.
                if (item.IsSuccess == true)
                {
                    AddDeviceInfo(item);
                }
            }

            // Is all the keys completed.
            if (e.totalInput == e.currentCollected)
            {
                // When the count reaches the total, for example the fifth event of five,
                // Stop(false) is queued. A null item still counts toward this check.
                Action action = new Action(delegate ()
                {
                    Stop(false);
                });

                BackgroundBeginInvoke(action);
            }
        }

        /// <summary>
        /// This method get EDA command from BackLog prdf format file.
        /// </summary>
        /// <param name="filePath">Target file path.</param>
        /// <returns>Success/Fail of get item values from the prdf format file.</returns>
        private bool SetPrdfFormatItems(string filePath)
        {
            // The .prdf path runs synchronously: there is no getter, no progress bar, and no
            // change to ExecutingCommand.
            Mivolix.EDAdmin.ComLib.Dto.Device.Device[] devices = this.GetPrdfFormatItems(filePath);

            // Null means that decryption or deserialization failed.
            if (devices == null)
            {
                MessageBox.Show(this.m_View, ElnoVan.Properties.Resources.Index563, ElnoVan.ViewModel.BindDataManager.Instance.ApplicationTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return false;
            }
            BackLogDataManager backLogDataManager = BackLogDataManager.Instance;

            if (this.m_Mode == InputMode.Replace)
            {
                // The IDs are copied with ToList first, so the deletions do not change the
                // sequence being enumerated.
                foreach (string deviceID in backLogDataManager.BackLogDeviceList.Cast<DataGridDevice>().Select(item => item.DeviceID).ToList())
                {
                    // Delete record of BackLogDataManager.
                    backLogDataManager.DeleteBackLogDevice(deviceID);
                }
            }

            // Each converted device is stored in the backlog data in file order.
            for (int i = 0; i < devices.Length; i++)
            {
                // Add to bcklog database.
                backLogDataManager.SetBackLogDevice(devices[i]);
            }

            // With devices to add and exactly two nodes in GroupTree, a backlog group node is
            // created, selected and appended. Otherwise any existing backlog node gets its count
            // updated and is selected.
            if (devices.Length > 0 && m_BindDataManager.GroupTree.Count == 2)
            {
                // Add backlog device group.
                DeviceGroup backLogGroup = 
                    new DeviceGroup(Properties.Resources.Index577, StandardConfigurationGroup.BackLogGroupID);
                backLogGroup.IsFocusable = true;
                backLogGroup.DeviceCount = backLogDataManager.BackLogDeviceList.Count;
                backLogGroup.IsSelected = true;
                m_BindDataManager.GroupTree.Add(backLogGroup);
            }
            else
            {
                for (int i = 0; i < m_BindDataManager.GroupTree.Count; i++)
                {
                     if (m_BindDataManager.GroupTree[i].DefaultGroupID == StandardConfigurationGroup.BackLogGroupID)
                    {
                        m_BindDataManager.GroupTree[i].DeviceCount = backLogDataManager.BackLogDeviceList.Count;
                        m_BindDataManager.GroupTree[i].IsSelected = true;
                    }
                }
            }

            // The device list is refreshed only when the backlog group is the current selection;
            // focusing the top row is posted to run afterward.
            if (StandardConfigurationGroup.BackLogGroupID.Equals(DeviceGroup.SelectedItem.DefaultGroupID))
            {
                this.m_BindDataManager.UpdateBackLogDataDeviceList();

                Action action = new Action(delegate ()
                {
                    this.m_DeviceView.SelectAndFocusTopRowDeviceList();
                });

                BackgroundBeginInvoke(action);
            }

            // True here means the import completed; Execute then resumes discovery at once.
            return true;
        }

        /// <summary>
        /// Read device information from prdf file.
        /// </summary>
        /// <param name="filePath">File path</param>
        /// <returns>Read device information was successful or not.</returns>
        private Mivolix.EDAdmin.ComLib.Dto.Device.Device[] GetPrdfFormatItems(string filePath)
        {
            // The file is decrypted into memory and the XML is deserialized from that stream; any
            // exception makes the method return null.
            PrdfFileFormat deviceList = null;
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    CryptoHelper.DecryptFile(filePath, memoryStream, "<PRDF_FILE_PASSWORD>");

                    XmlSerializer serializer = new XmlSerializer(typeof(PrdfFileFormat));
                    deviceList = (PrdfFileFormat)serializer.Deserialize(memoryStream);
                    if (deviceList == null)
                        return null;
                }
            }
            catch
            {
                return null;
            }
            // One Device is built for each entry, in file order, so index i in the result matches
            // entry i in the file.
            Mivolix.EDAdmin.ComLib.Dto.Device.Device[] devices = new Mivolix.EDAdmin.ComLib.Dto.Device.Device[deviceList.Devices.Count];

            for (int i = 0; i < deviceList.Devices.Count; i++)
            {
                // IDs are "BackLog_" plus the current time to the millisecond. The 1 ms sleep
                // keeps two consecutive entries from getting the same timestamp.
                Thread.Sleep(1);    // to ensure a different deviceid
                Mivolix.EDAdmin.ComLib.Dto.Device.Device device = new Mivolix.EDAdmin.ComLib.Dto.Device.Device()
                {
                    DeviceId = "BackLog_" + DateTime.Now.ToString("yyyyMMddHHmmssfff"),
                    CreateDate = DateTime.Now
                };
                // Add DeviceDetail.
                List<DeviceDetail> deviceDetail = new List<DeviceDetail>();
                PlfFileFormatElement info = new PlfFileFormatElement();
                // Known property names go to Device fields or to the info element. Every property
                // that has both a name and a value is also kept as a DeviceDetail. Properties with
                // a null name or value are skipped entirely.
                foreach (var p in deviceList.Devices[i].Properties)
                {
                    if (p.Name == null || p.Value == null)
                        continue;

                    if (p.Name.Equals(KEY_IP))
                    {
                        device.Ip = p.Value;
                    }
                    else if (p.Name.Equals(KEY_MAC))
                    {
                        device.Mac = p.Value;
                    }
                    else if (p.Name.Equals(KEY_MODELNAME))
                    {
                        device.ModelName = p.Value;
                    }
                    else if (p.Name.Equals(KEY_MANUFACTURER))
                    {
                        device.Manufacturer = p.Value;
                    }
                    else if (p.Name.Equals(KEY_TYPE))
                    {
                        info.Type = p.Value;
                    }
                    else if (p.Name.Equals(KEY_ID))
                    {
                        info.ID = p.Value;
                    }
                    else if (p.Name.Equals(KEY_ID2))
                    {
                        info.ID2 = p.Value;
                    }
                    else if (p.Name.Equals(KEY_Department))
                    {
                        info.UserInput1 = p.Value;
                    }
                    else if (p.Name.Equals(KEY_Office))
                    {
                        info.UserInput2 = p.Value;
                    }
                    else if (p.Name.Equals(KEY_Contact))
                    {
                        info.UserInput3 = p.Value;
                    }
                    else if (p.Name.Equals(KEY_Note))
                    {
                        info.UserInput4 = p.Value;
                    }
                    else if (p.Name.Equals(KEY_USBID))
                    {
                        device.UsbId = p.Value;
                    }
                    else if (p.Name.Equals(KEY_USBPORT))
                    {
                        device.UsbPort = p.Value;
                    }
                    else if (p.Name.Equals(KEY_USBEMUL))
                    {
                        device.UsbEmulation = p.Value;
                    }
                    deviceDetail.Add(new DeviceDetail()
                    {
                        ItemName = p.Name,
                        ItemValue = p.Value
                    });

                    // AdditionalInformation is parsed after the detail is added; text that does
                    // not parse gives 0, which clears every flag.
                    if (p.Name.Equals(KEY_AdditionalInformation))
                    {
                        Int32 value = 0;
                        Int32.TryParse(p.Value, out value);
                        device.AdditionalInformation = value;
                    }
                }

                // Extra details come from Type. IpAddress adds an IP detail and DNSName adds a DNS
                // detail from ID; Search adds IP from ID and MAC from ID2; Unknown adds IP only
                // when ID parses as an IP address.
                if (info.Type == DeviceInputType.IpAddress.ToString())
                {
                    deviceDetail.Add(new DeviceDetail()
                    {
                        ItemName = OpenFileViewModel.KEY_IP,
                        ItemValue = info.ID
                    });
                }
                else if (info.Type == DeviceInputType.DNSName.ToString())
                {
                    deviceDetail.Add(new DeviceDetail()
                    {
                        ItemName = OpenFileViewModel.KEY_DNS,
                        ItemValue = info.ID
                    });
                }
                else if (info.Type == DeviceInputType.Search.ToString())
                {
                    deviceDetail.Add(new DeviceDetail()
                    {
                        ItemName = OpenFileViewModel.KEY_IP,
                        ItemValue = info.ID
                    });
                    deviceDetail.Add(new DeviceDetail()
                    {
                        ItemName = OpenFileViewModel.KEY_MAC,
                        ItemValue = info.ID2
                    });
                }
                else if (info.Type == DeviceInputType.Unknown.ToString())
                {
                    if (IPHelper.IsIPAddress(info.ID))
                    {
                        deviceDetail.Add(new DeviceDetail()
                        {
                            ItemName = OpenFileViewModel.KEY_IP,
                            ItemValue = info.ID
                        });
                    }
                }

                // For a USB device whose AdditionalInformation lacks the HasPairingPassword bit,
                // the Mac is cleared. For example, flags 0 on a USB device give a null Mac.
                if(USBDeviceUtility.IsUsbDevice(device) && (device.AdditionalInformation & (int)EpDeviceAdditionalInformationFlag.HasPairingPassword) != (int)EpDeviceAdditionalInformationFlag.HasPairingPassword)
                {
                    device.Mac = null;
                }

                // User input data.
                device.UserInputData = this.m_BindDataManager.NewUserInputData(info.UserInput1, info.UserInput2, info.UserInput3, info.UserInput4);

                device.DeviceDetailList = deviceDetail.ToArray();

                devices[i] = device;
            }

            return devices;
        }

        /// <summary>
        /// This method sets or replaces the device information.
        /// </summary>
        /// <param name="inputDeviceItem">Input device item.</param>
        /// <returns>The ID associated with the added device.</returns>
        private string AddDeviceInfo(DeviceInfoGetterModel.InputDeviceItem inputDeviceItem)
        {
            // Results arriving after Stop, or after the command went Idle, are not registered.
            if (m_IsCalledStop == CalledStopFlag.CalledStop || this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
            {
                return null;
            }

            // The device starts with DeviceId "0" and colons removed from the MAC, so
            // "00:11:22:33:44:55" becomes "001122334455". PasswordCandidate is set, matching the
            // constructor's filter for the MAC map.
            Mivolix.EDAdmin.ComLib.Dto.Device.Device device = new Mivolix.EDAdmin.ComLib.Dto.Device.Device()
            {
                AdapterId = null,
                CreateDate = DateTime.Now,
                DeviceDetailList = new DeviceDetail[] { },
                DeviceId = "0",
                Dhcp = Mivolix.EDAdmin.ComLib.Dto.Device.DHCPFlag.Manual,
                Enpc = Mivolix.EDAdmin.ComLib.Dto.Device.ENPCFlag.Disable,
                FirmwareVersion = null,
                Ip = inputDeviceItem.IPAddress,
                LastCollectedTime = DateTime.MinValue,
                LastSuccessCollectedTime = DateTime.MinValue,
                Mac = inputDeviceItem.MACAddress.Replace(":", string.Empty),
                Manufacturer = inputDeviceItem.Manufacturer,
                MemorySize = null,
                ModelName = inputDeviceItem.ModelName,
                Sn = null,
                AdditionalInformation = (int)EpDeviceAdditionalInformationFlag.PasswordCandidate,
                UsbEmulation = null,
                UsbId = null,
                UsbPort = null,
                UserInputData = new UserInputData()
                {
                    UserInput1 = inputDeviceItem.UserInput1,
                    UserInput2 = inputDeviceItem.UserInput2,
                    UserInput3 = inputDeviceItem.UserInput3,
                    UserInput4 = inputDeviceItem.UserInput4
                }
            };
            Mivolix.EDAdmin.ComLib.Dto.Device.Device replaceDevice;
            int? result = null;

            // If the MAC is already mapped and its device is in the temporary dictionary, the
            // existing ID is returned without a server call. That result counts as neither new nor
            // duplicate.
            lock (m_LockTmpDBDeviceDict)
            {
                if (m_MacDeviceIdDict.ContainsKey(device.Mac))
                {
                    if (m_TmpDBDeviceDict.ContainsKey(m_MacDeviceIdDict[device.Mac]))
                    {
                        return m_TmpDBDeviceDict[m_MacDeviceIdDict[device.Mac]].DeviceId;
                    }
                }
            }

            {
                // The IP setting maps to a DHCP flag: Auto to Auto, Manual to Manual, and anything
                // else to NotSet.
                if (inputDeviceItem.IPSettingType == IPSettingTypeForENPC.Auto)
                {
                    device.Dhcp = DHCPFlag.Auto;
                }
                else if (inputDeviceItem.IPSettingType == IPSettingTypeForENPC.Manual)
                {
                    device.Dhcp = DHCPFlag.Manual;
                }
                else
                {
                    device.Dhcp = DHCPFlag.NotSet;
                }

                if (inputDeviceItem.IsEnpcEnable == true)
                {
                    device.Enpc = ENPCFlag.Enable;
                }
                else
                {
                    device.Enpc = ENPCFlag.Disable;
                }

                replaceDevice = null;

                // Server calls are serialized on a static lock. Stop and Idle are checked again
                // inside because either may have changed while this thread waited.
                lock (m_LockEDAComClient)
                {
                    if (m_IsCalledStop == CalledStopFlag.CalledStop || this.m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
                    {
                        return null;
                    }

                    EDAComClient comClient = EDAComClient.GetInstance();
                    if (comClient != null)
                    {
                        // The device is passed by ref, so afterward it holds whatever the call
                        // wrote back, including the DeviceId used as the dictionary key below.
                        result = comClient.SetDeviceInformation(ref device, false);
                        replaceDevice = device;

                        if (result == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                        {
                            replaceDevice = device;

                            // A newly registered device gets an empty password entry if it has
                            // none yet.
                            SetPassword(replaceDevice);
                        }
                        else if (result == EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                        {
                            // duplicate
                            replaceDevice.Ip = inputDeviceItem.IPAddress;
                            if (replaceDevice.ModelName != inputDeviceItem.ModelName ||
                                replaceDevice.Manufacturer != inputDeviceItem.Manufacturer)
                            {
                                replaceDevice.ModelName = inputDeviceItem.ModelName;
                                replaceDevice.Manufacturer = inputDeviceItem.Manufacturer;
                                replaceDevice.Sn = null;
                                replaceDevice.MemorySize = null;
                                replaceDevice.FirmwareVersion = null;
                            }

                            if (inputDeviceItem.IPSettingType == IPSettingTypeForENPC.Auto)
                            {
                                replaceDevice.Dhcp = DHCPFlag.Auto;
                            }
                            else if (inputDeviceItem.IPSettingType == IPSettingTypeForENPC.Manual)
                            {
                                replaceDevice.Dhcp = DHCPFlag.Manual;
                            }
                            else
                            {
                                replaceDevice.Dhcp = DHCPFlag.NotSet;
                            }

                            replaceDevice.UserInputData = this.m_BindDataManager.NewUserInputData(inputDeviceItem.UserInput1, inputDeviceItem.UserInput2, inputDeviceItem.UserInput3, inputDeviceItem.UserInput4);

                            //Storing IP duplicate device info
                            m_DuplicateDict.GetOrAdd(replaceDevice.DeviceId, replaceDevice);
                        }

                        // Suspended process and error processing when an error.
                        if (((result != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL) && (result != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)))
                        {
                            // Clear the exist sopport plf list when get error.
                            m_DuplicateDict.Clear();

                            Action action = new Action(delegate ()
                            {
                                this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceOpen, Properties.Resources.Index485);

                                // process stop
                                this.Stop(true);
                            });

                            BackgroundBeginInvoke(action);

                            for (int i = 0; i < 10; i++)
                            {
                                if (m_IsCalledStop == CalledStopFlag.CalledStop)
                                {
                                    break;
                                }

                                // Discard the rest processes with "Stop" method.
                                Thread.Sleep(25);
                            }
                        }

                        // If the synchronization have done sucessfully
                        if (result == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                        {
                            logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] {2}", device.Mac, device.Ip, "Succeeded");
                        }
                        else if (result != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                        {
                            logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] {2}", device.Mac, device.Ip, "Failed");
                        }
                    }
                }
            }

            // Only a normal result is registered. The ID is added to the temporary dictionary and
            // the MAC map under the dictionary lock, and only if it is not present yet.
            if (result == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                lock (m_LockTmpDBDeviceDict)
                {
                    if (!this.m_TmpDBDeviceDict.ContainsKey(replaceDevice.DeviceId))
                    {
                        this.m_TmpDBDeviceDict.Add(replaceDevice.DeviceId, replaceDevice);
                        this.m_MacDeviceIdDict.Add(replaceDevice.Mac, replaceDevice.DeviceId);
                    }
                }

                lock (m_LockUiUpdate)
                {
                    // The shared device data is updated under the UI lock that Stop also takes;
                    // the status text is skipped once the command is Idle.
                    this.m_BindDataManager.SetDBDevice(replaceDevice, true);
                    if (this.m_BindDataManager.ExecutingCommand != BindDataManager.ExcutingCommandType.Idle)
                        this.UpdateStatusText(replaceDevice.Ip);
                }
                // The ID is collected for the follow-up acquisition that Stop starts.
                m_newDetectedDeviceList.Add(replaceDevice.DeviceId);

                return replaceDevice.DeviceId;
            }

            // Null is returned for a duplicate, an error, or a result that arrived after Stop or
            // Idle.
            return null;
        }

        /// <summary>
        /// Set duplicated plf devices.
        /// </summary>
        /// <param name="deviceDict">duplicated device dictionary</param>
        /// <returns>True if success</returns>
        private bool SetDuplicatedDevices(ConcurrentDictionary<string,Mivolix.EDAdmin.ComLib.Dto.Device.Device> deviceDict)
        {
            // Ask whether to add device.
            ConfirmAddType addDevice = new ConfirmAddType(this.m_View,deviceDict.Values);
            // The confirmation dialog lists every duplicate. Closing it without confirming returns
            // true and changes nothing.
            bool? result = addDevice.ShowDialog();

            if ((result == false) || (result == null))
            {
                return true;
            }

            // Process by selected.
            EDAComClient comClient = EDAComClient.GetInstance();

            if (comClient != null)
            {
                // Each selection is handled in turn as either ReAdd or Replace, based on the
                // choice made in the dialog.
                foreach (var elem in addDevice.SelectorResult)
                {
                    Mivolix.EDAdmin.ComLib.Dto.Device.Device replaceDevice = null;
                    int? result2 = null;

                    // ReAdd resets DeviceId to "0" so the device is sent as new. If the server
                    // still reports a duplicate, the deleted flag is cleared on the returned ID,
                    // and the device's user inputs are copied (null becomes empty) and stored with
                    // SetDeviceInputColumn.
                    if (elem.AddType == ConfirmAddType.AddType.ReAdd)
                    {
                        replaceDevice = deviceDict[elem.DeviceId];
                        if (replaceDevice != null)
                        {
                            UserInputData userInput = this.m_BindDataManager.NewUserInputData();
                            // Set replace device.
                            replaceDevice.DeviceId = "0";
                            result2 = comClient.SetDeviceInformation(ref replaceDevice, false);
                            if (result2 == EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                            {
                                result2 = comClient.SetDeviceDeletedFlag(false, new List<string>() { replaceDevice.DeviceId });
                                if (replaceDevice.UserInputData != null)
                                {
                                    if (result2 == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                                    {
                                        userInput.UserInput1 = replaceDevice.UserInputData.UserInput1 == null ? string.Empty : replaceDevice.UserInputData.UserInput1;
                                        userInput.UserInput2 = replaceDevice.UserInputData.UserInput2 == null ? string.Empty : replaceDevice.UserInputData.UserInput2;
                                        userInput.UserInput3 = replaceDevice.UserInputData.UserInput3 == null ? string.Empty : replaceDevice.UserInputData.UserInput3;
                                        userInput.UserInput4 = replaceDevice.UserInputData.UserInput4 == null ? string.Empty : replaceDevice.UserInputData.UserInput4;

                                        comClient.SetDeviceInputColumn(replaceDevice.DeviceId, userInput);
                                    }
                                }
                            }
                            // The dictionary entry is fetched again, given the collected user
                            // inputs, and sent once more; on a normal result its deleted flag is
                            // cleared.
                            replaceDevice = deviceDict[elem.DeviceId];
                            replaceDevice.UserInputData = userInput;
                            result2 = comClient.SetDeviceInformation(ref replaceDevice, false);
                            if (result2 == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                            {
                                result2 = comClient.SetDeviceDeletedFlag(false, new List<string>() { replaceDevice.DeviceId });
                            }

                            // If the synchronization have done sucessfully
                            if (result2 == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                            {
                                logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] {2}", replaceDevice.Mac, replaceDevice.Ip, "Succeeded");
                            }
                            else
                            {
                                logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] {2}", replaceDevice.Mac, replaceDevice.Ip, "Failed");
                            }
                        }
                    }

                    else if (elem.AddType == ConfirmAddType.AddType.Replace)
                    {
                        // Replace refreshes CreateDate and sends the device with the second
                        // argument true.
                        replaceDevice = deviceDict[elem.DeviceId];
                        if (replaceDevice != null)
                        {
                            // Set replace device.
                            replaceDevice.CreateDate = DateTime.Now;
                            result2 = comClient.SetDeviceInformation(ref replaceDevice, true);

                            // If the synchronization have done sucessfully
                            if (result2 == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                            {
                                logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] {2}", replaceDevice.Mac, replaceDevice.Ip, "Succeeded");
                            }
                            else
                            {
                                logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] {2}", replaceDevice.Mac, replaceDevice.Ip, "Failed");
                            }
                        }
                    }

                    // The password entry is set whatever the result. The first non-normal result
                    // shows an error and returns false, so later selections are not processed.
                    if (replaceDevice != null)
                    {
                        SetPassword(replaceDevice);

                        // Process error
                        if (result2 != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                        {
                            MessageBox.Show(this.m_View, Properties.Resources.Index542, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                            return false;
                        }
                        else
                        {
                            if (!(replaceDevice is null))
                            {
                                // A successful device is pushed to the shared device data and
                                // recorded for the follow-up acquisition.
                                this.m_BindDataManager.SetDBDevice(replaceDevice, true);
                            }
                            this.m_newDetectedDeviceList.Add(replaceDevice.DeviceId);
                        }
                    }
                }
            }

            // The summary is refreshed once, after all selections have been handled.
            this.m_DeviceView.UpdateStatusSummary();

            return true;
        }

        /// <summary>
        /// Push stack add device.
        /// </summary>
        /// <param name="addList">addList</param>
        private void PushStackAddDevice(List<Mivolix.EDAdmin.ComLib.Dto.Device.Device> addList)
        {
            // Each device becomes a difference with no previous state, which marks it as an
            // addition.
            List<UndoRedoViewModel.DifferentialDevice> differences = new List<UndoRedoViewModel.DifferentialDevice>();

            foreach (var elem in addList)
            {
                UndoRedoViewModel.DifferentialDevice diff = new UndoRedoViewModel.DifferentialDevice()
                {
                    Previous = null,
                    Following = elem
                };

                differences.Add(diff);
            }

            // The whole list is pushed as one undo step.
            UndoRedoViewModel.GetInstance(m_View).PushUndo(differences);
        }

        /// <summary>
        /// This method update the status bar.
        /// </summary>
        /// <param name="ip">the IP address.</param>
        private void UpdateStatusText(string ip)
        {
            Action action = new Action(delegate ()
            {
                // The value "NotSet" is shown as a resource text instead of a raw IP. Any other
                // value is shown as the Index116 text, a colon and the IP.
                if (ip == "NotSet")
                {
                    this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceOpen, string.Format(Properties.Resources.Index116 + ":{0}", Properties.Resources.Index1037));
                }
                else
                {
                    this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceOpen, string.Format(Properties.Resources.Index116 + ":{0}", ip));
                }
            });

            // This is posted through BackgroundBeginInvoke because AddDeviceInfo calls it from the
            // Collected path.
            BackgroundBeginInvoke(action);
        }
        
        /// <summary>
        /// Set device password.
        /// </summary>
        /// <param name="device">device</param>
        /// <returns>True if success</returns>
        private bool SetPassword(Mivolix.EDAdmin.ComLib.Dto.Device.Device device)
        {
            // The result of MainViewModel.GetMAC is the password-manager key. An empty result
            // returns false without any change.
            var macAddress = MainViewModel.GetMAC(device.Mac);
            if (string.IsNullOrEmpty(macAddress))
            {
                return false;
            }

            OptionSettings optionSettings = OptionSettings.GetInstance();

            // Only a MAC with no entry yet gets an empty password and is added to the new-password
            // device list. Existing entries are left as they are, and true is returned in both
            // cases.
            if (optionSettings.PasswordManager.GetDevicePasswordInfo(macAddress) is null)
            {
                optionSettings.PasswordManager.UpdateDevicePasswordInfo(macAddress, string.Empty);
                this.m_BindDataManager.AddNewPasswordSetDevices(device);
            }
            
            return true;
        }
    }
}
