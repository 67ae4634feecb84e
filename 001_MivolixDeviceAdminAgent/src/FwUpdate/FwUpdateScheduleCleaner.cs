/*
 * Job worker that deletes the firmware files of rescheduled firmware update schedules once a
 * configured number of minutes has passed since each schedule's start time. DoWork rejects a null
 * parameter and keeps it as a FwUpdateScheduleParameter. It then takes one timestamp, walks the
 * schedules returned by the database layer, and asks that layer to delete the files for each
 * expired schedule.
 */
using System;
using System.Reflection;
using System.ServiceProcess;

using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent.FwUpdate
{
    public class FwUpdateScheduleCleaner : IJobWorkable
    {
        private FwUpdateScheduleParameter fwUpdateScheduleParameter = null;

        private static readonly log4net.ILog logger
            = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// スケジュールオブジェクト削除の実行メイン
        /// </summary>
        /// <param name="inParameter"></param>
        public void DoWork(JobParameter inParameter)
        {
            ArgumentChecker.ThrowIfNull(
                inParameter
                , nameof(inParameter));

            fwUpdateScheduleParameter = inParameter as FwUpdateScheduleParameter;

            // Taken once before the loop so every schedule is compared with the same instant.
            DateTime currentDateTime = DateTime.Now;

            foreach (var item in DBAccessProcedure.GetFWUpdateReScheduling())
            {
                int saveMinutes = ConfigurationUtility.GetDeleteFirmwareFileMinutes(); // スケジュール終了から暫くしたら削除

                logger.DebugFormat(
                "scheduleId : {0}, StartDateTime : {1}, SaveMinutes : {2}"
                , item.FirmwareUpdateSchedule.Id
                , item.FirmwareUpdateSchedule.StartDatetime
                , saveMinutes);

                // The current time must be strictly later than start plus the retention time: with
                // a 10:00 start and 60 minutes, files are deleted only once the current time is
                // past 11:00.
                if (item.FirmwareUpdateSchedule.StartDatetime.Value.AddMinutes(saveMinutes) < currentDateTime)
                {
                    logger.DebugFormat(
                        "【RunOver】scheduleId : {0} is delete."
                        , item.FirmwareUpdateSchedule.Id);

                    // 経過時間になったら 日本語XMLファイル、XLSXファイル、工場XMLファイル削除
                    DBAccessProcedure.DeleteFirmwareFile(item.FirmwareUpdateSchedule.Id);
                }
            }
        }
    }
}
