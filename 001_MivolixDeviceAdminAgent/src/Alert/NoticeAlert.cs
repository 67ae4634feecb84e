/*
 * Checks the alerts just reported for one device against the alerts already recorded as notified
 * for it. Stored records that no longer appear are deleted, and alerts that are new or due again
 * get a mail subject, a mail body and an AlertLog. Each of these goes, with its notified record
 * and the SendAlertMail delegate, to DBAccessProcedure.DeleteInsertAlertNotifiedAndMailAndLog.
 * Decision is the entry point: after loading the stored records it runs CheckAlert,
 * ContainsAlertByStatusCode or ContainsAlert, depending on the constructor flags, the input shape
 * and the kind of device. Decision checks cancellation between its database steps through
 * IsCanceled.
 */
using System;
using System.Collections.Generic;
using Mivolix.PCC;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Core.SMTPSendMail;
using System.Diagnostics;
using Mivolix.DeviceAdmin.Agent.Utils;
using System.Text;
using System.Threading;

namespace Mivolix.DeviceAdmin.Agent.Alert
{
    /// <summary>
    /// Kind of device the alert is for. The only value tested in this file is Scanner, which lets
    /// mail for type "1" alerts be withheld when the scanner paper-jam setting equals 1.
    /// </summary>
    public enum AlertDeviceType
    {
        /// <summary>
        /// Unknown  
        /// </summary>
        Unknown,
        /// <summary>
        /// InkjetPrinter
        /// </summary>
        InkjetPrinter,
        /// <summary>
        /// LaserPrinter
        /// </summary>
        LaserPrinter,
        /// <summary>
        /// Scanner
        /// </summary>
        Scanner
    }

    /// <summary>
    /// Holds only options set at construction, and each Decision call reads the database afresh
    /// into local lists. One instance can therefore be reused across several Decision calls.
    /// </summary>
    public class NoticeAlert
    {
        /// <summary>
        /// Stays Unknown (enum value 0) when the parameterless or other constructors leave it
        /// unset, so the scanner paper-jam exception never applies then.
        /// </summary>
        private AlertDeviceType m_AlertDeviceType;
        /// <summary>
        /// When true, Decision runs CheckAlert on the raw incoming identities before routing,
        /// deleting stored records whose identity is not in the new list.
        /// </summary>
        private bool m_HasInfoALERTT;
        /// <summary>
        /// Passed only to GetAlertTypeNameFromAlertCode in the status-code path; ContainsAlert does
        /// not use it.
        /// </summary>
        private bool m_IsHideInkLow;

        /// <summary>
        /// Leaves every flag false and the device type Unknown.
        /// </summary>
        public NoticeAlert() { }
        public NoticeAlert(AlertDeviceType type)
        {
            m_AlertDeviceType = type;
        }
        /// <summary>
        /// Each constructor chains to the previous one and adds a single option, so the wider
        /// overloads also set everything the narrower ones set.
        /// </summary>
        public NoticeAlert(
            AlertDeviceType type,
            bool hasInfoALERTT)
            : this(type)
        {
            m_HasInfoALERTT = hasInfoALERTT;
        }
        public NoticeAlert(
            AlertDeviceType type,
            bool hasInfoALERTT,
            bool isHideInkLow)
            : this(type, hasInfoALERTT)
        {
            m_IsHideInkLow = isHideInkLow;
        }


        /// <summary>
        /// Compare Alert-Noticed (new) and Alert-Notificated (old), and 
        /// Decision whether to send Alert Info. 
        /// </summary>
        /// <param name="alertDataList"></param>
        /// <param name="dns"></param>
        /// <param name="device"></param>
        /// <param name="properties"></param>
        /// <param name="jobParameter"></param>
        /// <param name="cts"></param>

