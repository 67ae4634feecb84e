/*
 * Saves one firmware update schedule on the server and reports failure text through msgString.
 * SaveFWUpdateSchedule starts a save job and polls its status with the same retry limits as the
 * schedule delete. It returns true only on normal termination. ProgressText is fixed in the
 * constructor for the dialog to show.
 */
using System;
using ElnoVan.Common;
using System.Windows;
using Mivolix.EDAdmin.ComLib.Dto.Device;
using Mivolix.EDAdmin.ComLib.Dto.Firmware;
using Mivolix.EDAdmin.ComLib.IF;
using System.Threading;
using System.Globalization;

namespace ElnoVan.ViewModel
{
    internal class FWScheduleSaveProgressViewModel : ViewModelBase
    {
        /// <summary>
        /// ファームウェア更新のスケジュール
        /// </summary>
        private FirmwareSchedule m_schedule;

        public System.Action<bool> CloseDialogBox { get; set; }
        public System.Func<bool> ShowDialogBox { get; set; }

        /// <summary>
        /// Assigned once in the constructor; as a plain auto-property, it raises no change
        /// notification.
        /// </summary>
        public string ProgressText { get; set; }

        public MessageBoxImage msgIcon = MessageBoxImage.Hand;

        public string msgString = string.Empty;

        /// <summary>
        /// コンストラクター 
        /// </summary>
        /// <param name="schedule"></param>
        public FWScheduleSaveProgressViewModel(FirmwareSchedule schedule)
        {
            m_schedule = schedule;

            this.ProgressText = Properties.Resources.Index1206;//スケジュールの登録中...
        }

        /// <summary>
        /// ダイアログボックスの処理 スケジュールの保存を行う
        /// 
        /// スケジュールの内容をDBに保存
        /// </summary>
        public bool SaveFWUpdateSchedule()
        {
            // A null schedule counts as nothing to save and returns true without contacting the
            // server.
            if (m_schedule == null)
            {
                return true;
            }

            if (EDAConstants.Language != EDAConstants.LANGUAGE_AUTO)
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo(EDAConstants.Language);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(EDAConstants.Language);
            }

            int ifResultCode = 0;
            ResultCode resultCode = ResultCode.SUCCEEDED;

            // スケジュールの保存
            EDAComClient comClient = EDAComClient.GetInstance();
            if (comClient == null)
            {
                msgString = Properties.Resources.Index2190;
                return false;
            }
            RunStatusCode runStatus = RunStatusCode.INIT;
            // m_schedule is passed by ref, so the field holds whatever schedule object the call
            // leaves in it.
            string dbRes = comClient.StartSetFirmwareSchedule(ref m_schedule, ref resultCode, ref ifResultCode);

            if (String.IsNullOrEmpty(dbRes))
            {
                msgString = Properties.Resources.Index2190;//"設定に失敗しました。";
                return false;
            }
            int corbaErrorTime = 0;
            // Up to 1800 one-second polls. DB access or running resets the error count and waits.
            // A CORBA error or timeout waits and retries until the eleventh in a row. Any other
            // status stops the loop.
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
            // Every failure path sets the same message, including running out of polls.
            if (resultCode == ResultCode.SUCCEEDED && runStatus == RunStatusCode.NORMAL_TERMINATION)
            {
                return true;
            }
            else
            {
                msgString = Properties.Resources.Index2190;//"設定に失敗しました。";
                return false;
            }
        }

    }
}
