/*
 * Drives the alert main screen. It exposes AlertDataManager's alert, group and log collections for
 * binding, reads and sets selection on the view's two data grids, and runs create, edit, copy,
 * delete and group-edit actions through modal windows. ViewMode decides which grid is in use;
 * within the class only the constructor and SetViewMode change it, and switching to Logs reloads
 * the log list. After each action that changes data, the counts on
 * MainViewModel.AlertTreeViewModel and this model's bound properties are refreshed. MainViewModel
 * and View must be set before most members are used, since they dereference both. Commands gate
 * their actions through IsCanExecuteCommand, using the current mode and selection count.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;

using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.View;
using System.Reflection;

namespace ElnoVan.ViewModel
{
    // アラート メイン画面のデータモデル
    //-----------------------------------------------------------------
    public class AlertMainViewModel : ViewModelBase
    {
        // アラート メイン画面へのポインタ
        //-------------------------------------------------------------
        public MainViewModel MainViewModel { get; set; }

        // アラート メイン画面
        //-------------------------------------------------------------
        public View.AlertMainView View { get; set; }

        // アラート リストビュー（true/false）
        //-------------------------------------------------------------
        public bool IsAlertListView
        {
            get
            {
                // The three alert-list modes share one grid; Logs is checked separately by
                // IsAlertLogsView.
                return ( (ViewMode == AlertViewMode.AllAlerts) ||
                         (ViewMode == AlertViewMode.SubscribedAlerts) ||
                         (ViewMode == AlertViewMode.UnsubscribedAlerts) );
            }
        }

        // アラートログ リストビュー（true/false）
        //-------------------------------------------------------------
        public bool IsAlertLogsView
        {
            get
            {
                return (ViewMode == AlertViewMode.Logs);
            }
        }

        // リストビュー モード
        //-------------------------------------------------------------
        public AlertViewMode ViewMode { get; private set; }

        // ロールプレビューの件名とメール本文
        //-------------------------------------------------------------
        public string TextAlertTitle { get; set; }
        /// <summary>
        /// Plain auto-properties, so setting the title or body raises no change notification.
        /// </summary>
        public string TextAlertMailBody { get; set; }

        // ロールログ詳細情報
        //-------------------------------------------------------------
        public ObservableCollection<LogDetail> LogDetailList { get; set; }

        // アラートデータ管理者
        //-------------------------------------------------------------
        public AlertDataManager DataManager
        {
            // Every access returns the shared singleton, so this model and AlertTreeViewModel read
            // the same lists and counts.
            get { return AlertDataManager.Instance; }
        }

        // アラート一覧
        //-------------------------------------------------------------
        public ObservableCollection<AlertData> AlertList
        {
            get { return DataManager.AlertList; }
        }

        // アラートグループ一覧
        //-------------------------------------------------------------
        public AlertGroupList GroupList
        {
            get { return DataManager.AlertGroupList; }
        }
        /// <summary>
        /// Holds the groups of a single alert and is rebuilt by UpdateAlertGroup; unlike GroupList,
        /// it belongs to this model rather than to the data manager.
        /// </summary>
        public AlertGroupList GroupListTemp { get; set; }

        // アラートログ一覧
        //-------------------------------------------------------------
        public ObservableCollection<AlertLogData> AlertLogList
        {
            get { return DataManager.AlertLogList; }
        }

        // メール送信履歴
        //-------------------------------------------------------------
        public MailHistoryData MailList
        {
            // Comes from BindDataManager rather than from AlertDataManager.
            get { return BindDataManager.Instance.MailHistory;  }
        }

        // 選択中のアラートタイトル
        //-------------------------------------------------------------
        public string SelectedAlertName
        {
            get 
            {
                // A label is returned only when exactly one row is selected; zero or several
                // selections give an empty string.
                if (View.dataGridControl_AlertList.SelectedItems.Count == 1)
                {
                    AlertData alertData = View.dataGridControl_AlertList.SelectedItem as AlertData;

                    if (alertData != null)
                    {
                        return string.Format("{0}: {1}", Properties.Resources.Index275, alertData.Name);
                    }
                }

                return string.Empty;
            }
        }

        // 選択中のアラートログタイトル
        //-------------------------------------------------------------
        public string SelectedLogName
        {
            get 
            {
                // Same rule as SelectedAlertName, applied to the log grid and the log's Subject.
                if (View.dataGridControl_AlertLogList.SelectedItems.Count == 1)
                {
                    AlertLogData alertLogData = View.dataGridControl_AlertLogList.SelectedItem as AlertLogData;

                    if (alertLogData != null)
                    {
                        return string.Format("{0}: {1}", Properties.Resources.Index285, alertLogData.Subject);
                    }
                }

                return string.Empty;
            }
        }

        //Commanding
        //-------------------------------------------------------------        
        private ICommand onAlertCreate = null;
        /// <summary>
        /// Like onAlertCreate, these stay null until the matching On... property is first read,
        /// which then creates and caches the command.
        /// </summary>
        private ICommand onAlertEdit = null;
        private ICommand onAlertCopy = null;
        private ICommand onAlertDelete = null;
        private ICommand onAlertGroupEdit = null;
        private ICommand onAlertLogDelete = null;

        // ログ出力用
        //-------------------------------------------------------------
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType); // ロギング

        // コンストラクタ
        //-------------------------------------------------------------
        public AlertMainViewModel()
        {
            // Starts in AllAlerts. GroupListTemp and LogDetailList are created here, so later
            // Clear and Add calls never meet null.
            ViewMode      = AlertViewMode.AllAlerts;
            GroupListTemp = new AlertGroupList();
            LogDetailList = new ObservableCollection<LogDetail>();
        }

        // リストビューのモードを変更
        //-------------------------------------------------------------
        public void SetViewMode(AlertViewMode mode)
        {
            ViewMode = mode;

            // Only a switch to Logs triggers a reload; the alert modes reuse what is already
            // loaded.
            if (mode == AlertViewMode.Logs)
            {
                UpdateAlertLogList();
            }
        }

        // アラートリスト（アラートログリスト）を読み込む
        //-------------------------------------------------------------
        public bool LoadAlertAndLogList()
        {
            bool ret = DataManager.DBLoadAlertList();
            // The non-short-circuit & makes the log list load even when the alert list fails. ret
            // stays true only if both loads return true; for example, true & false gives false.
            ret = ret & DataManager.DBLoadAlertLogList();

            // The view is refreshed whatever the load results are.
            UpdateAlertView();

            return ret;
        }

        // アラートリスト（アラートログリスト）のビュー更新
        //-------------------------------------------------------------
        private void UpdateAlertView()
        {
            UpdateAlertListFilter();
            MainViewModel.AlertTreeViewModel.UpdateAlertTreeView();

            UpdateMainView();
        }

        // アラートログリストのアップデート
        //-------------------------------------------------------------
        public void UpdateAlertLogList()
        {
            DataManager.DBLoadAlertLogList();

            // After reloading, the first log row becomes both current and selected when the grid
            // has any rows; with no rows the selection is left as it is.
            if (View.dataGridControl_AlertLogList.Items.Count > 0)
            {
                View.dataGridControl_AlertLogList.CurrentItem = View.dataGridControl_AlertLogList.Items[0];
                View.dataGridControl_AlertLogList.SelectedItem = View.dataGridControl_AlertLogList.CurrentItem;
            }

            // Refreshes only the log count text in the tree, not the alert counts.
            MainViewModel.AlertTreeViewModel.UpdateLogTreeText();
        }

        // ビュー更新
        //-------------------------------------------------------------
        public void UpdateMainView()
        {
            // Notifies the mode flags and both lists so that bindings re-read them after a mode
            // change or a reload.
            RaisePropertyChanged("IsAlertListView");
            RaisePropertyChanged("IsAlertLogsView");

            RaisePropertyChanged("AlertList");
            RaisePropertyChanged("AlertLogList");

            // Falls back to the first row only when nothing is selected and the grid has rows, so
            // an existing selection survives the refresh.
            if ((View.dataGridControl_AlertList.SelectedItems.Count == 0) &&
                (View.dataGridControl_AlertList.Items.Count > 0))
            {
                View.dataGridControl_AlertList.SelectedIndex = 0;
            }

            RaisePropertyChanged("SelectedAlertName");
        }

        #region Alert / Group

        // アラートグループを全て取得
        //-------------------------------------------------------------
        public void UpdateAlertGroup(string alertName)
        {
            // Rebuilds GroupListTemp from scratch for the first alert whose Name equals alertName.
            // For each ID in that alert's TargetGroup, in order, every group in GroupList with
            // that GroupID is added. An ID repeated in TargetGroup adds its group twice, an ID
            // with no matching group adds nothing, and an unknown name leaves the list empty.
            GroupListTemp.Clear();

            foreach (AlertData data in AlertList)
            {
                if (data.Name.Equals(alertName))
                {
                    foreach(string str in data.TargetGroup)
                    {
                        foreach (DeviceGroup group in GroupList)
                        {
                            if (str == group.GroupID)
                            {
                                GroupListTemp.Add(group);
                            }
                        }                      
                    }
                    // Stops after the first alert with this name, so later alerts sharing the name
                    // are ignored.
                    break;
                }
            }

            RaisePropertyChanged("SelectedAlertName");
        }

        // アラートリストのフィルタを更新
        //-------------------------------------------------------------
        public void UpdateAlertListFilter()
        {
            View.UpdateAlertListFilter();
        }

        // アラートリストビュー更新
        //-------------------------------------------------------------
        public void UpdateAlertListView()
        {
            // Unlike UpdateAlertView, this refreshes only the alert count texts, not the log
            // count.
            UpdateAlertListFilter();
            MainViewModel.AlertTreeViewModel.UpdateAlertTreeText();
            UpdateMainView();
        }

        // アラートの生成
        //-------------------------------------------------------------
        public void AlertCreate()
        {
            // Opens in New mode with no source alert. Nothing is refreshed when the dialog returns
            // false or null.
            AlertEditWindow window = new AlertEditWindow(AlertEditMode.New, null);
            window.Owner = MainViewModel.View;
            if (window.ShowDialog().GetValueOrDefault())
            {
                // Both values are read after the window closes; alertId lets the new alert be
                // found again without relying on the grid's selection.
                bool nextEditGroup = window.AlertNextEditGroup;
                ulong alertId      = window.AlertEditingId;

                MainViewModel.AlertTreeViewModel.UpdateAlertTreeText();
                if (nextEditGroup)
                {
                    // The group step does its own refresh; if its window is cancelled or the alert
                    // is not found in AlertList, UpdateMainView is not called on this path.
                    AlertGroupEditFromCreate(alertId);
                }
                else
                {
                    UpdateMainView();
                }
            }
        }

        // 操作対象としてアラートを選択する。
        //-------------------------------------------------------------
        private bool SetSelectItem(ulong alertId)
        {
            // Matches by Id over the grid's Items rather than AlertList. It returns false when no
            // row has that Id, and in that case the selection is unchanged.
            foreach (AlertData alertData in View.dataGridControl_AlertList.Items as ICollection)
            {
                if (alertData.Id == alertId)
                {
                    View.dataGridControl_AlertList.SelectedItem = alertData;
                    return true;
                }
            }

            return false;
        }

        // アラートの編集
        //-------------------------------------------------------------
        public void AlertEdit()
        {
            // With several rows selected, SelectedItem supplies the row that is edited;
            // OnAlertEdit enables this only when exactly one row is selected.
            if (View.dataGridControl_AlertList.SelectedItems.Count > 0)
            {
                AlertData alertData = View.dataGridControl_AlertList.SelectedItem as AlertData;

                AlertEditWindow window = new AlertEditWindow(AlertEditMode.Edit, alertData);
                window.Owner = MainViewModel.View;
                window.ShowDialog();
                // The dialog result is ignored: the list is always refreshed, and the group step
                // follows whenever AlertNextEditGroup is true, whatever ShowDialog returned.
                bool nextEditGroup = window.AlertNextEditGroup;

                UpdateAlertListView();
                if (nextEditGroup)
                {
                    AlertGroupEdit();
                }
            }
        }

        // アラートの複写
        //-------------------------------------------------------------
        public void AlertCopy()
        {
            if (View.dataGridControl_AlertList.SelectedItems.Count == 1)
            {
                // Works on a new AlertData built from the selection, so renaming it and clearing
                // its Id below do not alter the selected row's object.
                AlertData alertData = new AlertData(View.dataGridControl_AlertList.SelectedItem as AlertData);

                AlertCopyWindow window = new AlertCopyWindow();
                // The suggested name is cut to its first 1024 characters; for example, a
                // 1030-character suggestion keeps characters 0 to 1023.
                string dupName = DataManager.MakeCopyAlertName(alertData.Name);
                if (dupName.Length > 1024)
                {
                    dupName = dupName.Substring(0, 1024);
                }

                window.textBoxAlertName.Text = dupName;
                window.Owner = MainViewModel.View;
                if (window.ShowDialog().GetValueOrDefault())
                {
                    // The name typed in the window is used as it is; the 1024 cut applies only to
                    // the suggested text.
                    alertData.Name = window.textBoxAlertName.Text;
                    // Id is set to 0 before saving, so the copy reaches DBSaveAlertData without
                    // the source's Id.
                    alertData.Id   = 0;
                    // A failed save shows an error, but the tree and the view are still refreshed
                    // afterwards.
                    if (!DataManager.DBSaveAlertData(alertData))
                    {
                        AlertMessageBox.Show(MainViewModel.View, Properties.Resources.Index542, MessageBoxImage.Error);
                    }

                    MainViewModel.AlertTreeViewModel.UpdateAlertTreeText();
                    UpdateMainView();
                }
            }
        }

        // アラートの削除
        //-------------------------------------------------------------
        public void AlertDelete()
        {
            // In Logs mode the shared Delete command acts on the log grid instead, which is why
            // IsCanExecuteCommand enables Delete there.
            if (ViewMode == AlertViewMode.Logs)
            {
                AlertLogDelete();
                return;
            }

            if (View.dataGridControl_AlertList.SelectedItems.Count > 0)
            {
                // The selection is copied first, so the loop iterates a fixed list even if
                // deleting rows changes the grid's SelectedItems.
                ArrayList selectedItems = new ArrayList(View.dataGridControl_AlertList.SelectedItems);

                if (MessageBox.Show(MainViewModel.View,
                                    Properties.Resources.Index297,
                                    Properties.Resources.Index1648,
                                    MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    // targetIndex ends as the grid index of the last item looped over, read just
                    // before that item is deleted. Failures are only flagged, so every selected
                    // alert is still attempted and a single error is shown at the end.
                    int targetIndex        = -1;
                    bool isSucceededDelete = true;
                    foreach (AlertData alertData in selectedItems)
                    {
                        targetIndex = View.dataGridControl_AlertList.Items.IndexOf(alertData);
                        if (!DataManager.DBDeleteAlertData(alertData.Id))
                        {
                            isSucceededDelete = false;
                            logger.InfoFormat("[Alert] Delete {0} Failed", alertData.Name);
                        }
                        else
                        {
                            logger.InfoFormat("[Alert] Delete {0} Succeeded", alertData.Name);
                        }
                    }

                    if (!isSucceededDelete)
                    {
                        AlertMessageBox.Show(MainViewModel.View, Properties.Resources.Index547, MessageBoxImage.Error);
                    }

                    MainViewModel.AlertTreeViewModel.UpdateAlertTreeText();
                    UpdateMainView();

                    // Reselects near the deleted rows. For example, if targetIndex is 5 and the
                    // grid now has 5 rows, index 5 is out of range, so the last row (index 4) is
                    // chosen; with no rows left it sets -1.
                    if (targetIndex != -1)
                    {
                        if (targetIndex < View.dataGridControl_AlertList.Items.Count)
                        {
                            View.dataGridControl_AlertList.SelectedIndex = targetIndex;
                        }
                        else
                        {
                            View.dataGridControl_AlertList.SelectedIndex = View.dataGridControl_AlertList.Items.Count - 1;
                        }
                    }
                }
            }
        }

        // アラートグループ編集ウィンドウを開く
        //-------------------------------------------------------------
        public void AlertGroupEdit()
        {
            // Acts only when exactly one alert is selected; if no groups are defined, it shows a
            // message instead of opening the window.
            if (View.dataGridControl_AlertList.SelectedItems.Count == 1)
            {
                if (DataManager.AlertGroupList.Count <= 0)
                {
                    AlertMessageBox.Show(MainViewModel.View, Properties.Resources.Index1370);
                }
                else
                {
                    AlertData alertData = View.dataGridControl_AlertList.SelectedItem as AlertData;

                    AlertGroupWindow window = new AlertGroupWindow(alertData);
                    window.Owner = MainViewModel.View;
                    if (window.ShowDialog().GetValueOrDefault())
                    {
                        UpdateAlertListFilter();
                        MainViewModel.AlertTreeViewModel.UpdateAlertTreeText();
                        // GroupListTemp is reloaded only when the edited alert is still the
                        // selected object, compared by reference.
                        if (View.dataGridControl_AlertList.SelectedItem as AlertData == alertData)
                        {
                            UpdateAlertGroup(alertData.Name);
                        }
                        UpdateMainView();
                    }
                }
            }
        }

        // AlertCreate内でのアラートグループ編集ウィンドウを開く
        //-------------------------------------------------------------
        public void AlertGroupEditFromCreate(ulong alertId)
        {
            // Mirrors AlertGroupEdit but takes the new alert's Id from AlertCreate. With no groups
            // it shows the message, then still selects the new alert and refreshes.
            if (DataManager.AlertGroupList.Count <= 0)
            {
                AlertMessageBox.Show(MainViewModel.View, Properties.Resources.Index1370);
                SetSelectItem(alertId);
                UpdateAlertListView();
            }
            else
            {
                AlertData alertData = null;
                // The alert is looked up by Id in AlertList, not in the grid, so the grid's
                // selection does not matter; if no alert matches, nothing further happens.
                foreach (AlertData data in AlertList)
                {
                    if (data.Id == alertId)
                    {
                        alertData = data;
                        break;
                    }
                }
                if (alertData != null)
                {
                    AlertGroupWindow window = new AlertGroupWindow(alertData);
                    window.Owner = MainViewModel.View;
                    if (window.ShowDialog().GetValueOrDefault())
                    {
                        UpdateAlertListFilter();
                        MainViewModel.AlertTreeViewModel.UpdateAlertTreeText();
                        // Selection is set before UpdateMainView, so its select-first fallback
                        // does not replace the new alert when it was found.
                        SetSelectItem(alertId);
                        UpdateMainView();
                    }
                }
            }
        }

        // アラートログの削除
        //-------------------------------------------------------------
        public void AlertLogDelete()
        {
            if (View.dataGridControl_AlertLogList.SelectedItems.Count > 0)
            {
                if (MessageBox.Show(MainViewModel.View,
                                    Properties.Resources.Index1927,
                                    Properties.Resources.Index1926,
                                    MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    int targetIndex        = -1;
                    bool isSucceededDelete = true;
                    // Same pattern as AlertDelete: a copied selection, the index of the last item
                    // looped over, one error message for any failed deletion, and the same clamped
                    // reselection.
                    foreach (AlertLogData alertLogData in new ArrayList(View.dataGridControl_AlertLogList.SelectedItems))
                    {
                        targetIndex = View.dataGridControl_AlertLogList.Items.IndexOf(alertLogData);

                        if (!DataManager.DBDeleteAlertLog(alertLogData.Id))
                        {
                            isSucceededDelete = false;
                        }
                    }

                    if (!isSucceededDelete)
                    {
                        AlertMessageBox.Show(MainViewModel.View, Properties.Resources.Index547, MessageBoxImage.Error);
                    }

                    if (targetIndex != -1)
                    {
                        if (targetIndex < View.dataGridControl_AlertLogList.Items.Count)
                        {
                            View.dataGridControl_AlertLogList.SelectedIndex = targetIndex;
                        }
                        else
                        {
                            View.dataGridControl_AlertLogList.SelectedIndex = View.dataGridControl_AlertLogList.Items.Count - 1;
                        }
                    }
                }

                // Runs whenever log rows were selected, even when the user answers No.
                MainViewModel.AlertTreeViewModel.UpdateLogTreeText();
            }
        }

        // アラートログの詳細を表示する
        //-------------------------------------------------------------
        public void DisplayAlertLog(AlertLogData alertLogData)
        {
            // Cleared first, so a null log leaves the detail list empty; otherwise two rows are
            // added, title then mail body.
            LogDetailList.Clear();

            if (alertLogData != null)
            {
                LogDetailList.Add(new LogDetail(Properties.Resources.Index287, alertLogData.AlertTitle));
                LogDetailList.Add(new LogDetail(Properties.Resources.Index1864, alertLogData.MailBody));
            }

            RaisePropertyChanged("LogDetailList");
            RaisePropertyChanged("SelectedLogName");
        }

        #endregion

        // 可能なコマンド判定
        //-------------------------------------------------------------
        public bool IsCanExecuteCommand(AlertCommand command)
        {
            // In Logs mode, only Delete and DeleteLog are allowed, and only when at least one log
            // is selected. In the alert modes, zero selected allows only Create; one allows
            // Create, Edit, Duplicate, Delete and GroupEdit; more than one allows Create and
            // Delete. DeleteLog is never allowed there. For example, three alerts selected with
            // Duplicate gives false.
            bool canExec = false;

            if (ViewMode == AlertViewMode.Logs)
            {
                int num = View.dataGridControl_AlertLogList.SelectedItems.Count;

                if (num > 0)
                {
                    if (command == AlertCommand.Delete || command == AlertCommand.DeleteLog) canExec = true;
                }

                return canExec;
            }
            else
            {
                int num = View.dataGridControl_AlertList.SelectedItems.Count;

                if (num <= 0)
                {
                    switch (command)
                    {
                    case AlertCommand.Create:
                        canExec = true;
                        break;
                    case AlertCommand.Edit:
                    case AlertCommand.Duplicate:
                    case AlertCommand.Delete:
                    case AlertCommand.GroupEdit:
                    default:
                        break;
                    }
                }
                else if (num == 1)
                {
                    switch (command)
                    {
                    case AlertCommand.Create:
                    case AlertCommand.Edit:
                    case AlertCommand.Duplicate:
                    case AlertCommand.Delete:
                    case AlertCommand.GroupEdit:
                        canExec = true;
                        break;
                    default:
                        break;
                    }
                }
                else if (num > 1)
                {
                    switch (command)
                    {
                    case AlertCommand.Create:
                    case AlertCommand.Delete:
                        canExec = true;
                        break;
                    case AlertCommand.Edit:
                    case AlertCommand.Duplicate:
                    case AlertCommand.GroupEdit:
                    default:
                        break;
                    }
                }

                return canExec;
            }
        }

        // Commanding
        //-------------------------------------------------------------
        public ICommand OnAlertCreate
        {
            get
            {
                // Each command is built on first read and cached, so bindings get the same
                // instance; its CanExecute calls IsCanExecuteCommand with the matching
                // AlertCommand.
                if (onAlertCreate == null)
                {
                    onAlertCreate = new RelayCommand(
                        parameter => AlertCreate(),
                        parameter => IsCanExecuteCommand(AlertCommand.Create));
                }

                return onAlertCreate;
            }
        }
        public ICommand OnAlertEdit
        {
            get
            {
                if (onAlertEdit == null)
                {
                    onAlertEdit = new RelayCommand(
                        parameter => AlertEdit(),
                        parameter => IsCanExecuteCommand(AlertCommand.Edit));
                }

                return onAlertEdit;
            }
        }
        public ICommand OnAlertCopy
        {
            get
            {
                if (onAlertCopy == null)
                {
                    // Copy is gated by AlertCommand.Duplicate.
                    onAlertCopy = new RelayCommand(
                        parameter => AlertCopy(),
                        parameter => IsCanExecuteCommand(AlertCommand.Duplicate));
                }

                return onAlertCopy;
            }
        }
        public ICommand OnAlertDelete
        {
            get
            {
                if (onAlertDelete == null)
                {
                    // Runs AlertDelete, which also covers Logs mode by handing off to
                    // AlertLogDelete.
                    onAlertDelete = new RelayCommand(
                        parameter => AlertDelete(),
                        parameter => IsCanExecuteCommand(AlertCommand.Delete));
                }

                return onAlertDelete;
            }
        }

        public ICommand OnAlertGroupEdit
        {
            get
            {
                if (onAlertGroupEdit == null)
                {
                    onAlertGroupEdit = new RelayCommand(
                        parameter => AlertGroupEdit(),
                        parameter => IsCanExecuteCommand(AlertCommand.GroupEdit));
                }

                return onAlertGroupEdit;
            }
        }

        public ICommand OnAlertLogDelete
        {
            get
            {
                if (onAlertLogDelete == null)
                {
                    // Gated by DeleteLog, which IsCanExecuteCommand allows only in Logs mode.
                    onAlertLogDelete = new RelayCommand(
                        parameter => AlertLogDelete(),
                        parameter => IsCanExecuteCommand(AlertCommand.DeleteLog));
                }

                return onAlertLogDelete;
            }
        }
    }
}
