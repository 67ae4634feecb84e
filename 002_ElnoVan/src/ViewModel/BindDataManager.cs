using ElnoVan.Common;
using ElnoVan.ViewModel.BindData;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Mivolix.EDAdmin.ComLib.Dto.Group;
using Mivolix.EDAdmin.ComLib.IF;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// The client's copy of the agent's devices, groups and views, and the command that is running.
    /// Loaded and saved through EDAComClient; the screens bind to its lists.
    /// GroupTree[0] holds the standard groups (all devices, ungrouped, new, configuration modified),
    /// GroupTree[1] the root of the user groups (GroupID "0"), GroupTree[2] the backlog group once a
    /// file import adds it.
    /// </summary>
    public sealed class BindDataManager : ViewModelBase
    {
        public enum ExcutingCommandType
        {
            Idle,
            AccumulateData,
            AcquireData,
            ApplyTemplate,
            BatchSetting,
            Discover,
            EditDeviceUser,
            OpenFile,
            SaveAsTemplate,
            Setting
        }

        public enum TaskType
        {
            DeviceDiscovery,
            DeviceOpen,
            DeviceAcquire,
            DeviceDelete,
            DeviceSetting,
            DeviceEditUser,
            DeviceUndoRedo,
            ConfigApply,
            ConfigCreate,
            ConfigEdit,
            ConfigSaveAs,
            ReportCreate
        }

        public enum NetworkStateType
        {
            Disconnected,
            LocalConnected,
            InternetConnected
        }

        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static readonly object m_SyncRoot = new object();
        private static volatile BindDataManager m_Instance;

        private readonly object m_LockDevice = new object();
        // The thread that makes the manager (the main window's, at start-up) changes the shown rows.
        private readonly Dispatcher m_Dispatcher = Dispatcher.CurrentDispatcher;

        private ObservableCollection<DeviceGroup> m_GroupTree = new ObservableCollection<DeviceGroup>();
        private ObservableCollection<DataGridDevice> m_DeviceListRefererDate = new ObservableCollection<DataGridDevice>();
        private ObservableCollection<DataGridDevice> m_SelectedGroupDeviceList = new ObservableCollection<DataGridDevice>();
        private Dictionary<string, Device> m_DBDeviceDict = new Dictionary<string, Device>();
        private Dictionary<string, DeviceTmpData> m_DeviceTmpDataDict = new Dictionary<string, DeviceTmpData>();
        private List<GroupMember> m_AllGroupMemberList = new List<GroupMember>();
        private readonly List<DeviceGroup> m_QueuingDeviceGroup = new List<DeviceGroup>();
        private readonly Dictionary<TaskType, string> m_StatusTexts = new Dictionary<TaskType, string>();
        private readonly HashSet<TaskType> m_ProgressTasks = new HashSet<TaskType>();
        private ExcutingCommandType m_ExecutingCommand = ExcutingCommandType.Idle;
        private string m_StatusText = string.Empty;
        private string m_TokenStatusText = string.Empty;

        public static BindDataManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new BindDataManager();
                        }
                    }
                }
                return m_Instance;
            }
        }

        private BindDataManager()
        {
            AllGroup = new DeviceGroup("All Devices", StandardConfigurationGroup.AllDevicesGroupID);
            UnGrouped = new DeviceGroup("Ungrouped", StandardConfigurationGroup.UnGroupedGroupID);
            NewGroup = new DeviceGroup("New Devices", StandardConfigurationGroup.NewGroupID);
            ConfigurationModifiedDeviceGroup = new DeviceGroup("Configuration Modified", StandardConfigurationGroup.ConfigurationModifiedGroupID);

            DeviceGroup standardRoot = new DeviceGroup("Standard Groups", StandardConfigurationGroup.StandardRootGroupID);
            foreach (DeviceGroup group in new[] { AllGroup, UnGrouped, NewGroup, ConfigurationModifiedDeviceGroup })
            {
                group.Parent = standardRoot;
                group.Level = 1;
                group.Path = group.Name;
                standardRoot.ChildGroups.Add(group);
            }
            standardRoot.IsExpanded = true;

            DeviceGroup userRoot = new DeviceGroup("User Defined Groups", StandardConfigurationGroup.UserDefinedGroupID);
            userRoot.GroupID = DeviceGroup.UserRootGroupID;
            userRoot.IsExpanded = true;

            m_GroupTree.Add(standardRoot);
            m_GroupTree.Add(userRoot);

            NetworkChange.NetworkAvailabilityChanged += (sender, e) => UpdateNetworkState();
            NetworkChange.NetworkAddressChanged += (sender, e) => UpdateNetworkState();
            UpdateNetworkState();
        }

        #region Properties

        /// <summary>
        /// The product name the message boxes and windows show as their title.
        /// </summary>
        public string ApplicationTitle
        {
            get
            {
                var product = (AssemblyProductAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyProductAttribute));
                return product != null ? product.Product : "ElnoVan";
            }
        }

        public ExcutingCommandType ExecutingCommand
        {
            get { return m_ExecutingCommand; }
            set
            {
                m_ExecutingCommand = value;
                RaisePropertyChanged("ExecutingCommand");
                RaisePropertyChanged("IsIdle");
            }
        }

        /// <summary>
        /// True while no device command runs; the main window's commands are enabled by it.
        /// </summary>
        public bool IsIdle
        {
            get { return m_ExecutingCommand == ExcutingCommandType.Idle; }
        }

        public ObservableCollection<DeviceGroup> GroupTree
        {
            get { return m_GroupTree; }
            set
            {
                m_GroupTree = value;
                RaisePropertyChanged("GroupTree");
            }
        }

        public DeviceGroup AllGroup { get; private set; }

        public DeviceGroup UnGrouped { get; private set; }

        public DeviceGroup NewGroup { get; private set; }

        public DeviceGroup ConfigurationModifiedDeviceGroup { get; private set; }

        /// <summary>
        /// Every device of the agent as a grid row.
        /// </summary>
        public ObservableCollection<DataGridDevice> DeviceListRefererDate
        {
            get { return m_DeviceListRefererDate; }
        }

        /// <summary>
        /// The rows the device list shows: the selected group's devices.
        /// </summary>
        public ObservableCollection<DataGridDevice> SelectedGroupDeviceList
        {
            get { return m_SelectedGroupDeviceList; }
            private set
            {
                m_SelectedGroupDeviceList = value;
                RaisePropertyChanged("SelectedGroupDeviceList");
            }
        }

        public int DeviceListRefererDateCount
        {
            get { return m_DeviceListRefererDate.Count; }
        }

        /// <summary>
        /// The agent's device records by DeviceId. This is the live dictionary, not a copy.
        /// </summary>
        public Dictionary<string, Device> DBDeviceDict
        {
            get { return m_DBDeviceDict; }
        }

        /// <summary>
        /// The temporary state (waiting, failed setting, latest firmware, unit image) of every
        /// device. An entry is made when a job first touches the device or when this dictionary is
        /// read, so each device of DBDeviceDict has one.
        /// </summary>
        public Dictionary<string, DeviceTmpData> DeviceTmpDataDict
        {
            get
            {
                lock (m_LockDevice)
                {
                    foreach (string deviceId in m_DBDeviceDict.Keys.Where(id => !m_DeviceTmpDataDict.ContainsKey(id)).ToList())
                    {
                        m_DeviceTmpDataDict.Add(deviceId, new DeviceTmpData() { DeviceID = deviceId });
                    }
                    return m_DeviceTmpDataDict;
                }
            }
        }

        /// <summary>
        /// The group memberships of the last load, updated as groups change.
        /// </summary>
        public List<GroupMember> AllGroupMemberList
        {
            get { return m_AllGroupMemberList; }
        }

        public PresetViewDataList CustomViewList { get; } = new PresetViewDataList();

        /// <summary>
        /// The addresses alert and report mails went to (mail history window).
        /// </summary>
        public ElnoVan.Data.MailHistoryData MailHistory { get; } = new ElnoVan.Data.MailHistoryData();

        public NetworkStateType CurrentNetworkState { get; private set; }

        /// <summary>
        /// Devices registered with an empty password entry since the start; their passwords are set
        /// later from the password manager.
        /// </summary>
        public List<Device> NewPasswordSetDevices { get; } = new List<Device>();

        /// <summary>
        /// The status bar's text: the latest text a running task set.
        /// </summary>
        public string StatusText
        {
            get { return m_StatusText; }
            private set
            {
                m_StatusText = value;
                RaisePropertyChanged("StatusText");
            }
        }

        public bool IsIndeterminateProgressBarVisible
        {
            get { return m_ProgressTasks.Count > 0; }
        }

        public string TokenStatusText
        {
            get { return m_TokenStatusText; }
            private set
            {
                m_TokenStatusText = value;
                RaisePropertyChanged("TokenStatusText");
            }
        }

        #endregion

        #region Load

        /// <summary>
        /// Loads the devices, group members and groups from the agent. Returns false when the agent
        /// does not answer the device request. (The views are loaded by PresetSubViewModel.)
        /// </summary>
        public bool DBLoadDevicesAndGroups()
        {
            EDAComClient client = EDAComClient.GetInstance();
            Device[] devices = null;
            GroupMember[] members = null;
            ResultCode svResult;
            int? dbResult;
            client.GetAllDeviceAndGroupMemberList(ref devices, ref members, out svResult, out dbResult);
            // An agent without devices answers "data not found" (20): an empty list.
            if (svResult != ResultCode.RESULT_CODE_NORMAL || (dbResult != (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL
                && dbResult != (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NO_TARGET_ID))
            {
                logger.ErrorFormat("[BindData] GetAllDeviceAndGroupMemberList failed {0} {1}", svResult, dbResult);
                return false;
            }

            lock (m_LockDevice)
            {
                m_DBDeviceDict.Clear();
                m_DeviceListRefererDate.Clear();
            }
            foreach (Device device in devices ?? new Device[0])
            {
                SetDBDevice(device, true);
            }
            m_AllGroupMemberList = new List<GroupMember>(members ?? new GroupMember[0]);

            Group[] groups = client.GetGroupList();
            if (groups == null)
            {
                // An agent without groups answers "data not found", which EDAComClient reports as
                // a failure too; the device list still loaded.
                groups = new Group[0];
            }
            BuildUserGroupTree(groups);
            RaisePropertyChanged("DeviceListRefererDateCount");
            return true;
        }

        /// <summary>
        /// Rebuilds GroupTree[1] from the agent's groups: children in their previous/next order,
        /// members from AllGroupMemberList; then the standard groups' members. A selected user group
        /// gives way to the new group of its ID (else All Devices).
        /// </summary>
        private void BuildUserGroupTree(Group[] groups)
        {
            DeviceGroup userRoot = m_GroupTree[1];
            userRoot.ChildGroups.Clear();

            var byId = new Dictionary<string, DeviceGroup>();
            foreach (Group g in groups)
            {
                byId[g.GroupId] = new DeviceGroup(g.GroupId, g.GroupName, g.ParentId, g.AutoFlag, g.DeviceCount, g.PreviousGroupId, g.NextGroupId);
            }
            foreach (GroupMember member in m_AllGroupMemberList)
            {
                DeviceGroup group;
                if (member.GroupId != null && byId.TryGetValue(member.GroupId, out group))
                {
                    group.GroupMemberList.Add(member.DeviceId);
                }
            }
            foreach (DeviceGroup group in byId.Values)
            {
                group.DeviceCount = group.GroupMemberList.Count;
            }

            AttachChildren(userRoot, byId.Values.Where(g => !byId.ContainsKey(g.ParentID ?? string.Empty)).ToList(), byId);

            UpdateStandardGroups();
            DeviceGroup selected = DeviceGroup.SelectedItem;
            if (selected != null && selected != userRoot && selected.DefaultGroupID == StandardConfigurationGroup.UserDefinedGroupID)
            {
                DeviceGroup same;
                (byId.TryGetValue(selected.GroupID, out same) ? same : AllGroup).IsSelected = true;
            }
        }

        private static void AttachChildren(DeviceGroup parent, List<DeviceGroup> children, Dictionary<string, DeviceGroup> byId)
        {
            foreach (DeviceGroup child in SortByLinks(children))
            {
                child.Parent = parent;
                child.ParentID = parent.GroupID;
                child.Level = parent.Level + 1;
                child.Path = parent.Level == 0 ? child.Name : parent.Path + "\\" + child.Name;
                parent.ChildGroups.Add(child);
                AttachChildren(child, byId.Values.Where(g => g.ParentID == child.GroupID).ToList(), byId);
            }
        }

        /// <summary>
        /// Orders siblings by their previous-group links; siblings outside a chain keep their order
        /// at the end.
        /// </summary>
        private static List<DeviceGroup> SortByLinks(List<DeviceGroup> siblings)
        {
            var ids = new HashSet<string>(siblings.Select(g => g.GroupID));
            var result = new List<DeviceGroup>();
            DeviceGroup current = siblings.FirstOrDefault(g => g.PreviousGroupID == null || !ids.Contains(g.PreviousGroupID));
            while (current != null && !result.Contains(current))
            {
                result.Add(current);
                DeviceGroup prev = current;
                current = siblings.FirstOrDefault(g => g.PreviousGroupID == prev.GroupID && !result.Contains(g));
            }
            result.AddRange(siblings.Where(g => !result.Contains(g)));
            return result;
        }

        /// <summary>
        /// Sets the members of the all-devices group to every device and recomputes the ungrouped
        /// group.
        /// </summary>
        private void UpdateStandardGroups()
        {
            AllGroup.GroupMemberList.Clear();
            foreach (string id in m_DBDeviceDict.Keys)
            {
                AllGroup.GroupMemberList.Add(id);
            }
            AllGroup.DeviceCount = AllGroup.GroupMemberList.Count;
            UpdateUngroupDeviceMemberList(null);
        }

        #endregion

        #region Devices

        /// <summary>
        /// Stores the device record and its grid row (an existing row is updated in place, and the
        /// shown rows follow). renew drops the row's waiting and failed marks; otherwise the row
        /// keeps its temporary state (waiting, failed, latest firmware).
        /// </summary>
        public void SetDBDevice(Device device, bool renew)
        {
            if (device == null || device.DeviceId == null)
            {
                return;
            }
            DataGridDevice row;
            lock (m_LockDevice)
            {
                int index = IndexOfRow(device.DeviceId);
                row = index < 0 ? new DataGridDevice() : m_DeviceListRefererDate[index];
                if (!DeviceListConverter.ConvertDevice(ref row, device))
                {
                    return;
                }
                if (m_DeviceTmpDataDict.ContainsKey(device.DeviceId))
                {
                    CopyTmpState(row, renew);
                }

                m_DBDeviceDict[device.DeviceId] = device;

                if (index < 0)
                {
                    m_DeviceListRefererDate.Add(row);
                }
                else
                {
                    m_DeviceListRefererDate[index] = row;
                }
                // Discovery and import put a new device into DBDeviceDict before they call this.
                if (AllGroup.GroupMemberList.Add(device.DeviceId))
                {
                    AllGroup.DeviceCount = AllGroup.GroupMemberList.Count;
                    UpdateUngroupDeviceMemberList(null);
                }
            }
            UpdateShownRow(row, false);
            RaisePropertyChanged("DeviceListRefererDateCount");
        }

        /// <summary>
        /// Removes the device from the records, rows, temporary state and every group's members.
        /// </summary>
        public void DeleteDBDevice(string deviceId)
        {
            lock (m_LockDevice)
            {
                m_DBDeviceDict.Remove(deviceId);
                m_DeviceTmpDataDict.Remove(deviceId);
                int index = IndexOfRow(deviceId);
                if (index >= 0)
                {
                    UpdateShownRow(m_DeviceListRefererDate[index], true);
                    m_DeviceListRefererDate.RemoveAt(index);
                }
                m_AllGroupMemberList.RemoveAll(m => m.DeviceId == deviceId);
            }
            var groups = new ObservableCollection<DeviceGroup>();
            foreach (DeviceGroup root in m_GroupTree)
            {
                groups.Add(root);
                root.SearchChildGroupList(groups);
            }
            foreach (DeviceGroup group in groups)
            {
                if (group.GroupMemberList.Remove(deviceId))
                {
                    group.DeviceCount = group.GroupMemberList.Count;
                }
            }
            RaisePropertyChanged("DeviceListRefererDateCount");
        }

        public Device GetDBDeviceData(string deviceId)
        {
            lock (m_LockDevice)
            {
                Device device;
                return deviceId != null && m_DBDeviceDict.TryGetValue(deviceId, out device) ? device : null;
            }
        }

        /// <summary>
        /// Returns a deep copy of the record: its user input and detail items are copied too.
        /// </summary>
        public Device CopyDeviceClass(Device original)
        {
            if (original == null)
            {
                return null;
            }
            Device copy = (Device)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
            if (original.UserInputData != null)
            {
                copy.UserInputData = NewUserInputData(original.UserInputData.UserInput1, original.UserInputData.UserInput2,
                    original.UserInputData.UserInput3, original.UserInputData.UserInput4);
                copy.UserInputData.DeviceId = original.UserInputData.DeviceId;
            }
            if (original.DeviceDetailList != null)
            {
                copy.DeviceDetailList = original.DeviceDetailList
                    .Select(d => d == null ? null : new DeviceDetail { ItemName = d.ItemName, ItemValue = d.ItemValue }).ToArray();
            }
            return copy;
        }

        public UserInputData NewUserInputData()
        {
            return NewUserInputData(string.Empty, string.Empty, string.Empty, string.Empty);
        }

        public UserInputData NewUserInputData(string userInput1, string userInput2, string userInput3, string userInput4)
        {
            return new UserInputData()
            {
                UserInput1 = userInput1 ?? string.Empty,
                UserInput2 = userInput2 ?? string.Empty,
                UserInput3 = userInput3 ?? string.Empty,
                UserInput4 = userInput4 ?? string.Empty
            };
        }

        /// <summary>
        /// Stores edited user columns on the device's record and row.
        /// </summary>
        public void SetUserInputData(string deviceId, UserInputData input)
        {
            Device device = GetDBDeviceData(deviceId);
            if (device == null || input == null)
            {
                return;
            }
            device.UserInputData = NewUserInputData(input.UserInput1, input.UserInput2, input.UserInput3, input.UserInput4);
            device.UserInputData.DeviceId = deviceId;
            SetDBDevice(device, false);
        }

        public void SetWaitState(string deviceId, bool isWait)
        {
            SetTmpState(deviceId, tmp => tmp.IsWaitState = isWait, row => row.IsWaitState = isWait);
        }

        public void SetSettingState(string deviceId, bool isFailed)
        {
            SetTmpState(deviceId, tmp => tmp.IsFailedSetting = isFailed, row => row.IsFailedSetting = isFailed);
        }

        /// <summary>
        /// Records whether a newer firmware than the device's exists, and its version.
        /// </summary>
        public void SetFWVersionInfo(string deviceId, bool isUpdated, string latestVersion = null)
        {
            SetTmpState(deviceId,
                tmp => { tmp.IsExistLatestFW = isUpdated; tmp.LatestFirmwareVersion = latestVersion; },
                row => { row.IsExistLatestFW = isUpdated; row.LatestFirmwareVersion = latestVersion; row.DisplayFirmwareVersion = null; });
        }

        /// <summary>
        /// Loads the device's unit image into its temporary state when the agent's detail carries
        /// one (item "UNITIMAGE", base64).
        /// </summary>
        public void DownloadDeviceUnitImage(string deviceId)
        {
            Device device = EDAComClient.GetInstance().GetDeviceDetail(deviceId);
            DeviceDetail item = device == null || device.DeviceDetailList == null ? null
                : device.DeviceDetailList.FirstOrDefault(d => d != null && d.ItemName == "UNITIMAGE" && !string.IsNullOrEmpty(d.ItemValue));
            if (item == null)
            {
                return;
            }
            var image = new BitmapImage();
            image.BeginInit();
            image.StreamSource = new System.IO.MemoryStream(Convert.FromBase64String(item.ItemValue));
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            image.Freeze();
            SetTmpState(deviceId, tmp => tmp.UnitImage = image, row => { });
        }

        public void AddNewPasswordSetDevices(Device device)
        {
            if (device != null && !NewPasswordSetDevices.Any(d => d.DeviceId == device.DeviceId))
            {
                NewPasswordSetDevices.Add(device);
            }
        }

        /// <summary>
        /// Copies the backlog manager's rows into its main list, the rows the backlog view shows
        /// beside the registered devices.
        /// </summary>
        public void UpdateBackLogDataDeviceList()
        {
            SelectedGroupDeviceList = new ObservableCollection<DataGridDevice>(BackLogDataManager.Instance.BackLogDeviceList);
        }

        /// <summary>
        /// Sets SelectedGroupDeviceList to the rows of DeviceGroup.SelectedItem's members (the
        /// backlog group: the backlog's rows; no selection: every row).
        /// </summary>
        public void UpdateSelectedGroupDeviceList()
        {
            DeviceGroup group = DeviceGroup.SelectedItem;
            if (group != null && group.DefaultGroupID == StandardConfigurationGroup.BackLogGroupID)
            {
                UpdateBackLogDataDeviceList();
                return;
            }
            lock (m_LockDevice)
            {
                SelectedGroupDeviceList = new ObservableCollection<DataGridDevice>(m_DeviceListRefererDate.Where(row => IsShownIn(group, row.DeviceID)));
            }
        }

        /// <summary>
        /// Whether the device list of the group (none selected: all devices) shows the device.
        /// </summary>
        private static bool IsShownIn(DeviceGroup group, string deviceId)
        {
            return group == null || group.DefaultGroupID == StandardConfigurationGroup.AllDevicesGroupID || group.GroupMemberList.Contains(deviceId);
        }

        /// <summary>
        /// Copies the device's temporary state onto its row; renew drops the waiting and
        /// failed-setting marks.
        /// </summary>
        private void CopyTmpState(DataGridDevice row, bool renew)
        {
            DeviceTmpData tmp = m_DeviceTmpDataDict[row.DeviceID];
            row.IsWaitState = renew ? null : tmp.IsWaitState;
            row.IsFailedSetting = renew ? null : tmp.IsFailedSetting;
            row.IsExistLatestFW = tmp.IsExistLatestFW;
            row.LatestFirmwareVersion = tmp.LatestFirmwareVersion;
        }

        /// <summary>
        /// Brings a row's change to the shown rows on the UI thread: a shown row is removed, or
        /// replaced by itself so that the grid reads its plain properties again; a row not shown is
        /// added when the selected group's list shows its device.
        /// </summary>
        private void UpdateShownRow(DataGridDevice row, bool remove)
        {
            Action change = () =>
            {
                int index = m_SelectedGroupDeviceList.IndexOf(row);
                if (index >= 0 && remove)
                {
                    m_SelectedGroupDeviceList.RemoveAt(index);
                }
                else if (index >= 0)
                {
                    m_SelectedGroupDeviceList[index] = row;
                }
                else if (!remove && IsShownIn(DeviceGroup.SelectedItem, row.DeviceID))
                {
                    m_SelectedGroupDeviceList.Add(row);
                }
            };
            if (m_Dispatcher.CheckAccess())
            {
                change();
            }
            else
            {
                m_Dispatcher.BeginInvoke(change);
            }
        }

        private void SetTmpState(string deviceId, Action<DeviceTmpData> setTmp, Action<DataGridDevice> setRow)
        {
            if (deviceId == null)
            {
                return;
            }
            DataGridDevice row = null;
            lock (m_LockDevice)
            {
                DeviceTmpData tmp;
                if (!m_DeviceTmpDataDict.TryGetValue(deviceId, out tmp))
                {
                    tmp = new DeviceTmpData() { DeviceID = deviceId };
                    m_DeviceTmpDataDict.Add(deviceId, tmp);
                }
                setTmp(tmp);
                int index = IndexOfRow(deviceId);
                if (index >= 0)
                {
                    setRow(m_DeviceListRefererDate[index]);
                    // Replacing the row makes the grid read its plain properties again.
                    m_DeviceListRefererDate[index] = m_DeviceListRefererDate[index];
                    row = m_DeviceListRefererDate[index];
                }
            }
            if (row != null)
            {
                UpdateShownRow(row, false);
            }
        }

        private int IndexOfRow(string deviceId)
        {
            for (int i = 0; i < m_DeviceListRefererDate.Count; i++)
            {
                if (m_DeviceListRefererDate[i].DeviceID == deviceId)
                {
                    return i;
                }
            }
            return -1;
        }

        #endregion

        #region Groups

        /// <summary>
        /// Sets the ungrouped group's members to the devices in no user group. The group argument
        /// names the group that changed (null: any); the whole list is recomputed either way.
        /// </summary>
        public void UpdateUngroupDeviceMemberList(DeviceGroup group)
        {
            var grouped = new HashSet<string>();
            var userGroups = new ObservableCollection<DeviceGroup>();
            m_GroupTree[1].SearchChildGroupList(userGroups);
            foreach (DeviceGroup userGroup in userGroups)
            {
                grouped.UnionWith(userGroup.GroupMemberList);
            }
            UnGrouped.GroupMemberList.Clear();
            foreach (string id in m_DBDeviceDict.Keys.Where(id => !grouped.Contains(id)))
            {
                UnGrouped.GroupMemberList.Add(id);
            }
            UnGrouped.DeviceCount = UnGrouped.GroupMemberList.Count;
        }

        /// <summary>
        /// Brings AllGroupMemberList's entries of the group in line with its members.
        /// </summary>
        public void UpdateAllGroupMemberList(DeviceGroup group)
        {
            m_AllGroupMemberList.RemoveAll(m => m.GroupId == group.GroupID);
            m_AllGroupMemberList.AddRange(group.GroupMemberList.Select(id => new GroupMember { GroupId = group.GroupID, DeviceId = id }));
        }

        /// <summary>
        /// Re-applies the auto-sorting conditions of the auto-sorting groups whose conditions name
        /// the given group (condition target GROUP), after its members changed, and saves them.
        /// </summary>
        public void UpdateRelativeAutoFilterGroupMember(DeviceGroup group)
        {
            if (group == null)
            {
                return;
            }
            // The GROUP conditions read AllGroupMemberList: it follows the group's members first.
            UpdateAllGroupMemberList(group);
            var autoGroups = new ObservableCollection<DeviceGroup>();
            m_GroupTree[1].SearchChildGroupList(autoGroups, null, g => g.AutoFlag && g != group
                && g.AutoSortingList.Any(c => c.TargetItem == (int)Mivolix.DeviceAdmin.Agent.Core.SortingTargetDeviceInfo.GROUP && c.Value == group.GroupID));
            foreach (DeviceGroup autoGroup in autoGroups)
            {
                AutoSortingManager.GetInstance().GetAutoSortingTargetDevices(autoGroup, true);
            }
            AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList();
        }

        /// <summary>
        /// Re-applies every auto-sorting group's conditions to all devices and saves the members.
        /// </summary>
        public void UpdateAutoSortingGroup()
        {
            foreach (DataGridDevice device in m_DeviceListRefererDate.ToList())
            {
                AutoSortingManager.GetInstance().ApplyAutoSortingToDevice(device);
            }
            AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList();
        }

        /// <summary>
        /// Queues a group whose name, parent or order changed; ReflectDBQueuingDeviceGroup saves it.
        /// </summary>
        public void QueueDeviceGroup(DeviceGroup group)
        {
            lock (m_QueuingDeviceGroup)
            {
                if (!m_QueuingDeviceGroup.Contains(group))
                {
                    m_QueuingDeviceGroup.Add(group);
                }
            }
        }

        /// <summary>
        /// Saves the queued groups (or only the given one) through SetGroup; a new group (ID "0")
        /// takes the ID the agent gives it. clear empties the queue afterwards. False when a save
        /// failed.
        /// </summary>
        public bool ReflectDBQueuingDeviceGroup(DeviceGroup group, bool clear)
        {
            List<DeviceGroup> targets;
            lock (m_QueuingDeviceGroup)
            {
                targets = group != null ? new List<DeviceGroup> { group } : new List<DeviceGroup>(m_QueuingDeviceGroup);
                if (clear)
                {
                    m_QueuingDeviceGroup.RemoveAll(g => targets.Contains(g));
                }
            }
            bool result = true;
            foreach (DeviceGroup target in targets)
            {
                result &= target.UpdateGroupDBData(target.Name, target.ParentID);
            }
            return result;
        }

        /// <summary>
        /// Deletes the group and the groups below it in the agent, then from the tree and from
        /// AllGroupMemberList. False (and the tree unchanged) when the agent refuses a deletion.
        /// </summary>
        public bool DBDeleteGroup(DeviceGroup group)
        {
            var groups = new ObservableCollection<DeviceGroup>();
            group.SearchChildGroupList(groups);
            groups.Add(group);
            EDAComClient client = EDAComClient.GetInstance();
            foreach (DeviceGroup target in groups.Reverse())
            {
                if (client.DeleteGroup(target.GroupID) == null)
                {
                    return false;
                }
            }
            group.Parent.ChildGroups.Remove(group);
            var ids = new HashSet<string>(groups.Select(g => g.GroupID));
            m_AllGroupMemberList.RemoveAll(m => ids.Contains(m.GroupId));
            if (groups.Contains(DeviceGroup.SelectedItem))
            {
                group.Parent.IsSelected = true;
            }
            UpdateUngroupDeviceMemberList(null);
            return true;
        }

        /// <summary>
        /// Adds the devices to the group in the agent and in the tree.
        /// </summary>
        public bool DBAddGroupDeviceList(DeviceGroup group, HashSet<string> deviceIdList)
        {
            if (EDAComClient.GetInstance().AddGroupDeviceList(group.GroupID, deviceIdList) != (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                return false;
            }
            foreach (string deviceId in deviceIdList.Where(id => group.GroupMemberList.Add(id)))
            {
                m_AllGroupMemberList.Add(new GroupMember { GroupId = group.GroupID, DeviceId = deviceId });
            }
            group.DeviceCount = group.GroupMemberList.Count;
            UpdateUngroupDeviceMemberList(group);
            return true;
        }

        #endregion

        #region Status

        /// <summary>
        /// Sets the status text of a task; an empty text ends the task's text and the text of
        /// another running task (if any) shows again.
        /// </summary>
        public void SetStatusText(TaskType task, string text)
        {
            lock (m_StatusTexts)
            {
                m_StatusTexts.Remove(task);
                if (!string.IsNullOrEmpty(text))
                {
                    m_StatusTexts.Add(task, text);
                }
                StatusText = !string.IsNullOrEmpty(text) ? text : (m_StatusTexts.Values.LastOrDefault() ?? string.Empty);
            }
        }

        public void SetVisibilityIndeterminateProgressBar(TaskType task, bool isVisible)
        {
            if (isVisible)
            {
                m_ProgressTasks.Add(task);
            }
            else
            {
                m_ProgressTasks.Remove(task);
            }
            RaisePropertyChanged("IsIndeterminateProgressBarVisible");
        }

        /// <summary>
        /// Shows the mail service token's state: 0 valid, 1 expires soon, 2 expired.
        /// </summary>
        public void SetTokenStatusText(int tokenStatus)
        {
            switch (tokenStatus)
            {
                case 1:
                    TokenStatusText = "Mail service token expires soon";
                    break;
                case 2:
                    TokenStatusText = "Mail service token expired";
                    break;
                default:
                    TokenStatusText = string.Empty;
                    break;
            }
        }

        private void UpdateNetworkState()
        {
            NetworkStateType state = NetworkStateType.Disconnected;
            if (NetworkInterface.GetIsNetworkAvailable())
            {
                state = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up
                        && n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                        && n.GetIPProperties().GatewayAddresses.Count > 0)
                    ? NetworkStateType.InternetConnected : NetworkStateType.LocalConnected;
            }
            CurrentNetworkState = state;
            RaisePropertyChanged("CurrentNetworkState");
        }

        #endregion
    }
}
