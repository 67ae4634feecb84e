/*
 * Drives a window listing firmware update schedules, where the user creates, edits, views, stops,
 * deletes and exports them through FWUpdateListViewModel and the EDAComClient singleton. Button
 * states follow the grid selection and the status of the selected schedule. The view model's
 * status updater starts when the window loads and stops when it closes. New, edit, view, stop,
 * delete and F5 usually stop the updater, run their dialog or server call, reload the list, then
 * restart it. A multi-row delete first puts reserved schedules into edit state on the server and
 * records them in a shared list, so they can be put back if the batch is refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using ElnoVan.Common;
using ElnoVan.Model;
using ElnoVan.Properties;
using ElnoVan.ViewModel;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;
using Xceed.Wpf.DataGrid;
using ResultCode = Mivolix.EDAdmin.ComLib.IF.ResultCode;

namespace ElnoVan.View
{
    /// <summary>
    /// FWUpdateListWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class FWUpdateListWindow : Window
    {
        /// <summary>
        /// A single log4net logger for the class, named after the declaring type.
        /// </summary>
        private static readonly log4net.ILog logger =
                    log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private MainViewModel m_MainViewModel;
        private FWUpdateListViewModel m_ViewModel;
        /// <summary>
        /// Holds the schedules that a multi-row delete switched from reserved to edit state on the
        /// server. RevertFWUpdateSchduleStatus reads this list to switch them back.
        /// </summary>
        private List<FirmwareSchedule> m_changeStatusIdList;

        /// <summary>
        /// The view model receives both the main view model and this window. The change list starts
        /// empty so that it is never null when read.
        /// </summary>
        public FWUpdateListWindow(MainViewModel vm)
        {
            InitializeComponent();
            this.m_MainViewModel = vm;
            this.m_ViewModel = new FWUpdateListViewModel(vm, this);
            this.DataContext = m_ViewModel;

            this.m_changeStatusIdList = new List<FirmwareSchedule>();
        }

        /// <summary>
        /// Exposes the same list instance the delete logic fills, not a copy.
        /// </summary>
        public List<FirmwareSchedule> ChangeStatusIdList
        {
            get { return m_changeStatusIdList; }
        }
        #region ボタンコントロール
        /// <summary>
        /// 選択されたデバイスの状態からボタンコントロールを行います。
        /// </summary>
        private void UpdateButtons()
        {
            // ボタンの初期化
            ButtonNew.IsEnabled = true;

            // With exactly one row selected, View and Delete are always enabled, and Edit, Export
            // and Stop depend on the row's schedule status.
            if (GridEditDevice.SelectedItems.Count == 1)
            {
                ButtonView.IsEnabled = true;
                ButtonDelete.IsEnabled = true;

                FWUpdateScheduleData schedule = GridEditDevice.SelectedItem as FWUpdateScheduleData;

                // The status is compared as an int, so each enum member is cast to match
                // ScheduleStatusValue.
                switch (schedule.ScheduleStatusValue)
                {
                    // A reserved schedule, or one already in edit state, can still be edited but
                    // not stopped or exported.
                    case (int)ScheduleStatusCode.SCS_RESERVED:          // 予約
                    case ((int)ScheduleStatusCode.SCS_INPROGRESS_EDIT)://編集中
                        ButtonEdit.IsEnabled = true;        //編集
                        ButtonExport.IsEnabled = false;     //エクスポート
                        ButtonStop.IsEnabled = false;       //中止ボタン
                        break;
                    // An updating or not-yet-run schedule can only be stopped.
                    case (int)ScheduleStatusCode.SCS_UPDATING:              // 更新中
                    case (int)ScheduleStatusCode.SCS_NOT_EXECUTED:          // 未実施
                        ButtonEdit.IsEnabled = false;       //編集
                        ButtonExport.IsEnabled = false;     //エクスポート
                        ButtonStop.IsEnabled = true;        //中止ボタン
                        break;
                    // A stopped, discarded or error-finished schedule has a result that can be
                    // exported.
                    case (int)ScheduleStatusCode.SCS_STOP:                  // 中止
                    case (int)ScheduleStatusCode.DISCARD:                   // 破棄
                    case (int)ScheduleStatusCode.SCS_FINISHED_WITH_ERROR:   // エラーあり完了
                        ButtonEdit.IsEnabled = false;       //編集
                        ButtonExport.IsEnabled = true;      //エクスポート
                        ButtonStop.IsEnabled = false;       //中止ボタン
                        break;
                    // Any other status leaves only View and Delete enabled.
                    default:
                        ButtonEdit.IsEnabled = false;       //編集
                        ButtonExport.IsEnabled = false;     //エクスポート
                        ButtonStop.IsEnabled = false;       //中止ボタン
                        break;
                }
            }
            else
            {
                // With zero or several rows selected, only Delete can remain available. For
                // example, three selected rows give Delete enabled and Edit, View, Stop and Export
                // disabled.
                ButtonEdit.IsEnabled = false;
                ButtonView.IsEnabled = false;
                ButtonStop.IsEnabled = false;

                if (GridEditDevice.SelectedItems.Count > 0)
                {
                    ButtonDelete.IsEnabled = true;
                    ButtonExport.IsEnabled = false;
                }
                else
                {
                    ButtonDelete.IsEnabled = false;
                    ButtonExport.IsEnabled = false;
                }
            }
        }
        #endregion

        #region 更新通知サーバーイベント

        /// <summary>
        /// ウィンドウLoaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets the buttons for the initial empty selection before the status updater begins
            // polling.
            UpdateButtons();
            //更新プロセス開始
            this.m_ViewModel.StartScheduleStatusUpdater();

        }
        #endregion

        #region ページイベント
        /// <summary>
        /// 新規ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonNew_Click(object sender, RoutedEventArgs e)
        {
            //ステータス更新を停止
            m_ViewModel.StopStatusUpdater();
            // Passes null instead of an existing schedule, so the editor works on a new one. The
            // list is reloaded afterwards so the new schedule appears before updating resumes.
            m_ViewModel.EditFWUpdateSchedule(null);
            //起動判断
            m_ViewModel.UpdateScheduleList();
            //ステータス更新を再開
            m_ViewModel.RestartStatusUpdaterWithNewList();
        }
        /// <summary>
        /// 編集ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonEdit_Click(object sender, RoutedEventArgs e)
        {
            //リストを検索対象の変数としておく
            if (GridEditDevice.SelectedItem == null)
            {
                return;
            }
            //編集対象を取得
            FWUpdateScheduleData editTarget = GridEditDevice.SelectedItem as FWUpdateScheduleData;
            if (editTarget == null)
            {
                return;
            }

            // The user must confirm with Yes before the updater is stopped. Declining returns with
            // nothing changed.
            if (MessageBox.Show(Properties.Resources.Index2146,
                BindDataManager.Instance.ApplicationTitle, MessageBoxButton.YesNo,
                MessageBoxImage.Warning) != MessageBoxResult.Yes)
            {
                return;
            }
            //ステータス更新を停止
            m_ViewModel.StopStatusUpdater();

            // The edit runs while the updater is stopped, so the list does not refresh underneath
            // it.
            m_ViewModel.EditFWUpdateSchedule(editTarget);

            //起動判断
            m_ViewModel.UpdateScheduleList();
            //ステータス更新を再開
            m_ViewModel.RestartStatusUpdaterWithNewList();
        }
        /// <summary>
        /// 削除ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            //一時コピーしたものを対象とする
            List<FWUpdateScheduleData> selectList = new List<FWUpdateScheduleData>(GridEditDevice.SelectedItems.Cast<FWUpdateScheduleData>().ToList());
            // The selection is copied into its own list first, so later changes to the grid
            // selection cannot alter which schedules are checked and deleted.
            if (selectList.Count <= 0)
            {
                return;
            }

            // These early returns come before the updater is stopped, so there is nothing to
            // restart.
            EDAComClient client = EDAComClient.GetInstance();
            if (client == null)
            {
                return;
            }

            //ステータス更新を停止
            m_ViewModel.StopStatusUpdater();

            // Stays true only if the user confirms and the server checks pass. Every outcome,
            // including a declined confirmation, falls through to the list reload and updater
            // restart at the end.
            bool checkFlg = true;

            // Shared by reference with every client call below, so each call overwrites the
            // previous result code.
            int ifrc = 0;
            ResultCode res = Mivolix.EDAdmin.ComLib.IF.ResultCode.SUCCESS;
            if (MessageBox.Show(Properties.Resources.Index2298,
                Properties.Resources.Index1937,
                MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                // A single-row delete fetches the current server state of that schedule and only
                // checks its status. It does not switch the schedule into edit state.
                if (selectList.Count == 1)
                {
                    //リストから取得
                    FWUpdateScheduleData selected = selectList[0];
                    List<string> idList =
                        selectList.Select(x => x.ScheduleId).ToList();
                    FirmwareSchedule[] schedules = client.GetFirmwareScheduleList(idList, ref res, ref ifrc);
                    if (res == ResultCode.SUCCESS
                        && schedules != null)
                    {
                        // Only the first returned schedule is checked. Stopping-in-progress,
                        // updating and not-yet-run schedules cannot be deleted.
                        if (schedules[0].ScheduleStatus == ScheduleStatusCode.SCS_INPROGRESS_STOP //中止中
                            || schedules[0].ScheduleStatus == ScheduleStatusCode.SCS_UPDATING //更新中
                            || schedules[0].ScheduleStatus == ScheduleStatusCode.SCS_NOT_EXECUTED) //未実施
                        {
                            //中止中/更新中/未実施は削除不可
                            logger.InfoFormat("[Firmware] Delete [{0}] Failed", selected.ScheduleName);
                            MessageBox.Show(Properties.Resources.Index2192,
                                BindDataManager.Instance.ApplicationTitle,
                                MessageBoxButton.OK, MessageBoxImage.Error);
                            checkFlg = false;
                        }
                    }
                    else
                    {
                        //削除に失敗
                        logger.InfoFormat("[Firmware] Delete [{0}] Failed", selected.ScheduleName);
                        MessageBox.Show(Properties.Resources.Index2299,
                            BindDataManager.Instance.ApplicationTitle,
                            MessageBoxButton.OK, MessageBoxImage.Error);
                        checkFlg = false;
                    }
                }
                else
                {
                    // A multi-row delete fetches all selected schedules in one call by ID, then
                    // validates them one by one.
                    List<string> idList =
                        selectList.Select(x => x.ScheduleId).ToList();
                    //IDを元にスケジュールを取得する
                    FirmwareSchedule[] schedules = client.GetFirmwareScheduleList(idList, ref res, ref ifrc);
                    // Cleared here so that a later revert only touches schedules changed by this
                    // delete.
                    m_changeStatusIdList.Clear();

                    if (res == ResultCode.SUCCESS
                        && schedules != null)
                    {
                        // Schedules in any status other than the blocked ones and reserved pass
                        // through unchanged.
                        foreach (FirmwareSchedule schedule in schedules)
                        {
                            // On the first blocked schedule, the schedules already switched to
                            // edit state are switched back, an error is shown and the loop ends.
                            // For example, with A and B reserved and C updating, A and B are
                            // recorded, then C triggers the revert of A and B.
                            if (schedule.ScheduleStatus == ScheduleStatusCode.SCS_INPROGRESS_STOP //中止中
                                || schedule.ScheduleStatus == ScheduleStatusCode.SCS_UPDATING //更新中
                                || schedule.ScheduleStatus == ScheduleStatusCode.SCS_NOT_EXECUTED) //未実施
                            {
                                //中止中/更新中/未実施は削除不可
                                logger.InfoFormat("[Firmware] Delete ([{0}]) Failed. ", schedule.ScheduleName);
                                //revert
                                RevertFWUpdateSchduleStatus(client);
                                MessageBox.Show(Properties.Resources.Index2294,
                                    BindDataManager.Instance.ApplicationTitle,
                                    MessageBoxButton.OK, MessageBoxImage.Error);
                                checkFlg = false;
                                break;
                            }
                            else if (schedule.ScheduleStatus == ScheduleStatusCode.SCS_RESERVED) //予約
                            {
                                FirmwareSchedule editSchedule;
                                // A reserved schedule is put into edit state on the server before
                                // deletion.
                                client.SetFirmwareScheduleEditState(true, schedule.ScheduleId, out editSchedule, ref res, ref ifrc);

                                // The switch counts only if the call succeeds and the returned
                                // schedule really is in edit state. Only then is the original
                                // schedule recorded for a possible revert.
                                if (res == ResultCode.SUCCESS
                                    && editSchedule != null
                                    && editSchedule.ScheduleStatus == Mivolix.EDAdmin.ComLib.Dto.Firmware.ScheduleStatusCode.SCS_INPROGRESS_EDIT)
                                {
                                    //--- ステータスを最初に戻すために追加 ---
                                    m_changeStatusIdList.Add(schedule);

                                }
                                else
                                {
                                    // A failed switch undoes the switches made so far and aborts
                                    // the whole batch, so no rows are deleted.
                                    logger.InfoFormat("[Firmware] Delete Failed.");
                                    //revert
                                    RevertFWUpdateSchduleStatus(client);
                                    MessageBox.Show(Properties.Resources.Index2299,
                                        BindDataManager.Instance.ApplicationTitle,
                                        MessageBoxButton.OK, MessageBoxImage.Error);
                                    checkFlg = false;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        //削除に失敗
                        logger.InfoFormat("[Firmware] Delete Failed.");
                        // The fetch itself failed, so nothing was switched and there is nothing to
                        // revert.
                        MessageBox.Show(Properties.Resources.Index2299,
                            BindDataManager.Instance.ApplicationTitle,
                            MessageBoxButton.OK, MessageBoxImage.Error);
                        checkFlg = false;
                    }
                }
            }
            else
            {
                // A declined confirmation skips deletion but still reloads the list and restarts
                // the updater below.
                checkFlg = false;
            }

            // Deletion is handed to a progress dialog that receives the selected rows and this
            // window.
            if (checkFlg)
            {
                FWScheduleDeleteProgressDialog deleteDialog = new FWScheduleDeleteProgressDialog(selectList, this);

                // ShowDialog returning false means an error occurred during deletion. The dialog
                // supplies both the message text and the icon.
                if (deleteDialog.ShowDialog() == false)
                {
                    //削除中にエラーが発生したらエラーを表示
                    MessageBox.Show(this,
                        deleteDialog.ErrorMsg,
                        BindDataManager.Instance.ApplicationTitle,
                        MessageBoxButton.OK,
                        deleteDialog.MsgImage);
                }

                // Even after an error, every schedule the dialog reports as deleted is removed
                // from the view model, so rows deleted before the failure disappear.
                List<string> delIdList = deleteDialog.DeletedScheduleIds();
                if (delIdList != null)
                {
                    foreach (string delId in delIdList)
                    {
                        m_ViewModel.DeleteDeviceInfo(delId);
                    }
                }
            }
            //リストを更新する
            m_ViewModel.UpdateScheduleList();
            //ステータス更新を再開
            m_ViewModel.RestartStatusUpdaterWithNewList();
        }
        /// <summary>
        /// ステータスを最初に戻します。
        /// </summary>
        /// <param name="client"></param>
        private void RevertFWUpdateSchduleStatus(ElnoVan.Common.EDAComClient client)
        {
            // Resets each schedule in the change list whose start time is still in the future back
            // out of edit state. Schedules whose start time has passed are left in edit state. The
            // results of these calls are not checked.
            int ifrc = 0;
            ResultCode res = Mivolix.EDAdmin.ComLib.IF.ResultCode.SUCCESS;
            FirmwareSchedule editSchedule;

            // The list is read but not cleared here.
            foreach (FirmwareSchedule schedule in m_changeStatusIdList)
            {
                //開始時刻より現在の時刻が前であれば予約中に戻す
                if (DateTime.Now < schedule.StartScheduleDate)
                {
                    // Passing false switches the schedule out of edit state. The returned schedule
                    // and result codes are discarded.
                    client.SetFirmwareScheduleEditState(false, schedule.ScheduleId, out editSchedule, ref res, ref ifrc);
                }
            }
        }
        /// <summary>
        /// 表示ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonView_Click(object sender, RoutedEventArgs e)
        {
            //1件のみの制御
            if (GridEditDevice.SelectedItem == null
                || GridEditDevice.SelectedItems.Count != 1)
            {
                return;
            }

            //スケジュールを取得
            FWUpdateScheduleData schedule = GridEditDevice.SelectedItem as FWUpdateScheduleData;
            if (schedule == null)
            {
                return;
            }

            //ステータスウインドウを開く
            FWUpdateDetailStatusWindow dialog = new FWUpdateDetailStatusWindow();
            // The detail is loaded before the updater is stopped. If loading fails, the method
            // returns without stopping the updater, so it has nothing to restart.
            if (dialog != null && !dialog.GetScheduleDetail(schedule))
            {
                MessageBox.Show(Properties.Resources.Index2137,
                    BindDataManager.Instance.ApplicationTitle,
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            //ステータス更新を停止
            m_ViewModel.StopStatusUpdater();

            // Setting the owner keeps the detail dialog over this window while it is modal. The
            // list is reloaded after it closes.
            dialog.Owner = this;
            dialog.ShowDialog();

            //リストを更新して、ステータス更新を再開
            m_ViewModel.UpdateScheduleList();
            //ステータス更新を再開
            m_ViewModel.RestartStatusUpdaterWithNewList();
        }

        /// <summary>
        /// 閉じるボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonClose_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// デバイスグリッド 選択行変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridEditDevice_SelectionChanged(object sender, DataGridSelectionChangedEventArgs e)
        {
            // Each selection change re-evaluates every button from the current selection.
            UpdateButtons();
        }

        /// <summary>
        /// キー押下時イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only a bare F5 with no modifier keys triggers a refresh. For example, Ctrl+F5 is
            // ignored.
            ModifierKeys modKey = e.KeyboardDevice.Modifiers;

            // キーF5が押された場合
            if (e.Key == Key.F5 && modKey == ModifierKeys.None)
            {
                // リストを更新する。
                // ステータス更新処理を止める。

                // ステータス更新を停止
                m_ViewModel.StopStatusUpdater();

                //リストを更新する。
                m_ViewModel.UpdateScheduleList();

                //ステータス更新を再開
                m_ViewModel.RestartStatusUpdaterWithNewList();

                // Marking the key as handled stops F5 from reaching controls inside the window
                // during the preview pass.
                e.Handled = true;
            }
        }
        /// <summary>
        /// ステータス更新を停止
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Closed(object sender, System.EventArgs e)
        {
            // ステータス更新を停止
            m_ViewModel.StopStatusUpdater();
        }
        #endregion

        /// <summary>
        /// 中止ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ButtonStop_Click(object sender, RoutedEventArgs e)
        {
            //リストを検索対象の変数としておく
            if (GridEditDevice.SelectedItem == null)
            {
                // The Stop button is enabled only for updating or not-yet-run schedules, but the
                // handler checks the selection again before acting.
                return;
            }
            //編集対象を取得
            FWUpdateScheduleData editTarget = GridEditDevice.SelectedItem as FWUpdateScheduleData;
            if (editTarget == null)
            {
                return;
            }

            //中止する確認メッセージ
            if (MessageBox.Show(Properties.Resources.Index2435,
                BindDataManager.Instance.ApplicationTitle, MessageBoxButton.YesNo,
                MessageBoxImage.Warning) != MessageBoxResult.Yes)
            {
                return;
            }

            // ステータス更新を停止
            m_ViewModel.StopStatusUpdater();

            // A schedule already in edit state skips the server call and goes straight to the list
            // reload.
            if (editTarget.ScheduleStatusValue != (int)ScheduleStatusCode.SCS_INPROGRESS_EDIT) // 編集中
            {
                FirmwareSchedule schedule;
                int ifrc;

                // 編集モードへ
                if (!m_ViewModel.EnterEditMode(editTarget.ScheduleId, out schedule, out ifrc)
                    || ifrc == ElnoVan.Common.EDAComClient.IFProcessingResultCode.RESULT_CODE_FAILED_SET_SCHEDULE_BY_FW_UPDATING)
                {
                    // Entering edit mode fails either when the call returns false or when the
                    // server reports the firmware-updating result code. In both cases an error is
                    // shown and the method returns.
                    MessageBox.Show(Properties.Resources.Index2471,
                        BindDataManager.Instance.ApplicationTitle,
                        MessageBoxButton.OK, MessageBoxImage.Error);

                    return;
                }
            }

            //起動判断
            m_ViewModel.UpdateScheduleList();
            //ステータス更新を再開
            m_ViewModel.RestartStatusUpdaterWithNewList();
        }

        /// <summary>
        /// エクスポートボタン押下
        /// </summary>
        public void ButtonExport_Click(object sender, System.EventArgs e)
        {
            // Export works only with exactly one selected row, which UpdateButtons enables only
            // for stopped, discarded or error-finished schedules.
            if (GridEditDevice.SelectedItems.Count != 1) return;  //1件のみの制御

            // Saveファイル保存
            FWUpdateScheduleData selectItem = GridEditDevice.SelectedItem as FWUpdateScheduleData;
            if (selectItem == null) return;

            // マイドキュメント
            string strDesktop = System.Environment.GetFolderPath(
                System.Environment.SpecialFolder.Personal);

            // 現在の日付
            string exportDateTime = DateTimeToStringConverter.GetShortDateStringOfNow();

            // The dialog starts in the user's Personal special folder and suggests
            // "FirmwareUpdateLog_" followed by today's short date string. The filter text comes
            // from resources.
            var dlg = new Microsoft.Win32.SaveFileDialog()
            {
                FilterIndex = 1,
                Filter = Properties.Resources.Index1287,
                InitialDirectory = strDesktop,
                FileName = "FirmwareUpdateLog_" + exportDateTime,
                // ファイル名の存在するディレクトリを指定しているか
                CheckPathExists = true
            };

            // ダイアログを表示する
            if (dlg.ShowDialog() != true) return;

            // データ出力
            if (!this.m_ViewModel.Export(dlg.FileName, selectItem))
            {
                // A false result from the view model's export is reported as an error, and no
                // completion message follows.
                MessageBox.Show(Properties.Resources.Index2687,
                     BindDataManager.Instance.ApplicationTitle,
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Reached only when the user saved a file name and the export succeeded.
            MessageBox.Show(Properties.Resources.EXPORT_COMPLETE,
                 BindDataManager.Instance.ApplicationTitle,
                            MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
