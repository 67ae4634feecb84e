/*
 * Exposes alert templates, their subscriber groups and alert logs over WCF, moving data between
 * SQLite rows from DBAccessProcedure and DTOs through AlertServiceDTOConverter. Each method
 * follows the same path. It builds the response container with a request record, validates input
 * through ServiceHelper, does the database work inside a try that catches only SQLiteException,
 * and then sets the HTTP status for its verb. A single instance serves all calls concurrently, so
 * every method keeps its working state in locals; the static logger is the only field.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using log4net;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Reflection;
using System.ServiceModel;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// 通知マスター情報を扱うWCFサービス
    /// </summary>
    [WebErrorHandleBehavior]
    [WebCatchControlBehavior(NoCache = true)]
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class AlertService : IAlertService
    {
        /// <summary>ロガー</summary>
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <inheritdoc/>
        public AlertDataContainer GetAlertList()
        {
            // The container is built before anything else because every helper below takes it as
            // an argument, and AlertList starts empty so callers get an empty list rather than
            // null when nothing matches.
            AlertDataContainer result = new AlertDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                AlertList = new List<AlertData>()
            };

            try
            {
                List<AlertTemplateGroupContainer> entities = DBAccessProcedure.GetAlertTemplateGroup(-1);
                // An empty table is not treated as an error here: the result code becomes
                // DataNotFound, but the method still sets the GET status and returns normally,
                // unlike the id-based lookups below that call ThrowDataNotFound.
                if (entities.Count == 0)
                {
                    result.Response.Result = ResultCodeKind.DataNotFound;
                }
                else
                {
                    foreach (AlertTemplateGroupContainer entity in entities)
                    {
                        AlertData resultDataBuf = AlertServiceDTOConverter.ToAlertData(entity);
                        result.AlertList.Add(resultDataBuf);
                    }
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (SQLiteException e)
            {
                // Only SQLiteException is handled, so an exception raised by the converter or any
                // other non-SQLite source is not caught by this method.
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }
            return result;
        }

        /// <inheritdoc/>
        public AlertDataContainer GetAlertSubscriptionGroup(string id)
        {
            AlertDataContainer result = new AlertDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                SubscriberGroupList = new List<AlertSubscriptionGroup>()
            };
            
            // The numeric check must run before long.Parse, which sits outside the try and would
            // raise FormatException for "abc" or OverflowException for a value above
            // long.MaxValue.
            ServiceHelper.ThrowIfNotLong(id, result);
            long longId = long.Parse(id);

            try
            {
                List<AlertGroupDeviceContainer> entities = DBAccessProcedure.GetAlertGroupDevice(longId);
                // No rows is reported through ThrowDataNotFound; otherwise every returned row
                // becomes one AlertSubscriptionGroup.
                if (entities.Count == 0)
                {
                    ServiceHelper.ThrowDataNotFound(result);
                }
                foreach (AlertGroupDeviceContainer entity in entities)
                {
                    AlertSubscriptionGroup resultDataBuf = AlertServiceDTOConverter.ToAlertSubscriptionGroup(entity);
                    result.SubscriberGroupList.Add(resultDataBuf);
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }
            return result;
        }

        /// <inheritdoc/>
        public AlertDataContainer AddAlert(AlertData alertData)
        {
            AlertDataContainer result = new AlertDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                AlertList = new List<AlertData>()
            };

            // The null check comes first because alertData is written to and returned below.
            ServiceHelper.ThrowIfNull(alertData, result);

            try
            {
                AlertTemplate alertTemplate = AlertServiceDTOConverter.FromAlertData(alertData);

                // The caller's own object receives the new id from AddAlertTemplate as a string
                // and is echoed back as-is, so the response holds the submitted fields rather than
                // a fresh read of the stored row.
                alertData.AlertId = DBAccessProcedure.AddAlertTemplate(alertTemplate).ToString();
                result.AlertList.Add(alertData);
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }

            return result;
        }

        /// <inheritdoc/>
        public AlertDataContainer UpdateAlert(string id, AlertData alertData)
        {
            AlertDataContainer result = new AlertDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                AlertList = new List<AlertData>()
            };

            // Order matters: the null check precedes ThrowIfNoMatchById, which reads
            // alertData.AlertId, and the numeric check precedes long.Parse. The URL id and the
            // body's AlertId must agree because UpdateAlertTemplate receives only the converted
            // body, not idList.
            ServiceHelper.ThrowIfNull(alertData, result);
            ServiceHelper.ThrowIfNotLong(id, result);
            ServiceHelper.ThrowIfNoMatchById(id, alertData.AlertId, result);

            long longId = long.Parse(id);
            List<long> idList = new List<long>() { longId };

            try
            {
                List<AlertTemplate> list = new List<AlertTemplate>();
                AlertTemplate alertTemplate = AlertServiceDTOConverter.FromAlertData(alertData);
                list.Add(alertTemplate);
                // A count of zero updated rows is reported as not found.
                int updateCount = DBAccessProcedure.UpdateAlertTemplate(list);
                if (updateCount == 0)
                {
                    ServiceHelper.ThrowDataNotFound(result);
                }

                // The template is read back by the URL id after the update, so the response
                // reflects what was stored rather than the submitted body; for id "12", idList is
                // [12].
                List<AlertTemplate> entitys = DBAccessProcedure.GetAlertTemplate(idList);
                if (entitys.Count == 0)
                {
                    ServiceHelper.ThrowDataNotFound(result);
                }

                foreach (AlertTemplate entity in entitys)
                {
                    AlertData resultDataBuf = AlertServiceDTOConverter.ToAlertData(entity);
                    result.AlertList.Add(resultDataBuf);
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Put);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }
            
            return result;
        }

        /// <inheritdoc/>
        public AlertDataContainer DeleteAlert(string id)
        {
            // No AlertList is created here, so a successful delete returns a container holding
            // only the request record and the response.
            AlertDataContainer result = new AlertDataContainer();
            result.Request = ServiceHelper.CreateRequestContainer();

            ServiceHelper.ThrowIfNotLong(id, result);

            long longId = long.Parse(id);
            List<long> idList = new List<long>() { longId };

            try
            {
                // The method takes a list, and here it always holds one id; zero deleted rows is
                // reported as not found.
                int deleteCount = DBAccessProcedure.DeleteAlertTemplateRelationTable(idList);
                if (deleteCount == 0)
                {
                    ServiceHelper.ThrowDataNotFound(result);
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }

            return result;
        }

        /// <inheritdoc/>
        public AlertDataContainer SetAlertSubscriptionGroup(string id, IList<GroupIdParts> groupList)
        {
            AlertDataContainer alertDataContainer = new AlertDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer()
            };

            // groupList is null-checked first because its items and Count are read below.
            ServiceHelper.ThrowIfNull(groupList, alertDataContainer);
            ServiceHelper.ThrowIfNotLong(id, alertDataContainer);
            long longId = long.Parse(id);

            try
            {
                // For id "7" and groups "3" and "5", this builds the entries (7,3) and (7,5) and
                // passes them to DeleteInsertAlertGroup in one call.
                List<AlertGroup> alertGroupList = new List<AlertGroup>();
                foreach (GroupIdParts groupIdPart in groupList)
                {
                    // long.Parse on each GroupId runs inside the try, but a non-numeric group id
                    // raises FormatException, which the SQLiteException handler does not catch.
                    AlertGroup alertGroup = new AlertGroup()
                    {
                        AlertTemplateId = longId,
                        GroupId = long.Parse(groupIdPart.GroupId)
                    };
                    alertGroupList.Add(alertGroup);
                }

                // An empty list still sends one AlertGroup carrying only the template id, with
                // GroupId left unset, so DeleteInsertAlertGroup still receives the template id;
                // for id "7" with no groups, the list is a single entry with AlertTemplateId 7.
                if (groupList.Count == 0)
                {
                    AlertGroup alertGroup = new AlertGroup()
                    {
                        AlertTemplateId = longId
                    };
                    alertGroupList.Add(alertGroup);
                }

                int deleteCount = DBAccessProcedure.DeleteInsertAlertGroup(alertGroupList);

                // A zero count is reported as DataNotFound only when groups were supplied; with an
                // empty list, zero is accepted. In both cases the method returns normally with the
                // POST status instead of going through ThrowDataNotFound.
                if (deleteCount == 0 && groupList.Count != 0)
                {
                    alertDataContainer.Response.Result = ResultCodeKind.DataNotFound;
                }

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, alertDataContainer);
            }

            return alertDataContainer;
        }

        /// <inheritdoc/>
        public AlertDataContainer GetAlertLogList()
        {
            AlertDataContainer result = new AlertDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                AlertLogIdList = new List<AlertLogIdParts>()
            };

            try
            {
                // Every log row is fetched, and rows with Invisible set are then skipped. If all
                // rows are invisible, the list comes back empty while the result code is left
                // unchanged, because DataNotFound is set only when the query itself returns
                // nothing.
                List<Entity.AlertLog> alertLogList = DBAccessProcedure.GetAlertLog(-1);
                if (alertLogList.Count == 0)
                {
                    result.Response.Result = ResultCodeKind.DataNotFound;
                }
                else
                {
                    foreach (Entity.AlertLog alertLog in alertLogList)
                    {
                        if (!alertLog.Invisible)
                        {
                            AlertLogIdParts resultDataBuf = AlertServiceDTOConverter.ToAlertLogIdParts(alertLog);
                            result.AlertLogIdList.Add(resultDataBuf);
                        }
                    }
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }
            return result;
        }

        /// <inheritdoc/>
        public AlertDataContainer GetAlertLogDetailList(string id)
        {
            AlertDataContainer result = new AlertDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                AlertLogList = new List<DTO.AlertLog>()
            };

            ServiceHelper.ThrowIfNotLong(id, result);
            long longId = long.Parse(id);

            try
            {
                List<Entity.AlertLog> alertLogList = DBAccessProcedure.GetAlertLog(longId);
                if (alertLogList.Count == 0)
                {
                    ServiceHelper.ThrowDataNotFound(result);
                }

                // Only the first row is converted, even if more come back; indexing [0] relies on
                // the empty-list check above having ended the call.
                DTO.AlertLog resultDataBuf = AlertServiceDTOConverter.ToAlertLog(alertLogList[0]);
                result.AlertLogList.Add(resultDataBuf);

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }
            return result;
        }

        /// <inheritdoc/>
        public AlertDataContainer DeleteAlertLog(string id)
        {
            AlertDataContainer result = new AlertDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer()
            };

            ServiceHelper.ThrowIfNotLong(id, result);
            long longId = long.Parse(id);

            try
            {
                // Zero deleted rows is reported through ThrowDataNotFound before the DELETE status
                // is set.
                int deleteCount = DBAccessProcedure.DeleteAlertLog(longId);
                if (deleteCount == 0)
                {
                    ServiceHelper.ThrowDataNotFound(result);
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);
            }
            catch (SQLiteException e)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(e, result);
            }
            return result;
        }
    }
}
