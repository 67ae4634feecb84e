using System;
using System.ServiceModel;
using System.Reflection;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SQLite;
using log4net;

using Mivolix.Core;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Utils.Converter;
using Mivolix.DeviceAdmin.Agent.Utils;

using ConfigTemplate = Mivolix.DeviceAdmin.Agent.DTO.ConfigTemplate;

namespace Mivolix.DeviceAdmin.Agent.Services
{
    /// <summary>
    /// Provides services for management of device settings.
    /// </summary>
    [WebErrorHandleBehavior]
    [WebCatchControlBehavior(NoCache = true)]
    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ConfigurationService : IConfigurationService
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Get the setting template information
        /// </summary>
        /// <returns>
        /// In order of name in ascending order, retrieve all the information of the existing setting template.
        /// Including the individual file contents of the setting template.
        /// The path of the file storage directory is included.
        /// </returns>
        public ConfigurationTemplateDataContainer GetConfigurationTemplateList()
        {
            var container = new ConfigurationTemplateDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ConfigTemplateList = new List<ConfigTemplate>()
            };
            try
            {
                // The list endpoint passes -1 where the detail endpoint passes a template ID. The
                // result is every template, which the method summary says comes back in ascending
                // name order.
                var entity = DBAccessProcedure.GetConfigTemplate(-1);
                // When there is no data
                if (entity.Count == 0)
                {
                    // An empty table is not an error here. The call still returns normally with an
                    // empty list and a DataNotFound result code, whereas the detail lookups throw
                    // in this case.
                    container.Response.Result = ResultCodeKind.DataNotFound;
                }
                else
                {
                    // Convert to DTO from entity
                    // And add to list in container
                    foreach (var e in entity)
                    {
                        // Individual file content is not included.
                        var dto = ConfigurationServiceDTOConverter.ToConfigTemplate(false, e);
                        container.ConfigTemplateList.Add(dto);
                    }
                }

                // The success status code is set only after the query and conversion complete
                // without throwing.
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }

