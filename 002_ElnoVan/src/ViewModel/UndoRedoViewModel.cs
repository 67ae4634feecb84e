/*
 * Records batches of device changes and replays them backwards or forwards against the server
 * client, the local bind data and the group tree. Each batch is a list of before/after device
 * pairs: PushUndo stores a new batch and empties the redo stack, and Undo or Redo pops the newest
 * batch from its stack. Entries are split into additions (no Previous), deletions (no Following)
 * and user-input edits (both set), and these are applied in that order through background tasks.
 * On success, the batch is pushed with each pair's sides swapped onto the opposite stack. One
 * instance is tied to one MainWindow through the static view reference, and the wait cursor serves
 * as a busy flag that keeps Undo and Redo from overlapping.
 */
using Mivolix.EDAdmin.ComLib.IF;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;
using ElnoVan.Common;
using ElnoVan.View;
using ElnoVan.ViewModel.BindData;
using log4net;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using System.Windows;
using System.Threading;
using System.Globalization;
using System.Threading.Tasks;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// アンドゥ・リドゥViewModelクラス
    /// </summary>
    public class UndoRedoViewModel : ViewModelBase
    {
        /// <summary>
        /// 保存最大数
        /// </summary>
        private const int MAX_STACK = 30;
        /// <summary>
        /// MainWindow
        /// </summary>
        private static MainWindow m_View = null;
        /// <summary>
        /// 排他用オブジェクト
        /// </summary>
        private static object m_SyncRoot = new object();
        /// <summary>
        /// BindDataManager
        /// </summary>
        private BindDataManager m_BindDataManager = null;
        /// <summary>
        /// シングルトン用インスタンス変数
        /// </summary>
        private static volatile UndoRedoViewModel m_Instance = null;
        /// <summary>
        /// Both stacks are lists with the newest batch at the end, and each element is one whole
        /// batch. The push methods cap each list at MAX_STACK by dropping index 0, the oldest
        /// batch.
        /// </summary>
        private List<List<DifferentialDevice>> m_UndoStack = new List<List<DifferentialDevice>>();
        /// <summary>
        /// Redo batches are already reversed, so Redo can classify them with the same
        /// Previous/Following rules that Undo uses.
        /// </summary>
        private List<List<DifferentialDevice>> m_RedoStack = new List<List<DifferentialDevice>>();
        /// <summary>
        /// ロガー
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #region プロパティ

        /// <summary>
        /// Undo可能かどうか取得する
        /// </summary>
        public bool CanUndo
        {
            // True while at least one batch is stored; the count can be at most MAX_STACK.
            get
            {
                if (m_UndoStack.Count > 0)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Redo可能かどうか取得する
        /// </summary>
        public bool CanRedo
        {
            // True only while a batch is waiting after an Undo and no new PushUndo has cleared it.
            get
            {
                if (m_RedoStack.Count > 0)
                    return true;

                return false;
            }
        }

        #endregion

        #region シングルトン用メソッド

        /// <summary>
        /// シングルトン用メソッド
        /// </summary>
        /// <param name="view"></param>
        /// <returns></returns>
        public static UndoRedoViewModel GetInstance(MainWindow view)
        {
            // Creation and the window check happen under one lock, so two callers cannot both see
            // a null instance and build two instances.
            lock (m_SyncRoot)
            {
                // The first caller fixes the window; the constructor stores it in the static
                // m_View.
                if (m_Instance == null)
                {
                    // インスタンス作成
                    m_Instance = new UndoRedoViewModel(view);
                }
                else
                {
                    // MainWindow不一致
                    if (m_View != view)
                    {
                        // A caller passing any other window gets null instead of the shared
                        // instance, so it cannot act on undo history that belongs to a different
                        // window.
                        return null;
                    }
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// シングルトン用メソッド
        /// </summary>
        /// <returns></returns>
        public static UndoRedoViewModel DeleteInstance()
        {
            // Only the instance reference is cleared; m_View keeps the old window until the next
            // GetInstance builds a new instance and the constructor overwrites it.
            lock (m_SyncRoot)
            {
                if (m_Instance != null)
                {
                    m_Instance = null;
                }
                // m_Instance is always null here, so callers always receive null.
                return m_Instance;
            }
        }

        /// <summary>
        /// UndoテイルとRedoテイルをクリアする
        /// </summary>
        public void ClearStack()
        {
            // Discards both histories at once, so CanUndo and CanRedo both turn false.
            m_UndoStack.Clear();
            m_RedoStack.Clear();
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// シングルトンのコンストラクタ
        /// </summary>
        /// <param name="view"></param>
        private UndoRedoViewModel(MainWindow view)
        {
            // Cached once; every later local update in Undo, Redo and RemoveFromAllGroups goes
            // through this same manager.
            m_BindDataManager = BindDataManager.Instance;
            // Static assignment: the window recorded here is the one GetInstance compares against.
            m_View = view;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 差分リストをアンドゥスタックに保存する
        /// </summary>
        /// <param name="list"></param>
        public bool PushUndo(List<DifferentialDevice> list)
        {
            // An empty batch is refused and returns false; in that case the redo stack is left
            // untouched as well.
            if (list.Count <= 0)
            {
                return false;
            }

            // With 30 batches stored, the oldest is removed before the add, so the stack holds at
            // most 30. For example, the 31st push drops the first batch.
            if (m_UndoStack.Count == MAX_STACK)
            {
                m_UndoStack.RemoveAt(0);
            }
            m_UndoStack.Add(list);
            // A new user change makes the stored redo batches stale, so they are discarded.
            // PushUndoStack skips this step, which lets Redo and a cancelled Undo add to the undo
            // stack without losing the redo history.
            m_RedoStack.Clear();

            return true;
        }

        /// <summary>
        /// アンドゥ
        /// </summary>
        public bool Undo()
        {
            // The wait cursor acts as the busy flag. If an Undo or Redo is already running
            // (pumping messages while it waits), this call returns false before touching either
            // stack.
            if (Mouse.OverrideCursor == Cursors.Wait)
            {
                return false;
            }
            // From here on, every exit path has to reach SetDefaultWindow; otherwise the cursor
            // stays on wait and every later Undo or Redo returns false.
            SetWaitWindow();

            bool blnResult = false;
            int? intFuncResult = null;
            List<DifferentialDevice> UndoList = null;
            List<DifferentialDevice> undoList = null;
            bool isAutoFilterSuccess = true;

            // The batch is removed from the stack now. Unless the user cancels at the firmware
            // prompt, it comes back only in reversed form and only on success.
            UndoList = PopUndoStack();

            // With an empty undo stack, no server call is made and the method just refreshes the
            // view and returns false.
            if (UndoList != null)
            {
                List<DifferentialDevice> addList = new List<DifferentialDevice>();

                // Processing works on a copy, and the popped original is kept so the cancel path
                // can push it back unchanged.
                undoList = CopyDifferentialDeviceClassList(UndoList);
                intFuncResult = null;

                // If no client instance is available, nothing is applied; the popped batch is gone
                // and the result stays false.
                EDAComClient client = EDAComClient.GetInstance();
                if (client != null)
                {
                    logger.Info("[Device] Undo");

                    List<string> removeAllGroupDeviceIds = new List<string>();
                    List<DifferentialDevice> undoForDeleteList = new List<DifferentialDevice>();
                    List<DifferentialDevice> undoForUserInputList = new List<DifferentialDevice>();
                    // Entries are sorted by which side is null. A missing Previous means the
                    // device was added, so undoing deletes the Following device. A missing
                    // Following means it was deleted, so undoing restores the Previous device.
                    // Both sides present means only user input changed.
                    foreach (DifferentialDevice device in undoList)
                    {
                        if (device.Previous == null)
                        {
                            addList.Add(device);
                            continue;
                        }
                        if (device.Following == null)
                        {
                            undoForDeleteList.Add(device);
                            continue;
                        }
                        if (device.Previous != null
                            && device.Following != null)
                        {
                            undoForUserInputList.Add(device);
                            continue;
                        }
                    }

                    // 新規追加したのを削除
                    if (intFuncResult == null && addList.Count > 0)
                    {
                        // Added devices exist only on their Following side, so their ids come from
                        // there.
                        List<string> idList = (from DifferentialDevice device in addList select device.Following.DeviceId)
                                               .ToList();
                        // ファームウェアスケジュール状態確認
                        if (CheckFWSchdule(client, idList))
                        {
                            // When any of the devices has an in-progress firmware schedule, the
                            // user is asked a yes/no question. Answering No puts the untouched
                            // original batch back on the undo stack, resets the window and returns
                            // false without the view refresh.
                            if (MessageBox.Show(m_View, Properties.Resources.Index2215, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                            {
                                PushUndoStack(UndoList);
                                SetDefaultWindow();
                                return false;
                            }
                        }

                        // The server call runs in a task. intFuncResult, removeAllGroupDeviceIds
                        // and isAutoFilterSuccess are captured variables written inside the task
                        // and read after the wait returns.
                        ViewModelBase.WaitWithPumping(Task.Factory.StartNew(() =>
                        {
                            // A true flag marks every listed device as deleted in a single call.
                            // The local removal, the group queueing and the settings cleanup that
                            // follow run only when this call returns the normal code.
                            intFuncResult = client.SetDeviceDeletedFlag(true, idList);
                            if (intFuncResult == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                            {
                                foreach (string deviceId in idList)
                                {
                                    m_BindDataManager.DeleteDBDevice(deviceId);
                                    // These ids are collected here and removed from the groups
                                    // after EXIT, so that cleanup also runs when a later phase
                                    // fails.
                                    removeAllGroupDeviceIds.Add(deviceId);
                                }

                                // 設定削除
                                var options = OptionSettings.GetInstance();
                                // Every SNMPv3 common setting and the SNMPv1 settings are stripped
                                // of entries for each deleted id.
                                foreach (var id in idList)
                                {
                                    foreach (var item in options.SNMPv3Settings.SNMPv3CommonSettings)
                                    {
                                        item.DeleteUsingDeviceId(id);
                                    }
                                    options.SNMPv1Settings.DeleteUsingDeviceId(id);
                                }
                                // The trimmed option settings are sent through the client. Its out
                                // result is discarded and does not affect the outcome.
                                client.SetOptionSettings(out _);
                            }
                        }));

                        // One log line per device. A duplicate result is logged as neither success
                        // nor failure.
                        foreach (DifferentialDevice item in addList)
                        {
                            if (intFuncResult == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                            {
                                logger.InfoFormat("[Device] Delete [MAC:{0}, IP:{1}] Succeeded", item.Following.Mac, item.Following.Ip);
                            }
                            else if (intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                            {
                                logger.InfoFormat("[Device] Delete [MAC:{0}, IP:{1}] Failed", item.Following.Mac, item.Following.Ip);
                            }
                        }
                    }
                    // Only null (phase skipped), normal and duplicate let processing continue. Any
                    // other code jumps to EXIT, skipping the restore and edit phases but still
                    // running the group cleanup and the final result check.
                    if (intFuncResult != null && intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL && intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                    {
                        // 失敗場合
                        goto EXIT;
                    }

                    // 削除したのを復活
                    if (undoForDeleteList.Count > 0)
                    {
                        // Deleted devices exist only on their Previous side, so the ids and
                        // snapshots used to restore them come from there.
                        List<string> idList = (from DifferentialDevice device in undoForDeleteList select device.Previous.DeviceId)
                                               .ToList();

                        ViewModelBase.WaitWithPumping(Task.Factory.StartNew(() =>
                        {
                            // The task runs on a pool thread. Unless the configured language is
                            // "auto", its culture and UI culture are set to that language for the
                            // work done inside this task.
                            if (EDAConstants.Language != "auto")
                            {
                                Thread.CurrentThread.CurrentCulture = new CultureInfo(EDAConstants.Language);
                                Thread.CurrentThread.CurrentUICulture = new CultureInfo(EDAConstants.Language);
                            }

                            // A false flag clears the deleted mark for all listed ids in a single
                            // call.
                            intFuncResult = client.SetDeviceDeletedFlag(false, idList);
                            if (intFuncResult == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                            {
                                foreach (var device in undoForDeleteList)
                                {
                                    var dto = device.Previous;
                                    // Each Previous snapshot is put back into the local data. The
                                    // auto sorting commit afterwards runs only when the server
                                    // call succeeded.
                                    m_BindDataManager.SetDBDevice(dto, true);
                                }

                                if (!AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList())
                                {
                                    // A failed commit does not stop processing; it only forces the
                                    // error branch at the end.
                                    isAutoFilterSuccess = false;
                                }
                            }
                        }));

                        foreach (DifferentialDevice item in undoForDeleteList)
                        {
                            if (intFuncResult == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                            {
                                logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Succeeded", item.Previous.Mac, item.Previous.Ip);
                            }
                            else if (intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                            {
                                logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Failed", item.Previous.Mac, item.Previous.Ip);
                            }
                        }
                    }
                    // Same gate as after the add phase, now checking the restore result.
                    if (intFuncResult != null && intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL && intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                    {
                        // 失敗場合
                        goto EXIT;
                    }

                    // ユーザ入力カラム
                    if (undoForUserInputList.Count > 0)
                    {
                        // Edits are sent one device at a time, each restoring the Previous user
                        // input. The loop stops at the first result that is not normal, so later
                        // entries stay unapplied and intFuncResult keeps that code for the final
                        // check. The auto sorting commit still runs after such a stop.
                        ViewModelBase.WaitWithPumping(Task.Factory.StartNew(() =>
                        {
                            foreach (DifferentialDevice item in undoForUserInputList)
                            {
                                intFuncResult = client.SetDeviceInputColumn(item.Previous.DeviceId, item.Previous.UserInputData);
                                if (intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                                {
                                    // 失敗場合
                                    break;
                                }
                                // The local user input is updated only after the server accepted
                                // the same value for this device.
                                m_BindDataManager.SetUserInputData(item.Previous.DeviceId, item.Previous.UserInputData);
                            }

                            if (!AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList())
                            {
                                isAutoFilterSuccess = false;
                            }
                        }));
                    }

                    // Every path that got a client ends here, whether through a goto or by running
                    // all three phases.
                    EXIT:

                    // グループメンバから完全に削除する
                    if (removeAllGroupDeviceIds.Count > 0)
                    {
                        // The deleted devices are removed from every group only after all phases
                        // have run, including when a later phase failed.
                        RemoveFromAllGroups(client, removeAllGroupDeviceIds);
                    }

                    // Success requires the last recorded result to be normal or duplicate and
                    // every auto sorting commit to have succeeded. On error, the popped batch goes
                    // back to neither stack.
                    if ((intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL
                        && intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                        || !isAutoFilterSuccess)
                    {
                        // 自動振り分けができませんでした｡
                        MessageBox.Show(m_View, Properties.Resources.Index542, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                        blnResult = false;
                    }
                    else
                    {
                        // Swapping the sides of each pair builds the inverse batch. For example,
                        // an addition {Previous=null, Following=D} becomes {Previous=D,
                        // Following=null}, which Redo classifies as a deletion to restore,
                        // bringing D back.
                        List<DifferentialDevice> redoDiffDeviceList = new List<DifferentialDevice>();
                        foreach (DifferentialDevice device in undoList)
                        {
                            DifferentialDevice redoDiffDevice = new DifferentialDevice();
                            redoDiffDevice.Previous = device.Following;
                            redoDiffDevice.Following = device.Previous;
                            redoDiffDeviceList.Add(redoDiffDevice);
                        }
                        // PushRedoStack does not clear the undo stack, so older undo batches stay
                        // available after this one moves over.
                        PushRedoStack(redoDiffDeviceList);
                        blnResult = true;
                    }
                }
            }
            // The status summary and the selected group's member view are refreshed through
            // BackgroundBeginInvoke. This runs on every path except the busy return and the
            // firmware cancel.
            Action end_sub = delegate ()
            {
                MainViewModel mainViewModel = (m_View.DataContext as MainViewModel);
                mainViewModel.DeviceMainViewModel.DeviceView.UpdateStatusSummary();
                m_View.ChangeSelectedGroupMemberView();
            };
            BackgroundBeginInvoke(end_sub);

            // Clears the status text and the wait cursor, which frees the busy flag for the next
            // call.
            SetDefaultWindow();

            return blnResult;
        }

        /// <summary>
        /// Returns true as soon as any listed device has a schedule in one of the five listed
        /// statuses. An empty id list gives false.
        /// </summary>
        private static bool CheckFWSchdule(EDAComClient client, List<string> idList)
        {
            bool existsFWScheduling = false;
            ResultCode resultCode = 0;
            // resultCode and intResult are passed by ref to every call, so each query starts with
            // whatever values the previous query left behind.
            int intResult = EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL.Value;
            foreach (string deviceId in idList)
            {
                FirmwareSchedule[] FWlist = client.GetFirmwareScheduleListForDevice(deviceId, ref resultCode, ref intResult);
                // A schedule list counts only when it is non-null, resultCode is zero and
                // intResult equals the normal code. A failed query therefore treats that device as
                // having no active schedule.
                if (FWlist != null && resultCode == 0 && intResult == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL.Value)
                {
                    foreach (FirmwareSchedule firmware in FWlist)
                    {
                        if (firmware.ScheduleStatus == ScheduleStatusCode.SETTING
                            || firmware.ScheduleStatus == ScheduleStatusCode.WAITING
                            || firmware.ScheduleStatus == ScheduleStatusCode.EXECUTING
                            || firmware.ScheduleStatus == ScheduleStatusCode.RETRY_WAITING
                            || firmware.ScheduleStatus == ScheduleStatusCode.CANCELING)
                        {
                            // One match is enough, so the inner loop stops here and the outer loop
                            // stops right after.
                            existsFWScheduling = true;
                            break;
                        }
                    }
                }
                if (existsFWScheduling)
                {
                    break;
                }
            }

            return existsFWScheduling;
        }

        /// <summary>
        /// リドゥ
        /// </summary>
        public bool Redo()
        {
            // Same busy check as Undo; the structure below mirrors Undo with the roles of the two
            // stacks swapped.
            if (Mouse.OverrideCursor == Cursors.Wait)
            {
                return false;
            }
            SetWaitWindow();

            bool blnResult = false;
            int? intFuncResult = null;
            List<DifferentialDevice> RedoList = null;
            List<DifferentialDevice> redolist = null;
            bool isAutoFilterSuccess = true;

            // An empty redo stack, for example right after PushUndo cleared it, leads straight to
            // the refresh and a false result.
            RedoList = PopRedoStack();

            if (RedoList != null)
            {
                List<DifferentialDevice> addList = new List<DifferentialDevice>();

                // As in Undo, a copy is processed and the original is kept for the cancel path.
                redolist = CopyDifferentialDeviceClassList(RedoList);
                intFuncResult = null;

                EDAComClient client = EDAComClient.GetInstance();
                if (client != null)
                {
                    logger.Info("[Device] Redo");

                    List<string> removeAllGroupDeviceIds = new List<string>();
                    List<DifferentialDevice> redoForDeleteList = new List<DifferentialDevice>();
                    List<DifferentialDevice> redoForUserInputList = new List<DifferentialDevice>();
                    // The same null-side rules as Undo apply. Because stored redo batches are
                    // reversed, an entry undone as an addition comes back here as a deletion to
                    // restore, and the reverse holds too.
                    foreach (DifferentialDevice device in redolist)
                    {
                        if (device.Previous == null)
                        {
                            addList.Add(device);
                            continue;
                        }
                        if (device.Following == null)
                        {
                            redoForDeleteList.Add(device);
                            continue;
                        }
                        if (device.Previous != null
                            && device.Following != null)
                        {
                            redoForUserInputList.Add(device);
                            continue;
                        }
                    }

                    // 新規追加したのを削除
                    if (intFuncResult == null && addList.Count > 0)
                    {
                        List<string> idList = (from DifferentialDevice device in addList select device.Following.DeviceId)
                                               .ToList();
                        // ファームウェアスケジュール状態確認
                        if (CheckFWSchdule(client, idList))
                        {
                            if (MessageBox.Show(m_View, Properties.Resources.Index2215, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                            {
                                // On cancel, the untouched batch goes back onto the redo stack, so
                                // the same Redo can be tried again.
                                PushRedoStack(RedoList);
                                SetDefaultWindow();
                                return false;
                            }
                        }

                        ViewModelBase.WaitWithPumping(Task.Factory.StartNew(() =>
                        {
                            // Marks the devices as deleted in a single server call. The local
                            // deletion, the group queueing and the SNMP cleanup follow only on the
                            // normal code.
                            intFuncResult = client.SetDeviceDeletedFlag(true, idList);
                            if (intFuncResult == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                            {
                                foreach (string deviceId in idList)
                                {
                                    m_BindDataManager.DeleteDBDevice(deviceId);
                                    removeAllGroupDeviceIds.Add(deviceId);
                                }

                                // 設定削除
                                var options = OptionSettings.GetInstance();
                                foreach (var id in idList)
                                {
                                    foreach (var item in options.SNMPv3Settings.SNMPv3CommonSettings)
                                    {
                                        item.DeleteUsingDeviceId(id);
                                    }
                                    options.SNMPv1Settings.DeleteUsingDeviceId(id);
                                }
                                // The option settings without the deleted ids are sent, and the
                                // out result is ignored.
                                client.SetOptionSettings(out _);
                            }
                        }));

                        foreach (DifferentialDevice item in addList)
                        {
                            if (intFuncResult == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                            {
                                logger.InfoFormat("[Device] Delete [MAC:{0}, IP:{1}] Succeeded", item.Following.Mac, item.Following.Ip);
                            }
                            else if (intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                            {
                                logger.InfoFormat("[Device] Delete [MAC:{0}, IP:{1}] Failed", item.Following.Mac, item.Following.Ip);
                            }
                        }
                    }
                    // Only null, normal or duplicate let the restore phase run; any other code
                    // skips to EXIT.
                    if (intFuncResult != null && intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL && intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                    {
                        // 失敗場合
                        goto EXIT;
                    }

                    // 削除したのに復活
                    if (redoForDeleteList.Count > 0 && redoForDeleteList.Count > 0)
                    {
                        List<string> idList = (from DifferentialDevice device in redoForDeleteList select device.Previous.DeviceId)
                                               .ToList();

                        ViewModelBase.WaitWithPumping(Task.Factory.StartNew(() =>
                        {
                            // Clears the deleted flag for the listed ids. On the normal code, the
                            // local data gets the Previous snapshots back and auto sorting is
                            // committed.
                            intFuncResult = client.SetDeviceDeletedFlag(false, idList);
                            if (intFuncResult == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                            {
                                foreach (var device in redoForDeleteList)
                                {
                                    var dto = device.Previous;
                                    m_BindDataManager.SetDBDevice(dto, true);
                                }

                                if (!AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList())
                                {
                                    isAutoFilterSuccess = false;
                                }
                            }
                        }));

                        foreach (DifferentialDevice item in redoForDeleteList)
                        {
                            if (intFuncResult == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                            {
                                logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Succeeded", item.Previous.Mac, item.Previous.Ip);
                            }
                            else if (intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                            {
                                logger.InfoFormat("[Device] Add [MAC:{0}, IP:{1}] Failed", item.Previous.Mac, item.Previous.Ip);
                            }
                        }
                    }
                    // Same gate as after the add phase, now checking the restore result.
                    if (intFuncResult != null && intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL && intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                    {
                        // 失敗場合
                        goto EXIT;
                    }

                    // ユーザ入力カラム
                    if (redoForUserInputList.Count > 0)
                    {
                        ViewModelBase.WaitWithPumping(Task.Factory.StartNew(() =>
                        {
                            foreach (DifferentialDevice item in redoForUserInputList)
                            {
                                // User input edits are applied in order and stop at the first code
                                // that is not normal. The last code decides the outcome at the
                                // end.
                                intFuncResult = client.SetDeviceInputColumn(item.Previous.DeviceId, item.Previous.UserInputData);
                                if (intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                                {
                                    // 失敗場合
                                    break;
                                }
                                m_BindDataManager.SetUserInputData(item.Previous.DeviceId, item.Previous.UserInputData);
                            }

                            if (!AutoSortingManager.GetInstance().CommitAutoSortingGroupMemberList())
                            {
                                isAutoFilterSuccess = false;
                            }
                        }));
                    }

                    // All redo paths that got a client meet here before the group cleanup and the
                    // result check.
                    EXIT:

                    // グループメンバから完全に削除する
                    if (removeAllGroupDeviceIds.Count > 0)
                    {
                        // Removes the devices this call deleted from every group, even when a
                        // later phase failed.
                        RemoveFromAllGroups(client, removeAllGroupDeviceIds);
                    }

                    // The same success rule as Undo: a normal or duplicate last result and no
                    // failed auto sorting commit.
                    if ((intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL
                        && intFuncResult != EDAComClient.IFProcessingResultCode.RESULT_CODE_DUPLICATE)
                        || !isAutoFilterSuccess)
                    {
                        // 自動振り分けができませんでした｡
                        MessageBox.Show(m_View, Properties.Resources.Index542, BindDataManager.Instance.ApplicationTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                        blnResult = false;
                    }
                    else
                    {
                        // The reversed pairs rebuild the batch that Undo expects, so the change
                        // can be undone again.
                        List<DifferentialDevice> undoDiffDeviceList = new List<DifferentialDevice>();
                        foreach (DifferentialDevice device in redolist)
                        {
                            DifferentialDevice undoDiffDevice = new DifferentialDevice();
                            undoDiffDevice.Previous = device.Following;
                            undoDiffDevice.Following = device.Previous;
                            undoDiffDeviceList.Add(undoDiffDevice);
                        }
                        // PushUndoStack is used instead of PushUndo, so the remaining redo batches
                        // survive and can be redone one after another.
                        PushUndoStack(undoDiffDeviceList);
                        blnResult = true;
                    }
                }
            }

            // Refreshes the summary and the group member view on both success and failure.
            Action end_sub = delegate ()
            {
                MainViewModel mainViewModel = (m_View.DataContext as MainViewModel);
                mainViewModel.DeviceMainViewModel.DeviceView.UpdateStatusSummary();
                m_View.ChangeSelectedGroupMemberView();
            };
            BackgroundBeginInvoke(end_sub);

            // Frees the busy flag so the next Undo or Redo can run.
            SetDefaultWindow();

            return blnResult;
        }

        /// <summary>
        /// デフォルトウィンドウにする
        /// </summary>
        private void SetDefaultWindow()
        {
            // Clears the undo/redo status text, the counterpart of the text SetWaitWindow sets.
            m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceUndoRedo, string.Empty);
            // A null override cursor lets the normal cursor return and stops Undo and Redo from
            // treating the view as busy.
            Mouse.OverrideCursor = null;
            DoEvents();
        }

        /// <summary>
        /// 処理待ちウィンドウにする
        /// </summary>
        private void SetWaitWindow()
        {
            // Shows the resource status text for the undo/redo task and switches to the wait
            // cursor. DoEvents is called after both steps.
            m_BindDataManager.SetStatusText(BindDataManager.TaskType.DeviceUndoRedo, Properties.Resources.Index1205);
            // This cursor value is exactly what Undo and Redo compare against to refuse a second
            // concurrent call.
            Mouse.OverrideCursor = Cursors.Wait;
            DoEvents();
        }

        /// <summary>
        /// アンドゥスタック取得して、アンドゥスタックから削除する
        /// </summary>
        /// <returns></returns>
        private List<DifferentialDevice> PopUndoStack()
        {
            // Returns null instead of throwing when the stack is empty; Undo treats null as
            // nothing to undo.
            if (m_UndoStack.Count == 0)
            {
                return null;
            }

            // The newest batch sits at the end of the list, so the last index is read and then
            // removed.
            List<DifferentialDevice> Result = m_UndoStack[m_UndoStack.Count - 1];
            m_UndoStack.RemoveAt(m_UndoStack.Count - 1);

            return Result;
        }

        /// <summary>
        /// リドゥスタック取得して、リドゥスタックから削除する
        /// </summary>
        /// <returns></returns>
        private List<DifferentialDevice> PopRedoStack()
        {
            // Returns null when empty, which Redo uses to skip all server work.
            if (m_RedoStack.Count == 0)
            {
                return null;
            }

            // Takes the last element, matching the end where PushRedoStack appends.
            List<DifferentialDevice> Result = m_RedoStack[m_RedoStack.Count - 1];
            m_RedoStack.RemoveAt(m_RedoStack.Count - 1);

            return Result;
        }

        /// <summary>
        /// 差分リストをアンドゥスタックに保存する
        /// </summary>
        /// <param name="list"></param>
        public bool PushUndoStack(List<DifferentialDevice> list)
        {
            // Empty batches are refused, so an inverse batch built from an empty copy is never
            // stored.
            if (list.Count <= 0)
            {
                return false;
            }

            // Same cap as PushUndo: at 30 entries the oldest is dropped before the new batch is
            // appended.
            if (m_UndoStack.Count == MAX_STACK)
            {
                m_UndoStack.RemoveAt(0);
            }
            // The redo stack is left alone here, unlike in PushUndo.
            m_UndoStack.Add(list);

            return true;
        }

        /// <summary>
        /// 差分リストをリドゥスタックに保存する
        /// </summary>
        /// <param name="list"></param>
        private bool PushRedoStack(List<DifferentialDevice> list)
        {
            // An empty list returns false and the stack is unchanged.
            if (list.Count <= 0)
            {
                return false;
            }

            // When the stack is full, the oldest batch at index 0 is removed first, so the count
            // stays at or below 30.
            if (m_RedoStack.Count == MAX_STACK)
            {
                m_RedoStack.RemoveAt(0);
            }
            m_RedoStack.Add(list);

            return true;
        }

        /// <summary>
        /// 差分リストのディープコピー
        /// </summary>
        /// <param name="originalList"></param>
        /// <returns></returns>
        private List<DifferentialDevice> CopyDifferentialDeviceClassList(List<DifferentialDevice> originalList)
        {
            // Null entries in the source are skipped, so the copy can be shorter than the
            // original.
            List<DifferentialDevice> ResultList = new List<DifferentialDevice>();
            foreach (var item in originalList)
            {
                if (item != null)
                {
                    ResultList.Add(CopyDifferentialDeviceClass(item));
                }
            }
            return ResultList;
        }

        /// <summary>
        /// 差分データのディープコピー
        /// </summary>
        /// <param name="original"></param>
        /// <returns></returns>
        private DifferentialDevice CopyDifferentialDeviceClass(DifferentialDevice original)
        {
            // A pair with neither side set produces null instead of a new pair.
            if (original.Previous == null && original.Following == null)
            {
                return null;
            }

            // Each side goes through BindDataManager.CopyDeviceClass, including a null side, for
            // example the missing Previous of an addition.
            Device PreviousResutl = BindDataManager.Instance.CopyDeviceClass(original.Previous);
            Device FollowingResutl = BindDataManager.Instance.CopyDeviceClass(original.Following);
            DifferentialDevice DifferentialDeviceResult = new DifferentialDevice();
            DifferentialDeviceResult.Previous = PreviousResutl;
            DifferentialDeviceResult.Following = FollowingResutl;

            return DifferentialDeviceResult;
        }

        /// <summary>
        /// 全グループのメンバから消す
        /// </summary>
        /// <param name="client"></param>
        /// <param name="deviceIdList"></param>
        /// <returns></returns>
        private bool RemoveFromAllGroups(EDAComClient client, List<string> deviceIdList)
        {
            var list = new ObservableCollection<DeviceGroup>();

            // The groups under GroupTree[1] are gathered into the list through
            // SearchChildGroupList; only these groups get server calls.
            m_BindDataManager.GroupTree[1].SearchChildGroupList(list, null, null);

            int? resultCode = null;
            // Groups without members are skipped and make no server call.
            foreach (DeviceGroup item in list)
            {
                if (item.GroupMemberList.Count > 0)
                {
                    // Asks the server to drop every listed id from this group. The first result
                    // that is not normal ends the loop, leaving later groups untouched.
                    resultCode = client.DeleteGroupDeviceList(item.GroupID, deviceIdList);
                    if (resultCode != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                    {
                        break;
                    }

                    // 成功
                    foreach (string deviceId in deviceIdList)
                    {
                        // After the server accepted the change, the ids are also removed from the
                        // local member list, and DeviceCount is then set to the new member count.
                        if (item.GroupMemberList.Contains(deviceId))
                        {
                            item.GroupMemberList.Remove(deviceId);
                        }
                    }
                    item.DeviceCount = item.GroupMemberList.Count;

                    // ビューへの反映は必要に応じて行う。
                    m_BindDataManager.UpdateUngroupDeviceMemberList(item);
                }
            }

            // The direct children of GroupTree[0] are cleaned only locally, without a server call.
            // This happens when no server call was needed or the last one succeeded.
            if (resultCode == null || resultCode == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                foreach (DeviceGroup item in m_BindDataManager.GroupTree[0].ChildGroups)
                {
                    if (item.GroupMemberList.Count > 0)
                    {
                        foreach (string deviceId in deviceIdList)
                        {
                            if (item.GroupMemberList.Contains(deviceId))
                            {
                                item.GroupMemberList.Remove(deviceId);
                            }
                        }
                        item.DeviceCount = item.GroupMemberList.Count;
                    }
                }
            }

            // True only when at least one group call ran and the last one succeeded. When no group
            // had members, the method returns false even though nothing failed.
            if (resultCode == EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                return true;
            }

            return false;
        }
        #endregion



        /// <summary>
        /// One change to one device, with Previous as the state before and Following as the state
        /// after. Previous is null for an added device, Following is null for a deleted one, and
        /// both are set for a user input edit.
        /// </summary>
        public class DifferentialDevice
        {
            public Device Previous { get; set; }

            public Device Following { get; set; }
        }
    }
}
