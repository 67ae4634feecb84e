/*
 * Removes the devices selected in the main device grid. If DeviceGroup.IsStandardGroup is set they
 * are deleted outright; otherwise they are only taken out of the currently selected group. Execute
 * drives everything: it reads the grid selection, asks for confirmation, calls EDAComClient, and
 * then updates local group member lists, option settings, the undo stack and the log.
 * GetUpperSideDeviceIdWithoutFocusAndSelected picks the row to focus afterwards and runs while the
 * deleted rows are still in the grid. SetWaitWindow and SetDefaultWindow turn a busy state on the
 * main window on and off. Execute ends with SetDefaultWindow on every path except the early return
 * when a discover or acquire command is running, which comes before the busy state is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using ElnoVan.Common;
using ElnoVan.View;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using log4net;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// Response to device delete.
    /// </summary>
    public class DeleteDeviceViewModel : ViewModelBase
    {
        /// <summary>
        /// Logger named after the declaring type; it receives one success or failure entry per
        /// deleted device.
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Shared singleton holding the group tree, the DB device dictionary, the running command
        /// and the status text; Execute both reads and changes it.
        /// </summary>
        private BindDataManager m_BindDataManager;

        /// <summary>
        /// Owner of every message box; it is also the window disabled while the wait state is on.
        /// </summary>
        private MainWindow m_View;

        /// <summary>
        /// Device grid whose selection and current item decide what is deleted and where focus
        /// moves afterwards.
        /// </summary>
        private DeviceMainView m_DeviceView;

        /// <summary>
        /// Device ID to focus after a successful delete; it stays empty when no suitable row is
        /// found, and focus is then left alone.
        /// </summary>
        private string m_FocusDeviceId = string.Empty;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view"></param>
        public DeleteDeviceViewModel(MainWindow view)
        {
            this.m_View = view;
            // The view's DataContext must be a MainViewModel; otherwise the as cast yields null
            // and the member access throws NullReferenceException.
            this.m_DeviceView = (view.DataContext as MainViewModel).DeviceMainViewModel.DeviceView;
            this.m_BindDataManager = BindDataManager.Instance;
        }

        /// <summary>
        /// Executes a delete process.
        /// </summary>
        public void Execute()
        {
            // The selection is copied into an ArrayList, giving a snapshot that does not follow
            // later changes to the grid's selection.
            ArrayList selectedItemList = new ArrayList(this.m_DeviceView.MainDataGrid_Extend.SelectedItems);
            // The current row is the one holding keyboard focus; its ID drives the focus
            // calculation and stays empty when there is no current DataGridDevice.
            DataGridDevice currnetItemdevice = this.m_DeviceView.MainDataGrid_Extend.Items.CurrentItem as DataGridDevice;

            string currnetDeviceID = string.Empty;
            if (currnetItemdevice != null)
            {
                currnetDeviceID = currnetItemdevice.DeviceID;
            }

            // Rows with a null or empty DeviceID are dropped, so deviceIdList holds only IDs that
            // can be sent to the server.
            List<string> deviceIdList = selectedItemList.Cast<DataGridDevice>()
                .Where(device => device != null && !string.IsNullOrEmpty(device.DeviceID))
                .Select(device => device.DeviceID)
                .ToList();

            // none standard
            ObservableCollection<DeviceGroup> allChildGroup = new ObservableCollection<DeviceGroup>();
            // Filled up front so the standard path can strip the deleted IDs from every group in
            // this list.
            this.m_BindDataManager.GroupTree[1].SearchChildGroupList(allChildGroup, null, null);

            // When GetInstance returns null nothing is deleted; only the status summary is
            // refreshed and the window reset.
            EDAComClient client = EDAComClient.GetInstance();

            if (client != null)
            {
                // A null result compares unequal to RESULT_CODE_NORMAL, so a branch where no
                // server call ran is treated as a failure at the final check.
                int? result = null;
                List<Mivolix.EDAdmin.ComLib.Dto.Device.Device> deviceLst;
                // Delete device

                if (DeviceGroup.IsStandardGroup)
                {
                    // Standard group: the devices are removed entirely, so the question defaults
                    // to No.
                    if (MessageBox.Show(
                        this.m_View,
                        Properties.Resources.Index2203 + Properties.Resources.Index1634,
                        Properties.Resources.Index1631,
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Exclamation,
                        MessageBoxResult.No) == MessageBoxResult.Yes)
                    {
                        // Deletion is refused while Discover or AcquireData is running; the return
                        // comes before SetWaitWindow, so the window needs no reset.
                        if (m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Discover ||
                            m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.AcquireData)
                        {
                            string message = string.Format(Properties.Resources.Index2814, Properties.Resources.Index2805);
                            string messageBoxMessage = message + "\n" + Properties.Resources.Index2815;
                            MessageBox.Show(this.m_View, messageBoxMessage, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK,
                                MessageBoxImage.Exclamation);
                            return;
                        }

                        SetWaitWindow();
                        logger.Info("[Device] Delete device");

                        // Device records are looked up before DeleteDBDevice runs, so MAC and IP
                        // remain available for the log and the undo entry.
                        deviceLst = GetDeleteDeviceList(deviceIdList);

                        // The flag call runs on a worker task and WaitWithPumping waits for it;
                        // result is written inside the lambda and only read after the wait.
                        WaitWithPumping(Task.Factory.StartNew(() =>
                        {
                            result = client.SetDeviceDeletedFlag(true, deviceIdList);
                        }));

                        if (result == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                        {
                            int setOptionSettingsResult;
                            // Computed before any local removal, because the search needs the grid
                            // indices of the rows being deleted.
                            this.m_FocusDeviceId = GetUpperSideDeviceIdWithoutFocusAndSelected(currnetDeviceID, deviceIdList);

                            foreach (var deviceItem in deviceIdList)
                            {
                                this.m_BindDataManager.DeleteDBDevice(deviceItem);
                            }

                            // delete setting information.
                            OptionSettings optionSetting = OptionSettings.GetInstance();
                            // For every deleted ID, the SNMPv3 common settings and SNMPv1 settings
                            // referring to it are removed; SetOptionSettings then sends them, and
                            // its result code is not checked.
                            foreach (var deviceItem in deviceIdList)
                            {
                                foreach (var settingInfo in optionSetting.SNMPv3Settings.SNMPv3CommonSettings)
                                {
                                    settingInfo.DeleteUsingDeviceId(deviceItem);
                                }
                                optionSetting.SNMPv1Settings.DeleteUsingDeviceId(deviceItem);
                            }

                            client.SetOptionSettings(out setOptionSettingsResult);

                            // Each group in this list that has members gets one
                            // DeleteGroupDeviceList call for the whole ID list. The first failure
                            // ends the loop and leaves result not normal, which triggers the error
                            // box further down.
                            foreach (DeviceGroup group in allChildGroup)
                            {
                                if (group.GroupMemberList.Count > 0)
                                {
                                    result = client.DeleteGroupDeviceList(group.GroupID, deviceIdList);

                                    if (result != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                                    {
                                        break;
                                    }

                                    foreach (string checkId in deviceIdList)
                                    {
                                        if (group.GroupMemberList.Contains(checkId))
                                        {
                                            group.GroupMemberList.Remove(checkId);
                                        }
                                    }
                                    // DeviceCount is kept equal to the member list size after the
                                    // removals.
                                    group.DeviceCount = group.GroupMemberList.Count;
                                    m_BindDataManager.UpdateUngroupDeviceMemberList(group);
                                }
                            }

                            // Standard child groups are only updated locally, with no server call,
                            // and only when every group call above returned the normal code.
                            if (result == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                            {
                                // delete from groupMemberList in StandardGroup
                                foreach (DeviceGroup group in m_BindDataManager.GroupTree[0].ChildGroups)
                                {
                                    if (group.GroupMemberList.Count > 0)
                                    {
                                        foreach (string checkId in deviceIdList)
                                        {
                                            if (group.GroupMemberList.Contains(checkId))
                                            {
                                                group.GroupMemberList.Remove(checkId);
                                            }
                                        }
                                        group.DeviceCount = group.GroupMemberList.Count;
                                    }
                                }
                            }

                            // The whole batch becomes a single undo entry.
                            PushStackDeleteDevice(deviceLst);

                            foreach (Mivolix.EDAdmin.ComLib.Dto.Device.Device deviceItem in deviceLst)
                            {
                                logger.InfoFormat("[Device] Delete [MAC:{0}, IP:{1}] Succeeded", deviceItem.Mac, deviceItem.Ip);
                            }
                        }
                        else 
                        {
                            // When the flag call fails, no local data has been changed; each
                            // device is logged as failed and the error box below follows.
                            foreach (var deviceItem in deviceLst)
                            {
                                logger.InfoFormat("[Device] Delete [MAC:{0}, IP:{1}] Failed", deviceItem.Mac, deviceItem.Ip);
                            }
                        }
                    }
                    else
                    {
                        // Declining resets the status text and cursor; the wait state was never
                        // set on this path.
                        SetDefaultWindow();
                        return;
                    }
                }
                else
                {
                    // Non-standard group: only membership in the selected group is removed and the
                    // devices themselves remain, so Cancel is the default.
                    if (MessageBox.Show(
                        this.m_View,
                        String.Format(Properties.Resources.Index235, DeviceGroup.SelectedItem.Name),
                        BindDataManager.Instance.ApplicationTitle,
                        MessageBoxButton.OKCancel,
                        MessageBoxImage.Question,
                        MessageBoxResult.Cancel) == MessageBoxResult.OK)
                    {
                        // Unlike the standard path, this call runs on the UI thread without the
                        // wait window.
                        result = client.DeleteGroupDeviceList(DeviceGroup.SelectedItem.GroupID, deviceIdList);
                        if (result == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                        {
                            this.m_FocusDeviceId = GetUpperSideDeviceIdWithoutFocusAndSelected(currnetDeviceID, deviceIdList);
                            foreach (string deviceItem in deviceIdList)
                            {
                                DeviceGroup.SelectedItem.GroupMemberList.Remove(deviceItem);
                            }
                            {
                                // After the members are removed, the count, the member view, the
                                // ungrouped list and related auto-filter groups are refreshed in
                                // that order.
                                DeviceGroup.SelectedItem.DeviceCount = DeviceGroup.SelectedItem.GroupMemberList.Count;

                                m_View.ChangeSelectedGroupMemberView();

                                m_BindDataManager.UpdateUngroupDeviceMemberList(DeviceGroup.SelectedItem);

                                m_BindDataManager.UpdateRelativeAutoFilterGroupMember(DeviceGroup.SelectedItem);

                                // If any removed device now appears in the UnGrouped members, one
                                // notice is shown; the break keeps it to a single message.
                                foreach(string deviceId in deviceIdList)
                                {
                                    if (m_BindDataManager.UnGrouped.GroupMemberList.Contains(deviceId))
                                    {
                                        MessageBox.Show(
                                            this.m_View,
                                            string.Format(Properties.Resources.Index1013, Properties.Resources.Index87),
                                            BindDataManager.Instance.ApplicationTitle,
                                            MessageBoxButton.OK,
                                            MessageBoxImage.Asterisk);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        SetDefaultWindow();
                        return;
                    }
                }
                // Reached from both branches; any non-normal result, including a group call
                // failure in the standard path, shows the error and stops before the focus change.
                if (result != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                {
                    MessageBox.Show(
                        this.m_View,
                        Properties.Resources.Index547,
                        BindDataManager.Instance.ApplicationTitle,
                        MessageBoxButton.OK,
                        MessageBoxImage.Hand);
                    SetDefaultWindow();
                    return;
                }

                // Focus moves only when a row above the deleted selection was found.
                if (!string.IsNullOrEmpty(this.m_FocusDeviceId))
                {
                    this.m_DeviceView.SelectAndFocusDeviceList(this.m_FocusDeviceId);
                }
            }

            // Runs after a successful delete and also when no client instance was available.
            this.m_DeviceView.UpdateStatusSummary();
            SetDefaultWindow();
        }

        /// <summary>
        /// Sets default window
        /// </summary>
        private void SetDefaultWindow()
        {
            // Clears the delete status text, re-enables the window, restores the cursor, then
            // calls DoEvents.
            this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceDelete, String.Empty);
            this.m_View.IsEnabled = true;
            Mouse.OverrideCursor = null;
            DoEvents();
        }

        /// <summary>
        /// Sets wait window
        /// </summary>
        private void SetWaitWindow()
        {
            // Mirror of SetDefaultWindow: sets the in-progress status text, shows the wait cursor
            // and disables the window.
            this.m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceDelete, Properties.Resources.Index1205);
            Mouse.OverrideCursor = Cursors.Wait;
            this.m_View.IsEnabled = false;
            DoEvents();
        }

        /// <summary>
        /// Gets the list of devices to delete.
        /// </summary>
        /// <param name="deviceIdList">List of device IDs to delete.</param>
        /// <returns>List of devices</returns>
        private List<Mivolix.EDAdmin.ComLib.Dto.Device.Device> GetDeleteDeviceList(List<string> deviceIdList)
        {
            // IDs missing from DBDeviceDict are skipped, so the result can be shorter than the
            // input; order follows deviceIdList.
            List<Mivolix.EDAdmin.ComLib.Dto.Device.Device> deviceList = new List<Mivolix.EDAdmin.ComLib.Dto.Device.Device>();

            Dictionary<string, Mivolix.EDAdmin.ComLib.Dto.Device.Device> devicDictionary = this.m_BindDataManager.DBDeviceDict;
            foreach (string targetDeviceId in deviceIdList)
            {
                if (devicDictionary.ContainsKey(targetDeviceId))
                {
                    deviceList.Add(devicDictionary[targetDeviceId]);
                }
            }

            return deviceList;
        }

        /// <summary>
        /// Push the device to be deleted onto the stack.
        /// </summary>
        /// <param name="deviceList">List of devices to delete</param>
        private void PushStackDeleteDevice(List<Mivolix.EDAdmin.ComLib.Dto.Device.Device> deviceList)
        {
            List<UndoRedoViewModel.DifferentialDevice> differentialDeviceList = new List<UndoRedoViewModel.DifferentialDevice>();

            foreach (Mivolix.EDAdmin.ComLib.Dto.Device.Device deleteDevice in deviceList)
            {
                // Previous holds the device as it was and Following is null, recording that the
                // device no longer exists after the change.
                UndoRedoViewModel.DifferentialDevice differentialDevice = new UndoRedoViewModel.DifferentialDevice()
                {
                    Previous = deleteDevice,
                    Following = null,
                };

                differentialDeviceList.Add(differentialDevice);
            }

            // A single PushUndo call, so one undo step covers the whole batch.
            UndoRedoViewModel.GetInstance(this.m_View).PushUndo(differentialDeviceList);
        }

        /// <summary>
        /// Get the device ID for the focus destination device.
        /// </summary>
        /// <param name="currentDeviceID">Device ID on which the focus is set after deleting a device</param>
        /// <param name="selectedDeviceIdList">Selected device ID list</param>
        private string GetUpperSideDeviceIdWithoutFocusAndSelected(string currentDeviceID, List<string> selectedDeviceIdList)
        {
            // -1 means the current row was not found in the grid.
            int foundCurrentIndex = -1;
            List<int> foundSelectedIndexList = new List<int>();
            for (int index = 0; index < m_DeviceView.MainDataGrid_Extend.Items.Count; index++)
            {
                // Any row that is not a DataGridDevice ends the search with an empty ID, which
                // leaves focus unchanged.
                if ((m_DeviceView.MainDataGrid_Extend.Items[index] as DataGridDevice) == null)
                {
                    return string.Empty;
                }
                
                // If several rows share the ID, the last one wins.
                if ((m_DeviceView.MainDataGrid_Extend.Items[index] as DataGridDevice).DeviceID == currentDeviceID)
                {
                    foundCurrentIndex = index;
                }

                // foundSelectedIndexList ends up in ascending row order; the break keeps a row
                // from being added twice.
                for (int selectedIndex = 0; selectedIndex < selectedDeviceIdList.Count; selectedIndex++)
                {
                    if ((m_DeviceView.MainDataGrid_Extend.Items[index] as DataGridDevice).DeviceID == selectedDeviceIdList[selectedIndex])
                    {
                        foundSelectedIndexList.Add(index);
                        break;
                    }
                }
            }

            DataGridDevice focusDevice = null;
            // Example: current row 4, selected rows {3,4}; focusIndex starts at 3, matches 3 and
            // becomes 2, then matches neither 3 nor 4, so isSkip ends the loop and row 2's ID is
            // returned.
            int focusIndex = foundCurrentIndex - 1;
            bool isSkip = false;
            do
            {
                // Each pass compares focusIndex with every selected row. On a match it moves one
                // row up and the pass restarts; when the last entry is checked without a match,
                // isSkip ends the loop.
                for (int indexFoundSelectedIndex = 0; indexFoundSelectedIndex < foundSelectedIndexList.Count; indexFoundSelectedIndex++)
                {
                    if (foundSelectedIndexList[indexFoundSelectedIndex] == focusIndex)
                    {
                        focusIndex--;
                        break;
                    }

                    if (indexFoundSelectedIndex == foundSelectedIndexList.Count - 1)
                    {
                        isSkip = true;
                    }
                }

                // Site of focus index and selected index matched.
                //　→　Skip
            } while (focusIndex !=  0 && !isSkip);

            // After selecting the first row, select the row above the selected range,
            // if there are no non-selected rows, node.
            if (focusIndex < 0)
            {
                // focusIndex is negative when the current row was the first row (-1) or was not
                // found (-2); no row is focused then.
                focusDevice = null;
            }
            else
            {
                // The row at focusIndex may be a DataGridDevice or not; the as cast gives null for
                // anything else.
                focusDevice = m_DeviceView.MainDataGrid_Extend.Items[focusIndex] as DataGridDevice;
            }

            if (focusDevice == null)
            {
                // An empty ID tells Execute not to change focus.
                return string.Empty;
            }

            return focusDevice.DeviceID;
        }
    }
}
