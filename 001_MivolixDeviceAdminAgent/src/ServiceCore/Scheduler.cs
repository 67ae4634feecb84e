/*
 * Drives the agent's periodic work from a one-second timer. Each tick rebuilds the list of
 * schedule items when an event has flagged it stale, and rewrites the firmware-update rows the
 * database lists as running on the first tick after each Start. It then runs every item whose
 * OnTime reports it due and advances that item's next time. UpdateSchedules builds the items from
 * gateway settings and stored schedules, each with a DoAction closure that submits a job or writes
 * firmware-update state. The firmware check compares versions through IsExpectedFWVersion and
 * IsSameFirmwareVersion. Shared state is a set of synchronized booleans plus an interlocked
 * counter that keeps ticks from overlapping.
 */
namespace Mivolix.DeviceAdmin.Agent.ServiceCore
{
    using Mivolix.DeviceAdmin.Agent.Core;
    using Mivolix.DeviceAdmin.Agent.DbAccess;
    using Mivolix.DeviceAdmin.Agent.Discovery;
    using Mivolix.DeviceAdmin.Agent.Entity;
    using Mivolix.DeviceAdmin.Agent.Schedules;
    using Mivolix.DeviceAdmin.Agent.Utils;
    using log4net;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Timers;

    /// <summary>
    /// Disabled is read by Start to decide the report-schedule subscription and again on every
    /// rebuild. DAO is read on every rebuild and inside the item actions, so both can be replaced
    /// through their public setters.
    /// </summary>
    public sealed class Scheduler : IAlwaysWorkable
    {
        /// <summary>
        /// Count of ticks in progress, changed only with Interlocked. Any nonzero value makes a new
        /// tick skip its work.
        /// </summary>
        private int bScheduleDoing;
        /// <summary>
        /// False until the first tick after Start has rewritten the running firmware-update rows.
        /// Start sets it back to false, so the rewrite happens once per Start.
        /// </summary>
        private SynchronizedObject<bool> isValidFWSchedule = new SynchronizedObject<bool>();
        /// <summary>
        /// Set by Start and by HandleScheduleDataChanged. The next tick rebuilds ScheduledJobs and
        /// then clears it.
        /// </summary>
        private SynchronizedObject<bool> isInvalidateSchedule = new SynchronizedObject<bool>();
        /// <summary>
        /// True only while UpdateSchedules runs. Any tick that sees it skips.
        /// </summary>
        private SynchronizedObject<bool> isUpdatingSchedule = new SynchronizedObject<bool>(){Value = false};
        /// <summary>
        /// Seconds between firmware send-complete checks. It is also passed as the numeric argument
        /// to UpdateFwUpdateScheduleTime when a device shows the expected version.
        /// </summary>
        private const int MIN_RECURRENT_INTERVAL_TIME = 30;
        /// <summary>
        /// Number of trailing characters of an update version that IsSameFirmwareVersion also
        /// accepts as a match.
        /// </summary>
        private const int FW_EXTRACT_VERSION_LENGTH = 4;

        public Scheduler()
        {
            this.Disabled = false;
            // Default gateway, which callers may replace through DAO before the first tick.
            this.DAO = new ConcreteDataGateway();
        }

        public bool Disabled { get; set; }

        public IDataGateway DAO { get; set; }

