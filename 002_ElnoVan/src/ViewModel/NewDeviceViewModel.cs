/*
 * Deletes every registered device after confirmation checks, then clears the matching group
 * memberships, database rows and SNMP setting references held by the application. Execute first
 * shows the confirmation and busy checks, then pauses DeviceListPeriodicUpdater so it does not
 * refresh the list while it is being emptied. It asks EDAComClient to delete all devices and
 * changes local state only when that call reports a normal result. Afterwards it clears the
 * undo/redo stack and restarts the updater on every path that passed the early checks.
 */
using System;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.IO.Packaging;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;
using ElnoVan;
using ElnoVan.Common;
using ElnoVan.View;
using ElnoVan.Properties;
using Xceed.Wpf.DataGrid;
using Xceed.Wpf.DataGrid.Views;
using TreeListView = Xceed.Wpf.DataGrid.Views.TreeListView;
using TableView = Xceed.Wpf.DataGrid.Views.TableView;
using System.Data.SqlClient;
using System.Web.UI.WebControls.WebParts;
using System.Linq.Expressions;
using System.ServiceProcess;
using System.Collections.Concurrent;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// New registration of all equipment information button view model
    /// </summary>
    /// <remarks>
    /// All device information New Registration Button View Model.
    /// </remarks>
    public class NewDeviceViewModel : ViewModelBase
    {
        /// <summary>
        /// Data Management Instance
        /// </summary>
        private BindDataManager m_BindDataManager;

        /// <summary>
        /// MainWindow
        /// </summary>
        private MainWindow m_View;

        /// <summary>
        /// Constructor
        /// </summary>
        public NewDeviceViewModel(MainWindow view)
        {
            // The view is the owner for every message box this view model shows, and its
            // DataContext is read later to refresh the status summary.
            m_View = view;
            m_BindDataManager = BindDataManager.Instance;
        }

        /// <summary>
        /// Deletion of all equipment information register new button execution
        /// </summary>
        /// <returns>Execution Success/Failure</returns>
        public bool Execute(bool isConfirm)
        {
            // With confirmation, the user must accept two OK/Cancel dialogs that default to
            // Cancel, and the busy checks follow. Without it, only the firmware update schedule
            // check runs, with a different message.
            if (isConfirm)
            {
                if (MessageBox.Show(m_View, string.Format(Resources.Index2234, Resources.Index2131), BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.Cancel) == MessageBoxResult.Cancel)
                {
                    return false;
                }
                // メッセージログ件数分のデータが全部削除されるのでメッセージ出力
                if (MessageBox.Show(m_View, Resources.Index581, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OKCancel, MessageBoxImage.Exclamation, MessageBoxResult.Cancel) == MessageBoxResult.Cancel)
                {
                    return false;
                }
                // Deleting is refused while a Discover or AcquireData command is running.
                if (m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.Discover
                    || m_BindDataManager.ExecutingCommand == BindDataManager.ExcutingCommandType.AcquireData
                    )
                {
                    MessageBox.Show(m_View, string.Format(Resources.Index2814, Resources.Index2805) + "\n" + Resources.Index2815, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return false;
                }
                if (CreateFWUpScheduleViewModel.IsExistRunningFWUpdateSchedule())
                {
                    MessageBox.Show(m_View, Resources.Index2132, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return false;
                }
            }
            else
            {
                if (CreateFWUpScheduleViewModel.IsExistRunningFWUpdateSchedule())
                {
                    MessageBox.Show(m_View, Resources.Index2133, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return false;
                }
            }

            // 定期的なデバイスリストの更新を停止する。
            DeviceListPeriodicUpdater.Instance.StopUpdateProcess();

            // This stays null when no EDAComClient instance exists. That path skips all deletion
            // work.
            int? connectionResult = null;

            // This flag is inverted: true means failure. It starts true so that a missing client
            // ends with Execute returning false.
            bool retResult = true;
            EDAComClient edaComClient = EDAComClient.GetInstance();

            if (edaComClient != null)
            {
                // From here, only a result other than NORMAL or NO_TARGET_ID sets the flag back to
                // failure.
                retResult = false;
                // EDAcom機器情報登録解除機能
                connectionResult = edaComClient.DeleteAllDevices();
                if (connectionResult == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                {
                    // Static groups under GroupTree[0] are only emptied locally. Their membership
                    // is not sent to EDAComClient group by group.
                    foreach (DeviceGroup staticGroup in m_BindDataManager.GroupTree[0].ChildGroups)
                    {
                        if (staticGroup.GroupMemberList.Count > 0)
                        {
                            staticGroup.GroupMemberList.Clear();
                            staticGroup.DeviceCount = 0;
                        }
                    }
                    ObservableCollection<DeviceGroup> dynamicGroupList = new ObservableCollection<DeviceGroup>();
                    // SearchChildGroupList collects the dynamic groups found under GroupTree[1]
                    // into a flat list so they can be walked in one loop.
                    m_BindDataManager.GroupTree[1].SearchChildGroupList(dynamicGroupList, null, null);
                    foreach (DeviceGroup dynamicGroup in dynamicGroupList)
                    {
                        if (dynamicGroup.GroupMemberList.Count > 0)
                        {
                            // Each dynamic group's members are removed on the EDAComClient side
                            // before the local list is cleared. ToList passes a separate list, so
                            // the Clear below does not change what was sent.
                            edaComClient.DeleteGroupDeviceList(dynamicGroup.GroupID, dynamicGroup.GroupMemberList.ToList());
                            if (connectionResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                            {
                                break;
                            }
                            dynamicGroup.GroupMemberList.Clear();
                            dynamicGroup.DeviceCount = 0;
                        }
                    }
                    DeviceListPeriodicUpdater.Instance.ClearDeviceIdList();
                    if (connectionResult == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                    {
                        m_BindDataManager.AllGroupMemberList.Clear();
                        // 削除開始
                        foreach (DataGridDevice device in new ObservableCollection<DataGridDevice>(this.m_BindDataManager.DeviceListRefererDate))
                        {
                            m_BindDataManager.DeleteDBDevice(device.DeviceID);
                        }

                        OptionSettings optionSettings = OptionSettings.GetInstance();
                        // Device IDs are removed from every SNMPv3 common setting and from the
                        // SNMPv1 settings. After that, SetOptionSettings sends the updated options
                        // through EDAComClient.
                        foreach (CommonSettingsGroup commonSetting in optionSettings.SNMPv3Settings.SNMPv3CommonSettings)
                        {
                            commonSetting.AllDeleteUsingDeviceId();
                        }
                        optionSettings.SNMPv1Settings.AllDeleteUsingDeviceId();

                        edaComClient.SetOptionSettings(out int eResultCode);
                    }
                }
                else if (connectionResult == EDAComClient.IFProcessingResultCode.RESULT_CODE_NO_TARGET_ID)
                {
                    // 機器情報未登録はメッセージをださない。
                }
                // NO_TARGET_ID means nothing was registered, so it counts as success. Execute
                // returns true and refreshes the summary without showing an error.
                if (connectionResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL &&
                    connectionResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_NO_TARGET_ID)
                {
                    MessageBox.Show(m_View, Resources.Index542, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Hand);
                    retResult = true;
                }
            }

            // The undo history is dropped even when deletion failed, because the stack may refer
            // to devices that no longer exist.
            UndoRedoViewModel.GetInstance(m_View).ClearStack();

            // デバイスリストの定期更新を再開する。
            DeviceListPeriodicUpdater.Instance.StartUpdateProcess();

            // Failure returns false here. By this point the updater has already been restarted.
            if (retResult)
            {
                return false;
            }

            // The status summary refresh is handed to BackgroundBeginInvoke rather than run
            // inline, and only after a successful or no-target deletion.
            Action action = new Action(delegate () { (m_View.DataContext as MainViewModel).DeviceMainViewModel.DeviceView.UpdateStatusSummary(); });
            BackgroundBeginInvoke(action);

            return true;
        }
    }
}