        public void Decision(List<AlertNotified> alertDataList,
                             string dns,
                             Device device,
                             List<IPrinterProperty> properties = null,
                             JobParameter jobParameter = null,
                             CancellationTokenSource cts = null)
        {
            // A null or empty alert list or a null device ends the call before any database
            // access, so nothing is sent or deleted.
            if (alertDataList == null || alertDataList.Count == 0 || device == null)
            {
                return;
            }

            // Only the first entry's DeviceId is used, so stored records are loaded for that one
            // device even if later entries carry other ids.
            List<long> ids = new List<long>() { alertDataList[0].DeviceId };

            // Null properties become an empty list so the Count test used for routing below cannot
            // throw.
            properties = properties == null ? new List<IPrinterProperty>() : properties;

            if (IsCanceled(jobParameter, cts))
            {
                return;
            }

            // A null result from the read stops everything; an empty list continues, meaning
            // nothing has been notified yet.
            List<AlertNotified> dbAlertNotified = DBAccessProcedure.GetAlertNotified(ids);

            if (dbAlertNotified == null)
            {
                return;
            }

            if (IsCanceled(jobParameter, cts))
            {
                return;
            }

            // With the info flag on, stale stored records are pruned first. The later paths may
            // then still add or replace records.
            if (m_HasInfoALERTT)
            {
                CheckAlert(alertDataList, dbAlertNotified, null, null);
            }

            if (IsCanceled(jobParameter, cts))
            {
                return;
            }

            // A single entry with an empty identity means the device reports no alert. Every
            // stored record whose identity differs is deleted, and no mail is built.
            if (alertDataList.Count == 1 && string.IsNullOrEmpty(alertDataList[0].AlertIdentity))
            {
                if (dbAlertNotified.Count > 0)
                {
                    CheckAlert(alertDataList, dbAlertNotified, null, null);
                }
                return;
            }

            // A USB device without MIB access, or any supplied printer property, sends the list
            // through the status-code path, where one identity can expand to several alert names.
            // All other cases use ContainsAlert.
            if ((USBDeviceUtility.IsUsbDevice(device) && !(DeviceBasicInfoUtility.CanMibAccessViaUsb(device))) ||
                 properties.Count > 0)
            {
                ContainsAlertByStatusCode(alertDataList, dbAlertNotified, dns, device, properties, null, null);
                return;
            }

            ContainsAlert(alertDataList, dbAlertNotified, dns, device, null, null);

        }

        /// <summary>
        /// Collects each stored record whose AlertIdentity matches no entry of the given list, then
        /// deletes them in one call. Example: stored {P, Q} and new {P} deletes Q. Matching is
        /// exact string equality, so callers must pass identities in the same form they were stored
        /// in.
        /// </summary>
        private void CheckAlert(List<AlertNotified> pAlertDataList,
                                List<AlertNotified> dbAlertNotified,
                                JobParameter jobParameter = null,
                                CancellationTokenSource cts = null)
        {
            List<AlertNotified> deleteAlertNotified = new List<AlertNotified>();
            foreach (AlertNotified dbIdentityData in dbAlertNotified)
            {
                // Is Find in New AlertDataList 
                if (pAlertDataList.FindAll(
                    x => { return x.AlertIdentity == dbIdentityData.AlertIdentity; })
                        .Count == 0)
                {
                    deleteAlertNotified.Add(dbIdentityData);
                }
            }

            if (IsCanceled(jobParameter, cts))
            {
                return;
            }

            // Called even when the delete list is empty.
            DBAccessProcedure.DeleteAlertNotified(deleteAlertNotified);
        }

