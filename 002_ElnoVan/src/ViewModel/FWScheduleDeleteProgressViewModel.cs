/*
 * Deletes one or more firmware update schedules on the server while a progress dialog shows which
 * one is being removed. DeleteFWUpdateSchedule walks the schedule list and calls
 * deleteScheduleFromDb for each, which starts a delete job and polls its status. Ids of schedules
 * removed so far go into DeletedSchedule. RevertFWUpdateSchduleStatus reads that list to skip
 * those schedules when it clears the edit state of the rest. The progress text and bar value are
 * set through UpdateDeleteProgressWindow.
 */
using System;
using System.Linq;
using ElnoVan.Common;
using System.Windows;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using System.Collections.Generic;
using System.Threading;
using ElnoVan.View;
using ElnoVan.Model;
using log4net;
using System.Reflection;
using System.Globalization;
using Mivolix.EDAdmin.ComLib.IF;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;

namespace ElnoVan.ViewModel
{
    internal class FWScheduleDeleteProgressViewModel : ViewModelBase
    {
        /// <summary>
        /// Why a delete failed: UpdateRunning when the server refused because a firmware update is
        /// running, Fail for any other failure.
        /// </summary>
        private enum DeleteResult
        {
            Success,
            UpdateRunning,
            Fail
        }

        /// <summary>
        /// ログ情報用定義
        /// </summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private FWScheduleDeleteProgressDialog m_View;

        /// <summary>
        /// ファームウェア更新のスケジュール一覧
        /// </summary>
        private List<FWUpdateScheduleData> m_schedules;

        public System.Action<bool> CloseDialogBox { get; set; }
        public System.Func<bool> ShowDialogBox { get; set; }

        public MessageBoxImage msgIcon = MessageBoxImage.Hand;

        public string msgString = string.Empty;

        /// <summary>
        /// 削除中プログレス表示用文字列
        /// </summary>
        private string m_deletingProgressText = string.Empty;
        public string DeletingProgressText
        {
            get
            {
                return m_deletingProgressText;
            }
            set
            {
                m_deletingProgressText = value;
                RaisePropertyChanged("DeletingProgressText");
            }
        }

        /// <summary>
        /// Filled in list order as each delete succeeds; after a cancel or a failure, it holds only
        /// the schedules removed before the stop.
        /// </summary>
        public List<string> DeletedSchedule = new List<string>();

        /// <summary>
        /// コンストラクター 
        /// </summary>
        /// <param name="schedules"></param>
        /// <param name="view"></param>
        public FWScheduleDeleteProgressViewModel(List<FWUpdateScheduleData> schedules, FWScheduleDeleteProgressDialog view)
        {
            this.m_View = view;
            m_schedules = schedules;
        }

        /// <summary>
        /// ダイアログボックスの処理 スケジュールの削除を行う
        /// 
        /// スケジュールをDBから削除
        /// </summary>
        public bool DeleteFWUpdateSchedule(out string errMsg, out MessageBoxImage msgImage, CancellationTokenSource cancel)
        {
            errMsg = string.Empty;
            msgImage = MessageBoxImage.Hand;
            // A null list counts as nothing to delete and succeeds.
            if (m_schedules == null)
            {
                return true;
            }

            if (EDAConstants.Language != EDAConstants.LANGUAGE_AUTO)
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(EDAConstants.Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(EDAConstants.Language);
            }

            if (EDAComClient.GetInstance() == null)
            {
                errMsg = Properties.Resources.Index2299;
                return false;
            }
  
            // err is true on success and false on failure and is the return value; errMsg and
            // msgImage describe the failure or cancel.
            bool err = false;
            DeleteResult result = DeleteResult.Success;
            // A single schedule gets a fixed progress text and no bar update. It is not checked
            // for cancellation, and it reports one message whatever the failure reason.
            if (m_schedules.Count == 1)
            {
                DeletingProgressText = Properties.Resources.Index2270;

                err = deleteScheduleFromDb(m_schedules[0].ScheduleId, ref result);

                if (!err)
                {
                    errMsg = Properties.Resources.Index2299;//正常に削除できませんでした。
                    logger.InfoFormat("[Firmware] Delete [{0}] Failed", m_schedules[0].ScheduleName);
                }
                else
                {
                    this.DeletedSchedule.Add(m_schedules[0].ScheduleId);
                    logger.InfoFormat("[Firmware] Delete [{0}] Succeeded", m_schedules[0].ScheduleName);
                }
            }
            else
            {
                // An empty list also reaches this branch; the loop does not run, and the method
                // returns false with an empty errMsg.
                int count = 0;
                foreach (FWUpdateScheduleData data in m_schedules)
                {
                    // Checked before each delete, so a delete already started runs to the end; a
                    // cancel returns false with the information icon.
                    if (cancel.IsCancellationRequested)
                    {
                        err = false;
                        errMsg = Properties.Resources.Index1321;
                        msgImage = MessageBoxImage.Asterisk;
                        break;
                    }

                    // The share done before this delete, e.g. with four schedules the bar shows 0,
                    // 25, 50 and 75; it never reaches 100 here.
                    double prg = ((double)count / (double)m_schedules.Count) * 100;

                    UpdateDeleteProgressWindow(prg, data.ScheduleName);
                    err = deleteScheduleFromDb(data.ScheduleId, ref result);

                    // The first failure stops the loop and leaves later schedules untouched.
                    if (!err)
                    {
                        //ファームウェア更新実行中の時は文言を変える
                        if (result == DeleteResult.UpdateRunning)
                        {
                            errMsg = Properties.Resources.Index2295;
                        }
                        else
                        {
                            errMsg = Properties.Resources.Index2296;
                        }

                        logger.InfoFormat("[Firmware] Delete [{0}] Failed", data.ScheduleName);
                        break;
                    }
                    this.DeletedSchedule.Add(data.ScheduleId);
                    count++;
                    logger.InfoFormat("[Firmware] Delete [{0}] Succeeded", data.ScheduleName);
                }
            }

            return err;
        }

