/*
 * Serves firmware update schedules over WCF web endpoints: listing and reading schedules, starting
 * their add, change and delete, direct deletion, edit-state toggling, device progress reports,
 * chunked firmware file download and clause text lookup. Each schedule operation builds a
 * FirmwareDataContainer around ServiceHelper.CreateRequestContainer(), reads or writes through
 * DBAccessProcedure, turns DB containers into ScheduleSummary objects with
 * FWUpdateScheduleDTOConverter, and sets the HTTP status through ServiceHelper. The Start*
 * operations do not write the schedule themselves; they wrap it in a FwUpdateJobParameter, run it
 * through the JobController singleton and return that job's RunId and RunState.
 * GetSetFirmwareScheduleStatus later looks the job up by that RunId for its per-device states.
 * SQLiteException is caught in most methods and routed to ServiceHelper.ThrowSQLiteErrorProcess.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Eventing.Reader;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.IO;
using System.Data.SQLite; 
using log4net;
using System.Runtime.InteropServices;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;


namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// With InstanceContextMode.Single and ConcurrencyMode.Multiple, WCF routes every request to
    /// one instance of this class and lets calls run in parallel on it; the class has no instance
    /// fields, so per-request state lives only in each method's locals.
    /// </summary>
    [WebErrorHandleBehavior]
    [WebCatchControlBehavior(NoCache = true)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]

    public class FirmwareService : IFirmwareService
    {
        #region constant
        /// <summary>
        /// Maximum packet data
        /// </summary>
        private const int maxPacketData = 10240000;
        #endregion

        #region Log
        /// <summary>
        /// base class logger 
        /// </summary>
        static readonly log4net.ILog logger = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion


        #region FW Schedule

        #region  GetFirmwareScheduleList()
        /// <summary>
        /// Get a list of firmware update applications from the URL of "http: // localhost / MivolixNetDeviceAdmin/g/firmware/schedulelist /".
        /// </summary>
        /// <return> The common response status and the values of the firmwares in the specified range.
        /// If no firmware update schedule exists in the DB, an empty list is returned.</return>
        public FirmwareDataContainer GetFirmwareScheduleList(
                                   )
        {
            // ScheduleList starts as an empty list, so the container holds a list before the query
            // runs; the converter's result replaces it on success.
            FirmwareDataContainer firmwareDataContainer
                = new FirmwareDataContainer
                {
                    Request = ServiceHelper.CreateRequestContainer(),
                    ScheduleList = new List<ScheduleSummary>()
                };

            try
            {
                // Calls the same lookup that GetFirmwareScheduleListForDevice calls with a caller
                // id, but passes the literal string "-1", so this overload needs no id parsing or
                // validation.
                List<FwUpdateScheduleContainer> results
                    = DBAccessProcedure.GetFWUpdateSchedule((-1).ToString());

                firmwareDataContainer.ScheduleList
                    = FWUpdateScheduleDTOConverter.ToFUpdateSchedule(results);


                // No empty-result check comes before this, so an empty list is still answered with
                // the GET response code rather than a not-found error.
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);

            }
            catch (SQLiteException ex)
            {
                // Only SQLiteException is caught here; any other exception from the DB layer or
                // the converter propagates out of the method.
                ServiceHelper.ThrowSQLiteErrorProcess(ex, firmwareDataContainer);
            }

            return firmwareDataContainer;
        }

        #endregion

        #region GetFirmwareScheduleList(IList<FwScheduleIdParts> fwScheduleIdList)
        /// <summary>
        /// Get a list of firmware update applications from the URL of "http: // localhost / MivolixNetDeviceAdmin/g/firmware/schedulelist /".
        /// </summary>
        /// <param name="fwScheduleIdList"></param>
        /// <return> The common response status and the values of the firmwares in the specified range.
        /// If no firmware update schedule exists in the DB, an empty list is returned.</return>
        public FirmwareDataContainer GetFirmwareScheduleList(
             IList<FwScheduleIdParts> fwScheduleIdList
           )
        {
            // ScheduleList is not preset in this overload; it stays null until the converter's
            // result is assigned below.
            FirmwareDataContainer firmwareDataContainer
                = new FirmwareDataContainer
                {
                    Request = ServiceHelper.CreateRequestContainer()
                };

            // The null check has to come before the foreach below, which would otherwise
            // dereference fwScheduleIdList.
            ServiceHelper.ThrowIfNull(fwScheduleIdList, firmwareDataContainer);

            List<long> fwScheduleIdListLong = new List<long>();

            // Each string id is parsed to long before any DB access, so the whole list is
            // validated first. Example: ids "12" and "x" parse 12, then hand "x" to ThrowIfNotLong
            // for the error response.
            foreach (FwScheduleIdParts fwScheduleId in fwScheduleIdList)
            {
                long fwScheduleIdLong = 0;
                bool isTryParse = long.TryParse(fwScheduleId.FwScheduleId, out fwScheduleIdLong);
                if (!isTryParse) { 
                    ServiceHelper.ThrowIfNotLong(fwScheduleId.FwScheduleId, firmwareDataContainer); 
                }
                // If ThrowIfNotLong returns for an unparsable id, the value added here is 0, the
                // default that TryParse leaves in fwScheduleIdLong.
                fwScheduleIdListLong.Add(fwScheduleIdLong);
            }


            try
            {
                // All ids go to the DB in a single call; the count of returned schedules is
                // compared with the count of requested ids below.
                List<FwUpdateScheduleContainer> results
                    = DBAccessProcedure.GetFWUpdateSchedule(fwScheduleIdListLong);
                // Three outcomes: no rows calls ThrowDataNotFound; fewer rows than ids marks the
                // response DataNotFound but still returns the rows found; otherwise the result is
                // left as preset. Example: ids 3, 5 and 9 with only 3 and 9 stored give 2 < 3, a
                // partial list flagged DataNotFound. Duplicate ids count twice on the requested
                // side, so if the DB returns one row for them the comparison also flags
                // DataNotFound.
                if (results.Count == 0)
                {
                    ServiceHelper.ThrowDataNotFound(firmwareDataContainer);
                }
                else if (results.Count < fwScheduleIdListLong.Count)
                {
                    firmwareDataContainer.Response.Result = ResultCodeKind.DataNotFound;
                }

                firmwareDataContainer.ScheduleList
                    = FWUpdateScheduleDTOConverter.ToFUpdateSchedule(results);

                // Detail lists are cleared after conversion, so this overload returns schedule
                // summaries without their per-device entries.
                for (int i = 0; i < firmwareDataContainer.ScheduleList.Count; i++)
                {
                    firmwareDataContainer.ScheduleList[i].ScheduleDetailList = null;
                }

                // This overload sets the POST response code, while the parameterless overload sets
                // GET.
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);

            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, firmwareDataContainer);
            }

            return firmwareDataContainer;

        }
        
        #endregion

        #region GetFirmwareScheduleListForDevice(string id)
        /// <summary>
        /// Retrieves a list of firmware update applications set for a particular device from the URL of "http: // localhost / MivolixNetDeviceAdmin / g / firmware / schedulelist / {id} /".
        /// </summary>
        /// <param name="id">Model ID</param>
        /// <return> A list of firmware update schedules applied to a particular device. As a list, return one firmware update schedule in the range of ID acquisition.</return>
        public FirmwareDataContainer GetFirmwareScheduleListForDevice(
            string id
            )
        {
            FirmwareDataContainer firmwareDataContainer
                = new FirmwareDataContainer
                {
                    Request = ServiceHelper.CreateRequestContainer(),
                    ScheduleList = new List<ScheduleSummary>()
                };

            // id must parse as a long before the DB is queried, but the string itself, not a
            // parsed number, is what goes to GetFWUpdateSchedule.
            ServiceHelper.ThrowIfNotLong(id, firmwareDataContainer);

            try
            {
                // An empty result is not treated as not-found here; the response then carries an
                // empty list with the GET response code.
                List<FwUpdateScheduleContainer> results = DBAccessProcedure.GetFWUpdateSchedule(id);

                firmwareDataContainer.ScheduleList
                    = FWUpdateScheduleDTOConverter.ToFUpdateSchedule(results);

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);

            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, firmwareDataContainer);
            }

            return firmwareDataContainer;
        }

        #endregion

        #region "GetFirmwareSchedule(string id)"
        /// <summary>
        /// "Retrieves a list of firmware update applications set for a particular device from the URL of" http: // localhost / MivolixNetDeviceAdmin / g / firmware / schedulelist / {id} / ".
        /// </summary>
        /// <param name="id">Model ID</param>
        /// <return> A list of firmware update schedules applied to a particular device. As a list, return one firmware update schedule in the range of ID acquisition.</return>
        public FirmwareDataContainer GetFirmwareSchedule(
            string id
            )
        {
            FirmwareDataContainer firmwareDataContainer
                = new FirmwareDataContainer
                {
                    Request = ServiceHelper.CreateRequestContainer(),
                    ScheduleList = new List<ScheduleSummary>()
                };
            ServiceHelper.ThrowIfNotLong(id, firmwareDataContainer);

            try
            {
                // Uses GetFWUpdateScheduleDetail rather than GetFWUpdateSchedule; the same detail
                // query also backs the update, start-delete and edit-state methods below.
                List<FwUpdateScheduleContainer> results = DBAccessProcedure.GetFWUpdateScheduleDetail(id);

                firmwareDataContainer.ScheduleList
                    = FWUpdateScheduleDTOConverter.ToFUpdateSchedule(results);

                // Exactly one schedule is required; zero schedules, more than one, or a null list
                // from the converter all go to ThrowDataNotFound.
                if (firmwareDataContainer.ScheduleList != null
                    && firmwareDataContainer.ScheduleList.Count == 1)
                {
                    ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
                }
                else
                {
                    ServiceHelper.ThrowDataNotFound(firmwareDataContainer);
                }
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, firmwareDataContainer);
            }

            return firmwareDataContainer;
        }

        #endregion


        #region StartAddFirmwareSchedule(ScheduleSummary schedule)
        /// <summary>
        /// Add a new firmware update application from the URI of "http: // localhost / MivolixNetDeviceAdmin / g / firmware / schedulelist /".
        /// </summary>
        /// <param name="schedule">Firmware update application that contains the desired firmware update day and time as well as the target model, firmware version, and adaptation.</param>
        /// <return> The common response status, addition status determination ID, and response result list.</return>
        public FirmwareDataContainer StartAddFirmwareSchedule(
                                                    ScheduleSummary schedule
                                            )
        {
            // RunId and RunStatus start as empty and 0, so the container has defined values until
            // the job controller's result overwrites them.
            FirmwareDataContainer firmwareDataContainer = new FirmwareDataContainer
            {
                Request = ServiceHelper.CreateRequestContainer()
                ,
                ProcessingStatusList = new List<ProcessState>()
                ,
                RunId = string.Empty
                ,
                RunStatus = 0
            };

            // Only the schedule itself is null-checked; callers must supply a non-null
            // ScheduleDetailList and, on each non-null detail, non-null FirmwareFile and
            // ClauseData, since these are dereferenced below without checks.
            ServiceHelper.ThrowIfNull(schedule, firmwareDataContainer);


            try
            {
                // Create DateTime, EditDatetime in UTC
                schedule.CreateDate
                    = DTOConverter.FromDateTime(DateTime.UtcNow);
                // Any CreateDate and EditDate sent by the caller are overwritten with UTC stamps;
                // they come from two separate DateTime.UtcNow reads.
                schedule.EditDate
                    = DTOConverter.FromDateTime(DateTime.UtcNow);

                // An empty detail list skips normalization and leaves ProcessingStatusList empty,
                // but the add job is still submitted.
                if (schedule.ScheduleDetailList.Count > 0)
                {
                    Dictionary<string, string> firmwareDictionary
                        = new Dictionary<string, string>();

                    foreach (ScheduleDetail detail in schedule.ScheduleDetailList)
                    {
                        if (detail != null)
                        {
                            // The client's status is reduced to two values: Latest is kept, and
                            // every other value becomes WaitForUpdating.
                            if (detail.UpdateStatus == (int)FwUpdateStatuses.Latest)
                            {
                                detail.UpdateStatus = (int)FwUpdateStatuses.Latest;
                            }
                            else { detail.UpdateStatus = (int)FwUpdateStatuses.WaitForUpdating; }

                            // A missing firmware file path is stored as an empty string rather
                            // than null. A detail that is not Latest is then marked
                            // NotExistFirmwareFile, since no file is referenced. Example:
                            // WaitForUpdating with a null path becomes NotExistFirmwareFile;
                            // Latest with a null path stays Latest.
                            if (string.IsNullOrEmpty(detail.FirmwareFile.FilePath))
                            {
                                detail.FirmwareFile.FilePath = string.Empty;
                                if (detail.UpdateStatus != (int)FwUpdateStatuses.Latest)
                                {
                                    detail.UpdateStatus
                                        = (int)FwUpdateStatuses.NotExistFirmwareFile;
                                }
                            }
                            // The clause file path gets the same null-to-empty normalization, with
                            // no effect on the detail's status.
                            if (string.IsNullOrEmpty(detail.ClauseData.FilePath))
                            {
                                detail.ClauseData.FilePath = string.Empty;
                            }

                            // The response lists each non-null detail's device as WaitForUpdating,
                            // independent of the status stored on the detail above; this is the
                            // initial per-device state returned with the run.
                            firmwareDataContainer.ProcessingStatusList.Add(new ProcessState()
                            {
                                Id = detail.DeviceId,
                                ProcessingStatus = (int)FwUpdateStatuses.WaitForUpdating
                            });
                        }
                    }
                }

                // The schedule is not written here; it is wrapped in a FwScheduleAdding job
                // parameter and run through the JobController singleton, and the JobParameter that
                // comes back supplies the RunId that GetSetFirmwareScheduleStatus accepts.
                FwUpdateJobParameter fwUpdateJobParameter
                    = FwUpdateJobParameter.GetParameter(JobTypes.FwScheduleAdding);
                fwUpdateJobParameter.FwUpdateScheduleSummary = schedule;


                JobParameter addFWSchedule
                   = JobController.GetInstance().ExecuteRequest(fwUpdateJobParameter);


                // The echoed schedule carries the normalized statuses, paths and UTC stamps set
                // above, not the values the caller sent.
                firmwareDataContainer.ScheduleList
                    = new List<ScheduleSummary>() { schedule };

                firmwareDataContainer.RunId = addFWSchedule.RunId.ToString();
                firmwareDataContainer.RunStatus = (int)addFWSchedule.RunState;

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, firmwareDataContainer);
            }

            return firmwareDataContainer;

        }

        #endregion

        #region "StartUpdateFirmwareSchedule(string id, ScheduleSummary schedule)"
        /// <summary>
        /// Change the specified firmware update application from the URL of "http: // localhost / MivolixNetDeviceAdmin / g / firmware / schedulelist / {id} /".
        /// </summary>
        /// <param name="id">Target firmware update application ID</param>
        /// <param name="schedule">Firmware update application contents that need updating</param>
        /// <return> The common response status, model addition / deletion status determination ID, and response result list.</return>
        public FirmwareDataContainer StartUpdateFirmwareSchedule(
            string id, ScheduleSummary schedule)
        {
            FirmwareDataContainer firmwareDataContainer = new FirmwareDataContainer
            {
                Request = ServiceHelper.CreateRequestContainer()
                ,
                ProcessingStatusList = new List<ProcessState>()
                ,
                RunId = string.Empty
                ,
                RunStatus = 0
            };

            // id is validated before schedule is null-checked, and both checks run before any DB
            // access.
            ServiceHelper.ThrowIfNotLong(id, firmwareDataContainer);
            ServiceHelper.ThrowIfNull(schedule, firmwareDataContainer);
            try
            {

                // The stored schedule is loaded first to collect the firmware file ids it already
                // references; it must come back as exactly one entry with a non-null device list,
                // or ThrowDataNotFound is called.
                List<FwUpdateScheduleContainer> lisFwUpdateSchedule
                    = DBAccessProcedure.GetFWUpdateScheduleDetail(id);

                // Holds the stored schedule's FirmwareFileInfo ids as strings; each incoming
                // detail's FirmwareFileId is matched against it below.
                HashSet<string> fwFileIdExistedDB = new HashSet<string>();
                if (lisFwUpdateSchedule != null
                        && lisFwUpdateSchedule.Count == 1
                        && lisFwUpdateSchedule[0].FirmwareUpdateScheduleDeviceList != null)
                {
                    foreach (FwUpdateScheduleDeviceContainer x in lisFwUpdateSchedule[0].FirmwareUpdateScheduleDeviceList)
                    {
                        Entity.FirmwareFileInfo fInfo = x.FirmwareFile;
                        string tmpFirmwareId = string.Empty;
                        // A device entry without a FirmwareFile adds nothing to the set.
                        if (fInfo != null)
                        {
                            tmpFirmwareId = fInfo.Id.ToString();
                            if (!fwFileIdExistedDB.Contains(tmpFirmwareId))
                                fwFileIdExistedDB.Add(tmpFirmwareId);
                        }
                    }

                }
                else
                    ServiceHelper.ThrowDataNotFound(firmwareDataContainer);// Ultility to throw error.


                FwUpdateScheduleContainer fwUpdateScheduleContainer
                    = new FwUpdateScheduleContainer();

                // The route id overrides any ScheduleId in the body, and each non-null detail's
                // ScheduleId below as well, so the job targets the schedule that was loaded above.
                schedule.ScheduleId = id;

                // Create Edit DateTime in UTC.
                schedule.EditDate
                    = DTOConverter.FromDateTime(DateTime.UtcNow);


                if (schedule.ScheduleDetailList.Count > 0)
                {
                    Dictionary<string, string> firmwareDictionary
                        = new Dictionary<string, string>();

                    foreach (ScheduleDetail detail in schedule.ScheduleDetailList)
                    {
                        if (detail != null)
                        {
                            // A FirmwareFileId that the stored schedule does not reference is set
                            // to null, while ids found in the set are kept. Example: stored ids
                            // {"7", "9"}; a detail with "9" keeps it, and a detail with "12" gets
                            // null.
                            if (!fwFileIdExistedDB.Contains(detail.FirmwareFile.FirmwareFileId))
                                detail.FirmwareFile.FirmwareFileId = null; // In this case set null instead of .

                            detail.ScheduleId = id;

                            // Same reduction as in the add path: Latest is kept, and any other
                            // status becomes WaitForUpdating.
                            if (detail.UpdateStatus == (int)FwUpdateStatuses.Latest)
                            {
                                detail.UpdateStatus = (int)FwUpdateStatuses.Latest;
                            }
                            else { detail.UpdateStatus = (int)FwUpdateStatuses.WaitForUpdating; }

                            if (string.IsNullOrEmpty(detail.FirmwareFile.FilePath))
                            {
                                detail.FirmwareFile.FilePath = string.Empty;
                                // Unlike the add path, NotExistFirmwareFile is set only when
                                // FirmwareVersion is also empty. A detail that names a version but
                                // has no file path stays WaitForUpdating.
                                if (detail.UpdateStatus != (int)FwUpdateStatuses.Latest
                                    && string.IsNullOrEmpty(detail.FirmwareFile.FirmwareVersion))
                                // fix bugs to avoid run again special latest printer.
                                {
                                    detail.UpdateStatus
                                        = (int)FwUpdateStatuses.NotExistFirmwareFile;
                                }
                            }
                            if (string.IsNullOrEmpty(detail.ClauseData.FilePath))
                            {
                                detail.ClauseData.FilePath = string.Empty;
                            }

                            // As in the add path, every non-null detail's device is reported as
                            // WaitForUpdating, whatever status was stored on the detail.
                            firmwareDataContainer.ProcessingStatusList.Add(new ProcessState()
                            {
                                Id = detail.DeviceId,
                                ProcessingStatus = (int)FwUpdateStatuses.WaitForUpdating
                            });
                        }
                    }

                }

                // Start changing FW Schedule


                FwUpdateJobParameter fwUpdateJobParameter
                    = FwUpdateJobParameter.GetParameter(JobTypes.FwScheduleUpdating);
                // This method performs no write of the schedule itself; it submits a
                // FwScheduleUpdating job carrying the normalized schedule and returns that job's
                // RunId and RunState.
                fwUpdateJobParameter.FwUpdateScheduleSummary = schedule;

                JobParameter updateFWSchedule
                   = JobController.GetInstance().ExecuteRequest(fwUpdateJobParameter);

                firmwareDataContainer.ScheduleList
                    = new List<ScheduleSummary>() { schedule };

                firmwareDataContainer.RunId = updateFWSchedule.RunId.ToString();
                firmwareDataContainer.RunStatus = (int)updateFWSchedule.RunState;

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Put);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, firmwareDataContainer);
            }

            return firmwareDataContainer;
        }

        #endregion

        #region"StartDeleteFirmwareSchedule(string id)"
        /// <summary>
        /// Deletes a specific firmware update application from the URI of "http: // localhost / MivolixNetDeviceAdmin / g / firmware / schedulelist / {id} /".
        /// </summary>
        /// <param name="id">Target application ID</param>
        /// <return> The common response status and the model addition / deletion judgment ID</return>
        public FirmwareDataContainer StartDeleteFirmwareSchedule(
            string id)
        {
            FirmwareDataContainer firmwareDataContainer = new FirmwareDataContainer
            {
                Request = ServiceHelper.CreateRequestContainer()
                ,
                ProcessingStatusList = new List<ProcessState>()
                ,
                RunId = string.Empty
                ,
                RunStatus = 0
            };

            ServiceHelper.ThrowIfNotLong(id, firmwareDataContainer);

            try
            {
                // The schedule is loaded in full so that its status, start date and detail list
                // can be checked and then handed to the delete job.
                List<FwUpdateScheduleContainer> fwUpdateScheduleContainer
                    = DBAccessProcedure.GetFWUpdateScheduleDetail(id);

                firmwareDataContainer.ScheduleList
                    = FWUpdateScheduleDTOConverter.ToFUpdateSchedule(fwUpdateScheduleContainer);

                // Requires exactly one schedule with a non-null detail list; anything else goes to
                // ThrowDataNotFound.
                if (firmwareDataContainer.ScheduleList != null
                    && firmwareDataContainer.ScheduleList.Count == 1
                    && firmwareDataContainer.ScheduleList[0].ScheduleDetailList != null)
                {
                    ScheduleSummary summary = firmwareDataContainer.ScheduleList[0];

                    bool canDelete = true;
                    ResultCodeKind code = ResultCodeKind.Success;

                    // Deletion is refused while the schedule is PerformingNow, PreDownloading or
                    // UpdatingCanceled, and the refusal is reported as
                    // FaildSetScheduleByFwUpdating.
                    if (summary.ScheduleStatus == (int)FwUpdateScheduleStatuses.PerformingNow ||
                            summary.ScheduleStatus == (int)FwUpdateScheduleStatuses.PreDownloading ||
                            summary.ScheduleStatus == (int)FwUpdateScheduleStatuses.UpdatingCanceled)
                    {
                        canDelete = false;
                        code = ResultCodeKind.FaildSetScheduleByFwUpdating;
                    }
                    else if (summary.ScheduleStatus == (int)FwUpdateScheduleStatuses.Waiting)
                    {
                        // A Waiting schedule also cannot be deleted from one minute before its
                        // start time onward. Example: with a start of 10:00, a request at 09:59:00
                        // or later gets FaildDeleteScheduleJustBeforeUpdate, while one at 09:58:59
                        // proceeds. A start date that does not convert leaves HasValue false, and
                        // deletion is allowed.
                        DateTime? startScheduleDate = DTOConverter.ToDateTimeNullable(summary.StartScheduleDate);
                        DateTime? currentUtc = DateTime.Now;

                        if (startScheduleDate.HasValue && currentUtc >= startScheduleDate.Value.AddMinutes(-1))
                        {
                            canDelete = false;
                            code = ResultCodeKind.FaildDeleteScheduleJustBeforeUpdate;
                        }
                    }

                    // A refusal returns early with the refusal code, an empty RunId and RunStatus
                    // JobState.Rejected; no job is submitted, no response code is set, and
                    // ScheduleList still holds the loaded schedule.
                    if (!canDelete)
                    {
                        firmwareDataContainer.Response.Result = code;
                        firmwareDataContainer.RunId = string.Empty;
                        firmwareDataContainer.RunStatus = (int)JobState.Rejected;
                        return firmwareDataContainer;
                    }

                    // Only non-null details produce ProcessState entries, all WaitForUpdating, as
                    // in the add and update paths.
                    foreach (ScheduleDetail detail in summary.ScheduleDetailList)
                    {
                        if (detail != null)
                        {
                            firmwareDataContainer.ProcessingStatusList.Add(new ProcessState()
                            {
                                Id = detail.DeviceId,
                                ProcessingStatus = (int)FwUpdateStatuses.WaitForUpdating
                            });
                        }
                    }

                    FwUpdateJobParameter fwUpdateJobParameter
                        = FwUpdateJobParameter.GetParameter(JobTypes.FwScheduleDeleting);
                    // The summary handed to the delete job is the one read from the DB, not caller
                    // data.
                    fwUpdateJobParameter.FwUpdateScheduleSummary = summary;

                    JobParameter deleteFWSchedule
                        = JobController.GetInstance().ExecuteRequest(fwUpdateJobParameter);

                    firmwareDataContainer.RunId = deleteFWSchedule.RunId.ToString();
                    firmwareDataContainer.RunStatus = (int)deleteFWSchedule.RunState;

                    ServiceHelper.SetHttpResponseCode(HttpMethodKind.Put);
                }
                else
                {
                    ServiceHelper.ThrowDataNotFound(firmwareDataContainer);
                }
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, firmwareDataContainer);
            }

            return firmwareDataContainer;
        }

        #endregion

        #region GetSetFirmwareScheduleStatus(string runid)
        /// <summary>
        /// Retrieves the status of processing firmware update applications from URLs such as "http: // localhost / MivolixNetDeviceAdmin / g / firmware / schedulelist / runid / {guid} / status /".
        /// </summary>
        /// <param name="runid">Task management ID</param>
        /// <return> Common response status, task status, model addition / deletion status determination ID,
        /// Response to processing status of firmware update application by model
        /// (job status can be in three steps of "queued", "progressing" and "finished")</return>
        public FirmwareDataContainer GetSetFirmwareScheduleStatus(string runid)
        {
            FirmwareDataContainer firmwareDataContainer
                = new FirmwareDataContainer
                {
                    Request = ServiceHelper.CreateRequestContainer(),
                    ProcessingStatusList = new List<ProcessState>(),
                    RunStatus = 0
                };

            // runid must be a GUID string; the Guid.Parse below relies on this check having
            // rejected any other input.
            ServiceHelper.ThrowIfNotGuid(runid, firmwareDataContainer);

            try
            {
                // Looks up the job by run id in the JobController; a null result means the id is
                // unknown there and goes to ThrowNotFoundByRunId.
                JobParameter jobParameter = JobController.GetInstance().GetParameter(Guid.Parse(runid));
                if (jobParameter == null)
                {
                    ServiceHelper.ThrowNotFoundByRunId(firmwareDataContainer);
                }

                // Per-device states come from the job as a dictionary keyed by long; only the
                // values are copied, in the dictionary's enumeration order.
                IDictionary<long, ProcessState> dicFwStatePrg = jobParameter.GetFwUpdateProcessStatus();
                foreach (var processState in dicFwStatePrg)
                {
                    firmwareDataContainer.ProcessingStatusList.Add(processState.Value);
                }

                // RunState is returned as its int value, and RunId is taken from the job, not from
                // the request string.
                firmwareDataContainer.RunStatus = (int)jobParameter.RunState;
                firmwareDataContainer.RunId = jobParameter.RunId.ToString();

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, firmwareDataContainer);
            }

            return firmwareDataContainer;
        }

        #endregion

        #region DeleteFirmwareSchedule("string id")
        /// <summary>
        /// Deletes a specific firmware update application from the URI of "http: // localhost / MivolixNetDeviceAdmin / g / firmware / schedulelist / {id} /".
        /// </summary>
        /// <param name="id">Target application ID</param>
        /// <return> The common response status and the model addition / deletion judgment ID</return>
        public FirmwareDataContainer DeleteFirmwareSchedule(
            string id)
        {
            // Unlike StartDeleteFirmwareSchedule, this method removes the schedule directly
            // through DBAccessProcedure and does not go through the job controller.
            FirmwareDataContainer firmwareDataContainer = new FirmwareDataContainer
            {
                Request = ServiceHelper.CreateRequestContainer()
            };

            // id is checked with ThrowIfNotLong and then parsed again; the parsed value only
            // builds the one-element list for GetFWUpdateSchedule, while the delete itself
            // receives the string.
            ServiceHelper.ThrowIfNotLong(id, firmwareDataContainer);
            List<long> fwScheduleIdListLong = new List<long>();
            long fwScheduleIdLong = 0;
            bool isTryParse = long.TryParse(id, out fwScheduleIdLong);
            if (!isTryParse)
            {
                ServiceHelper.ThrowIfNotLong(id, firmwareDataContainer);
            }
            else {
                fwScheduleIdListLong.Add(fwScheduleIdLong);
            }
            
            try
            {
                List<FwUpdateScheduleContainer> results
                    = DBAccessProcedure.GetFWUpdateSchedule(fwScheduleIdListLong);

                // An empty result goes to ThrowDataNotFound; results[0] below needs at least one
                // row.
                if (results.Count == 0)
                {
                    ServiceHelper.ThrowDataNotFound(firmwareDataContainer);
                }

                bool canDelete = true;
                ResultCodeKind code = ResultCodeKind.Success;

                // Applies the same refusal rules as StartDeleteFirmwareSchedule, but reads
                // FwUpdateStatus and StartDatetime from the DB entity rather than the converted
                // summary, and measures the one-minute window against DateTime.UtcNow.
                int statusSchedule = results[0].FirmwareUpdateSchedule.FwUpdateStatus;
                if (statusSchedule == (int)FwUpdateScheduleStatuses.PerformingNow ||
                    statusSchedule == (int)FwUpdateScheduleStatuses.PreDownloading ||
                    statusSchedule == (int)FwUpdateScheduleStatuses.UpdatingCanceled)
                {
                    canDelete = false;
                    code = ResultCodeKind.FaildSetScheduleByFwUpdating;
                }
                else if (statusSchedule == (int)FwUpdateScheduleStatuses.Waiting)
                {
                    DateTime? startScheduleDate = results[0].FirmwareUpdateSchedule.StartDatetime;
                    DateTime? currentUtc = DateTime.UtcNow;

                    if (startScheduleDate.HasValue && currentUtc >= startScheduleDate.Value.AddMinutes(-1))
                    {
                        canDelete = false;
                        code = ResultCodeKind.FaildDeleteScheduleJustBeforeUpdate;
                    }
                }

                // A refused delete returns early with the converted schedule and the refusal code,
                // and nothing is deleted and no event is raised.
                if (!canDelete)
                {
                    List<ScheduleSummary> scheduleList = FWUpdateScheduleDTOConverter.ToFUpdateSchedule(results);
                    firmwareDataContainer.ScheduleList.Add(scheduleList[0]);
                    firmwareDataContainer.Response.Result = code;
                    return firmwareDataContainer;
                }


                // The return value is treated as an affected-row count, and only exactly 1 counts
                // as success.
                int resultDeleted
                    = DBAccessProcedure.DeleteFWUpdateSchedule(id);

                if (resultDeleted == 1)
                {
                    // After a successful delete, the EventMediator singleton is told that the
                    // schedule set changed, with this service as sender; any other count goes to
                    // ThrowDataNotFound without raising the event.
                    EventMediator.GetInstance().RaiseFwUpdateScheduleChanged(this);

                    ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);
                }
                else
                {
                    ServiceHelper.ThrowDataNotFound(firmwareDataContainer);
                }
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, firmwareDataContainer);
            }


            return firmwareDataContainer;
        }

        #endregion

        #region SetFirmwareScheduleEditState(string id, bool flag) 
        /// <summary>
        /// Set or release the EDIT status to a specific firmware update application from the URL of "http: // localhost / MivolixNetDeviceAdmin / g / firmware / schedulelist / edit / {id} /".
        /// </summary>
        /// <param name="id">Target application ID</param>
        /// <param name="flag">Flag of related items</param>
        /// <return> The common response status and the application information that was changed to EDIT status.</return>
        public FirmwareDataContainer SetFirmwareScheduleEditState(
            string id, bool flag)
        {
            // flag true requests edit state and flag false releases it; a schedule that is
            // PerformingNow or PreDownloading is cancelled instead of being put in edit state.
            FirmwareDataContainer firmwareDataContainer = new FirmwareDataContainer
            {
                Request = ServiceHelper.CreateRequestContainer()
                ,
                ScheduleList = new List<ScheduleSummary>()
            };

            ServiceHelper.ThrowIfNotLong(id, firmwareDataContainer);

            try
            {
                // The schedule is read here to choose the branch and read again after the status
                // write, so the response reflects what was stored.
                List<FwUpdateScheduleContainer> results
                   = DBAccessProcedure.GetFWUpdateScheduleDetail(id);

                List<ScheduleSummary> scheduleSummaryList
                    = FWUpdateScheduleDTOConverter.ToFUpdateSchedule(results);

                ScheduleSummary scheduleSummary = null;

                // Exactly one schedule must be found, or ThrowDataNotFound is called.
                if (scheduleSummaryList != null
                    && scheduleSummaryList.Count == 1)
                {
                    scheduleSummary = scheduleSummaryList[0];
                    if (flag)
                    {
                        // With flag true and a running or pre-downloading schedule, the request
                        // becomes a cancel: CancelFWSchedule receives the parsed id and false, the
                        // status is written as UpdatingCanceled, and the method returns without
                        // the edit-state logic below.
                        if (scheduleSummary.ScheduleStatus == (int)FwUpdateScheduleStatuses.PerformingNow
                            || scheduleSummary.ScheduleStatus == (int)FwUpdateScheduleStatuses.PreDownloading)
                        {
                            logger.DebugFormat("FW Cancel [id = {0}][{1}]", id, scheduleSummary.ScheduleName);

                            long fwScheduleIdLong = 0;

                            firmwareDataContainer.ScheduleList.Add(scheduleSummary);
                            // If the id cannot be parsed here, no cancel is attempted, the status
                            // is not written, and FaildSetScheduleByFwUpdating is returned.
                            bool isTryParse = long.TryParse(id, out fwScheduleIdLong);
                            if (!isTryParse)
                            {
                                logger.DebugFormat("FW Cancel failed.");
                                firmwareDataContainer.Response.Result = ResultCodeKind.FaildSetScheduleByFwUpdating;
                                return firmwareDataContainer;
                            }

                            // A null from CancelFWSchedule sets FaildSetScheduleByFwUpdating, but
                            // execution continues and the status is still written as
                            // UpdatingCanceled below.
                            if(JobController.GetInstance().CancelFWSchedule(fwScheduleIdLong, false) == null)
                            {
                                logger.DebugFormat("FW Cancel failed [id = {0}[{1}]", id, scheduleSummary.ScheduleName);
                                firmwareDataContainer.Response.Result = ResultCodeKind.FaildSetScheduleByFwUpdating;
                            }

                            // scheduleSummary is the same object already added to ScheduleList, so
                            // the response also shows UpdatingCanceled; the write's return value
                            // is not checked on this path.
                            scheduleSummary.ScheduleStatus = (int)FwUpdateScheduleStatuses.UpdatingCanceled;
                            DBAccessProcedure.UpdateFWUpdateScheduleStatus(scheduleSummary);

                            return firmwareDataContainer;
                        }
                        else if (scheduleSummary.ScheduleStatus == (int)FwUpdateScheduleStatuses.UpdatingCanceled)
                        {
                            // A schedule already UpdatingCanceled cannot enter edit state; it is
                            // returned unchanged with FaildSetScheduleByFwUpdating.
                            logger.DebugFormat("FW Cancel failed.");
                            firmwareDataContainer.ScheduleList.Add(scheduleSummary);
                            firmwareDataContainer.Response.Result = ResultCodeKind.FaildSetScheduleByFwUpdating;
                            return firmwareDataContainer;
                        }
                     }
                }
                else
                    ServiceHelper.ThrowDataNotFound(firmwareDataContainer);// Ultility to throw error.

                // In the remaining cases, flag true marks the summary WaitForEdit and flag false
                // returns it to Waiting, whatever its current status.
                if (flag)
                {
                    scheduleSummary.ScheduleStatus = (int)FwUpdateScheduleStatuses.WaitForEdit;
                }
                else// release
                {
                    scheduleSummary.ScheduleStatus = (int)FwUpdateScheduleStatuses.Waiting;

                }

                // resultUpdate starts at 1 so that a skipped write counts as success. With flag
                // true, PreDownloading and PerformingNow have already returned above, so the skip
                // matters only when releasing a running schedule: its stored status is left
                // unchanged and the response still succeeds.
                int resultUpdate = 1;
                if (results[0].FirmwareUpdateSchedule.FwUpdateStatus != (int)FwUpdateScheduleStatuses.PreDownloading &&
                    results[0].FirmwareUpdateSchedule.FwUpdateStatus != (int)FwUpdateScheduleStatuses.PerformingNow)
                {
                    resultUpdate
                    = DBAccessProcedure.UpdateFWUpdateScheduleStatus(scheduleSummary);
                }
                    

                // Re-read after the write, so the response holds the stored schedule rather than
                // the summary changed in memory above.
                List<FwUpdateScheduleContainer> resultsAdd
                    = DBAccessProcedure.GetFWUpdateScheduleDetail(id);
                List<ScheduleSummary> scheduleSummaryListAdd
                    = FWUpdateScheduleDTOConverter.ToFUpdateSchedule(resultsAdd);

                if (scheduleSummaryListAdd != null && scheduleSummaryListAdd.Count == 1)
                {
                    firmwareDataContainer.ScheduleList.Add(scheduleSummaryListAdd[0]);
                }

                // The change event is raised only on release, and only when the stored status was
                // not PreDownloading or PerformingNow, that is, when the status write actually
                // ran.
                if (!flag && results[0].FirmwareUpdateSchedule.FwUpdateStatus != (int)FwUpdateScheduleStatuses.PreDownloading &&
                    results[0].FirmwareUpdateSchedule.FwUpdateStatus != (int)FwUpdateScheduleStatuses.PerformingNow)//Sends FwScheduleChanged message when clicking Cancel
                {
                    EventMediator.GetInstance().RaiseFwUpdateScheduleChanged(this);
                }

                // Only a count of exactly 1, or a skipped write, gets the GET response code; any
                // other count goes to ThrowDataNotFound, after the release event may already have
                // been raised.
                if (resultUpdate == 1)
                {
                    ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
                }
                else
                {
                    ServiceHelper.ThrowDataNotFound(firmwareDataContainer);
                }
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, firmwareDataContainer);
            }

            return firmwareDataContainer;
        }
        #endregion


        #region GetFirmwareUpdateProgress(FwUpdateProgress progress)
        /// <summary>
        /// Notifies the expansion / restoration processing status of firmware update application file for a particular model from URLs such as "http: // localhost / MivolixNetDeviceAdmin / g / firmware / schedulelist / notify".
        /// </summary>
        /// <param name="progress">Response result of process of updating this firmware.</param>
        /// <return> True: Request accepted, false: Processing failed</return>
        public bool GetFirmwareUpdateProgress(FwUpdateProgress progress)
        {

            // Every exception is caught and turned into false, and nothing is rethrown, so the
            // caller sees only the bool.
            bool result = true;
            try
            {
                // new Guid throws on a null or malformed RunId, and a null progress throws here
                // too; either case becomes false before anything reaches the JobController.
                Guid guid = new Guid(progress.RunId);

                // The device's progress report is handed to the JobController together with the
                // parsed run id.
                JobController.GetInstance().SetFwUpdateProgress(progress, guid);

                // Logged only after SetFwUpdateProgress returns, so a report that fails there is
                // not logged.
                logger.DebugFormat("【deviceId】 : {0}({1}) 【status】 : {2} 【error】 : {3} 【progress】 : {4} 【timeout】 : {5}", progress.DeviceId, progress.RunId, progress.StatusCode, progress.ErrorCode, progress.Progress, progress.TimeOut);
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
            }
            catch
            {
                result = false;
            }
        
            return result;
        }

        #endregion

        #region GetFirmwareUpdateFile(string Did, string fid)
        /// <summary>
        ///  It acquires  from the URL of "http: // localhost / MivolixNetDeviceAdmin / g / firmware / schedulelist / {sid} / {did} / {fid} / {tid} / {count}".
        /// </summary>
        /// <param name="sid">Schedule ID</param>
        /// <param name="did">Device ID</param>
        /// <param name="fid">Firmware update file ID</param>
        /// <param name="tid"> firmware update file (temporary file) operation ID []. </param>
        /// <param name="count">Firmware file segmentation counter</param>
        /// <return> Success: Binary data of the update file, failure: HTTP 404 error</return> 
        public Mivolix.DeviceAdmin.Agent.DTO.RCXFileContainer GetFirmwareUpdateFile(string sid, string did, string fid, string tid, string count)
        {
            // Serves one chunk of a cached firmware file per call; count selects the chunk, and
            // eofFlag in the result tells the caller whether it was the last one.
            Mivolix.DeviceAdmin.Agent.DTO.RCXFileContainer rcxMessage = new Mivolix.DeviceAdmin.Agent.DTO.RCXFileContainer();

            var guidAttribute = (GuidAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(GuidAttribute));
            string firmwareCachePath = string.Format("{0}.{1}-{2}.{3}.{4}.{5}",
                                                        System.IO.Path.GetTempPath(),
                                                        guidAttribute.Value,
                                                        sid, did, fid, tid);

            // The cache folder must be a direct child of the temporary folder
            string tempRoot = System.IO.Path.GetFullPath(System.IO.Path.GetTempPath())
                                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            // GetFullPath resolves separators and relative segments that the ids bring in before
            // the parent is taken, and both sides are compared case-insensitively without trailing
            // separators. Example: did "a\b" makes the path <temp>\.<guid>-1.a\b.3.4, whose parent
            // <temp>\.<guid>-1.a differs from the temp root, so DirectoryNotFoundException is
            // thrown.
            string cacheParent = System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(firmwareCachePath));
            if (cacheParent == null
                || !string.Equals(cacheParent.TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar),
                                  tempRoot, StringComparison.OrdinalIgnoreCase))
            {
                throw new DirectoryNotFoundException();
            }

            // Searches the cache folder and all its subfolders for names matching fwfile.*, and
            // the loop below keeps the first entry in the order GetFiles returns; GetFiles throws
            // DirectoryNotFoundException when the folder is absent.
            string[] extFiles = Directory.GetFiles(firmwareCachePath, "fwfile.*", SearchOption.AllDirectories);

            string filePath = null;
            foreach (string filepath in extFiles)
            {
                filePath = filepath;
                break;
            }

            // Acquire file and send to acquisition source
            byte[] rcxData;
            int readSize;
            using (FileStream fs = File.OpenRead(filePath))
            {
                // count is the zero-based chunk index, and the stream is positioned at count *
                // maxPacketData bytes. The product is computed in int, which stays in range only
                // for counts up to 209. Example: count 2 starts at byte 20480000.
                int packageCount = int.Parse(count);
                fs.Position = packageCount * maxPacketData;
                // The last chunk is sized to the bytes that remain, and every other chunk to
                // maxPacketData. Example: for a 25000000-byte file, counts 0 and 1 each read
                // 10240000 bytes, and count 2 reads 25000000 - 20480000 = 4520000.
                if ((packageCount + 1) * maxPacketData > fs.Length)
                {
                    rcxData = new byte[fs.Length - (packageCount * maxPacketData)];
                }
                else
                {
                    rcxData = new byte[maxPacketData];
                }

                // A single Read call fills the buffer, and readSize records how many bytes it
                // actually returned.
                readSize = fs.Read(rcxData, 0, rcxData.Length);
            }

            // End of file is inferred from a short read: readSize below maxPacketData sets eofFlag
            // and deletes the whole cache folder, so later requests for it fail. A file of exactly
            // 20480000 bytes returns two full chunks with eofFlag false, and count 2 then gives a
            // zero-length buffer with eofFlag true.
            if (readSize < maxPacketData)
            {
                rcxMessage.eofFlag = true;
                Directory.Delete(firmwareCachePath, true);
            }
            else
            {
                rcxMessage.eofFlag = false;
            }

            rcxMessage.rcxData = rcxData;
            return rcxMessage;

        }
        #endregion

        #endregion

        #region Clause

        #region GetFirmwareClauseText(string id)
        /// <summary>
        /// Gets the specified firmware license text from the URL of "http: // localhost / MivolixNetDeviceAdmin / g / firmware / schedulelist / clause / {id} /".
        /// </summary>
        /// <param name="id">Schedule ID</param>
        /// <return> The common response status and the clause text of the specified firmware update application.</return>
        public FirmwareDataContainer GetFirmwareClauseText(string id, string code)
        {
            FirmwareDataContainer firmwareDataContainer
                = new FirmwareDataContainer
                {
                    Request = ServiceHelper.CreateRequestContainer()
                    ,
                    ScheduleList = new List<ScheduleSummary>()
                };

            // code is only null-checked, then passed unchanged with the schedule id to
            // GetFWUpdateScheduleClause.
            ServiceHelper.ThrowIfNotLong(id, firmwareDataContainer);
            ServiceHelper.ThrowIfNull(code, firmwareDataContainer);

            try
            {
                List<FwUpdateScheduleContainer> results
                    = DBAccessProcedure.GetFWUpdateScheduleClause(id, code);

                firmwareDataContainer.ScheduleList
                   = FWUpdateScheduleDTOConverter.ToFUpdateSchedule(results);

                // Exactly one resulting schedule is required; zero, more than one, or a null list
                // goes to ThrowDataNotFound.
                if (firmwareDataContainer.ScheduleList != null
                    && firmwareDataContainer.ScheduleList.Count == 1)
                {
                    ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);

                }
                else
                {
                    ServiceHelper.ThrowDataNotFound(firmwareDataContainer);
                }
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, firmwareDataContainer);
            }

            return firmwareDataContainer;
        }
        #endregion

        #endregion
    }
}
