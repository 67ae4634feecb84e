/*
 * Lets the user pick a configuration template and the devices or groups it should go to, then
 * builds the list of targets and records an apply log. Each constructor calls
 * initializeTemplateDevice. That method reads the shared device list and group tree from
 * BindDataManager, marks the devices that cannot be configured, fills the source and destination
 * lists and the template choices, and picks device or group mode. The caller then runs
 * VerifyApplySetting and ConfirmApply, then MakeDeviceListToApply, then RegistDataBeforeApply, in
 * that order. They share m_selectedTemplateItem, IsCheckedGroups and m_appDeviceList, and results
 * go back to the CallApplyTemplateViewModel passed in.
 */
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Properties;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// Each instance is set up once by its constructor; nothing here rebuilds the lists after
    /// construction except ChangeSelectedGroup and MakeDeviceListToApply.
    /// </summary>
    public class ConfigApplyWindowViewModel : ViewModelBase
    {
        /// <summary>
        /// Assigned at the start of initializeTemplateDevice, so it is set in every constructor; it
        /// supplies the device list, the group tree and the title used by every message box.
        /// </summary>
        private BindDataManager m_BindDataManager;
        /// <summary>
        /// Reads the singleton on each access rather than caching it.
        /// </summary>
        public ConfigDataManager DataManager
        {
            get { return ConfigDataManager.Instance; }
        }

        /// <summary>
        /// Receives TemplateId, LogId and the target lists and count that this view model computes.
        /// </summary>
        private CallApplyTemplateViewModel m_callApplyViewModel;
        /// <summary>
        /// Returns whichever collection MakeDeviceListToApply last stored; before that call it is
        /// the empty collection from the field initializer.
        /// </summary>
        public ObservableCollection<ApplyDeviceInfo> SelectDeviceAllList
        {
            get { return m_appDevAllList; }
        }

        /// <summary>
        /// Group IDs of the applicable config groups, in list order, with the All Devices group
        /// left out; filled once by InitializeApplicableConfigGroupList.
        /// </summary>
        private string[] m_GroupIdOrder;
        public string[] GroupIdOrderList
        {
            get { return m_GroupIdOrder; }
        }

        /// <summary>
        /// Index into ApplyGroupSelect; initialization sets it to 0 and moves it only when a
        /// selected path matches a group.
        /// </summary>
        public int SelectedApplyGroupIndex
        {
            get; set;
        }

        /// <summary>
        /// Set opposite to IsCheckedGroups during initialization; nothing here keeps the two in
        /// step afterwards.
        /// </summary>
        public bool IsCheckedDevices
        {
            get;
            set;
        }

        /// <summary>
        /// Decides the group or device path in VerifyApplySetting, MakeDeviceListToApply and
        /// RegistDataBeforeApply.
        /// </summary>
        public bool IsCheckedGroups
        {
            get;
            set;
        }

        public enum SelectUnit
        {
            Device,
            Group
        };
        private SelectUnit m_selectMode;
        /// <summary>
        /// The setter notifies the dependent enable flags, so a bound view refreshes them whenever
        /// the mode changes.
        /// </summary>
        public SelectUnit SelectMode
        {
            get
            {
                return m_selectMode;
            }
            set
            {
                m_selectMode = value;
                ModeChangedUpdate();
            }
        }
        public void ModeChangedUpdate()
        {
            RaisePropertyChanged("IsDeviceEnable");
            RaisePropertyChanged("IsGroupEnable");
            RaisePropertyChanged("IsEnable_ApplyButton");
        }
        public bool IsDeviceEnable
        {
            get { return SelectMode == SelectUnit.Device; }
        }

        public bool IsGroupEnable
        {
            get { return SelectMode == SelectUnit.Group; }
        }

        /// <summary>
        /// One row in the source or destination device grids, built from a DataGridDevice.
        /// </summary>
        public class SelectApplyDevice
        {
            public string DeviceID { get; set; }
            public string Mac { get; set; }
            public string Model { get; set; }
            public string Ip { get; set; }
            /// <summary>
            /// Paths of every group holding the device, joined with ";" by GetGroupsInclueDevice.
            /// </summary>
            public string belongGroups { get; set; }
            public string Serial { get; set; }

            public int AddedInfo { get; set; }

            /// <summary>
            /// Always an empty string.
            /// </summary>
            public string LastColumn { get { return string.Empty; } }
        }

        /// <summary>
        /// Candidate devices. Initialization and ChangeSelectedGroup keep out devices already in
        /// the destination list and devices that cannot be configured.
        /// </summary>
        ObservableCollection<SelectApplyDevice> m_srcApplyDeviceList = new ObservableCollection<SelectApplyDevice>();
        /// <summary>
        /// Devices chosen as targets in device mode; MakeDeviceListToApply reads it in order.
        /// </summary>
        ObservableCollection<SelectApplyDevice> m_dstApplyDeviceList = new ObservableCollection<SelectApplyDevice>();

        /// <summary>
        /// One entry in the template drop-down. The first entry is a placeholder with an empty
        /// TemplateId.
        /// </summary>
        public class SelectTemplateData
        {
            public string TemplateId { get; set; }
            public string TemplateName { get; set; }
            public ConfigTemplateData.PresetType Preset;
        }

        /// <summary>
        /// Stays null after initialization unless the constructor's template ID matched an entry;
        /// VerifyApplySetting rejects null or the placeholder.
        /// </summary>
        SelectTemplateData m_selectedTemplateItem;
        public SelectTemplateData SelectedTemplateItem
        {
            get
            {
                return m_selectedTemplateItem;
            }
            set
            {
                m_selectedTemplateItem = value;
            }
        }

        public ObservableCollection<SelectTemplateData> TemplateSelect
        {
            get { return m_templateList; }
        }

        /// <summary>
        /// Read by ChangeSelectedGroup; initialization sets it only when a non-empty selected path
        /// is given and the applicable group list is not empty.
        /// </summary>
        private DeviceGroup m_selectedGroup;
        public DeviceGroup SelectedApplyGroup
        {
            get { return m_selectedGroup; }
            set
            {
                m_selectedGroup = value;
            }
        }

        public ObservableCollection<SelectApplyDevice> SrcApplyDeviceList
        {
            get { return m_srcApplyDeviceList; }
            set { m_srcApplyDeviceList = value; }
        }
        public ObservableCollection<SelectApplyDevice> DstApplyDeviceList
        {
            get { return m_dstApplyDeviceList; }
            set { m_dstApplyDeviceList = value; }
        }

        ObservableCollection<SelectTemplateData> m_templateList = new ObservableCollection<SelectTemplateData>();
        /// <summary>
        /// Group copies not chosen as targets; InitializeApplicableConfigGroupList fills this and
        /// m_dstGroupList.
        /// </summary>
        ObservableCollection<DeviceGroup> m_srcGroupList = new ObservableCollection<DeviceGroup>();
        /// <summary>
        /// Target groups in group mode; GetTotalDevicesInGroups and MakeDeviceListToApply read it.
        /// </summary>
        ObservableCollection<DeviceGroup> m_dstGroupList = new ObservableCollection<DeviceGroup>();
        public ObservableCollection<DeviceGroup> SrcApplyGroupList
        {
            get { return m_srcGroupList; }
            set { m_srcGroupList = value; }
        }

        public ObservableCollection<DeviceGroup> DstApplyGroupList
        {
            get { return m_dstGroupList; }
            set { m_dstGroupList = value; }
        }

        /// <summary>
        /// Rebuilt by MakeDeviceListToApply and serialized by RegistDataBeforeApply, so the apply
        /// log holds an empty list unless the build ran first.
        /// </summary>
        private ApplyDeviceData m_appDeviceList = new ApplyDeviceData();
        private ObservableCollection<ApplyDeviceInfo> m_appDevAllList = new ObservableCollection<ApplyDeviceInfo>();
        /// <summary>
        /// Replaced during initialization by the device list from BindDataManager and then used as
        /// the lookup table from DeviceID to device data.
        /// </summary>
        private ObservableCollection<DataGridDevice> m_duplicateDeviceList = new ObservableCollection<DataGridDevice>();
        /// <summary>
        /// IDs (strings) of devices that fail IsEnableConfigDevice; ArrayList.Contains compares
        /// them by string value.
        /// </summary>
        private ArrayList m_cannotApplyDeviceList = new ArrayList();

        /// <summary>
        /// These flags are set only by NeedAgreementWithTemplateSettings.
        /// </summary>
        public bool ApplyERSEnable { get; private set; }
        public bool ApplyFWUEnable { get; private set; }
        public bool ApplySTCEnable { get; private set; }

        /// <summary>
        /// The default "0" means no template is preselected; an empty device list puts every
        /// configurable device in the source list.
        /// </summary>
        public ConfigApplyWindowViewModel(CallApplyTemplateViewModel appvm, String selectTemplateId = "0")
        {
            m_callApplyViewModel = appvm;
            List<DataGridDevice> selectDevice = new List<DataGridDevice>();
            initializeTemplateDevice(selectTemplateId,"", selectDevice, null);
        }

        /// <summary>
        /// The given devices start in the destination list, no template is preselected, and
        /// selectedPath picks SelectedApplyGroup.
        /// </summary>
        public ConfigApplyWindowViewModel(CallApplyTemplateViewModel appvm, String selectedPath, List<DataGridDevice> devices)
        {
            m_callApplyViewModel = appvm;
            string SelectTemplateId = "0";
            initializeTemplateDevice(SelectTemplateId, selectedPath, devices, null);
        }

        /// <summary>
        /// A non-empty group list starts the window in group mode, with those groups in the
        /// destination group list.
        /// </summary>
        public ConfigApplyWindowViewModel(CallApplyTemplateViewModel appvm, List<DeviceGroup> groups)
        {
            m_callApplyViewModel = appvm;
            string SelectTemplateId = "0";
            initializeTemplateDevice(SelectTemplateId, "", null, groups);
        }

        /// <summary>
        /// Copies of the group tree entries, including the All Devices copy, holding only
        /// configurable members; built once.
        /// </summary>
        ObservableCollection<DeviceGroup> m_ApplicableConfigGroupList;
        public IEnumerable<DeviceGroup> ApplyGroupSelect
        {
            get
            {
                return m_ApplicableConfigGroupList;
            }
        }

        /// <summary>
        /// Same collection as SrcApplyGroupList.
        /// </summary>
        public ObservableCollection<DeviceGroup> SrcGroupList
        {
            get
            {
                return m_srcGroupList;
            }
        }
        /// <summary>
        /// Same collection as DstApplyGroupList.
        /// </summary>
        public ObservableCollection<DeviceGroup> DstGroupList
        {
            get
            {
                return m_dstGroupList;
            }
        }

        /// <summary>
        /// Refills the source list from SelectedApplyGroup, which must not be null because its
        /// members are read directly. For example, with members A, B and C, B already a target and
        /// C not configurable, only A is listed, and only if A is in the device list.
        /// </summary>
        public void ChangeSelectedGroup()
        {
            m_srcApplyDeviceList.Clear();
            foreach (String deviceId in SelectedApplyGroup.GroupMemberList)
            {
                if (m_dstApplyDeviceList.FirstOrDefault(x => x.DeviceID == deviceId) == null
                    && !m_cannotApplyDeviceList.Contains(deviceId))
                {
                    var device = m_duplicateDeviceList.FirstOrDefault(x => x.DeviceID == deviceId);
                    if (device != null)
                    {
                        var item = new SelectApplyDevice();
                        item.DeviceID = device.DeviceID;
                        item.Mac = device.MACAddress;
                        item.Model = device.ModelName;
                        item.Ip = device.IPAddress;
                        item.AddedInfo = device.AdditionalInformation;
                        item.belongGroups = GetGroupsInclueDevice(device.DeviceID);
                        item.Serial = device.SerialNumber;

                        m_srcApplyDeviceList.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when the user must not go on. In group mode, zero devices shows an
        /// information box. A missing or placeholder template fails with no message. A preset
        /// template asks for one confirmation. Other templates may show a reset warning and a
        /// multi-device warning. Cancel on any box returns false.
        /// </summary>
        public bool VerifyApplySetting()
        {
            int nTotalDevices = 0;
            if (IsCheckedGroups)
            {
                nTotalDevices = GetTotalDevicesInGroups();
                if (nTotalDevices == 0)
                {
                    System.Windows.MessageBox.Show(Resources.Index697, m_BindDataManager.ApplicationTitle, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                    return false;
                }
            }
            else
            {
                // In device mode an empty destination list is not refused here; the count only
                // decides which warnings appear.
                nTotalDevices = m_dstApplyDeviceList.Count;
            }

            // The placeholder entry has an empty TemplateId, so choosing it returns false without
            // a message.
            if (m_selectedTemplateItem == null || m_selectedTemplateItem.TemplateId == "") return false;

            SelectTemplateData settingTemp = m_selectedTemplateItem;
            // Preset templates show only their fixed confirmation; the template's own warning
            // texts are not read.
            if (settingTemp.Preset != ConfigTemplateData.PresetType.None)
            {
                string messageStr;
                if (settingTemp.Preset == ConfigTemplateData.PresetType.PresetNetwork)
                {
                    messageStr = Resources.Index699;
                }
                else
                {
                    messageStr = Resources.Index698;
                }

                if (System.Windows.MessageBox.Show(
                    messageStr,
                    m_BindDataManager.ApplicationTitle,
                    System.Windows.MessageBoxButton.OKCancel,
                    System.Windows.MessageBoxImage.Exclamation) != System.Windows.MessageBoxResult.OK)
                {
                    return false;
                }
            }
            else
            {
                // The reset warning needs at least one target and a non-empty WarningResetMessage
                // in the template content.
                if (nTotalDevices > 0)
                {
                    // Show warning about reset.
                    ConfigTemplateData ctd = ConfigDataManager.Instance.TemplateContentData(settingTemp.TemplateId);
                    if (ctd != null && !string.IsNullOrEmpty(ctd.WarningResetMessage))
                    {
                        if (System.Windows.MessageBox.Show(
                            ctd.WarningResetMessage,
                            m_BindDataManager.ApplicationTitle,
                            System.Windows.MessageBoxButton.OKCancel,
                            System.Windows.MessageBoxImage.Exclamation) != System.Windows.MessageBoxResult.OK)
                        {
                            return false;
                        }
                    }
                }

                // The second warning needs two or more targets; with exactly one device only the
                // reset warning can appear.
                if (nTotalDevices > 1)
                {
                    // Show warning about applying to multiple devices.
                    ConfigTemplateData ctd = ConfigDataManager.Instance.TemplateContentData(settingTemp.TemplateId);
                    if (ctd != null && !string.IsNullOrEmpty(ctd.WaringMessage))
                    {
                        if (System.Windows.MessageBox.Show(
                            ctd.WaringMessage,
                            m_BindDataManager.ApplicationTitle,
                            System.Windows.MessageBoxButton.OKCancel,
                            System.Windows.MessageBoxImage.Exclamation) != System.Windows.MessageBoxResult.OK)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Needs m_selectedTemplateItem to be set, which a true result from VerifyApplySetting
        /// ensures; on OK the template ID is handed to the caller.
        /// </summary>
        public bool ConfirmApply()
        {
            if (System.Windows.MessageBox.Show(
                Resources.Index472 + Resources.Index473,
                m_BindDataManager.ApplicationTitle,
                System.Windows.MessageBoxButton.OKCancel,
                System.Windows.MessageBoxImage.Exclamation) != System.Windows.MessageBoxResult.OK)
            {
                return false;
            }

            // Set TemplateID
            m_callApplyViewModel.TemplateId = m_selectedTemplateItem.TemplateId;

            return true;
        }

        /// <summary>
        /// Bit value 2 of WarningItems sets ApplyERSEnable and bit value 4 sets ApplyFWUEnable;
        /// WarningItems 6 sets both, 4 sets only the second. If the template content is null, the
        /// flags keep their earlier values. Returns true if any of the three flags is set.
        /// </summary>
        public bool NeedAgreementWithTemplateSettings()
        {
            ConfigTemplateData ctd = ConfigDataManager.Instance.TemplateContentData(m_selectedTemplateItem.TemplateId);
            if (ctd != null)
            {
                ApplyERSEnable = (ctd.WarningItems & 2u) != 0u;
                ApplyFWUEnable = (ctd.WarningItems & 4u) != 0u;
            }
            return ApplyERSEnable | ApplyFWUEnable | ApplySTCEnable;
        }

        /// <summary>
        /// Adds the DeviceCount of each target group, which is its configurable member count. A
        /// device in two selected groups counts twice: groups of 3 and 2 sharing one device give 5.
        /// </summary>
        public int GetTotalDevicesInGroups()
        {
            int nCount = 0;
            foreach (DeviceGroup group in m_dstGroupList)
            {
                nCount += group.DeviceCount;
            }
            return nCount;
        }

        /// <summary>
        /// Builds the apply data and hands it to the caller. In group mode each distinct device is
        /// counted and added to the target and all-device lists once. The apply data and the shown
        /// list get one entry per group holding the device, tagged with that group's path. In
        /// device mode each destination row gives one entry in every list.
        /// </summary>
        public void MakeDeviceListToApply()
        {
            m_appDeviceList = new ApplyDeviceData();
            ArrayList exclusionTargetDevices = new ArrayList();
            ArrayList addedDevices = new ArrayList();
            int totalDevices = 0;

            ObservableCollection<ApplyDeviceInfo> addedApplyInfo = new ObservableCollection<ApplyDeviceInfo>();
            ObservableCollection<ApplyDeviceInfo> availableApplyInfoAll = new ObservableCollection<ApplyDeviceInfo>();

            if (IsCheckedGroups)
            {
                foreach (DeviceGroup deviceGroup in m_dstGroupList)
                {
                    foreach (String deviceId in deviceGroup.GroupMemberList)
                    {
                        foreach (DataGridDevice device in m_duplicateDeviceList)
                        {
                            // Members with no matching entry in the device list are skipped
                            // entirely; the break stops at the first match.
                            if (device.DeviceID == deviceId)
                            {
                                // Add to duplicate deviceList
                                if (!addedDevices.Contains(deviceId))
                                {
                                    addedDevices.Add(deviceId);
                                    totalDevices++;

                                    if (!m_cannotApplyDeviceList.Contains(deviceId))
                                    {
                                        exclusionTargetDevices.Add(device);
                                    }

                                    ApplyDeviceInfo sdi = new ApplyDeviceInfo();
                                    sdi.Model = device.ModelName;
                                    sdi.MACAddres = device.MACAddress;
                                    sdi.IPAddress = device.IPAddress;
                                    sdi.Serial = device.SerialNumber;

                                    availableApplyInfoAll.Add(sdi);
                                }

                                String belongGroups = GetGroupsInclueDevice(device.DeviceID);
                                // Unlike the lists above, this entry is added for every group
                                // membership, so the apply data holds one entry per group and
                                // device pair.
                                m_appDeviceList.AddDevice(deviceGroup.Path,
                                    device.ModelName,
                                    device.MACAddress,
                                    belongGroups,
                                    device.AdditionalInformation,
                                    device.SerialNumber);

                                // Add to show list
                                ApplyDeviceInfo sdin = new ApplyDeviceInfo();
                                sdin.ApplyGroup = deviceGroup.Path; //Add Apply GroupName of device in group.
                                sdin.Model = device.ModelName;
                                sdin.MACAddres = device.MACAddress;
                                sdin.IPAddress = device.IPAddress;
                                sdin.Groups = belongGroups;
                                sdin.AddedInfo = device.AdditionalInformation;
                                sdin.Serial = device.SerialNumber;

                                addedApplyInfo.Add(sdin);
                                break;
                            }
                        }
                    }
                }
                // Group mode sets this unit after all entries are added; device mode sets it
                // before adding.
                m_appDeviceList.UnitApplyGroup = ApplyUnit.ApplyGroup;
            }
            else
            {
                m_appDeviceList.UnitApplyGroup = ApplyUnit.ApplyDevice;
                // Add to show list
                for (int i = 0; i < m_dstApplyDeviceList.Count; ++i)
                {
                    // Add to device list
                    m_appDeviceList.AddDevice("",
                        m_dstApplyDeviceList[i].Model,
                        m_dstApplyDeviceList[i].Mac,
                        m_dstApplyDeviceList[i].belongGroups,
                        m_dstApplyDeviceList[i].AddedInfo,
                        m_dstApplyDeviceList[i].Serial);

                    ApplyDeviceInfo sdi = new ApplyDeviceInfo();
                    sdi.ApplyGroup = string.Empty;
                    sdi.Model = m_dstApplyDeviceList[i].Model;
                    sdi.MACAddres = m_dstApplyDeviceList[i].Mac;
                    sdi.IPAddress = m_dstApplyDeviceList[i].Ip;
                    sdi.Groups = m_dstApplyDeviceList[i].belongGroups;
                    sdi.AddedInfo = m_dstApplyDeviceList[i].AddedInfo;
                    sdi.Serial = m_dstApplyDeviceList[i].Serial;
                    addedApplyInfo.Add(sdi);

                    ApplyDeviceInfo sdin = new ApplyDeviceInfo();
                    sdin.Model = m_dstApplyDeviceList[i].Model;
                    sdin.MACAddres = m_dstApplyDeviceList[i].Mac;
                    sdin.IPAddress = m_dstApplyDeviceList[i].Ip;
                    sdin.Serial = m_dstApplyDeviceList[i].Serial;
                    availableApplyInfoAll.Add(sdin);

                    // In device mode every destination row is counted, with no removal of
                    // duplicates.
                    totalDevices++;
                    if (!m_cannotApplyDeviceList.Contains(m_dstApplyDeviceList[i].DeviceID))
                    {
                        // No break here: every device-list entry with this DeviceID is added as a
                        // target.
                        foreach (DataGridDevice device in m_duplicateDeviceList)
                        {
                            if (device.DeviceID == m_dstApplyDeviceList[i].DeviceID)
                            {
                                exclusionTargetDevices.Add(device);
                            }
                        }
                    }
                }
            }

            // The caller gets the configurable DataGridDevice targets, the total count, the shown
            // rows, and the new all-device list.
            m_callApplyViewModel.TargetDeviceList = exclusionTargetDevices;
            m_callApplyViewModel.TargetDeviceTotalCount = totalDevices;
            m_callApplyViewModel.TargetDeviceInfoList = addedApplyInfo;
            m_appDevAllList = availableApplyInfoAll;
        }

        /// <summary>
        /// Fills content from m_appDeviceList and registers an apply log for the selected template.
        /// A return of 0 means success, and the log ID, returned by reference, goes to the caller.
        /// Any other result shows an error box and returns false. Run it after
        /// MakeDeviceListToApply, and only with a selected template, since m_selectedTemplateItem
        /// is read directly.
        /// </summary>
        public bool RegistDataBeforeApply()
        {
            string content = "";
            ConfigDataAnalyzer configDataAnalyzer = new ConfigDataAnalyzer();
            configDataAnalyzer.CreateApplyDeviceXml(ref content, m_appDeviceList);

            SelectTemplateData settingTemp = m_selectedTemplateItem;

            // The unit comes from IsCheckedGroups, the same flag MakeDeviceListToApply used to set
            // UnitApplyGroup.
            Data.ApplyUnit applyUnit = ApplyUnit.ApplyDevice;
            if (IsCheckedGroups)
            {
                applyUnit = ApplyUnit.ApplyGroup;
            }

            String logId = "0";
            if (DataManager.RegisterDBApplyLog(settingTemp.TemplateId, settingTemp.TemplateName, content, applyUnit, ref logId) == 0)
            {
                m_callApplyViewModel.LogId = logId;
                return true;
            }
            System.Windows.MessageBox.Show(
                Resources.Index542,
                m_BindDataManager.ApplicationTitle,
                System.Windows.MessageBoxButton.OK,
                System.Windows.MessageBoxImage.Error);

            return false;
        }

        private void initializeTemplateDevice(
            string templateId,
            string selectedPath, 
            List<DataGridDevice> devices,
            List<DeviceGroup> groups)
        {
            // Set group information
            m_BindDataManager = BindDataManager.Instance;
            // From here the device list comes from BindDataManager rather than the empty
            // collection the field was given.
            m_duplicateDeviceList = m_BindDataManager.DeviceListRefererDate;

            SelectedApplyGroupIndex = 0;

            m_srcGroupList.Clear();
            m_cannotApplyDeviceList.Clear();

            // The non-configurable set is built first because the device loops below and
            // InitializeApplicableConfigGroupList all filter on it.
            foreach (DataGridDevice ddd in m_duplicateDeviceList)
            {
                if (!DeviceFunctionUtility.IsEnableConfigDevice(ddd))
                    m_cannotApplyDeviceList.Add(ddd.DeviceID);
            }

            // Add Device Information
            foreach (DataGridDevice device in m_duplicateDeviceList)
            {
                // A device goes to the source list when no devices were passed or it is not among
                // them; the passed devices go to the destination list instead.
                if (devices == null || devices.Count <= 0 ||
                    devices.FirstOrDefault(x => x.DeviceID == device.DeviceID) == null)
                {
                    // Add to show list
                    if (!m_cannotApplyDeviceList.Contains(device.DeviceID))
                    {
                        var item = new SelectApplyDevice();
                        item.Mac = device.MACAddress;
                        item.Model = device.ModelName;
                        item.Ip = device.IPAddress;
                        item.DeviceID = device.DeviceID;
                        item.AddedInfo = device.AdditionalInformation;
                        item.belongGroups = GetGroupsInclueDevice(device.DeviceID);
                        item.Serial = device.SerialNumber;
                        m_srcApplyDeviceList.Add(item);
                   }
                }
            }

            // Add Apply Device Information
            if (devices != null && devices.Count > 0)
            {
                // Destination order follows the passed list, and passed devices are used as given,
                // not looked up in the shared list.
                foreach (DataGridDevice device in devices)
                {
                    if (!m_cannotApplyDeviceList.Contains(device.DeviceID))
                    {
                        var item = new SelectApplyDevice();
                        item.Mac = device.MACAddress;
                        item.Model = device.ModelName;
                        item.Ip = device.IPAddress;
                        item.DeviceID = device.DeviceID;
                        item.AddedInfo = device.AdditionalInformation;
                        item.belongGroups = GetGroupsInclueDevice(device.DeviceID);
                        item.Serial = device.SerialNumber;
                        m_dstApplyDeviceList.Add(item);
                    }
                }
            }

            // Add Template Information
            // Read again: the Configuration tab, which also reads it, may not have been shown.
            DataManager.LoadTemplateList();
            // Index 0 is the "(none)" placeholder with an empty TemplateId, ahead of the loaded
            // templates.
            m_templateList.Clear();
            m_templateList.Add(new SelectTemplateData { TemplateId = "", TemplateName = "(" + ElnoVan.Properties.Resources.Index103 + ")" });

            foreach (ConfigTemplateData data in DataManager.ConfigTemplateList)
            {
                SelectTemplateData designData = new SelectTemplateData();
                designData.TemplateId = data.TemplateId;
                designData.TemplateName = data.TemplateName;
                designData.Preset = data.Preset;

                m_templateList.Add(designData);
            }

            m_selectedTemplateItem = null;
            int i = 0;
            // "0" means no preselection. Otherwise the first entry with a matching TemplateId is
            // chosen, and no match leaves the selection null.
            if (templateId != "0")
            {
                for (; i < m_templateList.Count; i++)
                {
                    if (m_templateList[i].TemplateId == templateId)
                    {
                        m_selectedTemplateItem = m_templateList[i];
                        break;
                    }
                }
            }

            // Must come before ApplyGroupSelect is read below, because it creates the collection
            // that property returns; it also fills the source and destination group lists.
            InitializeApplicableConfigGroupList(groups);
            // A non-empty group list starts group mode; setting SelectMode also raises the
            // enable-flag notifications.
            if (groups != null && groups.Count != 0)
            {
                IsCheckedDevices = false;
                IsCheckedGroups = true;
                this.SelectMode = SelectUnit.Group;
            }
            else
            {
                IsCheckedDevices = true;
                IsCheckedGroups = false;
                this.SelectMode = SelectUnit.Device;
            }

            int j = 0;
            var groupList = this.ApplyGroupSelect.ToList<DeviceGroup>();
            // With a path that matches the third group, the index becomes 2. With no match, the
            // loop ends with j equal to the count, and the index stays 0, which is the copy of
            // BindDataManager.AllGroup.
            if (selectedPath != null && selectedPath != "")
            {
                for (; j < groupList.Count; ++j)
                {
                    if (groupList[j].Path == selectedPath)
                        break;
                }

                if (j < groupList.Count)
                {
                    this.SelectedApplyGroupIndex = j;
                }
                if (groupList.Count > 0)
                {
                    SelectedApplyGroup = groupList[this.SelectedApplyGroupIndex];
                }
            }
        }

        /// <summary>
        /// Optionally starts the list with the child of GroupTree[0] whose DefaultGroupID is the
        /// All Devices ID, then appends what SearchChildGroupList collects from GroupTree[1],
        /// passing null for both later arguments.
        /// </summary>
        ObservableCollection<DeviceGroup> GroupList(bool all)
        {
            var list = new ObservableCollection<DeviceGroup>();

            if (all)
            {
                foreach (var subGroup in m_BindDataManager.GroupTree[0].ChildGroups)
                {
                    if (subGroup.DefaultGroupID == StandardConfigurationGroup.AllDevicesGroupID)
                    {
                        list.Add(subGroup);
                        break;
                    }
                }
            }

            m_BindDataManager.GroupTree[1].SearchChildGroupList(list, null, null);

            return list;
        }

        /// <summary>
        /// Builds the configuration copies of the groups on the first call only; later calls do
        /// nothing. Every copy joins m_ApplicableConfigGroupList. Each copy other than the All
        /// Devices one also goes into the destination list when its GroupID is among the given
        /// groups, otherwise into the source list, and into the parent map.
        /// </summary>
        void InitializeApplicableConfigGroupList(List<DeviceGroup> groups)
        {
            if (m_ApplicableConfigGroupList == null)
            {
                m_ApplicableConfigGroupList = new ObservableCollection<DeviceGroup>();

                var grouplist = new ObservableCollection<DeviceGroup>();
                grouplist.Add(m_BindDataManager.AllGroup);
                m_BindDataManager.GroupTree[1].SearchChildGroupList(grouplist, null, null);
                var configGroupMap = new Dictionary<string, DeviceGroup>();
                foreach (var group in grouplist)
                {
                    // Create device group for config.
                    var configGroup = new DeviceGroup(group.Name, group.DefaultGroupID);
                    // The source groups stay unchanged; only the copies lose non-configurable
                    // members and get new child lists.
                    configGroup.GroupID = group.GroupID;
                    configGroup.Path = group.Path;
                    configGroup.ParentID = group.ParentID;
                    foreach (var deviceId in group.GroupMemberList)
                    {
                        // Exclude devices that cannot be configured.
                        if (!m_cannotApplyDeviceList.Contains(deviceId))
                        {
                            configGroup.GroupMemberList.Add(deviceId);
                        }
                    }

                    // Set assumed device count.
                    configGroup.DeviceCount = configGroup.GroupMemberList.Count;
                    // Add list
                    if (configGroup.DefaultGroupID != StandardConfigurationGroup.AllDevicesGroupID)
                    {
                        if (groups != null && groups.Count != 0)
                        {
                            // Matched by GroupID because the list holds copies, not the passed
                            // group objects.
                            if (groups.Select(x => x.GroupID).Contains(configGroup.GroupID))
                            {
                                m_dstGroupList.Add(configGroup);
                            }
                            else
                            {
                                m_srcGroupList.Add(configGroup);
                            }
                        }
                        else
                        {
                            m_srcGroupList.Add(configGroup);
                        }
                        // Dictionary.Add throws on a repeated key, so GroupIDs must be unique
                        // among the groups.
                        configGroupMap.Add(configGroup.GroupID, configGroup);
                    }
                    m_ApplicableConfigGroupList.Add(configGroup);
                }

                // Create Child groups.
                foreach (var configGroup in m_ApplicableConfigGroupList)
                {
                    // A copy is linked under its parent only when the parent is in the map. The
                    // All Devices copy is never a key, so its children stay unlinked here.
                    if (configGroup.DefaultGroupID != StandardConfigurationGroup.AllDevicesGroupID &&
                        configGroupMap.Keys.Contains(configGroup.ParentID))
                    {
                        configGroupMap[configGroup.ParentID].ChildGroups.Add(configGroup);
                    }
                }
                // Keeps list order, so IDs follow the order in which SearchChildGroupList produced
                // the groups.
                m_GroupIdOrder = m_ApplicableConfigGroupList.Where(x => x.DefaultGroupID != StandardConfigurationGroup.AllDevicesGroupID)
                    .Select(x => x.GroupID).ToArray();
            }
        }

        /// <summary>
        /// Joins the Paths of the groups under GroupTree[1] whose members include the ID, separated
        /// by ";". Two such groups with paths P1 and P2 give "P1;P2"; none gives an empty string.
        /// The groups come from BindDataManager.Instance, not from the filtered copies.
        /// </summary>
        private string GetGroupsInclueDevice(string deviceid)
        {
            string belongGroups = string.Empty;
            bool first = true;
            ObservableCollection<DeviceGroup> foundGroups = new ObservableCollection<DeviceGroup>();

            BindDataManager.Instance.GroupTree[1].SearchChildGroupList(
                foundGroups,
                null,
                (group) => { return group.GroupMemberList.Contains(deviceid); });

            foreach (var group in foundGroups)
            {
                // The flag puts a separator only between paths, never before the first one.
                if (!first) belongGroups += ";";

                belongGroups += group.Path;
                first = false;
            }

            return belongGroups;
        }
    }
}
