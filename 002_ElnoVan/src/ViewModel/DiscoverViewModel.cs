/*
 * Runs one device-discovery session and merges what it finds into the device dictionary it shares
 * with BindDataManager. In discovery mode a network search runs first and a USB search follows; in
 * add-device mode only the USB model runs. Each Found event is matched to a stored record, by MAC
 * for network devices or by Sn for USB devices, and then registered through EDAComClient. Devices
 * that are new are added to the new group, the undo list and the UI, while devices the library
 * reports as duplicates wait for a dialog. When a pass finishes, the next discover condition
 * starts if one exists; otherwise Stop is queued, which ends the session and hands off the new
 * devices. Three static locks serialize library calls, dictionary edits and UI updates.
 */
using Mivolix.EDAdmin.ComLib.Dto.Device;
using ElnoVan.Common;
using ElnoVan.Model;
using ElnoVan.View;
using ElnoVan.ViewModel.BindData;
using log4net;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ElnoVan.ViewModel
{

	/// <summary>
	/// Discover Device の Glue Code です。
	/// </summary>
	public class DiscoverViewModel : ViewModelBase
	{
		/// <summary>
		/// ロガー
		/// </summary>
		private static readonly ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		private static object m_DeviceDictLock = new object();

		// For BindDataManager.ExecutingCommand:Discover, Supply, SetAccountInfo, SetSecurity, SetConnectionMethod
		// 通信ライブラリ用ロック
		private static object m_LockEDAComClient = new object();

		// For BindDataManager.DBDeviceDict:Add, Remove
		private static object m_LockTmpDBDeviceDict = new object();

		// UI更新ロック(AddUpdateDeviceList)
		private static object m_LockUiUpdate = new object();

		// ManufacturerName "MIVOLIX"
		private const string MANUFACTURER_MIVOLIX = "MIVOLIX";

		// The number of mac address
		private const int MACADDR_LENGTH = 12;

		/// <summary>
		/// 指定した条件でデバイスのディスカバリを行うためのクラスのインスタンスです。
		/// </summary>
		private SearchModel m_SearchModel;
		/// <summary>
		/// 指定した条件でUSBデバイスのディスカバリを行うためのクラスのインスタンスです。
		/// </summary>
		private DiscoverUSBDeviceModel m_DiscoverUSBDeviceModel;
		/// <summary>
		/// Monitorデータ作成用クラスのインスタンスです。
		/// </summary>
		private BindDataManager m_BindDataManager;
		/// <summary>
		/// MainWindowを格納する変数。
		/// </summary>
		private MainWindow m_View = null;
		/// <summary>
		/// DeviceViewを格納する変数。
		/// </summary>
		private DeviceMainView m_DeviceView = null;
		/// <summary>
		/// 自動に振り分けされるグループ情報を管理するクラスのインスタンスです。
		/// </summary>
		private AutoSortingManager m_AutoSortingManager = null;
		/// <summary>
		/// 仮想DB用のDictionary
		/// </summary>
		private Dictionary<string, Device> m_TmpDBDeviceDict = null;
		/// <summary>
		/// 停止が呼ばれたかどうか
		/// </summary>
        private volatile CalledStopFlag m_IsCalledStop = CalledStopFlag.NotCalledStop;
		/// <summary>
		/// デバイスの検出をキャンセルするかどうか
		/// </summary>
		private bool isCancel = false;
		/// <summary>
		/// DuplicateデバイスのDicto
		/// </summary>
        private ConcurrentDictionary<string, Device> m_DuplicateDict = new ConcurrentDictionary<string, Device>();
		/// <summary>
		/// Undo用のStack
		/// </summary>
		private List<Device> m_UndoList = new List<Device>();
		/// <summary>
		/// USB 検出のモード
		/// </summary>
		private USBSEARCHMODE m_USBSearchMode = USBSEARCHMODE.DiscoveryMode;
		/// <summary>
		/// MACアドレスとDeviceIdの対応
		/// </summary>
		private Dictionary<string, string> m_MacDeviceIdDict = new Dictionary<string, string>();

		// for USB device
		private Dictionary<string, string> m_SerialUsbDeviceIdDict = new Dictionary<string, string>();
		/// <summary>
		/// Set by AddNetworkConnectionDevice when an add-device run has found nothing yet. Stop
		/// consumes it and registers the device through SetNetworkDeviceInfo.
		/// </summary>
		private DeviceInfoGetterModel.InputDeviceItem m_AddNetworkDeviceItem = null;

		/// <summary>
		/// 定期検出をスキップしたかどうか
		/// </summary>
		private bool skipRegularDiscovery;

		/// <summary>
		/// 起動時から呼び出した回数(First call number)
		/// </summary>
		private uint m_count = 0;

		/// <summary>
		/// コンストラクタ(Discovery process)
		/// </summary>
		/// <param name="view">MainWindow</param>
		public DiscoverViewModel(MainWindow view)
		{
			// Discovery-mode constructor. GetAvailableDiscoverConditionSetting reads m_count and
			// also updates it by ref. DiscoverUSBDeviceModel_Finished later passes the same
			// counter to HasNextDiscoverConditionSetting to move on to the next condition.
			m_USBSearchMode = USBSEARCHMODE.DiscoveryMode;
			m_View = view;

			// Requires the window's DataContext to be a MainViewModel. The as-cast yields null for
			// any other type, and the property access then throws.
			m_DeviceView = (view.DataContext as MainViewModel).DeviceMainViewModel.DeviceView;
			m_DiscoverUSBDeviceModel = new DiscoverUSBDeviceModel();
			// Handlers are attached with new delegate instances. Cleanup can still detach them
			// with new instances, because delegate equality compares the target and the method.
			m_DiscoverUSBDeviceModel.Found += new DiscoverUSBDeviceModel.DiscoverUSBDeviceModelEventHandler(DiscoverUSBDeviceModel_Found);
			m_DiscoverUSBDeviceModel.Finished += new DiscoverUSBDeviceModel.FinishedDiscoverUSBDeviceModelEventHandler(DiscoverUSBDeviceModel_Finished);
			m_SearchModel = new SearchModel();
			m_SearchModel.Found += new SearchModel.SearchModelEventHandler(SearchModel_Found);
			m_SearchModel.Finished += new SearchModel.FinishedSearchModelEventHandler(SearchModel_Finished);
			// The same counter goes in both by value and by ref, so the call sees the current
			// index and can write back the index it used.
			DiscoverConditionSetting setting = (OptionSettings.GetInstance().DiscoverSetting.GetAvailableDiscoverConditionSetting(m_count, ref m_count));
			m_DiscoverUSBDeviceModel.DiscoverSetting = setting;
			m_SearchModel.DiscoverSetting = setting;
			m_BindDataManager = BindDataManager.Instance;
			m_AutoSortingManager = AutoSortingManager.GetInstance();

			// Dictionary is a reference type, so this field is the very instance BindDataManager
			// holds. Every Add or assignment made through it below is visible to BindDataManager.
			m_TmpDBDeviceDict = m_BindDataManager.DBDeviceDict;

			// Search device dictionary from m_BindDataManager.DBDeviceDict
			foreach (Device device in m_TmpDBDeviceDict.Values)
			{
				if (device == null)
					continue;

				// Indexes stored network devices by MAC for the Found lookup. Dictionary.Add
				// throws ArgumentException if two stored non-USB devices share a MAC.
				if (!string.IsNullOrEmpty(device.Mac) && !string.IsNullOrEmpty(device.DeviceId) && !USBDeviceUtility.IsUsbDevice(device))
				{
					m_MacDeviceIdDict.Add(device.Mac, device.DeviceId);
				}

				// USB devices are indexed by Sn instead of MAC. Entries need both Sn and DeviceId;
				// Add throws on a repeated Sn.
				if (!string.IsNullOrEmpty(device.Sn) && !string.IsNullOrEmpty(device.DeviceId) && USBDeviceUtility.IsUsbDevice(device))
				{
					m_SerialUsbDeviceIdDict.Add(device.Sn, device.DeviceId);
				}
			}
		}
		/// <summary>
		/// コンストラクタ ( AddDevice用 )
		/// </summary>
		/// <param name="view">MainWindow</param>
		/// <param name="ipAddress">IP Address</param>
		public DiscoverViewModel(MainWindow view, string ipAddress)
		{
			// Add-device constructor. It sets no DiscoverSetting and never touches m_count, so
			// this mode runs a single pass. The USB model receives the IP address, and only this
			// constructor subscribes to its Add event.
			m_USBSearchMode = USBSEARCHMODE.AddDeviceMode;
			m_View = view;

			m_DeviceView = (view.DataContext as MainViewModel).DeviceMainViewModel.DeviceView;

			// Kept for AddNetworkConnectionDevice, which looks the device up by this IP when the
			// USB search yields nothing.
			m_AddDeviceIPAddress = ipAddress;

			m_DiscoverUSBDeviceModel = new DiscoverUSBDeviceModel(ipAddress);
			m_DiscoverUSBDeviceModel.Found += new DiscoverUSBDeviceModel.DiscoverUSBDeviceModelEventHandler(DiscoverUSBDeviceModel_Found);
			m_DiscoverUSBDeviceModel.Finished += new DiscoverUSBDeviceModel.FinishedDiscoverUSBDeviceModelEventHandler(DiscoverUSBDeviceModel_Finished);
			// The Add event lets the USB model trigger AddNetworkConnectionDevice during an
			// add-device run.
			m_DiscoverUSBDeviceModel.Add += new DiscoverUSBDeviceModel.AddNetworkDeviceModelEventHandler(AddNetworkConnectionDevice);

			m_SearchModel = new SearchModel();
			m_SearchModel.Found += new SearchModel.SearchModelEventHandler(SearchModel_Found);
			m_SearchModel.Finished += new SearchModel.FinishedSearchModelEventHandler(SearchModel_Finished);

			m_BindDataManager = BindDataManager.Instance;
			m_AutoSortingManager = AutoSortingManager.GetInstance();

			m_TmpDBDeviceDict = m_BindDataManager.DBDeviceDict;

			// Search device dictionary from m_BindDataManager.DBDeviceDict
			foreach (Device device in m_TmpDBDeviceDict.Values)
			{
				if (device == null)
					continue;

				if (!string.IsNullOrEmpty(device.Mac) && !string.IsNullOrEmpty(device.DeviceId) && !USBDeviceUtility.IsUsbDevice(device))
				{
					m_MacDeviceIdDict.Add(device.Mac, device.DeviceId);
				}

				if (!string.IsNullOrEmpty(device.Sn) && !string.IsNullOrEmpty(device.DeviceId) && USBDeviceUtility.IsUsbDevice(device))
				{
					m_SerialUsbDeviceIdDict.Add(device.Sn, device.DeviceId);
				}
			}
		}
		/// <summary>
		/// 検出を停止するかどうかを取得します。
		/// </summary>
		public bool IsCancel
		{
			// Set from outside the class. Stop reads it to skip both the new-device acquisition
			// and the add-device result handling.
			get
			{
				return isCancel;
			}
			set
			{
				isCancel = value;
			}
		}

		/// <summary>
		/// 定期検出をスキップしたかどうかを取得または設定します。
		/// </summary>
		public bool SkipRegularDiscovery
		{
			// When true, Stop re-enables regular discovery, saves the option settings, restarts
			// RegularDiscoveryViewModel and then clears this flag.
			get
			{
				return skipRegularDiscovery;
			}
			set
			{
				skipRegularDiscovery = value;
			}
		}

		/// <summary>
		/// AddDevice時に DeviceInfoGetterModel に入力する DeviceInputType.IpAddress の IPAddress の値を格納します。
		/// </summary>
		private string m_AddDeviceIPAddress = string.Empty;


		/// <summary>
		/// 検出処理を実行します。
		/// </summary>
		public void Execute()
		{
			// Every Found handler returns early once ExecutingCommand is Idle. Setting it to
			// Discover before starting a model is what lets their events be processed.
			m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.Discover;
			// Real101 MSC11-C-001_8
			m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceDiscovery, ElnoVan.Properties.Resources.Index118);	// "Discovery..."

			// The cancel button and the progress bar stay visible until Stop hides them again.
			m_View.cancelButton.Visibility = Visibility.Visible;
			m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.DeviceDiscovery, true);

			// The timer stays disabled for the whole run; Stop turns it back on before refreshing
			// the views.
			m_View.UseTimer.IsEnabled = false;
			DeviceGroup.IsDisplayTotalCount = false;
			// SummaryBarのDevice数を非表示へ
			m_DeviceView.SummaryBarSelectCount.Visibility = Visibility.Hidden;
			m_DeviceView.SummaryBarSlash.Visibility = Visibility.Hidden;
			m_DeviceView.SummaryBarTotalCount.Visibility = Visibility.Hidden;

			//ver1.7.0 MSC14-A-041 ここから
			if (m_USBSearchMode == USBSEARCHMODE.AddDeviceMode)
			{
				// Add-device mode runs only the USB model. Discovery mode starts the network
				// search here, and SearchModel_Finished starts the USB model afterwards.
				m_DiscoverUSBDeviceModel.Execute();
			}
			else
			{
				m_SearchModel.Execute();
			}
			//ver1.7.0 MSC14-A-041 ここまで

			logger.Info("[Device] Discovery Start");

			return;
		}

		/// <summary>
		/// 検出を中止します。
		/// </summary>
		/// <param name="isError">エラーがあったかどうかをあらわす真偽値</param>
		public void Stop(bool isError)
		{
			// Stop can be reached from the Finished handler, from the error path of either Found
			// handler, and from outside. The volatile flag turns every call after the first into a
			// no-op.
			if (m_IsCalledStop == CalledStopFlag.CalledStop)
				return;

            m_IsCalledStop = CalledStopFlag.CalledStop;

			// Both models are stopped while the fields still point at them; Cleanup sets the
			// fields to null.
			m_SearchModel.StopDiscover();
			m_DiscoverUSBDeviceModel.StopDiscover();

			// Cleanup detaches the handlers, so no Found or Finished event reaches this object
			// after this point.
			this.Cleanup();

			lock (m_LockUiUpdate)
			{
				// 重複デバイスが存在した場合、確認画面を呼ぶ
				if (m_DuplicateDict.Count > 0)
				{
					// Runs under m_LockUiUpdate, so no Found handler can be in the middle of
					// SetDBDevice or an m_UndoList update while the dialog handles the collected
					// duplicates. The dictionary is cleared afterwards so they are shown once.
					this.SetDuplicatedDevices(m_DuplicateDict);
					m_DuplicateDict.Clear();
				}
			}

			// SummaryBarのDevice数を表示へ
			DeviceGroup.IsDisplayTotalCount = true;
			// Restores the summary counts that Execute hid.
			m_DeviceView.SummaryBarSelectCount.Visibility = Visibility.Visible;
			m_DeviceView.SummaryBarSlash.Visibility = Visibility.Visible;
			m_DeviceView.SummaryBarTotalCount.Visibility = Visibility.Visible;

			// 自動振り分けグループへのメンバ登録の保存
			isError |= !AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList();

			// A failed auto-sorting commit is folded into isError. A run error and a commit
			// failure therefore show one message, and both suppress the post-processing below.
			if (isError)
			{
				// HACR-1071,error messege pop-up should be displayed
				MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index542, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
			}

			// Undo用Stackの保存
			if (m_UndoList.Count > 0)
			{
				// All devices added in this run go into one PushUndo call as a list, so a single
				// undo reverts the whole batch.
				PushStackAddDevice(m_UndoList);
			}

			// Setting Idle here, together with the stop flag, makes any late handler invocation
			// return without touching the state.
			m_BindDataManager.ExecutingCommand = BindDataManager.ExcutingCommandType.Idle;
			// Real101 MSC11-C-001_8
			m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceDiscovery, string.Empty);
			m_View.cancelButton.Visibility = Visibility.Hidden;
			m_BindDataManager.SetVisibilityIndeterminateProgressBar(BindDataManager.TaskType.DeviceDiscovery, false);

			// Full Updateは、SelectAndFocusCurrentItemDeviceList、ChangeSelectedGroupMemberView、SetStatusText
			// UpdateStatusSummaryのみでは、UpdateMonitorInformationCoreが作動しないのと、ChangeSelectedToAllDevicesが呼び出されないので必要
			m_View.UseTimer.IsEnabled = true;
			// These calls run only after the timer is re-enabled, matching the existing note on
			// why the full update is needed.
			m_DeviceView.SelectAndFocusCurrentItemDeviceList();
			m_View.ChangeSelectedGroupMemberView();
			m_DeviceView.UpdateStatusSummaryOnlyTotalCount();

			// デバイスが見つかっていなければFirmware Download以下のスレッドを呼ばないように判断する
			// Real 103 Start
			if (!isError && !IsCancel && m_newDetectedDeviceList.Count > 0)
			{
				// In add-device mode the first newly registered device is selected and focused
				// before data acquisition starts.
				if (m_USBSearchMode == USBSEARCHMODE.AddDeviceMode)
				{
					m_DeviceView.SelectAndFocusDeviceList(m_newDetectedDeviceList[0]);
				}

				// New devices are passed to AcquireDataForNewDetectedDevicesViewModel only when
				// the run ended without error and without cancel. The view keeps the object
				// through SetAquireNewDetectedDevicesDataObject.
				AcquireDataForNewDetectedDevicesViewModel dataModel = new AcquireDataForNewDetectedDevicesViewModel(m_View);
				dataModel.AdditionalMode = AdditionalOperationsMode.Normal;
				dataModel.NewDetectedDeviceList = m_newDetectedDeviceList;
				m_DeviceView.SetAquireNewDetectedDevicesDataObject(dataModel);

				dataModel.Execute();
			}
			else if (!isError && !IsCancel && m_USBSearchMode == USBSEARCHMODE.AddDeviceMode)
			{
				// Real 103 End

				string deviceId = string.Empty;

				// Add-device mode with no new device: a USB device whose IP changed is preferred;
				// otherwise an unchanged USB match is used. Either case shows the Index233
				// exclamation, the same message SetNetworkDeviceInfo shows for a known MAC with
				// the same IP.
				if (m_UsbListUpdated.Count > 0)
				{
					deviceId = m_UsbListUpdated[0];
				}
				else if (m_UsbListExist.Count > 0)
				{
					deviceId = m_UsbListExist[0];
				}

				if (!string.IsNullOrEmpty(deviceId))
				{
					MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index233, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
					m_DeviceView.SelectAndFocusDeviceList(deviceId);
				}
				else
				{
					// With no USB match, the item fetched by IP in AddNetworkConnectionDevice is
					// registered. If that item is null, or registration returns null or empty,
					// Index1030 is shown.
					if (m_AddNetworkDeviceItem != null)
						deviceId = SetNetworkDeviceInfo(m_AddNetworkDeviceItem);

					if (string.IsNullOrEmpty(deviceId))
					{
						MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index1030, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
					}
					else
					{
						m_DeviceView.SelectAndFocusDeviceList(deviceId);
					}
				}
				// Real 103 Start
			}
			// Real 103 End

			if (SkipRegularDiscovery)
			{
				// Regular discovery is re-enabled in memory and then saved through
				// SetOptionSettings. A nonzero return, or a result code at or above
				// RESULT_CODE_NO_OR_BROKEN_DB_FILE, is treated as a save failure and shows
				// Index613.
				OptionSettings.GetInstance().RegularDiscovery.IsEnableRegularDiscovery = 1;
				int ifResutl;
				EDAComClient comClient = EDAComClient.GetInstance();
				if (comClient != null)
				{
					if (0 != comClient.SetOptionSettings(out ifResutl) || EDAComClient.IFProcessingResultCode.RESULT_CODE_NO_OR_BROKEN_DB_FILE <= ifResutl)
					{
						MessageBox.Show(Properties.Resources.Index613, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
					}
				}
				// 5.6 EWBN-001 ここから
				RegularDiscoveryViewModel regularDiscoveryViewModel = RegularDiscoveryViewModel.Instance;
				// SkipDiscover is cleared before StartRegularDiscovery, so the restarted regular
				// discovery is not skipped.
				if (regularDiscoveryViewModel != null)
				{
					regularDiscoveryViewModel.SkipDiscover = false;
					regularDiscoveryViewModel.StartRegularDiscovery();
				}
				// 5.6 EWBN-001 ここまで
				SkipRegularDiscovery = false;
			}

			logger.Info("[Device] Discovery End");
		}

		/// <summary>
		/// 追加するデバイスの設定を行います。
		/// </summary>
		/// <param name="sender">Neworkのデバイスに対して処理を実行しているオブジェクト</param>
		/// <param name="e">Neworkのデバイスに対して処理を実行中に発生したEventArgs</param>
		public void AddNetworkConnectionDevice(object sender, EventArgs e)
		{
			// Real 103 Start
			if (!IsCancel && m_USBSearchMode == USBSEARCHMODE.AddDeviceMode && m_newDetectedDeviceList.Count == 0 && m_UsbListUpdated.Count == 0 && m_UsbListExist.Count == 0)
			{
				// Real 103 End
				m_AddNetworkDeviceItem = GetDeviceInfo(DeviceInputType.IpAddress, m_AddDeviceIPAddress);
			}    // Real 103
			// The IP lookup runs only in add-device mode, only if not canceled, and only while no
			// new, updated or existing USB device has been recorded. The fetched item is not
			// registered here; Stop does that after the run ends.
			return;
		}

		/// <summary>
		/// 機器情報取得をシャットダウン
		/// </summary>
		private void Cleanup()
		{
			// Removing a freshly constructed delegate works because delegate equality compares
			// method and target. The search model also gets Cleanup before the field is set to
			// null.
			if (m_SearchModel != null)
			{
				m_SearchModel.Found -= new SearchModel.SearchModelEventHandler(SearchModel_Found);
				m_SearchModel.Finished -= new SearchModel.FinishedSearchModelEventHandler(SearchModel_Finished);
				
				// After this, m_SearchModel is null. The Found handlers check for null before
				// calling ResetStopTimer, and DiscoverUSBDeviceModel_Finished replaces both models
				// before reusing them.
				m_SearchModel.Cleanup();
				m_SearchModel = null;
			}
			if (m_DiscoverUSBDeviceModel != null)
			{
				m_DiscoverUSBDeviceModel.Found -= new DiscoverUSBDeviceModel.DiscoverUSBDeviceModelEventHandler(DiscoverUSBDeviceModel_Found);
				m_DiscoverUSBDeviceModel.Finished -= new DiscoverUSBDeviceModel.FinishedDiscoverUSBDeviceModelEventHandler(DiscoverUSBDeviceModel_Finished);
				m_DiscoverUSBDeviceModel.Add -= new DiscoverUSBDeviceModel.AddNetworkDeviceModelEventHandler(AddNetworkConnectionDevice);
				// The USB model's Add subscription is removed as well, although only the
				// add-device constructor attached it.
				m_DiscoverUSBDeviceModel = null;
			}
		}
		/// <summary>
		/// デバイス発見通知時
		/// </summary>
		/// <param name="sender">発見処理を実行しているオブジェクト</param>
		/// <param name="e">発見処理中に発生したEventArgs</param>
		private void SearchModel_Found(object sender, SearchModelEventArgs e)
		{
			//ver1.7.0 MSC14-A-041　ここから
			if (m_IsCalledStop == CalledStopFlag.CalledStop || m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
				return;
			//ver1.7.0 MSC14-A-041　ここまで

			SearchModelEventArgs parameter = e as SearchModelEventArgs;

			//検出されたデバイスを追加
			Device addDevice = new Device
			{
				AdapterId = null,
				CreateDate = System.DateTime.Now,
				DeviceDetailList = new DeviceDetail[0],
				DeviceId = Device.DEVICE_ID_DEFAULT,
				Dhcp = parameter.dhcp,
				Enpc = parameter.enpc,
				FirmwareVersion = null,
				Ip = parameter.ipAddress,
				LastCollectedTime = System.DateTime.MinValue,
				LastSuccessCollectedTime = System.DateTime.MinValue,
				Mac = parameter.macAddress.Replace(":", ""),
				Manufacturer = parameter.manufacturer,
				MemorySize = null,
				ModelName = parameter.modelName,
				Sn = null,
				AdditionalInformation = 1,
				UsbEmulation = null,
				UsbId = null,
				UsbPort = null,
				UserInputData = m_BindDataManager.NewUserInputData()
			};

			//仮DBから、DeviceIDを取得
			lock (m_LockTmpDBDeviceDict)
			{
				// Both lookups must succeed: the MAC must map to a DeviceId, and that DeviceId
				// must still be in the dictionary. On a match the stored DeviceId, dates,
				// versions, Sn and flags are copied onto the record; on a miss DeviceId stays
				// DEVICE_ID_DEFAULT.
				if (m_MacDeviceIdDict.ContainsKey(addDevice.Mac) && m_TmpDBDeviceDict.ContainsKey(m_MacDeviceIdDict[addDevice.Mac]))
				{
					Device tmpDBDevice = m_TmpDBDeviceDict[m_MacDeviceIdDict[addDevice.Mac]];

					addDevice.DeviceId = tmpDBDevice.DeviceId;
					addDevice.CreateDate = tmpDBDevice.CreateDate;
					addDevice.FirmwareVersion = tmpDBDevice.FirmwareVersion;
					addDevice.LastCollectedTime = tmpDBDevice.LastCollectedTime;
					addDevice.LastSuccessCollectedTime = tmpDBDevice.LastSuccessCollectedTime;
					addDevice.MemorySize = tmpDBDevice.MemorySize;
					addDevice.Sn = tmpDBDevice.Sn;
					addDevice.AdditionalInformation = tmpDBDevice.AdditionalInformation;
					addDevice.EnableClientFunction = tmpDBDevice.EnableClientFunction;

					if (tmpDBDevice.UserInputData != null)
					{
						// Null user inputs become empty strings; a stored UserInputData that is
						// null leaves the fresh default from NewUserInputData.
						addDevice.UserInputData.UserInput1 = tmpDBDevice.UserInputData.UserInput1 == null ? string.Empty : tmpDBDevice.UserInputData.UserInput1;
						addDevice.UserInputData.UserInput2 = tmpDBDevice.UserInputData.UserInput2 == null ? string.Empty : tmpDBDevice.UserInputData.UserInput2;
						addDevice.UserInputData.UserInput3 = tmpDBDevice.UserInputData.UserInput3 == null ? string.Empty : tmpDBDevice.UserInputData.UserInput3;
						addDevice.UserInputData.UserInput4 = tmpDBDevice.UserInputData.UserInput4 == null ? string.Empty : tmpDBDevice.UserInputData.UserInput4;
					}
					// ENPC merge: the stored value wins unless it is Disable and the report says
					// Enable. Stored Disable with reported Enable gives Enable; stored Enable with
					// reported Disable stays Enable.
					if (tmpDBDevice.Enpc == ENPCFlag.Disable && addDevice.Enpc == ENPCFlag.Enable)
					{
						addDevice.Enpc = ENPCFlag.Enable;
					}
					else
					{
						addDevice.Enpc = tmpDBDevice.Enpc;
					}
				}
			}


			// 通信ライブラリへデバイス情報を設定し、仮DBへ保存する
			Device device = null;
			// Stays null when EDAComClient.GetInstance returns null. Null differs from
			// RESULT_CODE_NORMAL, so the device is then silently dropped.
			int? ifResult = null;
            // m_LockEDAComClient serializes library calls across handler invocations. The stop
            // check is repeated inside the lock because Stop may have run while this thread waited
            // for it.
            lock (m_LockEDAComClient)
			{
				//ver1.7.0 MSC14-A-041　ここから
                if (m_IsCalledStop == CalledStopFlag.CalledStop || m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
					return;
				//ver1.7.0 MSC14-A-041　ここまで
				EDAComClient comClient = EDAComClient.GetInstance();
				if (comClient != null)
				{
					// The record is passed by ref, so device refers to whatever object the call
					// leaves in addDevice.
					ifResult = comClient.SetDeviceInformation(ref addDevice, false);
					device = addDevice;
					if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL == ifResult)
					{
						device = addDevice;
						// A newly registered network device gets an empty password entry if none
						// exists for its MAC.
						this.SetPassword(device);
					}
					else if (EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE == ifResult)
					{
						// Duplicate result: IP, DHCP and ENPC are refreshed from this report. If
						// the model name changed, Sn, MemorySize and FirmwareVersion are cleared
						// and model and manufacturer are taken over.
						device.Ip = parameter.ipAddress;

						if (device.ModelName != parameter.modelName)
						{
							device.ModelName = parameter.modelName;
							device.Manufacturer = parameter.manufacturer;
							device.Sn = null;
							device.MemorySize = null;
							device.FirmwareVersion = null;
						}

						device.Dhcp = parameter.dhcp;
						device.Enpc = parameter.enpc;
						if (device.Enpc == ENPCFlag.Disable && parameter.enpc == ENPCFlag.Enable)
						{
							device.Enpc = ENPCFlag.Enable;
						}
						// GetOrAdd keeps the first record for a DeviceId; later reports of the
						// same id in this run are ignored. The collected records wait for the
						// dialog in Stop.
						m_DuplicateDict.GetOrAdd(device.DeviceId, device);
					}

					if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL != ifResult)
					{
						if (EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE != ifResult)
						{
							// Any other failure drops the pending duplicates, so Stop shows no
							// dialog, and queues Stop(true) with the Index485 status. The loop
							// then waits up to 10 × 25 ms = 250 ms for the stop flag while still
							// holding m_LockEDAComClient. Handlers blocked on that lock then see
							// CalledStop and return.
							m_DuplicateDict.Clear();

							// メッセージは中止なしで再度実施する
							Action SetDuplicatedDeviceAction = new Action(() =>
							{
								m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceDiscovery, ElnoVan.Properties.Resources.Index485);

								this.Stop(true);
							});

							// Stop is queued through BackgroundBeginInvoke rather than called
							// inline from this handler.
							this.BackgroundBeginInvoke(SetDuplicatedDeviceAction);

							for (int i = 0; i < 10; i++)
							{
								if (CalledStopFlag.CalledStop == m_IsCalledStop)
									break;
								System.Threading.Thread.Sleep(25);
							}
							logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Failed", device.Mac, device.Ip);   // DP-3
							return;
						}
					}
				}
			}
			// 通常エラー時は何もしない
			if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL != ifResult)
			{
				// Duplicates also leave here: they are not added to the dictionary now but handled
				// later by SetDuplicatedDevices.
				return;
			}

			lock (m_LockTmpDBDeviceDict)
			{
				//ver1.7.0 MSC14-A-041　ここから
				//重複しないデバイスの場合、新規デバイスとして追加
				if (!m_TmpDBDeviceDict.ContainsKey(device.DeviceId))
				{
					logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Succeeded", device.Mac, device.Ip);   // DP-2
					m_BindDataManager.NewGroup.GroupMemberList.Add(device.DeviceId);
					m_BindDataManager.NewGroup.DeviceCount = m_BindDataManager.NewGroup.GroupMemberList.Count;

					m_newDetectedDeviceList.Add(device.DeviceId);

					m_TmpDBDeviceDict.Add(device.DeviceId, device);
					m_MacDeviceIdDict.Add(device.Mac, device.DeviceId);

					// The lock order is m_LockTmpDBDeviceDict, then m_LockUiUpdate. Stop takes
					// only the inner lock, so keep this order when adding code.
					lock (m_LockUiUpdate)
					{
						// 排他中に停止された場合はUI更新を抑止する
						m_BindDataManager.SetDBDevice(device, true);
						m_UndoList.Add(device);
						// The status text shows the device IP only while the run is still active.
						if (m_BindDataManager.ExecutingCommand != BindDataManager.ExcutingCommandType.Idle)
						{
							UpdateStatusText(device.Ip);
						}
					}
				}
				//発見ログをIP変更のものだけに抑止
				else
				{
					// The stored BindDataManager object is changed in place, and only when IP,
					// DHCP or ENPC differ. An unchanged rediscovery therefore writes nothing and
					// logs nothing.
					Device tmp = m_BindDataManager.GetDBDeviceData(device.DeviceId);
					if (tmp != null)
					{
						if (tmp.Ip != device.Ip || tmp.Dhcp != device.Dhcp || tmp.Enpc != device.Enpc)
						{
							tmp.Ip = device.Ip;
							tmp.Dhcp = device.Dhcp;
							tmp.Enpc = device.Enpc;
							m_TmpDBDeviceDict[tmp.DeviceId] = tmp;
							lock (m_LockUiUpdate)
							{
								m_BindDataManager.SetDBDevice(tmp, true);
							}
							logger.InfoFormat("[Device] Update [MAC:{0}, IP:{1}]", device.Mac, device.Ip);
						}
					}
				}
				//ver1.7.0 MSC14-A-041　ここまで

				if (m_SearchModel != null)
				{
					// ResetStopTimer is called for every device handled while the model still
					// exists; after Cleanup the field is null and the call is skipped.
					m_SearchModel.ResetStopTimer();
				}
			}
		}

		// MSC14-A-041_ISO_FIRMWARE_UPDATE IBSC-UT-01-003
		private FinishedSearchModelEventArgs FinishedSearchModelEventArgs { get; set; }
		// MSC14-A-041_ISO_FIRMWARE_UPDATE IBSC-UT-01-003
		/// <summary>
		/// 検出処理完了通知時
		/// </summary>
		/// <param name="sender">検出処理を実行しているオブジェクト</param>
		/// <param name="e">検出処理中に発生したEventArgs</param>
		private void SearchModel_Finished(object sender, FinishedSearchModelEventArgs e)
		{
			// MSC14-A-041_ISO_FIRMWARE_UPDATE IBSC-UT-01-003　ここから
			m_SearchModel.StopDiscover();
			// The index in these args is compared with ProbeEventIndex in
			// DiscoverUSBDeviceModel_Finished to decide whether this pass may end the run or start
			// the next condition.
			FinishedSearchModelEventArgs = e;
			// MSC14-A-041_ISO_FIRMWARE_UPDATE IBSC-UT-01-003　ここまで
			//ver1.7.0 MSC14-A-041　ここから
			if (m_IsCalledStop == CalledStopFlag.CalledStop || m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
				return;
			//ver1.7.0 MSC14-A-041　ここまで

			if (EDAConstants.USBDiscovery != true)
			{
				// With USB discovery turned off, a Complete finish is synthesized, so the
				// end-of-pass logic runs through the same handler.
				this.DiscoverUSBDeviceModel_Finished(null, new DiscoverUSBDeviceModel.FinishedDiscoverUSBDeviceModelEventArgs()
				{
					type = DiscoverUSBDeviceModel.FinishedType.Complete
				});
			}
			else
			{
				// With USB discovery on, the USB search starts only after the network search has
				// finished; its own Finished event drives the end of the pass.
				m_DiscoverUSBDeviceModel.Execute();
			}
			return;
		}

		/// <summary>
		/// Does for USB devices what SearchModel_Found does for network devices, but matches stored
		/// records by Sn instead of MAC. DHCP and ENPC are forced to Disable, and most other fields
		/// come from the reported device. A known Sn sorts the device into m_UsbListUpdated when
		/// its IP changed and into m_UsbListExist otherwise; Stop uses these lists for the
		/// add-device result.
		/// </summary>
		private void DiscoverUSBDeviceModel_Found(object sender, DiscoverUSBDeviceModel.DiscoverUSBDeviceModelEventArgs e)
		{
			// The same early exit as the network handler, applied once Stop has run or the command
			// has gone Idle.
			if (m_IsCalledStop == CalledStopFlag.CalledStop || m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
				return;
			DiscoverUSBDeviceModel.DiscoverUSBDeviceModelEventArgs parameter = e as DiscoverUSBDeviceModel.DiscoverUSBDeviceModelEventArgs;

			//検出されたデバイスを追加
			Device addDevice = new Device
			{
				AdapterId = null,
				CreateDate = System.DateTime.Now,
				DeviceDetailList = parameter.device.DeviceDetailList,
				DeviceId = Device.DEVICE_ID_DEFAULT,
				Dhcp = DHCPFlag.Disable,
				Enpc = ENPCFlag.Disable,
				FirmwareVersion = null,
				Ip = parameter.device.Ip,
				LastCollectedTime = System.DateTime.MinValue,
				LastSuccessCollectedTime = System.DateTime.MinValue,
				Mac = string.IsNullOrEmpty(parameter.device.Mac) ? null : parameter.device.Mac.Replace(":", ""),
				AdditionalInformation = parameter.device.AdditionalInformation,
				EnableClientFunction = parameter.device.EnableClientFunction,
				HostName = parameter.device.HostName,
				Manufacturer = parameter.device.Manufacturer,
				MemorySize = null,
				ModelName = parameter.device.ModelName,
				Sn = parameter.device.Sn,
				UsbEmulation = parameter.device.UsbEmulation,
				UsbId = parameter.device.UsbId,
				UsbPort = parameter.device.UsbPort,
				UserInputData = m_BindDataManager.NewUserInputData()
			};

			//仮DBから、DeviceIDを取得
			lock (m_LockTmpDBDeviceDict)
			{
				// On an Sn match, fewer fields are copied than on the network path:
				// AdditionalInformation and EnableClientFunction stay as reported, and there is no
				// ENPC merge.
				if (m_SerialUsbDeviceIdDict.ContainsKey(addDevice.Sn) && m_TmpDBDeviceDict.ContainsKey(m_SerialUsbDeviceIdDict[addDevice.Sn]))
				{
					Device tmpDBDevice = m_TmpDBDeviceDict[m_SerialUsbDeviceIdDict[addDevice.Sn]];

					addDevice.DeviceId = tmpDBDevice.DeviceId;
					addDevice.CreateDate = tmpDBDevice.CreateDate;
					addDevice.FirmwareVersion = tmpDBDevice.FirmwareVersion;
					addDevice.LastCollectedTime = tmpDBDevice.LastCollectedTime;
					addDevice.LastSuccessCollectedTime = tmpDBDevice.LastSuccessCollectedTime;
					addDevice.MemorySize = tmpDBDevice.MemorySize;
					addDevice.Sn = tmpDBDevice.Sn;

					if (tmpDBDevice.UserInputData != null)
					{
						addDevice.UserInputData.UserInput1 = tmpDBDevice.UserInputData.UserInput1 == null ? string.Empty : tmpDBDevice.UserInputData.UserInput1;
						addDevice.UserInputData.UserInput2 = tmpDBDevice.UserInputData.UserInput2 == null ? string.Empty : tmpDBDevice.UserInputData.UserInput2;
						addDevice.UserInputData.UserInput3 = tmpDBDevice.UserInputData.UserInput3 == null ? string.Empty : tmpDBDevice.UserInputData.UserInput3;
						addDevice.UserInputData.UserInput4 = tmpDBDevice.UserInputData.UserInput4 == null ? string.Empty : tmpDBDevice.UserInputData.UserInput4;
					}
				}
			}

			// 通信ライブラリへデバイス情報を設定し、仮DBへ保存する
			Device device = null;
			int? ifResult = null;
            lock (m_LockEDAComClient)
			{
                // The stop check is repeated inside the library lock for the same reason as in the
                // network handler.
                if (m_IsCalledStop == CalledStopFlag.CalledStop || m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Idle)
					return;
				EDAComClient comClient = EDAComClient.GetInstance();
				if (comClient != null)
				{
					ifResult = comClient.SetDeviceInformation(ref addDevice, false);
					device = addDevice;
					if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL == ifResult)
					{
						// Mac is null when the report carried none, so only USB devices with a MAC
						// get a password entry.
						if (!string.IsNullOrEmpty(device.Mac))
						{
							this.SetPassword(device);
						}
					}
					else if (EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE == ifResult)
					{
						// On a model change, Sn is taken from the report instead of being cleared,
						// because Sn is the key for USB devices.
						device.Ip = parameter.device.Ip;

						if (device.ModelName != parameter.device.ModelName)
						{
							device.ModelName = parameter.device.ModelName;
							device.Manufacturer = parameter.device.Manufacturer;
							device.Sn = parameter.device.Sn;
							device.MemorySize = null;
							device.FirmwareVersion = null;
						}

						m_DuplicateDict.GetOrAdd(device.DeviceId, device);
					}

					if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL != ifResult)
					{
						if (EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE != ifResult)
						{
							// This failure path matches the network handler: duplicates are
							// dropped, Stop(true) is queued, and the handler waits up to 250 ms
							// for the stop flag.
							m_DuplicateDict.Clear();

							// メッセージは中止なしで再度実施する
							Action SetDuplicatedDeviceAction = new Action(() =>
							{
								m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceDiscovery, ElnoVan.Properties.Resources.Index485);

								this.Stop(true);
							});

							this.BackgroundBeginInvoke(SetDuplicatedDeviceAction);

							for (int i = 0; i < 10; i++)
							{
								if (CalledStopFlag.CalledStop == m_IsCalledStop)
									break;
								System.Threading.Thread.Sleep(25);
							}
							logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Failed", device.Mac, device.Ip);   // DP-3
							return;
						}
					}
				}
			}
			// 通常エラー時は何もしない
			if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL != ifResult)
			{
				return;
			}

			lock (m_LockTmpDBDeviceDict)
			{
				//ver1.7.0 MSC14-A-041　ここから
				//重複しないデバイスの場合、新規デバイスとして追加
				if (!m_TmpDBDeviceDict.ContainsKey(device.DeviceId))
				{
					logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Succeeded", device.Mac, device.Ip);   // DP-2
					m_BindDataManager.NewGroup.GroupMemberList.Add(device.DeviceId);
					m_BindDataManager.NewGroup.DeviceCount = m_BindDataManager.NewGroup.GroupMemberList.Count;

					m_newDetectedDeviceList.Add(device.DeviceId);

					m_TmpDBDeviceDict.Add(device.DeviceId, device);
					// A new USB device is indexed by Sn, so a later report of the same Sn in this
					// run takes the update branch.
					m_SerialUsbDeviceIdDict.Add(device.Sn, device.DeviceId);

					lock (m_LockUiUpdate)
					{
						// 排他中に停止された場合はUI更新を抑止する
						m_BindDataManager.SetDBDevice(device, true);
						m_UndoList.Add(device);
						if (m_BindDataManager.ExecutingCommand != BindDataManager.ExcutingCommandType.Idle)
						{
							UpdateStatusText(device.Ip);
						}
					}
				}
				else
				{
					Device tmp = m_BindDataManager.GetDBDeviceData(device.DeviceId);
					if (tmp != null)
					{
						// Only the IP is compared for USB devices. A changed IP updates the stored
						// object and records the id in m_UsbListUpdated; an unchanged one records
						// it in m_UsbListExist.
						if (tmp.Ip != device.Ip)
						{
							tmp.Ip = device.Ip;
							m_TmpDBDeviceDict[tmp.DeviceId] = tmp;
							lock (m_LockUiUpdate)
							{
								m_BindDataManager.SetDBDevice(tmp, true);
							}
							logger.InfoFormat("[Device] Update [MAC:{0}, IP:{1}]", device.Mac, device.Ip);
							m_UsbListUpdated.Add(tmp.DeviceId);
						}
						else
						{
							// In add-device mode, an unchanged USB device counts as a failed add
							// and is logged as such.
							if (m_USBSearchMode == USBSEARCHMODE.AddDeviceMode)
							{
								logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Failed", tmp.Mac, tmp.Ip);
							}
							m_UsbListExist.Add(tmp.DeviceId);
						}
					}
				}
				//ver1.7.0 MSC14-A-041　ここまで

				if (m_SearchModel != null)
				{
					m_SearchModel.ResetStopTimer();
				}
			}
		}

		/// <summary>
		/// 検出処理完了通知時
		/// </summary>
		/// <param name="sender">検出処理を実行しているオブジェクト</param>
		/// <param name="e">検出処理中に発生したEventArgs</param>
		private void DiscoverUSBDeviceModel_Finished(object sender, DiscoverUSBDeviceModel.FinishedDiscoverUSBDeviceModelEventArgs e)
		{
			// MSC14-A-041_ISO_FIRMWARE_UPDATE IBSC-UT-01-003 ここから
			if (FinishedSearchModelEventArgs != null)
			{
				// This branch runs only when the search has reported its final probe index. If
				// another discover condition exists, both models are torn down, rebuilt with the
				// next setting, and the pass restarts. A successful Execute returns, leaving Stop
				// for the later pass.
				if (FinishedSearchModelEventArgs.index == m_SearchModel.ProbeEventIndex)
				{
					// m_count was advanced by ref when the current setting was fetched, so this
					// checks for a condition after it.
					if (OptionSettings.GetInstance().DiscoverSetting.HasNextDiscoverConditionSetting(m_count))
					{
						// Cleanup detaches the old handlers first, so the old models cannot report
						// into the new pass.
						this.Cleanup();
						m_SearchModel = new SearchModel();
						m_SearchModel.Found += new SearchModel.SearchModelEventHandler(SearchModel_Found);
						m_SearchModel.Finished += new SearchModel.FinishedSearchModelEventHandler(SearchModel_Finished);
						m_DiscoverUSBDeviceModel = new DiscoverUSBDeviceModel();
						m_DiscoverUSBDeviceModel.Found += new DiscoverUSBDeviceModel.DiscoverUSBDeviceModelEventHandler(DiscoverUSBDeviceModel_Found);
						m_DiscoverUSBDeviceModel.Finished += new DiscoverUSBDeviceModel.FinishedDiscoverUSBDeviceModelEventHandler(DiscoverUSBDeviceModel_Finished);
						DiscoverConditionSetting setting = (OptionSettings.GetInstance().DiscoverSetting.GetAvailableDiscoverConditionSetting(m_count, ref m_count));
						m_DiscoverUSBDeviceModel.DiscoverSetting = setting;
						m_SearchModel.DiscoverSetting = setting;
						// If Execute returns false, the failure is logged and control falls
						// through to stop the run with the results so far.
						if (m_SearchModel.Execute() != false)
							return;
						logger.Info("[Device] Discovery Start failed.");
					}
				}
			}
			// MSC14-A-041_ISO_FIRMWARE_UPDATE IBSC-UT-01-003　ここまで
			if (m_USBSearchMode == USBSEARCHMODE.AddDeviceMode ||
				FinishedSearchModelEventArgs.index == m_SearchModel.ProbeEventIndex)
			{
				//ver1.7.0 MSC14-A-041　ここから
				Action Complete = new Action(() =>
				{
					// The session ends in add-device mode, or when the finish index matches
					// ProbeEventIndex. Any other finish leaves the run going. An Error finish type
					// stops with the error message; any other type stops normally.
					if (e.type == DiscoverUSBDeviceModel.FinishedType.Error)
					{
						this.Stop(true);
					}
					else
					{
						this.Stop(false);
					}
				});
				// Stop is queued through BackgroundBeginInvoke rather than called from this event
				// handler.
				this.BackgroundBeginInvoke(Complete);
				//ver1.7.0 MSC14-A-041　ここまで
			}
			return;
		}

		/// <summary>
		/// 重複デバイスの処理を選択させます。
		/// </summary>
		/// <returns>重複デバイスの処理を選択させたかどうか</returns>
		private bool SetDuplicatedDevices(ConcurrentDictionary<string, Device> deviceDict)
		{
			// Called from Stop while m_LockUiUpdate is held. Closing the dialog without confirming
			// returns true and registers nothing.
			ConfirmAddType dlgAddType = new ConfirmAddType(m_View, deviceDict.Values);
			if (true != dlgAddType.ShowDialog())
			{
				return true;
			}

			bool isCleanUndo = false;

			EDAComClient comClient = EDAComClient.GetInstance();
			if (comClient != null)
			{
				// NotAdd entries are skipped. ReAdd registers the record again and then clears its
				// deleted flag so it shows again. Replace registers it with the replace flag, a
				// new CreateDate and blank user inputs.
				foreach (ConfirmAddType.AddTypeInfo info in dlgAddType.SelectorResult)
				{
					int? ifResult = null;

					if (ConfirmAddType.AddType.NotAdd == info.AddType)
					{
						continue;
					}

					Device updateDevice = null;

					if (ConfirmAddType.AddType.ReAdd == info.AddType)
					{
						updateDevice = deviceDict[info.DeviceId];
						if (updateDevice != null)
						{
							ifResult = comClient.SetDeviceInformation(ref updateDevice, false);

							if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL == ifResult)
							{
								// また追加する場合はそのままだと非表示になったままなので、フラグをリセット
								ifResult = comClient.SetDeviceDeletedFlag(false, new List<string> { updateDevice.DeviceId });
							}

							// After any Replace, later ReAdds are kept out of the undo list, and
							// Replace itself clears earlier entries. Example: ReAdd A, Replace B,
							// ReAdd C leaves the list empty.
							if (!isCleanUndo && EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL == ifResult)
							{
								m_UndoList.Add(updateDevice);
							}
						}
					}
					else if (ConfirmAddType.AddType.Replace == info.AddType)
					{
						// 置換する場合　検出されているすべてのデータが置換されるので、Undoスタックを削除
						isCleanUndo = true;
						// Replacement is not undoable here: the list is cleared now, and the
						// shared undo stack is cleared below.
						m_UndoList.Clear();
						updateDevice = deviceDict[info.DeviceId];
						updateDevice.CreateDate = System.DateTime.Now;
						updateDevice.UserInputData = m_BindDataManager.NewUserInputData();
						ifResult = comClient.SetDeviceInformation(ref updateDevice, true);
					}
					// updateDevice is null when a ReAdd entry maps to a null record; such an entry
					// gets no password, group membership or UI update.
					if (updateDevice != null)
					{
						this.SetPassword(updateDevice);

						m_BindDataManager.NewGroup.GroupMemberList.Add(updateDevice.DeviceId);
						m_BindDataManager.NewGroup.DeviceCount = m_BindDataManager.NewGroup.GroupMemberList.Count;

						// Once a Replace has been seen, the shared undo stack is cleared again
						// after each later processed device.
						if (isCleanUndo)
						{
							// 置換もしくは再度追加の場合は予めスタックをクリアする
							UndoRedoViewModel.GetInstance(m_View).ClearStack();
						}

						// The first failed result logs, shows Index542 and returns false.
						// Remaining selections are not processed and UpdateStatusSummary is
						// skipped; Stop ignores the return value.
						if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL != ifResult)
						{
							logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Failed", updateDevice.Mac, updateDevice.Ip);   // DP-3
							MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index542, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
							return false;
						}
						else
						{
							logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Succeeded", updateDevice.Mac, updateDevice.Ip);   // DP-2
						}

						// Successful records are published and added to m_newDetectedDeviceList,
						// so Stop starts acquisition for them.
						m_BindDataManager.SetDBDevice(updateDevice, true);
						m_newDetectedDeviceList.Add(updateDevice.DeviceId);
					}
				}
			}

			//検出ライブラリから取得したデバイスリスト情報を画面に反映
			m_DeviceView.UpdateStatusSummary();

			// Reached both when every selection succeeded and when the library client was
			// unavailable.
			return true;
		}


		/// <summary>
		/// 新たにデバイスを追加
		/// </summary>
		/// <param name="type"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		private DeviceInfoGetterModel.InputDeviceItem GetDeviceInfo(DeviceInputType type, string id)
		{
			//レスポンスを保持するリストを確保
			List<PlfFileFormatElement> plfList = new List<PlfFileFormatElement>()
			{
				new PlfFileFormatElement() { Type = type.ToString(), ID = id, ID2 = null }
			};

			//デバイス情報取得クラスのインスタンス生成
			DeviceInfoGetterModel deviceInformationGetterModel = new DeviceInfoGetterModel();

			//デバイス情報の取得実行
			var deviceInfo = deviceInformationGetterModel.Execute(ref plfList);
			// The lookup sends a one-element list holding the input type name and the id. Only the
			// first returned item is used; a null or empty result gives null.
			if (deviceInfo == null || deviceInfo.Count == 0)
			{
				return null;
			}

			return deviceInfo[0];
		}

		/// <summary>
		/// 新規検出デバイスを設定
		/// </summary>
		/// <param name="addDeviceItem"></param>
		/// <returns></returns>
		private string SetNetworkDeviceInfo(DeviceInfoGetterModel.InputDeviceItem addDeviceItem)
		{
			//追加するデバイスを設定
			Device addDevice = new Device()
			{
				AdapterId = null,
				CreateDate = System.DateTime.Now,
				DeviceDetailList = new DeviceDetail[0],
				DeviceId = Device.DEVICE_ID_DEFAULT,
				Dhcp = DHCPFlag.Disable,
				Enpc = ENPCFlag.Disable,
				FirmwareVersion = null,
				Ip = addDeviceItem.IPAddress,
				LastCollectedTime = System.DateTime.MinValue,
				LastSuccessCollectedTime = System.DateTime.MinValue,
				Mac = addDeviceItem.MACAddress.Replace(":", ""),
				Manufacturer = addDeviceItem.Manufacturer,
				MemorySize = null,
				ModelName = addDeviceItem.ModelName,
				Sn = null,
				AdditionalInformation = 1,
				UsbEmulation = null,
				UsbId = null,
				UsbPort = null,
				UserInputData = m_BindDataManager.NewUserInputData()
			};

			//仮DBから、DeviceIDを取得
			lock (m_LockTmpDBDeviceDict)
			{
				// Linear scan of non-USB records by exact MAC; the first match decides the
				// outcome. A different IP updates that record; the same IP counts as already
				// registered and returns the stored id after Index233.
				foreach (Device tmpDBDevice in m_TmpDBDeviceDict.Values)
				{
					if (tmpDBDevice.Mac == addDevice.Mac && !USBDeviceUtility.IsUsbDevice(tmpDBDevice))
					{
						//同一MACの既存デバイスが存在した場合
						if (tmpDBDevice.Ip != addDevice.Ip)
						{
							addDevice.DeviceId = tmpDBDevice.DeviceId;
							addDevice.FirmwareVersion = tmpDBDevice.FirmwareVersion;
							addDevice.CreateDate = tmpDBDevice.CreateDate;
							addDevice.LastCollectedTime = tmpDBDevice.LastCollectedTime;
							addDevice.LastSuccessCollectedTime = tmpDBDevice.LastSuccessCollectedTime;
							addDevice.MemorySize = tmpDBDevice.MemorySize;
							addDevice.Sn = tmpDBDevice.Sn;
							addDevice.AdditionalInformation = tmpDBDevice.AdditionalInformation;
							addDevice.EnableClientFunction = tmpDBDevice.EnableClientFunction;
							if (tmpDBDevice.UserInputData != null)
							{
								addDevice.UserInputData.UserInput1 = tmpDBDevice.UserInputData.UserInput1 == null ? string.Empty : tmpDBDevice.UserInputData.UserInput1;
								addDevice.UserInputData.UserInput2 = tmpDBDevice.UserInputData.UserInput2 == null ? string.Empty : tmpDBDevice.UserInputData.UserInput2;
								addDevice.UserInputData.UserInput3 = tmpDBDevice.UserInputData.UserInput3 == null ? string.Empty : tmpDBDevice.UserInputData.UserInput3;
								addDevice.UserInputData.UserInput4 = tmpDBDevice.UserInputData.UserInput4 == null ? string.Empty : tmpDBDevice.UserInputData.UserInput4;
							}
							//IPv4設定種別
							if (addDeviceItem.IPSettingType == IPSettingTypeForENPC.Auto)
							{
								// IPSettingType mapping: Auto becomes DHCP Enable, Manual becomes
								// Disable, and anything else becomes NotSpecified.
								addDevice.Dhcp = DHCPFlag.Enable;
							}
							else if (addDeviceItem.IPSettingType == IPSettingTypeForENPC.Manual)
							{
								addDevice.Dhcp = DHCPFlag.Disable;
							}
							else
							{
								addDevice.Dhcp = DHCPFlag.NotSpecified;
							}
							//ENPC
							addDevice.Enpc = tmpDBDevice.Enpc;
							if (addDeviceItem.IsEnpcEnable)
							{
								addDevice.Enpc = ENPCFlag.Enable;
							}


							EDAComClient comClient = EDAComClient.GetInstance();
							if (comClient != null)
							{
								// Only a RESULT_CODE_NORMAL update copies IP, DHCP and ENPC onto
								// the stored object and refreshes the UI. Any other result, or a
								// missing client, is logged as a failed add, shows Index542 and
								// returns null.
								int? updateResult = comClient.SetDeviceInformation(ref addDevice, false);

								if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL == updateResult)
								{
									// DeviceUpdate
									tmpDBDevice.Ip = addDevice.Ip;
									tmpDBDevice.Dhcp = addDevice.Dhcp;
									tmpDBDevice.Enpc = addDevice.Enpc;
									m_TmpDBDeviceDict[tmpDBDevice.DeviceId] = tmpDBDevice;
									lock (m_LockUiUpdate)
									{
										m_BindDataManager.SetDBDevice(tmpDBDevice, true);
									}
									logger.InfoFormat("[Device] Update [MAC:{0}, IP:{1}]", addDevice.Mac, addDevice.Ip);   // DP-2
									// This device is not added to the new group or the undo list;
									// only its network fields change.
									MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index233, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
									return tmpDBDevice.DeviceId;
								}
							}
							logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Failed", addDeviceItem.MACAddress.Replace(":", ""), addDeviceItem.IPAddress);
							MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index542, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
							return null;
						}
						else
						{
							logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Failed", addDeviceItem.MACAddress.Replace(":", ""), addDeviceItem.IPAddress);
							MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index233, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
							// Same MAC and same IP: nothing is written. The existing id is
							// returned so Stop can select that device.
							return tmpDBDevice.DeviceId;
						}
					}
				}
			}

			//IPv4設定種別
			if (addDeviceItem.IPSettingType == IPSettingTypeForENPC.Auto)
			{
				addDevice.Dhcp = DHCPFlag.Enable;
			}
			else if (addDeviceItem.IPSettingType == IPSettingTypeForENPC.Manual)
			{
				addDevice.Dhcp = DHCPFlag.Disable;
			}
			else
			{
				addDevice.Dhcp = DHCPFlag.NotSpecified;
			}

			//ENPC
			if (addDeviceItem.IsEnpcEnable)
			{
				addDevice.Enpc = ENPCFlag.Enable;
			}
			else
			{
				addDevice.Enpc = ENPCFlag.Disable;
			}

			//通信ライブラリへデバイス情報を設定し、仮DBへ保存する
			Device device = null;
			int? ifResult = null;
			// If GetInstance returns null, ifResult stays null, so the add is only logged as
			// failed and no message appears.
			EDAComClient comClient1 = EDAComClient.GetInstance();
			if (comClient1 != null)
			{
				// A new MAC is registered with the merge flag false. RESULT_CODE_NORMAL pushes one
				// undo entry for this single device right away, since Stop has already pushed its
				// batch by now.
				ifResult = comClient1.SetDeviceInformation(ref addDevice, false);
				device = addDevice;

				if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL == ifResult)
				{
					device = addDevice;
					SetPassword(device);
					PushStackAddDevice(device);
				}
				else if (EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE == ifResult)
				{
					device.Ip = addDeviceItem.IPAddress;
					// Unlike the discovery handlers, a change of manufacturer alone also clears
					// Sn, MemorySize and FirmwareVersion.
					if (device.ModelName != addDeviceItem.ModelName || device.Manufacturer != addDeviceItem.Manufacturer)
					{
						device.ModelName = addDeviceItem.ModelName;
						device.Manufacturer = addDeviceItem.Manufacturer;
						device.Sn = null;
						device.MemorySize = null;
						device.FirmwareVersion = null;
					}
					//IPv4設定種別
					if (addDeviceItem.IPSettingType == IPSettingTypeForENPC.Auto)
					{
						device.Dhcp = DHCPFlag.Enable;
					}
					else if (addDeviceItem.IPSettingType == IPSettingTypeForENPC.Manual)
					{
						device.Dhcp = DHCPFlag.Disable;
					}
					else
					{
						device.Dhcp = DHCPFlag.NotSpecified;
					}

					string msg = string.Format(Properties.Resources.Index726, device.Mac, device.ModelName);   // ModelNameを追加
					// The user picks replace or re-add; the dialog defaults to No. Yes replaces
					// the record with a new CreateDate and blank user inputs and clears the undo
					// stack.
					if (MessageBox.Show(m_View, msg, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
					{
						device.CreateDate = System.DateTime.Now;
						device.UserInputData = m_BindDataManager.NewUserInputData();
						ifResult = comClient1.SetDeviceInformation(ref device, true);
						UndoRedoViewModel.GetInstance(m_View).ClearStack();
					}
					else
					{
						// No re-registers the record without replacing it, then clears the deleted
						// flag. The add is undoable only if both calls return RESULT_CODE_NORMAL.
						ifResult = comClient1.SetDeviceInformation(ref addDevice, false);
						if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL == ifResult)
						{
							// また追加する場合はそのままだと非表示になったままなので、フラグをリセット
							ifResult = comClient1.SetDeviceDeletedFlag(false, new List<string> { device.DeviceId });
						}
						if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL == ifResult)
						{
							PushStackAddDevice(device);
						}
					}
				}

				// Every non-normal final result shows Index542, whichever branch produced it.
				if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL != ifResult)
				{
					MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index542, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}

			//通常エラー時は何もしない
			if (EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL == ifResult)
			{
				// Stop committed auto-sorting before calling this method, so the commit runs again
				// here to include this device.
				m_BindDataManager.SetDBDevice(device, true);

				if (!AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList())
				{
					MessageBox.Show(m_View, ElnoVan.Properties.Resources.Index542, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
				}

				// ネットワーク構成情報の変更
				AcquireDataForNewDetectedDevicesViewModel dataModel = new AcquireDataForNewDetectedDevicesViewModel(m_View);
				dataModel.AdditionalMode = AdditionalOperationsMode.Normal;
				dataModel.NewDetectedDeviceList = new List<string> { device.DeviceId };
				m_DeviceView.SetAquireNewDetectedDevicesDataObject(dataModel);
				dataModel.Execute();

				logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Succeeded", addDeviceItem.MACAddress.Replace(":", ""), addDeviceItem.IPAddress);   // DP-2
				return device.DeviceId;
			}
			else
			{
				logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Failed", addDeviceItem.MACAddress.Replace(":", ""), addDeviceItem.IPAddress);   // DP-3
			}

			// Null tells Stop the add failed, which makes it show Index1030.
			return null;
		}

		/// <summary>
		/// Undo用Stackにデバイス追加を追加します。
		/// </summary>
		/// <param name="device">追加したデバイス</param>
		private void PushStackAddDevice(Device device)
		{
			// An undo entry with Previous null and Following set represents an addition; undoing
			// it removes the device.
			UndoRedoViewModel.DifferentialDevice difDevice = new UndoRedoViewModel.DifferentialDevice();
			difDevice.Previous = null;
			difDevice.Following = device;
			UndoRedoViewModel.GetInstance(m_View).PushUndo(new List<UndoRedoViewModel.DifferentialDevice> { difDevice });
		}

		/// <summary>
		/// Undo用Stackにデバイス追加を追加します。
		/// </summary>
		/// <param name="addList">追加したデバイスリスト</param>
		private void PushStackAddDevice(List<Device> addList)
		{
			// Builds one addition entry per device and pushes them as a single undo step. An empty
			// list would push an empty step, so Stop calls this only when its list has entries.
			List<UndoRedoViewModel.DifferentialDevice> difList = new List<UndoRedoViewModel.DifferentialDevice>();
			foreach (Device device in addList)
			{
				UndoRedoViewModel.DifferentialDevice difDevice = new UndoRedoViewModel.DifferentialDevice();
				difDevice.Previous = null;
				difDevice.Following = device;
				difList.Add(difDevice);
			}
			UndoRedoViewModel.GetInstance(m_View).PushUndo(difList);
		}


		/// <summary>
		/// Passwordを設定
		/// </summary>
		/// <param name="device">デバイス情報</param>
		/// <returns></returns>
		private bool SetPassword(Device device)
		{
			// MainViewModel.GetMAC normalizes the stored MAC; an empty result means no password is
			// touched and false is returned.
			string mac = MainViewModel.GetMAC(device.Mac);
			if (string.IsNullOrEmpty(mac))
			{
				return false;
			}

			// Set the setting value of Password
			OptionSettings settings = OptionSettings.GetInstance();
			// An existing password entry is left untouched. Only a MAC with no entry gets an empty
			// password, and its device is recorded through AddNewPasswordSetDevices.
			if (settings.PasswordManager.GetDevicePasswordInfo(mac) == null)
			{
				settings.PasswordManager.UpdateDevicePasswordInfo(mac, string.Empty);
				m_BindDataManager.AddNewPasswordSetDevices(device);
			}

			return true;
		}


		/// <summary>
		/// ステータスバーに検出したデバイスIPを表示する
		/// </summary>
		/// <param name="ip"></param>
		private void UpdateStatusText(string ip)
		{
			// The literal "NotSet" is treated as a placeholder IP, and the Index1037 text is shown
			// in its place after the Index116 prefix.
			if (ip == "NotSet")
			{
				// The status update is queued through BackgroundBeginInvoke, so the calling Found
				// handler does not wait for it.
				this.BackgroundBeginInvoke(() => m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceDiscovery, string.Format(ElnoVan.Properties.Resources.Index116 + ":{0}", ElnoVan.Properties.Resources.Index1037)));	// "Processing"
			}
			else
			{
				this.BackgroundBeginInvoke(() => m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceDiscovery, string.Format(ElnoVan.Properties.Resources.Index116 + ":{0}", ip)));	// "Processing"
			}
			return;
		}

		/// <summary>
		/// 新規追加されたデバイスのList
		/// </summary>
		private List<string> m_newDetectedDeviceList = new List<string>();

		/// <summary>
		/// USBで状態が変わったデバイスのリスト
		/// </summary>
		private List<string> m_UsbListUpdated = new List<string>();

		/// <summary>
		/// USBで状態が変わらなかったデバイスのリスト
		/// </summary>
		private List<string> m_UsbListExist = new List<string>();
	}
}
