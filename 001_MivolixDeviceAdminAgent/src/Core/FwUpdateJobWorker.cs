/*
 * Carries out firmware-update schedule jobs. DoWork casts the job parameter to
 * FwUpdateJobParameter, dispatches on its JobType to add, update or delete the schedule in the
 * database, and then raises the schedule-changed event through EventMediator. Each operation first
 * returns early when ProcessStateList is null. It then builds a Device list from the schedule's
 * detail entries and passes it to SetFirmwareUpdateProcessStatus before touching the database.
 * Results flow back through the same parameter object: the new schedule ID after an add, and the
 * reloaded schedule after an update.
 */
using System;
using System.Collections.Generic;
using log4net;

using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// ファームウェアアップデートスケジュールのワーカークラスです。
    /// </summary>
    public class FwUpdateJobWorker : IJobWorkable
    {

        #region method

        /// <summary>
        /// ファームウェアアップデートスケジュールのワーカで受け取った情報の内容で
        /// 実処理を行う
        /// </summary>
        /// <param name="inParameter">ファームウェアアップデートスケジュール用パラメータ</param>
        /// <exception cref="System.ArgumentNullException">引数がnullの場合</exception>
        public void DoWork(JobParameter inParameter)
        {
            // A null parameter throws ArgumentNullException; a parameter of another type is
            // ignored without raising the event.
            ArgumentChecker.ThrowIfNull(inParameter, "inParameter");

            FwUpdateJobParameter param = inParameter as FwUpdateJobParameter;

            // FwUpdateJobParameterでなければ処理を戻す
            if (param == null)
            {
                return;
            }
            // Job types other than the three schedule operations fall through without work, yet
            // the change event below is still raised.
            switch (param.JobType)
            {
                case JobTypes.FwScheduleAdding:
                    AddFirmwareUpdateSchedule(param);
                    break;
                case JobTypes.FwScheduleUpdating:
                    UpdateFirmwareUpdateSchedule(param);
                    break;
                case JobTypes.FwScheduleDeleting:
                    DeleteFirmwareUpdateSchedule(param);
                    break;
            }

            // Reached only when the operation returns normally; if it throws, listeners are not
            // notified.
            EventMediator.GetInstance().RaiseFwUpdateScheduleChanged(this);
        }

        /// <summary>
        /// ファームウェアアップデートスケジュールの追加を行います
        /// </summary>
        /// <param name="inParameter">ファームウェアアップデートスケジュール用パラメータ</param>
        public void AddFirmwareUpdateSchedule(FwUpdateJobParameter inParameter)
        {
            IList<ProcessState> PSList =
                inParameter.ProcessStateList;
            ScheduleSummary schedule = inParameter.FwUpdateScheduleSummary;

            // ProcessStatusのDTOリストがなければ、処理を戻す
            if (PSList == null)
            {
                return;
            }

            // 選択されたデバイス情報
            List<Device> selectDevices = new List<Entity.Device>();

            // ScheduleDetailList is read without a null check, so a missing summary throws. Each
            // DeviceId is a string parsed with long.Parse, so a non-numeric ID throws
            // FormatException before any database write.
            foreach (ScheduleDetail detail in schedule.ScheduleDetailList)
            {
                selectDevices.Add(new Device() { Id = long.Parse(detail.DeviceId) });
            }

            // プロコッセスステータスの取得
            inParameter.SetFirmwareUpdateProcessStatus(selectDevices);

            // スケジュールDB登録
            long schId = DBAccessProcedure.AddFWUpdateSchedule(inParameter.FwUpdateScheduleSummary, inParameter);

            // DBから生成されたIDを返す
            inParameter.FwUpdateScheduleSummary.ScheduleId = schId.ToString();
        }

        /// <summary>
        /// ファームウェアアップデートスケジュールの更新を行います
        /// </summary>
        /// <param name="inParameter">ファームウェアアップデートスケジュール用パラメータ</param>
        public void UpdateFirmwareUpdateSchedule(FwUpdateJobParameter inParameter)
        {
            IList<ProcessState> PSList =
                inParameter.ProcessStateList;
            ScheduleSummary schedule = inParameter.FwUpdateScheduleSummary;

            // ProcessStatusのDTOリストがなければ、処理を戻す
            if (PSList == null)
            {
                return;
            }

            // 選択されたデバイス情報
            List<Device> selectDevices = new List<Entity.Device>();

            // Same device-list construction as the add path, with the same exceptions on a missing
            // summary or non-numeric ID.
            foreach (ScheduleDetail detail in schedule.ScheduleDetailList)
            {
                selectDevices.Add(new Device() { Id = long.Parse(detail.DeviceId) });
            }

            // プロコッセスステータスの取得
            inParameter.SetFirmwareUpdateProcessStatus(selectDevices);

            // スケジュールDB更新
            FwUpdateScheduleContainer con = 
                DBAccessProcedure.UpdateFWUpdateSchedule(inParameter.FwUpdateScheduleSummary, inParameter);

            // The converter works on lists, so the single container is wrapped in a one-element
            // list, and element 0 of the result replaces the caller's summary.
            List<FwUpdateScheduleContainer> containerList = new List<FwUpdateScheduleContainer>();
            containerList.Add(con);

            // contrainerをDTO変換
            List<ScheduleSummary> summaryList = Utils.Converter.FWUpdateScheduleDTOConverter.ToFUpdateSchedule(containerList);

            // DBから更新されたスケジュールを返す
            inParameter.FwUpdateScheduleSummary = summaryList[0];
        }

        /// <summary>
        /// ファームウェアアップデートスケジュールの削除を行います
        /// </summary>
        /// <param name="inParameter">ファームウェアアップデートスケジュール用パラメータ</param>
        public void DeleteFirmwareUpdateSchedule(FwUpdateJobParameter inParameter)
        {
            IList<ProcessState> PSList = inParameter.ProcessStateList;
            ScheduleSummary schedule = inParameter.FwUpdateScheduleSummary;

            if (PSList == null)
            {
                return;
            }
            
            // 選択されたデバイス情報
            List<Device> selectDevices = new List<Entity.Device>();

            foreach (ScheduleDetail detail in schedule.ScheduleDetailList)
            {
                selectDevices.Add(new Device() { Id = long.Parse(detail.DeviceId) });
            }
            
            // プロコッセスステータスの取得
            inParameter.SetFirmwareUpdateProcessStatus(selectDevices);

            // Devices are marked Deleting before the database delete and Complete only after it
            // returns; if DeleteFWUpdateSchedule throws, the Complete step is not reached.
            foreach (Device dev in selectDevices)
            {
                inParameter.SetFwUpdateProcess(dev.Id, ProcessStateCode.Deleting);
            }

            // スケジュールDB削除
            DBAccessProcedure.DeleteFWUpdateSchedule(schedule.ScheduleId);

            foreach (Device dev in selectDevices)
            {
                inParameter.SetFwUpdateProcess(dev.Id, ProcessStateCode.Complete);
            }
        }
        #endregion
    }
}