        public void Start()
        {
            ErrorLogSuppresser suppresser = new ErrorLogSuppresser();

            // Report-schedule changes are subscribed only when not disabled, while settings and
            // firmware-schedule changes are always subscribed.
            if (this.Disabled == false)
            {
                // Removing before adding keeps a handler from being attached twice when Start is
                // called again. Removing a delegate that is not attached does nothing.
                EventMediator.GetInstance().ReportScheduleChanged -= new EventHandler(this.HandleScheduleDataChanged);
                EventMediator.GetInstance().ReportScheduleChanged += new EventHandler(this.HandleScheduleDataChanged);
            }

            EventMediator.GetInstance().AppSettingsChanged -= new EventHandler(this.HandleScheduleDataChanged);
            EventMediator.GetInstance().AppSettingsChanged += new EventHandler(this.HandleScheduleDataChanged);
            EventMediator.GetInstance().FwUpdateScheduleChanged -= new EventHandler(this.HandleScheduleDataChanged);
            EventMediator.GetInstance().FwUpdateScheduleChanged += new EventHandler(this.HandleScheduleDataChanged);

            // A fresh empty list plus the invalidate flag makes the first tick build every item.
            // The false firmware flag makes that tick rewrite the running firmware rows.
            this.ScheduledJobs = new List<IScheduleItem>();
            this.IsInvalidateSchedule = true;
            this.IsValidFWSchedule = false;

            // The suppresser, captured by the tick closure, decides from its LastException and
            // this time window whether a caught exception is written to the error log.
            suppresser.SuppressTime = TimeSpan.FromSeconds(ConfigurationUtility.GetErrorSuppressSeconds());
            this.ScheduleTimer = new System.Timers.Timer();
            // Elapsed is raised on thread-pool threads, so ticks can start while an earlier one is
            // still running. The flag and counter checks below make a later tick skip.
            this.ScheduleTimer.Interval = 1000;
            this.ScheduleTimer.Elapsed += (sender, e) =>
            {
                // One timestamp per tick is used for rebuilding, due checks and advancing next
                // times, so every item in a tick sees the same moment.
                DateTime now = DateTime.Now;

                try
                {
                    // A skipping tick returns before the counter is incremented, so it never
                    // reaches the decrement at the end.
                    if (this.IsUpdatingSchedule || this.bScheduleDoing > 0)
                    {
                        logger.DebugFormat("{0} Skip.", this.GetType().Name);
                        return;
                    }

                    Interlocked.Increment(ref this.bScheduleDoing);

                    if (this.IsInvalidateSchedule == true)
                    {
                        // The flag is cleared only after the rebuild returns. If UpdateSchedules
                        // throws, the flag stays set and the next tick tries again.
                        this.UpdateSchedules(now);

                        this.IsInvalidateSchedule = false;

                        logger.DebugFormat("{0} Updated Schedules.", this.GetType().Name);
                    }

                    if (this.IsValidFWSchedule == false)
                    {
                        //When twice process starting, reset schedule is mistake reset.
                        //Reset schedule only first time process starting.
                        foreach (FwUpdateScheduleDeviceContainer item in DBAccessProcedure.GetFWUpdateRunningDeviceDetail())
                        {
                            // Runs before any due item, so the firmware items of this tick already
                            // see the rewritten rows.
                            DBAccessProcedure.UpdateFwUpdateScheduleTime(FwUpdateExecuteStatus.running, 90, item.FirmwareUpdateScheduleDevice.Id, item.FirmwareUpdateScheduleDevice.DeviceId);
                        }

                        foreach (FwUpdateScheduleContainer schedule in DBAccessProcedure.GetRunningFWUpdateSchedule())
                        {
                            DBAccessProcedure.UpdateFWUpdateScheduleStatus(schedule, FwUpdateScheduleStatus.running);
                        }
                        // Set only after both loops finish. An exception in either loop leaves it
                        // false, so the next tick runs both loops again.
                        this.IsValidFWSchedule = true;
                    }

                    // An action that raises a schedule-changed event only sets the flag, so the
                    // list is not changed during this enumeration and the rebuild waits for the
                    // next tick. An exception from one action jumps to the catch: that item's next
                    // time is not advanced and the remaining items wait for the next tick.
                    foreach (var item in this.ScheduledJobs.Where(x => x.OnTime(now)))
                    {
                        item.DoAction();
                        item.UpdateNextSchedule(now);
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and remembered as LastException only when the
                    // suppresser does not suppress it.
                    if (suppresser.IsSuppress(ex) == false)
                    {
                        suppresser.LastException = ex;
                        ErrorLogHelper.GetInstance().WriteEntry(ex.ToString(), EventLogEntryType.Error);
                    }
                }

                // Reached after both normal completion and a caught exception, which returns the
                // counter to zero for the next tick.
                Interlocked.Decrement(ref this.bScheduleDoing);
            };
            this.ScheduleTimer.Start();
            logger.DebugFormat("{0} Start...", this.GetType().Name);
        }

        public void Stop()
        {
            // Stop does nothing when Disabled is set and no timer is running.
            if (this.Disabled == true && this.ScheduleTimer == null)
            {
                return;
            }

            // Nulling the timer makes a second Stop skip this block. Event subscriptions stay
            // attached, so change events still set the invalidate flag after Stop.
            if (this.ScheduleTimer != null)
            {
                this.ScheduleTimer.Stop();
                this.ScheduleTimer.Dispose();
                this.ScheduleTimer = null;
            }
            logger.DebugFormat("{0} Stop.", this.GetType().Name);
        }

        /// <summary>
        /// These wrappers go through SynchronizedObject because the timer threads and the event
        /// handlers both read and write the values.
        /// </summary>
        private bool IsValidFWSchedule
        {
            get
            {
                return this.isValidFWSchedule.Value;
            }
            set
            {
                this.isValidFWSchedule.Value = value;
            }
        }

        private bool IsInvalidateSchedule
        {
            get
            {
                return this.isInvalidateSchedule.Value;
            }
            set
            {
                this.isInvalidateSchedule.Value = value;
            }
        }

        private bool IsUpdatingSchedule
        {
            get
            {
                return this.isUpdatingSchedule.Value;
            }
            set
            {
                this.isUpdatingSchedule.Value = value;
            }
        }

        /// <summary>
        /// Replaced in Start, then cleared and refilled by UpdateSchedules. It is read in the tick
        /// closure.
        /// </summary>
        private IList<IScheduleItem> ScheduledJobs
        {
            get;
            set;
        }

        private System.Timers.Timer ScheduleTimer
        {
            get;
            set;
        }

        /// <summary>
        /// Clears and refills ScheduledJobs, then sets each item's next time from now. When not
        /// disabled it adds four daily report-data collections, an hourly retry and the enabled
        /// report schedules. It then always adds the firmware-update schedules, a send-complete
        /// check, stop-monitoring items for recurrent schedules, a one-minute cleanup and a daily
        /// discovery.
        /// </summary>
        private void UpdateSchedules(DateTime now)
        {
            // Set first so that a tick starting meanwhile skips. The finally clears it even when a
            // gateway call throws, leaving a partly filled list.
            this.IsUpdatingSchedule = true;
            try
            {
                this.ScheduledJobs.Clear();

                if (this.Disabled == false)
                {
                    // The daily time is read when the item is built, but the enable flag is read
                    // inside the action when it runs. Toggling the flag therefore takes effect
                    // without a rebuild, while changing the time needs one.
                    this.ScheduledJobs.Add(new DailyScheduleItem()
                    {
                        SpecifiedTime = this.DAO.ReportDataCollectingTimeForJobLog,
                        DoAction = () =>
                        {
                            if (this.DAO.IsCollectReportDataForJobLog == true)
                            {
                                var parameter = ReportDataCollectParameter.GetParameter(JobTypes.JogLogCollecting, true);
                                JobController.GetInstance().ExecuteRequest(parameter);
                            }
                        }
                    });

                    this.ScheduledJobs.Add(new DailyScheduleItem()
                    {
                        SpecifiedTime = this.DAO.ReportDataCollectingTimeForDeviceUsage,
                        DoAction = () =>
                        {
                            if (this.DAO.IsCollectReportDataForDeviceUsage == true)
                            {
                                var parameter = ReportDataCollectParameter.GetParameter(JobTypes.ReportDataCollectingForDeviceUsage, true);
                                JobController.GetInstance().ExecuteRequest(parameter);
                            }
                        }
                    });

                    this.ScheduledJobs.Add(new DailyScheduleItem()
                    {
                        SpecifiedTime = this.DAO.ReportDataCollectingTimeForSupplyUsage,
                        DoAction = () =>
                        {
                            if (this.DAO.IsCollectReportDataForSupplyUsage == true)
                            {
                                var parameter = ReportDataCollectParameter.GetParameter(JobTypes.ReportDataCollectingForSupplyUsage, true);
                                JobController.GetInstance().ExecuteRequest(parameter);
                            }
                        }
                    });

                    this.ScheduledJobs.Add(new DailyScheduleItem()
                    {
                        SpecifiedTime = this.DAO.ReportDataCollectingTimeForAccessaryInventory,
                        DoAction = () =>
                        {
                            if (this.DAO.IsCollectReportDataForAccessaryInventory == true)
                            {
                                var parameter = ReportDataCollectParameter.GetParameter(JobTypes.ReportDataCollectingForAccessaryInventory, true);
                                JobController.GetInstance().ExecuteRequest(parameter);
                            }
                        }
                    });

                    // Every hour this retries data collection, and also retries job-log collection
                    // while job-log collection is enabled.
                    this.ScheduledJobs.Add(new TimerScheduleItem()
                    {
                        Span = TimeSpan.FromHours(1),
                        DoAction = () =>
                        {
                            var parameter = ReportDataCollectParameter.GetParameter(JobTypes.RetryDataCollect, true);
                            JobController.GetInstance().ExecuteRequest(parameter);

                            if (this.DAO.IsCollectReportDataForJobLog == true)
                            {
                                parameter = ReportDataCollectParameter.GetParameter(JobTypes.RetryJobLogCollect, true);
                                JobController.GetInstance().ExecuteRequest(parameter);
                            }
                        }
                    });

                    foreach (var schedule in this.DAO.GetReportSchedules())
                    {
                        var item = ConvertToReportScheduleItem(schedule);

                        // Only schedules enabled at the rebuild time get an action and join the
                        // list. Others stay out until a later rebuild.
                        if (item.IsEnabled(now))
                        {
                            // item is declared inside the loop body, so each closure captures its
                            // own item and submits its own ScheduleId.
                            item.DoAction = () =>
                            {
                                var parameter = ReportCreateParameter.GetParameter(JobTypes.Reporting);
                                parameter.ScheduleId = item.ScheduleId;
                                JobController.GetInstance().ExecuteRequest(parameter);
                            };
                            this.ScheduledJobs.Add(item);
                        }
                    }
                }

                foreach (var schedule in this.DAO.GetFwUpdateSchedules())
                {
                    var item = ConvertToFwUpdateScheduleItem(schedule);

                    // A reserved schedule joins without the IsEnabled test, because
                    // ConvertToFwUpdateScheduleItem sets RunNow only from the reserved status.
                    if (item.RunNow == true || item.IsEnabled(now,schedule.Id))
                    {
                        item.DoAction = () =>
                        {
                            var parameter = FwUpdateScheduleParameter.GetParameter(JobTypes.FwUpdating);
                            parameter.ScheduleId = item.FwUpdateScheduleId;
                            JobController.GetInstance().ExecuteRequest(parameter);
                        };
                        this.ScheduledJobs.Add(item);
                    }
                }

                // FwUpdateCheck
                // Keep Monitoring the Complete Send Status
                { 
                    // Every MIN_RECURRENT_INTERVAL_TIME seconds, each send-complete device row is
                    // written with a new schedule time when its data is missing, its version
                    // matches, the check throws or its window has passed. Devices still inside
                    // their window are gathered into one collection request.
                    this.ScheduledJobs.Add(new TimerScheduleItem() {
                        Span = TimeSpan.FromSeconds(MIN_RECURRENT_INTERVAL_TIME),
                        DoAction = () =>
                        {
                            IEnumerable<FwUpdateScheduleDevice> fwDevices = this.DAO.GetSendCompleteFwUpdateScheduleDevices();
                            List<DeviceParameter> selectedDevices = new List<DeviceParameter>();

                            foreach (var fwDevice in fwDevices)
                            {
                                List<DeviceDataSetContainer> devices = DBAccessProcedure.GetDeviceDataSet(new List<long>() { fwDevice.DeviceId });
                                // A missing device row or an empty current or target version
                                // cannot be compared, so the row is written with the value 90 at
                                // once.
                                if (devices.Count == 0 ||
                                    string.IsNullOrEmpty(devices[0].Device.Firmwareversion) ||
                                    string.IsNullOrEmpty(fwDevice.UpdateVersion))
                                {
                                    DBAccessProcedure.UpdateFwUpdateScheduleTime(FwUpdateExecuteStatus.running, 90, fwDevice.Id, fwDevice.DeviceId);
                                }
                                else
                                {
                                    try
                                    {
                                        // A matching version writes MIN_RECURRENT_INTERVAL_TIME as
                                        // the numeric argument. A mismatch is judged by the time
                                        // window below.
                                        if (this.IsExpectedFWVersion(fwDevice, devices[0]) == true)
                                        {
                                            DBAccessProcedure.UpdateFwUpdateScheduleTime(FwUpdateExecuteStatus.running, MIN_RECURRENT_INTERVAL_TIME, fwDevice.Id, fwDevice.DeviceId);
                                        }
                                        else
                                        {
                                            // The window opens SectionB3 seconds after
                                            // CompleteDatetime and closes SectionB4 seconds after
                                            // that. For example, completion at 10:00:00 with
                                            // SectionB3 of 60 and SectionB4 of 300 collects the
                                            // device from 10:01:00 through 10:06:00 and closes the
                                            // row after 10:06:00.
                                            DateTime limitStartTime = fwDevice.CompleteDatetime.Value.AddSeconds(fwDevice.SectionB3);
                                            DateTime limitEndTime = fwDevice.CompleteDatetime.Value.AddSeconds(fwDevice.SectionB3 + fwDevice.SectionB4);

                                            DateTime now = DateTime.Now;

                                            // Inside the window the device id is queued once, even
                                            // when several rows share it. After the window, the
                                            // row is written with 57 or 90 depending on the
                                            // device's collected status. Before the window nothing
                                            // is written, so the row is checked again on the next
                                            // run.
                                            if (limitStartTime <= now && now <= limitEndTime)
                                            {
                                                //Start limit time ~ end limit time
                                                if (selectedDevices.FirstOrDefault(x => x.DeviceId == fwDevice.DeviceId) == null)
                                                {
                                                    //Add examined device.
                                                    selectedDevices.Add(new DeviceParameter()
                                                    {
                                                        DeviceId = fwDevice.DeviceId
                                                    });
                                                }
                                            }
                                            else if (limitEndTime < now)
                                            {
                                                //Elapsed end limit time
                                                if (devices[0].DeviceInfoCollectDate.CollectedStatus != 20)
                                                {
                                                    DBAccessProcedure.UpdateFwUpdateScheduleTime(FwUpdateExecuteStatus.running, 57, fwDevice.Id, fwDevice.DeviceId);
                                                }
                                                else
                                                {
                                                    DBAccessProcedure.UpdateFwUpdateScheduleTime(FwUpdateExecuteStatus.running, 90, fwDevice.Id, fwDevice.DeviceId);

                                                }
                                            }
                                            // Ignore start limit time not reached
                                        }
                                    }
                                    catch
                                    {
                                        // An exception from the version comparison, or from
                                        // CompleteDatetime having no value, leads to the same
                                        // write as missing data.
                                        DBAccessProcedure.UpdateFwUpdateScheduleTime(FwUpdateExecuteStatus.running, 90, fwDevice.Id, fwDevice.DeviceId);
                                    }
                                }
                            }

                            // At most one collection request is sent per run, covering all queued
                            // devices, and none when the list is empty.
                            if (selectedDevices.Count > 0)
                            {
                                var parameter = DeviceDataCollectParameter.GetParameter(JobTypes.DeviceDataCollectingByFWUpdateSchedule);
                                parameter.SelectedDevices = selectedDevices;
                                JobController.GetInstance().ExecuteRequest(parameter);
                            }
                        }
                    });
                }

                // FwUpdateStopMonitoring
                {
                    foreach (var schedule in this.DAO.GetRecurrentFwUpdateSchedules())
                    {
                        var item = ConvertToFwUpdateStopScheduleItem(schedule);

                        // Only recurrent-mode schedules with both a start and a completion time
                        // get a stop-monitoring item. Here StartDateTime holds the completion
                        // time, as set by ConvertToFwUpdateStopScheduleItem.
                        if (item.FWScheduleMode == (int)FwUpdateScheduleMode.TYPE_RECURRENT)
                        {
                            if (item.StartDateTime != null)
                            {
                                if (item.CompleteScheduleDatetime != null)
                                {
                                    item.DoAction = () =>
                                    {
                                        // Searches days one to seven after the stored start for
                                        // the first start at or after the current minute whose
                                        // weekday bit is set in FWRecurrentDay. Sunday is bit 1
                                        // and Saturday is bit 64. If no day matches, the seventh
                                        // day's values remain. Example: start Monday 02:00, now
                                        // Monday 03:00, mask 10 (Monday and Wednesday). i=1 gives
                                        // Tuesday, whose bit 4 is unset; i=2 gives Wednesday,
                                        // whose bit 8 is set, so the loop stops there.
                                        DateTime StartDateTime = (DateTime)item.FWStartDateTime;
                                        DateTime CompletScheduleDateTime = (DateTime)item.CompleteScheduleDatetime;
                                        DateTime currentTime = DateTime.Now;
                                        DateTime nowTime = new DateTime(currentTime.Year, currentTime.Month, currentTime.Day, currentTime.Hour, currentTime.Minute, 0, 0);
                                        for (int i = 1; i < 8; i++)
                                        {
                                            //set one week later data
                                            StartDateTime = ((DateTime)item.FWStartDateTime).AddDays(i);
                                            CompletScheduleDateTime = ((DateTime)item.CompleteScheduleDatetime).AddDays(i);

                                            if (StartDateTime >= nowTime)
                                            {
                                                //get upcoming data
                                                double currentDay = Math.Pow(2, (int)StartDateTime.DayOfWeek);
                                                if ((item.FWRecurrentDay & (int)currentDay) == currentDay)
                                                {
                                                    break;
                                                }
                                            }
                                        }

                                        // When the next start comes before 30 minutes past the
                                        // stored completion time, the suspend time moves to that
                                        // occurrence's completion time, and a nonzero update
                                        // raises the change event that flags a rebuild. Otherwise
                                        // the schedule is cancelled with rescheduling requested.
                                        // Example: completion Tuesday 01:45 with next start
                                        // Tuesday 02:00 is earlier than 02:15, so the suspend time
                                        // moves.
                                        if (((DateTime)item.StartDateTime).AddMinutes(30) > StartDateTime)
                                        {
                                            if (DBAccessProcedure.UpdateFWUpdateSuspendTime(item.FwUpdateScheduleId, CompletScheduleDateTime) != 0)
                                            {
                                                EventMediator.GetInstance().RaiseFwUpdateScheduleChanged(this);
                                            }
                                        }
                                        else
                                        {
                                            logger.Debug("FW update cancel.");
                                            JobController.GetInstance().CancelFWSchedule(item.FwUpdateScheduleId, bReschedule: true);
                                        }
                                    };
                                    this.ScheduledJobs.Add(item);
                                }
                            }
                        }
                    }
                }

                // FwUpdate schedule cancel
                this.ScheduledJobs.Add(new TimerScheduleItem()
                {
                    Span = TimeSpan.FromMinutes(1),
                    DoAction = () =>
                    {
                        // Requests firmware-schedule cleaning once a minute, whether or not the
                        // scheduler is disabled.
                        var parameter = FwUpdateScheduleParameter.GetParameter(JobTypes.FwUpdateScheduleCleaning);
                        JobController.GetInstance().ExecuteRequest(parameter);
                    }
                });

                //Discovery devices.
                this.ScheduledJobs.Add(new DailyScheduleItem()
                {
                    SpecifiedTime = this.DAO.RegularDeviceDiscoveryTime,
                    DoAction = () =>
                    {
                        // Discovery runs only when it is enabled, the PC is not suspended, and
                        // IsNowSpecifiedTime accepts the configured time. A false result is logged
                        // to the discovery log when both suspend and resume times have been
                        // recorded, and otherwise to the debug log; either way the run is skipped,
                        // not done late.
                        if (this.DAO.IsEnableRegularDiscovery == true)
                        {
                            if (PowerModeChangedInfo.Instance.PowerModeState == PowerModeState.Suspended)
                            {
                                DiscoveryLogger.GetInstance().InfoFormat("Skip device discovery. ({0})", string.Format("PC is in suspend. (Suspend Time: {0}, Resume Time: {1})", PowerModeChangedInfo.Instance.SuspendTime.ToString(), DateTime.Now.ToString()));
                                return;
                            }

                            if (DateHelper.IsNowSpecifiedTime(this.DAO.RegularDeviceDiscoveryTime) == false)
                            {
                                if(PowerModeChangedInfo.Instance.SuspendTime != DateTime.MinValue && PowerModeChangedInfo.Instance.ResumeTime != DateTime.MaxValue)
                                {
                                    DiscoveryLogger.GetInstance().InfoFormat("Skip device discovery. ({0})", string.Format("PC is in suspend. (Suspend Time: {0}, Resume Time: {1})", PowerModeChangedInfo.Instance.SuspendTime.ToString(), PowerModeChangedInfo.Instance.ResumeTime.ToString()));
                                    return;
                                }

                                logger.DebugFormat("Skip device discovery. ({0})", string.Format("PC is in suspend. (Suspend Time: {0}, Resume Time: {1})", PowerModeChangedInfo.Instance.SuspendTime.ToString(), PowerModeChangedInfo.Instance.ResumeTime.ToString()));
                                return;
                            }

                            var parameter = DeviceDiscoveryParameter.GetParameter(JobTypes.AllDeviceDiscovery);
                            JobController.GetInstance().ExecuteRequest(parameter);
                        }
                    }
                });

                // Every item gets its next time from the tick's own now before the same tick
                // checks OnTime.
                foreach (var item in this.ScheduledJobs)
                {
                    item.UpdateNextSchedule(now);
                    logger.DebugFormat("{0} Schedule Job is {1}", this.GetType().Name, item);
                }
            }
            finally
            {
                this.IsUpdatingSchedule = false;
            }
        }

        /// <summary>
        /// Check the received device firmware version.
        /// </summary>
        /// <param name="fwDevice">Correspondence firmware update schedule device.</param>
        /// <param name="device">Correspondence device.</param>
        /// <returns>Version match condition.(true:Matched )</returns>
        private bool IsExpectedFWVersion(FwUpdateScheduleDevice fwDevice, DeviceDataSetContainer device)
        {
            // When the base and update versions match, the device's reported version cannot tell
            // them apart, so the encrypted header decides instead. Without header text the method
            // falls through to false.
            if (IsSameFirmwareVersion(fwDevice.BaseVersion,fwDevice.UpdateVersion))
            {
                if (string.IsNullOrEmpty(fwDevice.HeaderFileRcx) == false)
                {
                    try
                    {
                        //Decrypt Header file of Additional conditions.
                        string condition;
                        string expect;
                        // The header is Base64 text that decrypts to UTF-8. The pattern takes the
                        // condition and the expected text from the quoted values 1 and 2 after an
                        // [F_...] section name, and a header without that shape returns false.
                        using (MemoryStream cipherStream = new MemoryStream(Convert.FromBase64String(fwDevice.HeaderFileRcx)))
                        using (MemoryStream decrptyStream = new MemoryStream())
                        {
                            Mivolix.PCC.CryptoHelper.DecryptFile(cipherStream, decrptyStream, "CRYPTO_PASSWORD_PLACEHOLDER");
                            string header = UTF8Encoding.UTF8.GetString(decrptyStream.ToArray());

                            Regex headerRegex = new Regex(@"\[F_(?<index>.+)\].*1=""(?<condition>.+)"".*2=""(?<expect>.+)"".*3=""(.+)""", RegexOptions.Singleline);
                            Match match = headerRegex.Match(header);

                            if (match.Success == false)
                            {
                                return false;
                            }

                            string index = match.Groups["index"].Value;
                            condition = match.Groups["condition"].Value;
                            expect = match.Groups["expect"].Value;
                        }

                        //Check the firmware matches the additional conditions in the Header file.
                        {
                            // Turns the wildcard condition into a regex: dots and pluses become
                            // literal, * becomes any run and ? an optional character. For example,
                            // A.1* becomes A\.1.* and, being unanchored, matches anywhere in the
                            // option text.
                            condition = condition.Replace(".", "\\.");
                            condition = condition.Replace("+", "\\+");
                            condition = condition.Replace("*", ".*");
                            condition = condition.Replace("?", ".?");

                            // The option firmware text comes from the device info item named
                            // OPTFWV. Without it, or when it is empty, the method returns false.
                            var item = device.DeviceInfoList.FirstOrDefault(x => x.ItemName == "OPTFWV");
                            if (item != null && string.IsNullOrEmpty(item.ItemValue) == false)
                            {
                                //If firmware satisfies Additional condition, checks the new version of firmware.
                                string fwOption = item.ItemValue;

                                Regex conditionRegex = new Regex(@condition);
                                if (conditionRegex.IsMatch(fwOption))
                                {
                                    // Double spaces separate entries, and any entry containing the
                                    // expected text counts as updated. For example, X 1.0  Y 2.0
                                    // splits into X 1.0 and Y 2.0.
                                    foreach (string val in fwOption.Replace("  ", "#").Split('#'))
                                    {
                                        if (val.IndexOf(expect) >= 0)
                                        {
                                            //Updated
                                            return true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        //If an error occurs, not to perform a update.
                        return false;
                    }
                    // Header present, but either the condition did not match or no entry contained
                    // the expected text.
                    return false;
                }
            }
            else
            {
                // With differing base and update versions, the device's reported version is
                // compared directly with the target.
                return IsSameFirmwareVersion(device.Device.Firmwareversion,fwDevice.UpdateVersion);
            }
            return false;
        }

        /// <summary>
        /// Matches when the current version contains the whole update version, or its last four
        /// characters. For example, V1.20 against X01.20 fails the first test but matches on 1.20.
        /// Update versions shorter than four characters use only the first test.
        /// </summary>
        private bool IsSameFirmwareVersion(string currentVersion,string updateVersion)
        {
            if (currentVersion.IndexOf(updateVersion) >= 0)
            {
                //Updated
                return true;
            }
            else if (updateVersion.Length >= FW_EXTRACT_VERSION_LENGTH)
            {
                if (currentVersion.IndexOf(updateVersion.Substring(updateVersion.Length - FW_EXTRACT_VERSION_LENGTH, FW_EXTRACT_VERSION_LENGTH)) >= 0)
                {
                    //Updated
                    return true;
                }
            }
            return false;
        }

        public static ReportScheduleItem ConvertToReportScheduleItem(ReportSchedule entity)
        {
            // The item type comes from the recurrence type. NoEndDate is true exactly when
            // EndDateFlag is 0.
            ReportScheduleItem item = ReportScheduleItem.GetItem((ReportRecurrenceTypes)entity.RecurrenceType);

            item.ScheduleId = entity.Id;
            item.StartDateTime = entity.StartDatetime;
            item.NoEndDate = entity.EndDateFlag == 0;
            item.EndDate = entity.EndDate;
            item.RecurrenceDayOfWeek = (DayOfWeek)entity.RecurrenceDayOfWeek;
            item.RecurrenceDayOfMonth = entity.RecurrenceDayOfMonth;
            item.RecurrenceDayOfYear = entity.RecurrenceDayOfYear;
            item.LastExecStartDateTime = entity.LastExecStartDatetime;
            item.LastExecDateTime = entity.LastExecDatetime;

            return item;
        }

        public static FwUpdateScheduleItem ConvertToFwUpdateScheduleItem(FwUpdateSchedule entity)
        {
            var item = new FwUpdateScheduleItem();
            item.FwUpdateScheduleId = entity.Id;
            item.StartDateTime = entity.StartDatetime;
            // RunNow is true only for reserved schedules, which lets UpdateSchedules add them
            // without the IsEnabled test.
            item.RunNow = entity.FwUpdateStatus == FwUpdateScheduleStatus.reserved;
            return item;
        }

        public static FwUpdateScheduleItem ConvertToFwUpdateStopScheduleItem(FwUpdateSchedule entity)
        {
            var item = new FwUpdateScheduleItem();
            item.FwUpdateScheduleId = entity.Id;
            // Unlike ConvertToFwUpdateScheduleItem, this puts the completion time into
            // StartDateTime, and the real start into FWStartDateTime for the weekday search.
            item.StartDateTime = entity.CompleteScheduleDatetime;
            item.RunNow = entity.FwUpdateStatus == FwUpdateScheduleStatus.reserved;
            item.FWScheduleMode = entity.Mode;
            item.FWRecurrentDay = entity.RecurrentDay;
            item.FWStartDateTime = entity.StartDatetime;
            item.CompleteScheduleDatetime = entity.CompleteScheduleDatetime;
            return item;
        }

        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Only sets the flag, so several events between ticks cause a single rebuild on the next
        /// tick.
        /// </summary>
        private void HandleScheduleDataChanged(object sender, EventArgs e)
        {
            this.IsInvalidateSchedule = true;
        }
    }
} 