        /// <summary>
        /// For each incoming alert this maps the identity to a type code and a type name, skips
        /// repeats, and looks up its stored record. For every template of the device for that type,
        /// it then decides whether a mail is due.
        /// </summary>
        private void ContainsAlert(List<AlertNotified> pAlertDataList,
                                   List<AlertNotified> dbAlertNotified,
                                   string dns,
                                   Device device,
                                   JobParameter jobParameter = null,
                                   CancellationTokenSource cts = null)
        {
            // The delegate is handed to the database layer, which performs the send as part of its
            // combined record, mail and log step.
            DelegateSendAlertMail sendAlertMail =
                    new DelegateSendAlertMail(SendAlertMail);

            Device deviceData;

            if (IsCanceled(jobParameter, cts))
            {
                return;
            }

            // The device is reloaded from the database by the first entry's DeviceId. Model and
            // user inputs in the subject and body come from this copy, while the log's model, IP,
            // serial and MAC come from the device argument.
            List<Device> deviceDatas = DBAccessProcedure.GetDevice(
                                    pAlertDataList[0].DeviceId,
                                    false);

            // With no stored device row nothing is sent, and no record is changed.
            if (deviceDatas.Count == 0)
            {
                return;
            }

            if (IsCanceled(jobParameter, cts))
            {
                return;
            }

            deviceData = deviceDatas[0];

            // storedAlertTypes makes each alert type name handled once per call, even if several
            // identities map to it. storedStatusCodeSet is shared with UpdateAlertLog so that a
            // scanner status code is written to only one log.
            HashSet<string> storedAlertTypes = new HashSet<string>();
            HashSet<string> storedStatusCodeSet = new HashSet<string>();

            foreach (AlertNotified identity in pAlertDataList)
            {
                string currentIdentityType = AlertTypeConverter.AlertIdentityToAlertType(identity.AlertIdentity);

                // Type "14" alerts are ignored unless the reloaded device's model name contains
                // "SC-V7000".
                if ((currentIdentityType == "14"
                        && !deviceData.Modelname.Contains("SC-V7000")))
                {
                    continue;
                }

                string currentAlertTypeName = AlertTypeConverter.AlertTypeName(
                                              currentIdentityType,
                                              identity.AlertIdentity);

                if (storedAlertTypes.Contains(currentAlertTypeName))
                {
                    continue;
                }

                // The name is recorded before the empty check, so an empty name also blocks later
                // entries with the same empty name.
                storedAlertTypes.Add(currentAlertTypeName);

                if (string.IsNullOrEmpty(currentIdentityType)
                    || string.IsNullOrEmpty(currentAlertTypeName))
                {
                    continue;
                }

                AlertNotified currentDbIdentity = dbAlertNotified.Find(
                                        x => { return x.AlertIdentity == identity.AlertIdentity; });

                // Type "13" records are stored under "identity|name", so for them the lookup by
                // raw identity above is replaced by a lookup with the combined key.
                if (currentIdentityType == "13")
                {
                    var currentAlertIdentity = $"{identity.AlertIdentity}|{currentAlertTypeName}";
                    currentDbIdentity = dbAlertNotified.Find(
                                            x =>  { return x.AlertIdentity == currentAlertIdentity; });
                }

                if (IsCanceled(jobParameter, cts))
                {
                    return;
                }

                foreach (AlertTemplate template in DBAccessProcedure.GetAlertTemplateByDeviceId(
                                                pAlertDataList[0].DeviceId,
                                                currentIdentityType))
                {
                    if (IsCanceled(jobParameter, cts))
                    {
                        return;
                    }

                    DateTime fixedSendDatetime;

                    // Computes the cutoff a stored send time must be older than. Template -1
                    // defers to the application setting, and -2 (in either place) gives
                    // DateTime.MinValue, so an existing record is never due again. Any other value
                    // is milliseconds back from now: 3600000 gives one hour ago, so a record sent
                    // two hours ago is due.
                    if (template.SendSameAlertAgainInterval == -1)
                    {
                        if (DBAccessProcedure.GetAppSetting().Alert.SendSameAlertAgainInterval
                            == -2)
                        {
                            fixedSendDatetime = DateTime.MinValue;
                        }
                        else
                        {
                            fixedSendDatetime = DateTime.Now.AddMilliseconds(
                                -DBAccessProcedure.GetAppSetting().Alert.SendSameAlertAgainInterval);
                        }
                    }
                    else if (template.SendSameAlertAgainInterval == -2)
                    {
                        fixedSendDatetime = DateTime.MinValue;
                    }
                    else
                    {
                        int currentSendSameAlertAgainInterval = template.SendSameAlertAgainInterval;

                        fixedSendDatetime = DateTime.Now.AddMilliseconds(
                            -currentSendSameAlertAgainInterval);
                    }
                    
                    // The combined key is used only when a type "13" record is first inserted.
                    string currentAlertIdentity = $"{identity.AlertIdentity}|{currentAlertTypeName}";

                    // Type "13" works with a threshold. The first sighting only stores a record,
                    // without mail, whose Condition is the next multiple of 2000 above the
                    // reported one. With integer values 4500 becomes (2+1)*2000 = 6000, and 4000
                    // also becomes 6000. Later, a stored threshold above the reported Condition
                    // skips the template; otherwise the time check below decides.
                    if (currentIdentityType == "13")
                    {
                        if (currentDbIdentity == null)
                        {
                            DBAccessProcedure.InsertAlertNotified(
                                new AlertNotified()
                                {
                                    AlertIdentity = currentAlertIdentity,
                                    DeviceId = identity.DeviceId,
                                    SendDatetime = fixedSendDatetime,
                                    Condition = ((identity.Condition / 2000) + 1) * 2000
                                });
                            continue;
                        }
                        else if (currentDbIdentity.Condition > identity.Condition)
                        {
                            continue;
                        }
                    }

                    // Due when there is no stored record, or when the stored send time is earlier
                    // than the cutoff.
                    if (currentDbIdentity == null ||
                        DateTime.Parse(currentDbIdentity.SendDatetime.ToString()) < fixedSendDatetime)
                    {
                        AlertLog log = new AlertLog()
                        {
                            AlertTemplateName = template.TemplateName,
                            MailAddress = template.MailAddress,
                            MailSubject = GetSubject(template.MailSubject, currentAlertTypeName, deviceData),
                            MailBody = GetBody(template.MailBody, currentAlertTypeName, deviceData, dns, identity.AlertIdentity),
                            Modelname = device.Modelname,
                            Ip = device.Ip,
                            Sn = device.Sn
                        };

                        // Network devices log their own MAC. USB devices log a MAC only when MIB
                        // access works, otherwise null.
                        if (USBDeviceUtility.IsUsbDevice(device))
                        {
                            if (DeviceBasicInfoUtility.CanMibAccessViaUsb(device))
                            {
                                log.Mac = USBDeviceUtility.GetMacValue(device, device.Mac);
                            }
                            else
                            {
                                log.Mac = null;
                            }
                        }
                        else
                        {
                            log.Mac = device.Mac;
                        }

                        // Add StatusCode
                        UpdateAlertLog(log, identity, storedStatusCodeSet);

                        // Reuses the stored record's identity and device id when one exists, so
                        // the record passed on keeps the stored key. Otherwise the raw incoming
                        // identity is used, except that type "13" was stored earlier under its
                        // combined key.
                        AlertNotified notified = new AlertNotified()
                        {
                            AlertIdentity = currentDbIdentity == null ? identity.AlertIdentity : currentDbIdentity.AlertIdentity,
                            DeviceId = currentDbIdentity == null ? identity.DeviceId : currentDbIdentity.DeviceId
                        };

                        // Moves the type "13" threshold to the next 2000 boundary above the
                        // current Condition, so the same level does not trigger again.
                        if (currentIdentityType == "13")
                        {
                            notified.Condition = ((identity.Condition / 2000) + 1) * 2000;
                        }

                        try
                        {
                            // Exception for scanner paper jam
                            bool isSendMail = true;
                            // Only the mail is withheld here: the notified record and the log are
                            // still passed to the database step with isSendMail false.
                            if (DBAccessProcedure.GetAppSetting().Alert.EnableAlertScannerPaperJam == 1
                                && currentIdentityType == "1"
                                && m_AlertDeviceType == AlertDeviceType.Scanner)
                            {
                                isSendMail = false;
                            }

                            if (IsCanceled(jobParameter, cts))
                            {
                                return;
                            }

                            DBAccessProcedure.DeleteInsertAlertNotifiedAndMailAndLog(sendAlertMail,
                                notified,
                                log,
                                isSendMail);
                        }

                        catch (Exception e)
                        {
                            // A failure in the database or mail step is logged, and the loop
                            // continues with the next template.
                            ErrorLogHelper.GetInstance().WriteEntry(e.ToString(), EventLogEntryType.Error);
                        }
                    }

                    if (IsCanceled(jobParameter, cts))
                    {
                        return;
                    }
                }

                if (IsCanceled(jobParameter, cts))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Decision whether to send Alert Info by Status Code.
        /// 
        /// Check alert similar then ErrorAlert, but Alerts are defined as combinations of Flags.
        /// <br>If there are multiple FlagCodes, we will consider as multiple alerts.</br>
        /// </summary>
        /// <param name="pAlertDataList"> List of notified AlertData </param>
        /// <param name="dbAlertNotified"> List of saved AlertData in DB </param>
        /// <param name="dns"> DNSName </param>
        /// <param name="device"> Device Entity </param>
        private void ContainsAlertByStatusCode(List<AlertNotified> pAlertDataList,
                                               List<AlertNotified> dbAlertNotified,
                                               string dns,
                                               Device device,
                                               List<IPrinterProperty> properties,
                                               JobParameter jobParameter = null,
                                               CancellationTokenSource cts = null)
        {
            // Unlike ContainsAlert, one identity can yield several alert type names, and each is
            // handled as its own alert keyed "identity|name" for all types. Stored records not
            // triggered in this call are deleted at the end.
            DelegateSendAlertMail sendAlertMail =
                    new DelegateSendAlertMail(SendAlertMail);

            Device deviceData;

            if (IsCanceled(jobParameter, cts))
            {
                return;
            }

            List<Device> deviceDatas = DBAccessProcedure.GetDevice(
                                            pAlertDataList[0].DeviceId,
                                            false);

            // Returning here also skips the final cleanup, so stored records stay unchanged.
            if (deviceDatas.Count == 0)
            {
                return;
            }

            deviceData = deviceDatas[0];
            // Gathers every "identity|name" key seen in this call, whether or not mail is sent.
            // The final CheckAlert keeps exactly these keys.
            List<AlertNotified> triggeredAlertNotified = new List<AlertNotified>();


            if (IsCanceled(jobParameter, cts))
            {
                return;
            }

            HashSet<string> storedAlertTypes = new HashSet<string>();
            HashSet<string> storedStatusCodeSet = new HashSet<string>();

            foreach (AlertNotified identity in pAlertDataList)
            {
                string currentIdentityType = AlertTypeFromStatusCodeConverter.AlertIdentityToAlertType(identity.AlertIdentity);

                // The names produced depend on the supplied properties and on m_IsHideInkLow.
                foreach (string alertTypeName in AlertTypeFromStatusCodeConverter.GetAlertTypeNameFromAlertCode(
                                                currentIdentityType,
                                                identity.AlertIdentity,
                                                properties,
                                                m_IsHideInkLow))
                {
                    if (storedAlertTypes.Contains(alertTypeName))
                    {
                        continue;
                    }
                    // As in ContainsAlert, a name is recorded before the empty check. Empty names
                    // never reach the triggered list.
                    storedAlertTypes.Add(alertTypeName);

                    if (string.IsNullOrEmpty(currentIdentityType) ||
                        string.IsNullOrEmpty(alertTypeName))
                    {
                        continue;
                    }
                    // For an identity "P" and a name "N" the key is "P|N". It is used for the
                    // lookup, for new records and for cleanup.
                    string currentAlertIdentity = string.Format("{0}|{1}", identity.AlertIdentity, alertTypeName);
                    triggeredAlertNotified.Add(
                        new AlertNotified()
                        {
                            DeviceId = identity.DeviceId,
                            AlertIdentity = string.Copy(currentAlertIdentity),
                            SendDatetime = identity.SendDatetime
                        });
                    AlertNotified currentDbIdentity = dbAlertNotified.Find(
                                            x => { return x.AlertIdentity == currentAlertIdentity; });

                    if (IsCanceled(jobParameter, cts))
                    {
                        return;
                    }

                    foreach (AlertTemplate template in DBAccessProcedure.GetAlertTemplateByDeviceId(
                                                pAlertDataList[0].DeviceId,
                                                currentIdentityType))
                    {
                        if (IsCanceled(jobParameter, cts))
                        {
                            return;
                        }

                        // Same cutoff rules as in ContainsAlert.
                        DateTime fixedSendDatetime = DateTime.MinValue;

                        if (template.SendSameAlertAgainInterval == -1)
                        {
                            if (DBAccessProcedure.GetAppSetting().Alert.SendSameAlertAgainInterval
                                == -2)
                            {
                                fixedSendDatetime = DateTime.MinValue;
                            }
                            else
                            {
                                fixedSendDatetime = DateTime.Now.AddMilliseconds(
                                    -DBAccessProcedure.GetAppSetting().Alert.SendSameAlertAgainInterval);
                            }
                        }
                        else if (template.SendSameAlertAgainInterval == -2)
                        {
                            fixedSendDatetime = DateTime.MinValue;
                        }
                        else
                        {
                            int currentSendSameAlertAgainInterval = template.SendSameAlertAgainInterval;

                            fixedSendDatetime = DateTime.Now.AddMilliseconds(
                                -currentSendSameAlertAgainInterval);
                        }

                        // Same type "13" threshold handling as in ContainsAlert, but keyed by the
                        // combined identity for every type.
                        if (currentIdentityType == "13")
                        {
                            if (currentDbIdentity == null)
                            {
                                DBAccessProcedure.InsertAlertNotified(
                                    new AlertNotified()
                                    {
                                        AlertIdentity = currentAlertIdentity,
                                        DeviceId = identity.DeviceId,
                                        SendDatetime = fixedSendDatetime,
                                        Condition = ((identity.Condition / 2000) + 1) * 2000
                                    });
                                continue;
                            }
                            else if (currentDbIdentity.Condition > identity.Condition)
                            {
                                continue;
                            }
                        }

                        if (currentDbIdentity == null ||
                            DateTime.Parse(currentDbIdentity.SendDatetime.ToString()) < fixedSendDatetime)
                        {
                            // GetBody gets no identity here, so the SC-V7000 error-code lines
                            // never appear in these mails.
                            AlertLog log = new AlertLog()
                            {
                                AlertTemplateName = template.TemplateName,
                                MailAddress = template.MailAddress,
                                MailSubject = GetSubject(template.MailSubject, alertTypeName, deviceData),
                                MailBody = GetBody(template.MailBody, alertTypeName, deviceData, dns),
                                Modelname = device.Modelname,
                                Ip = device.Ip,
                                Sn = device.Sn
                            };

                            if (USBDeviceUtility.IsUsbDevice(device))
                            {
                                if (DeviceBasicInfoUtility.CanMibAccessViaUsb(device))
                                {
                                    log.Mac = USBDeviceUtility.GetMacValue(device, device.Mac);
                                }
                                else
                                {
                                    log.Mac = null;
                                }
                            }
                            else
                            {
                                log.Mac = device.Mac;
                            }

                            UpdateAlertLog(log, identity, storedStatusCodeSet);

                            // New records are stored under the combined key, matching the lookup
                            // and the final cleanup.
                            AlertNotified notified = new AlertNotified()
                            {
                                AlertIdentity = currentDbIdentity == null ? currentAlertIdentity : currentDbIdentity.AlertIdentity,
                                DeviceId = currentDbIdentity == null ? identity.DeviceId : currentDbIdentity.DeviceId
                            };

                            if (currentIdentityType == "13")
                            {
                                notified.Condition = ((identity.Condition / 2000) + 1) * 2000;
                            }

                            try
                            {
                                // Exception for scanner paper jam
                                bool isSendMail = true;
                                if (DBAccessProcedure.GetAppSetting().Alert.EnableAlertScannerPaperJam == 1
                                    && currentIdentityType == "1"
                                    && m_AlertDeviceType == AlertDeviceType.Scanner)
                                {
                                    isSendMail = false;
                                }

                                if (IsCanceled(jobParameter, cts))
                                {
                                    return;
                                }

                                DBAccessProcedure.DeleteInsertAlertNotifiedAndMailAndLog(sendAlertMail,
                                    notified,
                                    log,
                                    isSendMail);
                            }

                            catch (Exception e)
                            {
                                ErrorLogHelper.GetInstance().WriteEntry(e.ToString(), EventLogEntryType.Error);
                            }
                        }

                        if (IsCanceled(jobParameter, cts))
                        {
                            return;
                        }
                    }

                    if (IsCanceled(jobParameter, cts))
                    {
                        return;
                    }

                }

                if (IsCanceled(jobParameter, cts))
                {
                    return;
                }
            }
            // Deletes every stored record of the device whose key is not among this call's
            // triggered keys. This includes records stored in raw-identity form.
            CheckAlert(triggeredAlertNotified, dbAlertNotified, null, null);
        }

        /// <summary>
        /// Used only through the delegate. It opens and disposes one SMTP client per mail and
        /// returns Success whenever SendMailForAlert does not throw. Exceptions are not caught
        /// here.
        /// </summary>
        public ResultCodeKind SendAlertMail(string to,
                                     string subject,
                                     string body)
        {

            using (SmtpClient client = new SmtpClient())
            {
                client.SendMailForAlert(to, subject, body);
            }

            return ResultCodeKind.Success;
        }

        private string GetSubject(string templateSubject, string alertTypeName,
                                  Device deviceData)
        {
            // The four parts are joined by single spaces. A null part formats as empty text, so a
            // missing Userinput2 leaves a trailing space, as in "Alert Jam M1 ".
            string mailSubject = string.Format("{0} {1} {2} {3}",
                templateSubject,
                alertTypeName,
                deviceData.Modelname,
                deviceData.Userinput2);

            return mailSubject;
        }

        /// <summary>
        /// Builds the body from these lines: template text, alert name, a device-specific block, a
        /// blank line, then the settings list with each entry prefixed by "-".
        /// </summary>
        private string GetBody(string templateBody,
                               string alertTypeName,
                               Device deviceData,
                               string dns,
                               string AlertIdentity = null)
        {
            StringBuilder builder = new StringBuilder();

            builder.AppendLine(templateBody);
            builder.AppendLine(alertTypeName);
            // For SC-V7000 models with an identity, the sixth "|"-separated field is added
            // together with the breakdown message. For "a|b|c|d|e|f" this adds "f". With fewer
            // than six fields nothing is added, and the EWS lines are left out as well.
            if(deviceData.Modelname.Contains("SC-V7000") && !string.IsNullOrEmpty(AlertIdentity))
            {
                string[] splitIdentity = AlertIdentity.Split('|');
                if(splitIdentity.Length >= 6)
                {
                    builder.AppendLine(splitIdentity[5]);
                    builder.AppendLine(GlobalResources.GetString("KS_MESSAGE_PRINTER_BREAKDOWN_WITH_ERRORCODE"));
                }
            }
            else if (!USBDeviceUtility.IsUsbDevice(deviceData))
            {
                builder.AppendLine(GlobalResources.GetString("AlertMailBody"));
                builder.AppendLine(string.Format(GlobalResources.GetString("AlertMailEWS"), deviceData.Ip));
            }
            builder.AppendLine();

            builder.AppendLine(GlobalResources.GetString("AlertMailCurrentSettings"));
            builder.AppendLine("-" + string.Format(GlobalResources.GetString("AlertMailDevice"), deviceData.Modelname));
            builder.AppendLine("-" + string.Format(GlobalResources.GetString("AlertMailHostName"), dns));
            builder.AppendLine("-" + string.Format(GlobalResources.GetString("AlertMailIPAddress"), deviceData.Ip));

            // The MAC line appears for network devices. For USB devices it appears only when MIB
            // access works and the resolved value is non-empty.
            if (USBDeviceUtility.IsUsbDevice(deviceData))
            {
                if (DeviceBasicInfoUtility.CanMibAccessViaUsb(deviceData))
                {
                    string macValue = USBDeviceUtility.GetMacValue(deviceData, deviceData.Mac);
                    if (!string.IsNullOrEmpty(macValue))
                    {
                        builder.AppendLine("-" + string.Format(GlobalResources.GetString("AlertMailMAC"), macValue));
                    }
                }
            }
            else
            {
                builder.AppendLine("-" + string.Format(GlobalResources.GetString("AlertMailMAC"), deviceData.Mac));
            }
            builder.AppendLine("-" + string.Format(GlobalResources.GetString("AlertMailFWVersion"), deviceData.Firmwareversion));
            builder.AppendLine("-" + string.Format(GlobalResources.GetString("AlertMailSerialNumber"), deviceData.Sn));

            // Each user input line is written only when that input is non-empty.
            if (!string.IsNullOrEmpty(deviceData.Userinput1))
            {
                builder.AppendLine("-" + string.Format(GlobalResources.GetString("AlertMailDepartment"), deviceData.Userinput1));
            }

            if (!string.IsNullOrEmpty(deviceData.Userinput2))
            {
                builder.AppendLine("-" + string.Format(GlobalResources.GetString("AlertMailOffice"), deviceData.Userinput2));
            }

            if (!string.IsNullOrEmpty(deviceData.Userinput3))
            {
                builder.AppendLine("-" + string.Format(GlobalResources.GetString("AlertMailContact"), deviceData.Userinput3));
            }

            if (!string.IsNullOrEmpty(deviceData.Userinput4))
            {
                builder.AppendLine("-" + string.Format(GlobalResources.GetString("AlertMailContact2"), deviceData.Userinput4));
            }
            return builder.ToString();
        }

        #region Privates
        /// <summary>
        /// Returns true only when a job parameter is given and requests cancellation; the token
        /// source is never read as a cause. A true result also cancels the token source, if one is
        /// given and not yet cancelled, so its other holders see the stop.
        /// </summary>
        private bool IsCanceled(JobParameter jobParameter, CancellationTokenSource cts)
        {
            bool ret = false;
            if (jobParameter != null)
            {
                ret = jobParameter.IsCancelRequested;
            }
            if (cts != null)
            {
                if (ret && !cts.IsCancellationRequested)
                {
                    cts.Cancel();
                }
            }
            return ret;
        }

        /// <summary>
        /// Acts only when the identity yields a scanner status code. It then sets the device id and
        /// the invisibility flag. The status code itself goes only to the first log that meets it
        /// in this call; for two templates of one alert, the second log gets no code.
        /// </summary>
        private AlertLog UpdateAlertLog(AlertLog log, AlertNotified identity, HashSet<string> storedStatusCodeSet)
        {
            string checkScannerStatusCode = AlertTypeFromStatusCodeConverter.GetCheckScannerStatusCode(identity.AlertIdentity);
            if (!string.IsNullOrEmpty(checkScannerStatusCode))
            {
                log.DeviceId = identity.DeviceId;
                if (!storedStatusCodeSet.Contains(checkScannerStatusCode))
                {
                    log.StatusCode = checkScannerStatusCode;
                    storedStatusCodeSet.Add(checkScannerStatusCode);
                }
                
                log.Invisible = AlertTypeFromStatusCodeConverter.GetAlertInvisible(identity.AlertIdentity);
            }
            return log;
        }
        #endregion
    }
}