        public void RevertFWUpdateSchduleStatus(List<FirmwareSchedule> revertStatusList)
        {
            EDAComClient comClient = EDAComClient.GetInstance();
            if (comClient != null)
            {
                int ifProcessingResultCode = 0;
                ResultCode resultCode = ResultCode.SUCCEEDED;
                foreach (FirmwareSchedule schedule in revertStatusList)
                {
                    // Schedules already deleted are skipped. Only those whose start time is still
                    // in the future get their edit state cleared, and the call's result codes are
                    // not checked.
                    if (!this.DeletedSchedule.Contains(schedule.ScheduleId))
                    {
                        if (DateTime.Now < schedule.StartScheduleDate)
                        {
                            FirmwareSchedule resultSchedule = null;

                            comClient.SetFirmwareScheduleEditState(false, schedule.ScheduleId, out resultSchedule, ref resultCode, ref ifProcessingResultCode);
                        }
                    }
                }
            }
        }

        private bool deleteScheduleFromDb(string scheduleId, ref DeleteResult result)
        {
            result = DeleteResult.Success;

            EDAComClient comClient = EDAComClient.GetInstance();
            if (comClient == null)
            {
                result = DeleteResult.Fail;
                return false;
            }

            int ifResultCode = 0;
            ResultCode resultCode = ResultCode.SUCCEEDED;

            // 指定されたスケジュールを削除要求
            // 戻り値はスケジュールのステータス取得時に必要
            string dbRes = comClient.StartDeleteFirmwareSchedule(scheduleId, ref resultCode, ref ifResultCode);

            // An empty handle means the request was refused. SUCCEEDED together with the interface
            // code for a running firmware update is reported as UpdateRunning; anything else is
            // reported as Fail.
            if (String.IsNullOrEmpty(dbRes))
            {
                if (resultCode == ResultCode.SUCCEEDED && ifResultCode == EDAComClient.IFProcessingResultCode.RESULT_CODE_FAILED_SET_SCHEDULE_BY_FW_UPDATING.Value)
                {
                    result = DeleteResult.UpdateRunning;
                    return false;
                }
                else
                {
                    result = DeleteResult.Fail;
                    return false;
                }
            }
            RunStatusCode runStatus = RunStatusCode.INIT;
            int corbaErrorTime = 0;
            // Polls up to 1800 times. Running or DB access sleeps a second and resets the error
            // count. A CORBA error or timeout sleeps a second and retries, and the eleventh in a
            // row stops polling. Any other status stops at once, so a running job is waited on for
            // about thirty minutes at most.
            for (int i = 0; i < 1800; i++)
            {
                comClient.GetSetFirmwareScheduleStatus(dbRes, ref runStatus, ref resultCode, ref ifResultCode);
                if (resultCode == ResultCode.CORBA_ERROR || resultCode == ResultCode.CORBA_TIMEOUT)
                {
                    //リトライ
                    corbaErrorTime++;
                    if (corbaErrorTime > 10)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
                else if (resultCode == ResultCode.SUCCEEDED && (runStatus == RunStatusCode.DB_ACCESS || runStatus == RunStatusCode.RUNNING))
                {
                    //実行中
                    corbaErrorTime = 0;
                    Thread.Sleep(1000);//ループだから結局待たない。しょうがないのでsleepを入れた
                }
                else
                {
                    break;
                }
            }

            // Only SUCCEEDED with NORMAL_TERMINATION counts. Stopping on errors, on another status
            // or at the iteration limit all give Fail.
            if (resultCode == ResultCode.SUCCEEDED && runStatus == RunStatusCode.NORMAL_TERMINATION)
            {
                return true;
            }
            else
            {
                result = DeleteResult.Fail;
                return false;
            }
        }

        public void UpdateDeleteProgressWindow(double value, string name)
        {
            // The text and the bar value are set together in one delegate handed to
            // BackgroundBeginInvoke instead of directly from the deleting loop; the bar is reached
            // by its name on the view.
            Action ProgUi = () => {
                DeletingProgressText = String.Format(Properties.Resources.Index2304, name);
                this.m_View.progressBarFWScheduleDelete.Value = value;
            };

            BackgroundBeginInvoke(ProgUi);

        }
    }
}
