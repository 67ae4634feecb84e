using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using ElnoVan.Common;
using ElnoVan.Data;
using log4net;
using Mivolix.EDAdmin.ComLib.Dto.Config;
using Mivolix.EDAdmin.ComLib.IF;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// コンフィギュレーション共通データ管理クラス
    /// The client's copy of the agent's configuration templates and apply logs, read and written
    /// through EDAComClient; template and log XML are read by ConfigDataAnalyzer.
    /// </summary>
    public sealed class ConfigDataManager
    {
        private static readonly ILog logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private static volatile ConfigDataManager m_Instance;
        private static readonly object m_SyncRoot = new object();

        private readonly ObservableCollection<ConfigTemplateData> m_ConfigTemplateList = new ObservableCollection<ConfigTemplateData>();
        private readonly ObservableCollection<ConfigLogData> m_ConfigLogList = new ObservableCollection<ConfigLogData>();

        private ConfigDataManager()
        {
        }

        public static ConfigDataManager Instance
        {
            get
            {
                if (m_Instance == null)
                {
                    lock (m_SyncRoot)
                    {
                        if (m_Instance == null)
                        {
                            m_Instance = new ConfigDataManager();
                        }
                    }
                }
                return m_Instance;
            }
        }

        /// <summary>
        /// テンプレート一覧
        /// </summary>
        public ObservableCollection<ConfigTemplateData> ConfigTemplateList
        {
            get { return m_ConfigTemplateList; }
        }

        /// <summary>
        /// 適用ログ一覧
        /// </summary>
        public ObservableCollection<ConfigLogData> ConfigLogList
        {
            get { return m_ConfigLogList; }
        }

        #region テンプレート

        /// <summary>
        /// Reads the template list from the agent again, each template with its items (the agent's
        /// list names them only; their preset kind and last update are in their XML).
        /// </summary>
        public bool LoadTemplateList()
        {
            EDAComClient client = EDAComClient.GetInstance();
            ResultCode svResult = ResultCode.RESULT_CODE_NORMAL;
            int count = 0;
            int dbResult = 0;
            ConfigTemplate[] templates = client.GetConfigTemplateList(ref svResult, ref count, ref dbResult);
            // 20 is the agent's answer for an empty table (data not found): an empty list.
            if (templates == null && dbResult != (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NO_TARGET_ID)
            {
                logger.InfoFormat("[Config] GetConfigTemplateList Error: {0} {1}", svResult, dbResult);
                return false;
            }

            m_ConfigTemplateList.Clear();
            foreach (ConfigTemplate template in templates ?? new ConfigTemplate[0])
            {
                ConfigTemplateData data = new ConfigTemplateData { TemplateId = template.TemplateId, TemplateName = template.TemplateName };
                ReadTemplate(data);
                m_ConfigTemplateList.Add(data);
            }
            return true;
        }

        /// <summary>
        /// Reads the template's XML from the agent and analyses it into the list's entry.
        /// </summary>
        public bool GetTemplateContent(string templateId)
        {
            ConfigTemplateData data = m_ConfigTemplateList.FirstOrDefault(x => x.TemplateId == templateId);
            if (data == null)
            {
                return false;
            }
            return ReadTemplate(data);
        }

        /// <summary>
        /// The list's entry of the template with its items read, or null.
        /// </summary>
        public ConfigTemplateData TemplateContentData(string templateId)
        {
            ConfigTemplateData data = m_ConfigTemplateList.FirstOrDefault(x => x.TemplateId == templateId);
            if (data != null && !data.RetrieveItems)
            {
                ReadTemplate(data);
            }
            return data;
        }

        /// <summary>
        /// Adds a template the setting program has just saved to the agent.
        /// </summary>
        public bool GetAndAddTemplate(string templateId)
        {
            ConfigTemplateData data = new ConfigTemplateData { TemplateId = templateId };
            if (!ReadTemplate(data))
            {
                return false;
            }
            m_ConfigTemplateList.Add(data);
            return true;
        }

        /// <summary>
        /// Reads an edited template again (name and items).
        /// </summary>
        public bool UpdateTemplateContent(string templateId)
        {
            ConfigTemplateData data = m_ConfigTemplateList.FirstOrDefault(x => x.TemplateId == templateId);
            if (data == null)
            {
                return GetAndAddTemplate(templateId);
            }
            return ReadTemplate(data);
        }

        /// <summary>
        /// Saves a template under a new name (plain XML; EDAComClient encrypts it). Returns the new
        /// template's ID (GetAndAddTemplate shows it), or null.
        /// </summary>
        public string SaveTemplate(string templateName, string templateXml)
        {
            EDAComClient client = EDAComClient.GetInstance();
            ResultCode svResult = ResultCode.RESULT_CODE_NORMAL;
            int dbResult = 0;
            ConfigTemplate template = new ConfigTemplate
            {
                TemplateId = "0",
                TemplateName = templateName,
                TemplateData = templateXml,
                DataSaveFormat = (int)XmlDataSaveFormatType.Encrypted,
            };
            string templateId = client.SetConfigTemplate(template, ref svResult, ref dbResult);
            if (templateId == null)
            {
                logger.InfoFormat("[Config] SetConfigTemplate Error: {0} {1}", svResult, dbResult);
                return null;
            }
            return templateId;
        }

        /// <summary>
        /// Deletes the template from the agent and the list.
        /// </summary>
        public bool DeleteTemplate(ConfigTemplateData data)
        {
            ResultCode svResult = ResultCode.RESULT_CODE_NORMAL;
            int dbResult = EDAComClient.GetInstance().DeleteConfigTemplate(data.TemplateId, ref svResult);
            if (svResult != ResultCode.RESULT_CODE_NORMAL || dbResult != (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                logger.InfoFormat("[Config] DeleteConfigTemplate Error: {0} {1}", svResult, dbResult);
                return false;
            }
            m_ConfigTemplateList.Remove(data);
            return true;
        }

        private bool ReadTemplate(ConfigTemplateData data)
        {
            EDAComClient client = EDAComClient.GetInstance();
            ResultCode svResult = ResultCode.RESULT_CODE_NORMAL;
            int dbResult = 0;
            ConfigTemplate template = client.GetConfigTemplate(data.TemplateId, ref svResult, ref dbResult);
            if (template == null || svResult != ResultCode.RESULT_CODE_NORMAL)
            {
                logger.InfoFormat("[Config] GetConfigTemplate Error: {0} {1}", svResult, dbResult);
                return false;
            }

            data.ClearItems();
            data.TemplateName = template.TemplateName;
            if (!new ConfigDataAnalyzer().ConfigAnalyzeTemplate(template.TemplateData, data))
            {
                return false;
            }
            data.RetrieveItems = true;
            return true;
        }

        #endregion

        #region 適用ログ

        /// <summary>
        /// Reads the apply log list from the agent again (names only; details are read on demand).
        /// </summary>
        public bool LoadConfigLogList()
        {
            ResultCode svResult = ResultCode.RESULT_CODE_NORMAL;
            int dbResult = 0;
            ApplyLog[] logs = EDAComClient.GetInstance().GetApplyLogList(ref svResult, ref dbResult);
            if (logs == null)
            {
                logger.InfoFormat("[Config] GetApplyLogList Error: {0} {1}", svResult, dbResult);
                return false;
            }

            m_ConfigLogList.Clear();
            foreach (ApplyLog log in logs)
            {
                m_ConfigLogList.Add(new ConfigLogData { ConfigLogId = log.LogId, LogName = log.LogName, CreatedTime = log.LogDate });
            }
            return true;
        }

        /// <summary>
        /// Registers the log of an apply before the setting program runs it: the template as the
        /// agent stores it (compressed) and the devices' XML. Returns 0 and the new log's ID, or the
        /// failing result.
        /// </summary>
        public int RegisterDBApplyLog(string templateId, string templateName, string applyDeviceXml, ApplyUnit applyUnit, ref string logId)
        {
            EDAComClient client = EDAComClient.GetInstance();
            ResultCode svResult = ResultCode.RESULT_CODE_NORMAL;
            int dbResult = 0;
            ConfigTemplate template = client.GetConfigTemplateInDatabase(templateId, ref svResult, ref dbResult);
            if (template == null)
            {
                logger.InfoFormat("[Config] GetConfigTemplate Error: {0} {1}", svResult, dbResult);
                return -1;
            }

            // GetApplyLog reads the template back from plain or compressed text; CompressTemplate
            // takes the encrypted form the agent stores.
            string templateData = template.TemplateData;
            int templateFormat = template.DataSaveFormat;
            if (templateFormat == (int)XmlDataSaveFormatType.Encrypted)
            {
                templateData = client.CompressTemplate(templateData);
                templateFormat = (int)XmlDataSaveFormatType.Compressed;
            }

            ApplyLog log = new ApplyLog
            {
                LogId = "0",
                LogName = templateName,
                LogDate = DateTime.Now,
                TemplateData = templateData,
                ApplyDeviceData = applyDeviceXml,
                DataSaveFormatTemplate = templateFormat,
                DataSaveFormatApplyDevice = (int)XmlDataSaveFormatType.Plain,
            };
            string newLogId = client.AddConfigApplyLog(log, ref svResult, ref dbResult);
            if (newLogId == null)
            {
                logger.InfoFormat("[Config] AddConfigApplyLog Error: {0} {1}", svResult, dbResult);
                return svResult != ResultCode.RESULT_CODE_NORMAL ? (int)svResult : -1;
            }

            logId = newLogId;
            m_ConfigLogList.Insert(0, new ConfigLogData { ConfigLogId = newLogId, LogName = templateName, CreatedTime = log.LogDate, AppliedUnit = applyUnit });
            return 0;
        }

        /// <summary>
        /// Reads the apply log from the agent into its list entry: the template's items, one row a
        /// device (ConfigAnalyzeDeviceLog) and each device's result the setting program wrote
        /// (ConfigAnalyzeLogDetail).
        /// </summary>
        public bool GetLogContent(string logId)
        {
            ConfigLogData logData = m_ConfigLogList.FirstOrDefault(x => x.ConfigLogId == logId);
            if (logData == null)
            {
                return false;
            }

            EDAComClient client = EDAComClient.GetInstance();
            ResultCode svResult = ResultCode.RESULT_CODE_NORMAL;
            int dbResult = 0;
            ApplyLog log = client.GetApplyLog(logId, ref svResult, ref dbResult);
            if (log == null)
            {
                logger.InfoFormat("[Config] GetApplyLog Error: {0} {1}", svResult, dbResult);
                return false;
            }

            ConfigDataAnalyzer analyzer = new ConfigDataAnalyzer();
            ConfigLogData readLog = new ConfigLogData { ConfigLogId = logData.ConfigLogId, LogName = log.LogName, CreatedTime = log.LogDate };
            readLog.ApplyItemTotalCount = analyzer.MakeIdHashTable(log.TemplateData, readLog);

            ApplyDeviceData devices = new ApplyDeviceData();
            if (!analyzer.ConfigAnalyzeDeviceLog(log.ApplyDeviceData, devices))
            {
                return false;
            }

            ObservableCollection<ConfigLogDeviceDetail> details = new ObservableCollection<ConfigLogDeviceDetail>();
            foreach (ApplyDeviceData.ApplyDevice device in devices.ApplyDeviceList)
            {
                ConfigLogDeviceDetail detail = new ConfigLogDeviceDetail(readLog.ApplyItemTotalCount)
                {
                    ApplyGroup = device.ApplyGroup,
                    MacAddress = device.MACAddres,
                    Model = device.Model,
                    Groups = device.Groups,
                    AddedInfo = device.AddedInfo,
                    Serial = device.Serial,
                };
                details.Add(detail);
            }

            // The list names the results; each one's XML comes with the result itself.
            ApplyDetailLog[] results = client.GetApplyLogDetailList(logId, ref svResult, ref dbResult);
            if (results != null)
            {
                foreach (ApplyDetailLog listed in results)
                {
                    ApplyDetailLog result = client.GetApplyLogDetail(logId, listed.DetailLogId, ref svResult, ref dbResult);
                    if (result == null)
                    {
                        logger.InfoFormat("[Config] GetApplyLogDetail Error: {0} {1}", svResult, dbResult);
                        return false;
                    }
                    string resultXml = result.DataSaveFormat == (int)XmlDataSaveFormatType.Compressed ? client.DecompressTemplate(result.DetailLogData) : result.DetailLogData;
                    // Every row of the device (one a group it was applied through) takes the result.
                    foreach (ConfigLogDeviceDetail detail in details.Where(x => IsSameDevice(x, result)))
                    {
                        analyzer.ConfigAnalyzeLogDetail(resultXml, detail, readLog.itemNameTable);
                    }
                }
            }

            logData.LogName = readLog.LogName;
            logData.AppliedUnit = devices.UnitApplyGroup;
            logData.ApplyItemTotalCount = readLog.ApplyItemTotalCount;
            logData.itemNameTable = readLog.itemNameTable;
            logData.ConfigLogDescription.Clear();
            foreach (ConfigLogData.LogItemDescription description in readLog.ConfigLogDescription)
            {
                logData.ConfigLogDescription.Add(description);
            }
            logData.LogDeviceDetail = details;
            return true;
        }

        /// <summary>
        /// Deletes the apply log from the agent and the list.
        /// </summary>
        public bool DeleteLog(ConfigLogData data)
        {
            ResultCode svResult = ResultCode.RESULT_CODE_NORMAL;
            int dbResult = EDAComClient.GetInstance().DeleteConfigApplyLog(data.ConfigLogId, ref svResult);
            if (svResult != ResultCode.RESULT_CODE_NORMAL || dbResult != (int)EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
            {
                logger.InfoFormat("[Config] DeleteConfigApplyLog Error: {0} {1}", svResult, dbResult);
                return false;
            }
            m_ConfigLogList.Remove(data);
            return true;
        }

        /// <summary>
        /// A result belongs to a device row by MAC; a USB device without one (its key in the
        /// setting program) by serial number.
        /// </summary>
        private static bool IsSameDevice(ConfigLogDeviceDetail detail, ApplyDetailLog result)
        {
            if (!string.IsNullOrEmpty(detail.MacAddress))
            {
                return detail.MacAddress == result.Mac;
            }
            return !string.IsNullOrEmpty(detail.Serial) && detail.Serial == result.Sn;
        }

        #endregion
    }
}