            return container;
        }

        /// <summary>
        /// Get the setting template information of specified ID
        /// </summary>
        /// <param name="id">Configuration Template ID</param>
        /// <returns>
        /// Get all information of the specified target configuration template
        /// Including the individual file contents of the setting template.
        /// The path of the file storage directory is included.
        /// </returns>
        public ConfigurationTemplateDataContainer GetConfigurationTemplateDetail(string id)
        {
            var container = new ConfigurationTemplateDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ConfigTemplateList = new List<ConfigTemplate>()
            };

            // When parsing ID fails
            ServiceHelper.ThrowIfNotLong(id, container);
            // Parsing is safe only after ThrowIfNotLong. If the check were removed or reordered, a
            // FormatException or OverflowException would escape instead of the service error.
            var int64Id = long.Parse(id);

            try
            {
                var entity = DBAccessProcedure.GetConfigTemplate(int64Id);
                // When there is no data
                if (entity.Count == 0)
                {
                    // This throw is inside the try block, but only SQLiteException is caught
                    // there, so the not-found error reaches the caller unchanged.
                    ServiceHelper.ThrowDataNotFound(container);
                }

                // Convert to DTO from entity
                // And add to list in container
                foreach (var e in entity)
                {
                    // Individual file content is included.
                    var dto = ConfigurationServiceDTOConverter.ToConfigTemplate(true, e);

                    // If there is a corresponding ZIP file, set the URL of the storage destination
                    if (!string.IsNullOrWhiteSpace(dto.TemplateUid))
                    {
                        // The path is set only when the template has a UID. Templates without one
                        // keep whatever ExternalDataPath the converter produced.
                        dto.ExternalDataPath = ConfigurationServiceHelper.BuildExternalDataPath(dto.TemplateUid);
                    }
                    container.ConfigTemplateList.Add(dto);
                }

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }
            finally
            {
                // This block runs on every exit, including thrown service errors. It forces a full
                // collection, waits for finalizers, then collects again so that objects released
                // by those finalizers are also reclaimed. This response carries individual file
                // contents.
                GC.Collect(2);
                GC.WaitForPendingFinalizers();
                GC.Collect(2);
            }

            return container;
        }

        /// <summary>
        /// Add the configuration template information
        /// </summary>
        /// <param name="configData">Configuration Template</param>
        /// <returns>
        /// Local agent returned a setting template information that was registered.
        /// Including the individual file contents of the setting template.
        /// The path of the file storage directory is included.
        /// </returns>
        public ConfigurationTemplateDataContainer AddConfigurationTemplate(ConfigTemplate configData)
        {
            var container = new ConfigurationTemplateDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ConfigTemplateList = new List<ConfigTemplate>()
            };

            //In the case of null data
            ServiceHelper.ThrowIfNull(configData, container);

            // This is created before the try block so the catch handler can read the path that
            // AddConfigTemplate fills in through the ref argument. TemplateUid starts empty and is
            // assigned by that call.
            var extInfo = new ConfigrationExternalInfo()
            {
                TemplateUid = string.Empty,
                ExternalDataPath = configData.ExternalDataPath
            };

            try
            {
                // Convert to Entity from DTO
                var entity = ConfigurationServiceDTOConverter.FromConfigTemplate(configData);
                // Add configuration template information
                configData.TemplateId = DBAccessProcedure.AddConfigTemplate(entity, ref extInfo).ToString();
                // The ID and UID assigned by the database are copied onto the request object,
                // which is then returned as the registered template.
                configData.TemplateUid = extInfo.TemplateUid;
                // The path of the external information save destination is a hidden information
                // and therefore it does not include the request.
                configData.ExternalDataPath = extInfo.ExternalDataPath;
                container.ConfigTemplateList.Add(configData);
                // The POST status is set only once the insert and the copy-back of generated
                // values have succeeded.
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
            }
            catch (ConfigurationServiceHelperException ex)
            {
                // Only a helper failure removes the external data written for this template. A
                // SQLiteException leaves any written external data in place.
                ConfigurationServiceHelper.DeleteExternalData(extInfo.ExternalDataPath);

                ServiceHelper.ThrowFaildConfigTemplateOperation(ex, container);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }

            return container;
        }


        /// <summary>
        /// Update the configration template information
        /// </summary>
        /// <param name="id">Configuration Template ID</param>
        /// <param name="configData">Configuration Template</param>
        /// <returns>
        /// Local agent returns the contents of the setting information requested to be updated.
        /// Including the individual file contents of the setting template.
        /// The path of the file storage directory is included.
        /// </returns>
        public ConfigurationTemplateDataContainer UpdateConfigurationTemplate(string id, ConfigTemplate configData)
        {
            var container = new ConfigurationTemplateDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ConfigTemplateList = new List<ConfigTemplate>()
            };

            //In the case of null data
            ServiceHelper.ThrowIfNull(configData, container);

            // When parsing ID fails
            ServiceHelper.ThrowIfNotLong(id, container);
            // The ID in the path must equal the TemplateId in the body before anything is written,
            // so a request cannot update one template while addressing another.
            ServiceHelper.ThrowIfNoMatchById(id, configData.TemplateId, container);
            var int64Id = long.Parse(id);

            try
            {
                // Convert to Entity from DTO
                var configEntity = ConfigurationServiceDTOConverter.FromConfigTemplate(configData);
                // Convert to external from Dto
                var confgiExInfo = new ConfigrationExternalInfo() 
                { 
                    TemplateUid = configData.TemplateUid,
                    ExternalDataPath = configData.ExternalDataPath
                };  
                var exConfig = new List<ConfigTemplateEx>() { new ConfigTemplateEx() { Entity = configEntity, ExInfo = confgiExInfo } };
                // A count of zero means no row matched the ID, so the update is reported as not
                // found rather than as success.
                var updated = DBAccessProcedure.UpdateConfigTemplate(exConfig);
                // When there is no data
                if (updated == 0)
                {
                    // Because this throws, the re-read below is never reached for an ID that does
                    // not exist.
                    ServiceHelper.ThrowDataNotFound(container);
                }

                // Retrieve the configuration template information
                var entity = DBAccessProcedure.GetConfigTemplate(int64Id);
                // When there is no data
                if (entity.Count == 0)
                {
                    // A row updated above but missing here is also reported as not found.
                    ServiceHelper.ThrowDataNotFound(container);
                }

                // Convert to DTO from entity
                // And add to list in container
                foreach (var e in entity)
                {
                    // Individual file content is included.
                    var dto = ConfigurationServiceDTOConverter.ToConfigTemplate(true, e);
                    // If there is a corresponding ZIP file, set the URL of the storage destination
                    dto.ExternalDataPath = ConfigurationServiceHelper.BuildExternalDataPath(e.Uid);
                    container.ConfigTemplateList.Add(dto);
                }

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Put);
            }
            catch (ConfigurationServiceHelperException ex)
            {
                ServiceHelper.ThrowFaildConfigTemplateOperation(ex, container);
            }

            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }

            return container;
        }


        /// <summary>
        /// Deletes the specified configuration template information
        /// </summary>
        /// <param name="id">Configuration Template ID</param>
        /// <returns>
        /// Local agent does not return any content.（Nothing Json）
        /// </returns>
        public ConfigurationTemplateDataContainer DeleteConfigurationTemplate(string id)
        {
            var container = new ConfigurationTemplateDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ConfigTemplateList = new List<ConfigTemplate>()
            };

            // When parsing ID fails
            ServiceHelper.ThrowIfNotLong(id, container);
            var int64Id = long.Parse(id);
            var listId = new List<long>() { int64Id };

            try
            {
                // Deletion takes a list of IDs. A single-element list is used here, so the count
                // is expected to be 0 or 1.
                var deleted = DBAccessProcedure.DeleteConfigTemplate(listId);
                // When there is no data
                if (deleted == 0)
                {
                    // A count of zero means nothing was deleted, and the delete is reported as not
                    // found.
                    ServiceHelper.ThrowDataNotFound(container);
                }

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }

            return container;
        }

        /// <summary>
        /// Register the transmission log information
        /// </summary>
        /// <param name="sendLogData">Transmission log information</param>
        /// <returns>
        /// Local agent returned the registered transmission log information.
        /// </returns>
        public ConfigurationTemplateDataContainer AddConfigurationLog(ConfigApplyLog sendLogData)
        {
            var container = new ConfigurationTemplateDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ApplyLogList = new List<ConfigApplyLog>()
            };

            //In the case of null data
            ServiceHelper.ThrowIfNull(sendLogData, container);

            // Get old transmission log deletion event information
            var parameter = GenericParameter.GetParameter(JobTypes.Cleanup);

            // Delete old related logs
            var workers = JobWorkerRepository.GetInstance().GetCleanupWorkers(CleanupTypes.CleanupConfigurationSendLogs);
            // Pruning runs before the new log is inserted and outside the try block. A failure
            // here is not turned into the SQLite error response, and the pruning stays done even
            // if the insert below fails.
            Array.ForEach(workers, w => w.DoWork(parameter));

            try
            {
                // Convert to Entity from DTO
                var entity = ConfigurationServiceDTOConverter.FromConfigApplyLog(sendLogData);
                // Add transmission log information
                sendLogData.LogId = DBAccessProcedure.AddConfigSendLog(entity).ToString();
                container.ApplyLogList.Add(sendLogData);
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }

            return container;
        }


        /// <summary>
        /// Register the individual transfer log information
        /// </summary>
        /// <param name="id">Transmission log ID to which individual transmission log belongs</param>
        /// <param name="sendDetailLogData">Individual transmission log information</param>
        /// <returns>
        /// Local agent returns the registered individual transmission log information.
        /// </returns>
        public ConfigurationTemplateDataContainer AddConfigurationIndividualLog(string id, ConfigApplyDetailLog sendDetailLogData)
        {
            var container = new ConfigurationTemplateDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ApplyDetailLogList = new List<ConfigApplyDetailLog>()
            };
            //In the case of null data
            ServiceHelper.ThrowIfNull(sendDetailLogData, container);

            // When parsing ID fails
            ServiceHelper.ThrowIfNotLong(id, container);
            // The transmission log ID in the path must match the LogId carried in the body of the
            // detail log.
            ServiceHelper.ThrowIfNoMatchById(id, sendDetailLogData.LogId, container);

            try
            {
                // Convert to Entity from DTO
                var entity = ConfigurationServiceDTOConverter.FromConfigApplyDetailLog(sendDetailLogData);
                // Add transmission log information
                sendDetailLogData.DetailLogId = DBAccessProcedure.AddConfigSendLogDetail(entity).ToString();
                container.ApplyDetailLogList.Add(sendDetailLogData);
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Post);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }

            return container;
        }


        /// <summary>
        /// Retrieves all transmission log information
        /// </summary>
        /// <returns>
        /// In order of the time in descending order, retrieve the information of all existing transmission logs.
        /// However, information on individual transmission logs is not included.
        /// last should be transmission date, and the results of the transfer should be included as a useful one-way.
        /// </returns>
        public ConfigurationTemplateDataContainer GetConfigurationLog()
        {
            var container = new ConfigurationTemplateDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ApplyLogList = new List<ConfigApplyLog>()
            };
            try
            {
                // As with templates, -1 requests all transmission logs. The method summary says
                // they come back in descending time order.
                var entity = DBAccessProcedure.GetConfigSendLog(-1);
                // When there is no data
                if (entity.Count == 0)
                {
                    // No transmission logs is a normal, non-throwing result, matching the template
                    // list.
                    container.Response.Result = ResultCodeKind.DataNotFound;
                }
                else
                {
                    // Convert to DTO from entity
                    // And add to list in container
                    foreach (var e in entity)
                    {
                        // Individual file content is not included.
                        var dto = ConfigurationServiceDTOConverter.ToConfigApplyLog(false, e);
                        container.ApplyLogList.Add(dto);
                    }
                }

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }

            return container;
        }

        /// <summary>
        /// Get transmission log information of specified ID
        /// </summary>
        /// <param name="id">Transmission log ID</param>
        /// <returns>
        /// Search for all information of the specified transmission log.
        /// However, information on individual transmission logs is not included.
        /// last should be transmission date, and the results of the transfer should be included as a useful one-way.
        /// </returns>
        public ConfigurationTemplateDataContainer GetConfigurationLog(string id)
        {
            var container = new ConfigurationTemplateDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ApplyLogList = new List<ConfigApplyLog>()
            };
            // When parsing ID fails
            ServiceHelper.ThrowIfNotLong(id, container);
            var int64Id = long.Parse(id);

            try
            {
                var entity = DBAccessProcedure.GetConfigSendLog(int64Id);
                // When there is no data
                if (entity.Count == 0)
                {
                    ServiceHelper.ThrowDataNotFound(container);
                }

                // Convert to DTO from entity
                var dto = ConfigurationServiceDTOConverter.ToConfigApplyLog(true, entity[0]);
                container.ApplyLogList.Add(dto);

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }

            return container;
        }


        /// <summary>
        /// Get individual transmission log information without decompressing
        /// </summary>
        /// <param name="id">Transmission log ID</param>
        /// <returns>
        /// Extracts information of all individual transfer logs of the specified transmission log.
        /// Without decompressing the content without decompressing it.
        /// </returns>
        public ConfigurationTemplateDataContainer GetConfigurationContentLog(string id)
        {
            var container = new ConfigurationTemplateDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ApplyDetailLogList = new List<ConfigApplyDetailLog>()
            };

            // When parsing ID fails
            ServiceHelper.ThrowIfNotLong(id, container);
            var int64Id = long.Parse(id);

            try
            {
                // This overload takes the parent transmission log ID and returns all of its detail
                // logs. The list overload is used for a single detail log.
                var entity = DBAccessProcedure.GetConfigSendLogDetail(int64Id);
                // When there is no data
                if (entity.Count == 0)
                {
                    // A transmission log with no detail logs is reported as not found, even if the
                    // parent log itself exists.
                    ServiceHelper.ThrowDataNotFound(container);
                }
                else
                {
                    // Convert to DTO from entity
                    // And add to list in container
                    foreach (var e in entity)
                    {
                        // Individual file content is not included.
                        var dto = ConfigurationServiceDTOConverter.ToConfigApplyDetailLog(false, e);
                        container.ApplyDetailLogList.Add(dto);
                    }
                }
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }
            finally
            {
                GC.Collect(2);
                GC.WaitForPendingFinalizers();
                GC.Collect(2);
            }

            return container;
        }

        /// <summary>
        /// Get individual transmission log information of specified ID
        /// </summary>
        /// <param name="logid">Transmission log ID</param>
        /// <param name="id">Individual transmission log ID</param>
        /// <returns>
        /// Acquire the information of the specified individual transfer log.
        /// Without decompressing the content without decompressing it.
        /// </returns>
        public ConfigurationTemplateDataContainer GetConfigurationDetailLog(string logid, string id)
        {
            var container = new ConfigurationTemplateDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer(),
                ApplyDetailLogList = new List<ConfigApplyDetailLog>()
            };
            // When parsing ID fails
            ServiceHelper.ThrowIfNotLong(logid, container);
            ServiceHelper.ThrowIfNotLong(id, container);
            // Both IDs are parsed only after both checks have passed.
            var int64LogId = long.Parse(logid);
            var int64Id = long.Parse(id);
            var listId = new List<long>() { int64Id };

            try
            {
                // Only one ID is passed, so at most the first row is used below.
                var entity = DBAccessProcedure.GetConfigSendLogDetail(listId);
                // When there is no data
                if (entity.Count == 0)
                {
                    ServiceHelper.ThrowDataNotFound(container);
                }

                // The detail row is looked up by its own ID alone. This check rejects a detail log
                // that exists but belongs to a different transmission log than the one in the
                // path.
                if (entity[0].ConfigSendLogId != int64LogId)
                {
                    ServiceHelper.ThrowDataInconsistent(container);
                }

                // Convert to DTO from entity
                var dto = ConfigurationServiceDTOConverter.ToConfigApplyDetailLog(true, entity[0]);
                container.ApplyDetailLogList.Add(dto);
                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Get);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }
            finally
            {
                GC.Collect(2);
                GC.WaitForPendingFinalizers();
                GC.Collect(2);
            }

            return container;
        }


        /// <summary>
        /// Deletes the specified transmission log information
        /// </summary>
        /// <param name="id">Transmission log ID</param>
        /// <returns>
        /// Local agent does not return any content.
        /// </returns>
        public ConfigurationTemplateDataContainer DeleteConfigurationLog(string id)
        {
            // No list is created, because a successful delete returns no records.
            var container = new ConfigurationTemplateDataContainer()
            {
                Request = ServiceHelper.CreateRequestContainer()
            };

            // When parsing ID fails
            ServiceHelper.ThrowIfNotLong(id, container);
            var int64Id = long.Parse(id);

            try
            {
                // This delete takes a single ID rather than a list, unlike the template delete.
                var deleted = DBAccessProcedure.DeleteConfigSendLog(int64Id);
                // When there is no data
                if (deleted == 0)
                {
                    ServiceHelper.ThrowDataNotFound(container);
                }

                ServiceHelper.SetHttpResponseCode(HttpMethodKind.Delete);
            }
            catch (SQLiteException ex)
            {
                ServiceHelper.ThrowSQLiteErrorProcess(ex, container);
            }

            return container;
        }
    }
}
