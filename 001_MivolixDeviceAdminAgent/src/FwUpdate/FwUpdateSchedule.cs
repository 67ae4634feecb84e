/*
 * DoWork loads the schedule's devices that have no completion time, drops those whose device
 * record is gone and registers a MachineReady progress entry for each. It then runs the network
 * devices and the USB devices as two parallel batches, starting the network batch first, each
 * capped by its configured thread count. UpdateDevices walks one worker's share of devices. It
 * turns any exception into Failure and writes each device's end status both to the job parameter
 * and to the schedule record. UpdateDevice stamps the start and launches the updater with the
 * argument from BuildArgument. It polls the updater every second through FwUpdateMonitor until it
 * exits, then takes the result from the monitor or from the last reported progress.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel.Configuration;
using Mivolix.Core;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent.FwUpdate
{
    /// <summary>
    /// Runs one firmware update schedule (JobTypes.FwUpdating): per device of the schedule the
    /// firmware file is taken out of the DB into a folder of its own, EDFirmwareUpdate.exe (004) is
    /// started on it and followed until it ends. 004 reports its progress to
    /// /edaa/firmware/schedules/progress with RunId = this job's RunId (network), or to the USB agent,
    /// read back by FwUpdateMonitor.CheckUSB (USB).
    /// </summary>
    public class FwUpdateSchedule : IJobWorkable
    {
        /// <summary>
        /// Resolved against the folder of the executing assembly, not the working directory.
        /// </summary>
        private const string EDFWUPDATEEXE = "FirmwareUpdate/EDFirmwareUpdate.exe";
        /// <summary>
        /// WaitForExit returns as soon as the process ends, so this only bounds how often progress
        /// is checked.
        /// </summary>
        private const int MonitorIntervalMilliseconds = 1000;

        private static readonly log4net.ILog logger
            = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void DoWork(JobParameter inParameter)
        {
            ArgumentChecker.ThrowIfNull(inParameter, nameof(inParameter));
            // A parameter of another type returns with nothing done; null throws on the line
            // above.
            FwUpdateScheduleParameter parameter = inParameter as FwUpdateScheduleParameter;
            if (parameter == null)
            {
                return;
            }

            // A null or DateTime.MinValue completion time both mean unfinished; devices with any
            // other completion time are skipped. Only the first schedule detail returned is used.
            List<FwUpdateScheduleDeviceContainer> items = DBAccessProcedure.GetFWUpdateScheduleDetail(parameter.ScheduleId.ToString())[0].FirmwareUpdateScheduleDeviceList
                .Where(x => x.FirmwareUpdateScheduleDevice.CompleteDatetime == null || x.FirmwareUpdateScheduleDevice.CompleteDatetime == DateTime.MinValue)
                .ToList();
            foreach (var item in items)
            {
                // FirstOrDefault leaves DeviceInformation null when the device record no longer
                // exists.
                item.DeviceInformation = DBAccessProcedure.GetDevice(item.FirmwareUpdateScheduleDevice.DeviceId).FirstOrDefault();
            }
            // Devices whose record is gone are dropped here without any status being written for
            // them.
            items = items.Where(x => x.DeviceInformation != null).ToList();

            foreach (var item in items)
            {
                // one progress entry per device: progress from 004 is matched by device id
                parameter.SetFwUpdateDeviceStatus(new Device[] { item.DeviceInformation }, new FwUpdateProgressParameter() { FwUpdateStatus = (int)DBDefinitionConst.FwUpStatType.MachineReady, LastUpdateTime = DateTime.Now });
            }

            var usbItems = items.Where(x => USBDeviceUtility.IsUsbDevice(x.DeviceInformation)).ToList();
            // Except splits the list by the same container objects, so every device lands in
            // exactly one of the two batches.
            var networkItems = items.Except(usbItems).ToList();
            if (networkItems.Count > 0)
            {
                // Math.Min keeps the thread count at or below the device count; for example, 3
                // devices with a configured maximum of 8 use 3 threads.
                ThreadPoolUtility.DoParallel(networkItems, Math.Min(networkItems.Count, ConfigurationUtility.GetFirmwareUpdateForNetworkMaxThreadCount()), parameter, UpdateDevices);
            }
            if (usbItems.Count > 0)
            {
                ThreadPoolUtility.DoParallel(usbItems, Math.Min(usbItems.Count, ConfigurationUtility.GetFirmwareUpdateForUSBMaxThreadCount()), parameter, UpdateDevices);
            }
        }

        private void UpdateDevices(IEnumerable<FwUpdateScheduleDeviceContainer> items, FwUpdateScheduleParameter parameter)
        {
            foreach (var item in items)
            {
                // Cancellation stops this worker before its next device; devices not reached get
                // no end status.
                if (parameter.IsCancelRequested)
                {
                    return;
                }
                // Starts as Failure, so a device whose update throws is logged and still closed as
                // Failure.
                int status = (int)FirmwareUpdateStatusKind.Failure;
                try
                {
                    status = UpdateDevice(item, parameter);
                }
                catch (Exception ex)
                {
                    ErrorLogHelper.GetInstance().WriteEntry(ex.ToString(), EventLogEntryType.Error);
                }
                // The end is recorded in memory first, then stamped in the DB with the end type
                // (FwUpdateExecuteStatus.running) and the same status.
                parameter.EndFwUpdateDevice(item.DeviceInformation.Id, DateTime.Now, status);
                DBAccessProcedure.UpdateFwUpdateScheduleTime(FwUpdateExecuteStatus.running, status, parameter.ScheduleId, item.DeviceInformation.Id);
            }
        }

        /// <summary>
        /// Updates one device and returns its fw_update_status: SendComplete when 004 ended with
        /// CALLBACKMESSAGE_EXECUTION_END (the Scheduler then checks the new version), else the
        /// status code 004 reported with CALLBACKMESSAGE_ERROR, else Failure.
        /// </summary>
        private int UpdateDevice(FwUpdateScheduleDeviceContainer item, FwUpdateScheduleParameter parameter)
        {
            Device device = item.DeviceInformation;
            FwUpdateScheduleDevice fwDevice = item.FirmwareUpdateScheduleDevice;
            bool isUsb = USBDeviceUtility.IsUsbDevice(device);

            // The start is stamped before the file check, so a device without a firmware file is
            // still opened and later closed by UpdateDevices.
            DBAccessProcedure.UpdateFwUpdateScheduleTime(FwUpdateExecuteStatus.start, (int)FirmwareUpdateStatusKind.Running, parameter.ScheduleId, device.Id);
            parameter.BeginFwUpdateDevice(device.Id);

            // a folder of its own per schedule, device and file: 004 deletes it when it ends
            string filePath = DBAccessProcedure.GetFirmwareFilePath(fwDevice.FirmwarefileId, parameter.ScheduleId, device.Id);
            if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
            {
                // The updater is not started, and the caller records WrongFirmware as this
                // device's end status.
                return (int)FirmwareUpdateStatusKind.WrongFirmware;
            }

            string exePath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), EDFWUPDATEEXE);
            Process process = new Process();
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            // Mono runs a managed exe started directly; on Windows the exe runs by itself
            process.StartInfo.FileName = exePath;
            // The comma-joined argument is wrapped in quotes so that it reaches the updater as a
            // single argument even when the file path contains spaces.
            process.StartInfo.Arguments = "\"" + BuildArgument(device, fwDevice, filePath, parameter.RunId, isUsb) + "\"";
            logger.DebugFormat("FwUpdate start schedule={0} device={1}", parameter.ScheduleId, device.Id);
            process.Start();

            FwUpdateMonitor monitor = new FwUpdateMonitor();
            bool monitoring = true;
            // Each one-second timeout runs one progress check; the loop ends only when the process
            // exits.
            while (!process.WaitForExit(MonitorIntervalMilliseconds))
            {
                // Once a check returns false, checking stops but the loop still waits for the
                // process to exit.
                if (!monitoring)
                {
                    continue;
                }
                if (isUsb)
                {
                    monitoring = monitor.CheckUSB(parameter, device.Id, device.Sn, device.Ip);
                }
                else
                {
                    FwUpdateProgressParameter progress;
                    // Network progress is read from this device's entry in the parameter; without
                    // an entry, that round makes no check.
                    if (parameter.GetFwUpdateDeviceStatus().TryGetValue(device.Id, out progress))
                    {
                        monitoring = monitor.CheckNetwork(process.Id, progress);
                    }
                }
            }
            // The exit code is only logged and plays no part in the result.
            logger.DebugFormat("FwUpdate end schedule={0} device={1} exit={2}", parameter.ScheduleId, device.Id, process.ExitCode);
            process.Dispose();

            if (isUsb)
            {
                // One more USB check after exit picks up the final state reported by the USB
                // agent.
                monitor.CheckUSB(parameter, device.Id, device.Sn, device.Ip);
            }
            // A non-zero status from the monitor takes precedence over the progress entry.
            if (monitor.FwUpdateStatus != 0)
            {
                return monitor.FwUpdateStatus;
            }
            FwUpdateProgressParameter last;
            if (parameter.GetFwUpdateDeviceStatus().TryGetValue(device.Id, out last))
            {
                // For example, a last progress of EXECUTION_END gives SendComplete, and ERROR with
                // error code 0 falls through to Failure.
                if (last.FwUpdateStatus == (int)FirmwareUpdateCallBackMessage.CALLBACKMESSAGE_EXECUTION_END)
                {
                    return (int)FirmwareUpdateStatusKind.SendComplete;
                }
                if (last.FwUpdateStatus == (int)FirmwareUpdateCallBackMessage.CALLBACKMESSAGE_ERROR && last.FwUpdateErrorCode != 0)
                {
                    return last.FwUpdateErrorCode;
                }
            }
            return (int)FirmwareUpdateStatusKind.Failure;
        }

        /// <summary>
        /// 004's one argument: ActiveType,ConnectType,RunId,EdaIpAddress,PortNumber,DeviceId,
        /// NetworkAddress,Password,Version,FilePath,Secure,FwFileExtension,UpdateOption,SecureFwUpdate
        /// [,v3User,v3Auth,v3Priv,v3AuthPassword,v3PrivPassword,v3Context].
        /// </summary>
        private string BuildArgument(Device device, FwUpdateScheduleDevice fwDevice, string filePath, Guid runId, bool isUsb)
        {
            bool secure = DBAccessCore.GetSecureCommunicationConfig();
            Uri agentUri = GetAgentUri();
            // USB devices use the UsbAgentPort option; network devices use the port of the agent's
            // own endpoint, for example 80 for the localhost fallback.
            string port = isUsb ? AppSettingAccessor.GetInstance().OptionSettings.UsbSetting.UsbAgentPort.ToString() : agentUri.Port.ToString();
            string password = string.Empty;
            List<DeviceParam> deviceParams = string.IsNullOrEmpty(device.Mac) ? null : DBAccessProcedure.GetDeviceParam(device.Mac);
            // The password is passed only when the MAC is known and the first parameter record has
            // Use equal to 1; otherwise the field stays empty and keeps its position.
            if (deviceParams != null && deviceParams.Count > 0 && deviceParams[0].Use == 1)
            {
                // stored encrypted by the same cipher 004 decrypts with
                password = deviceParams[0].Param;
            }

            // The field order is fixed by position, so this list always has 14 fields before any
            // SNMPv3 fields are added.
            List<string> fields = new List<string>()
            {
                ((int)ActiveTypeKind.FwUpdate).ToString(),
                (isUsb ? (int)ConnectTypeKind.Usb : (int)ConnectTypeKind.Network).ToString(),
                runId.ToString(),
                agentUri.Host,
                port,
                device.Id.ToString(),
                isUsb ? device.Sn : device.Ip,
                password,
                fwDevice.UpdateVersion,
                filePath,
                (isUsb ? secure : agentUri.Scheme == Uri.UriSchemeHttps).ToString(),
                fwDevice.FileExt.ToString(),
                ((int)UpdateOptionKind.WaitReboot).ToString(),
                false.ToString()
            };

            // The six SNMPv3 fields are appended only for network devices whose available SNMP
            // client uses v3 parameters, giving 20 fields; otherwise there are 14.
            if (!isUsb)
            {
                SnmpResult snmpResult;
                // A null client or non-v3 parameters add nothing, and the using block disposes the
                // client after the v3 values are read.
                using (SnmpClientVersion2 snmpClient = SnmpUtility.GetAvailableSnmpClient(device.Ip, out snmpResult, device.Id.ToString()))
                {
                    SnmpV3Parameters v3 = snmpClient == null ? null : snmpClient.SnmpParameters as SnmpV3Parameters;
                    if (v3 != null)
                    {
                        string authpass;
                        string privpass;
                        // Both v3 passwords are encrypted before they go into the argument.
                        AuthenticationUtility.EncryptPassword(v3.AuthPassword, out authpass);
                        AuthenticationUtility.EncryptPassword(v3.PrivPassword, out privpass);
                        fields.AddRange(new string[] { v3.UserName, ((int)v3.Auth).ToString(), ((int)v3.Priv).ToString(), authpass, privpass, v3.ContextName });
                    }
                }
            }
            return string.Join(",", fields);
        }

        /// <summary>
        /// The agent's own REST address (the endpoints of system.serviceModel, as the installer
        /// writes them): 004 posts its progress there.
        /// </summary>
        private static Uri GetAgentUri()
        {
            // Services are searched in config order; within each service, endpoint addresses are
            // checked before base addresses, and the first address containing "/firmware" wins.
            ServicesSection services = ConfigurationManager.GetSection("system.serviceModel/services") as ServicesSection;
            if (services != null)
            {
                foreach (ServiceElement service in services.Services)
                {
                    foreach (ServiceEndpointElement endpoint in service.Endpoints)
                    {
                        // Relative endpoint addresses are skipped because they carry no host or
                        // port.
                        if (endpoint.Address != null && endpoint.Address.IsAbsoluteUri && endpoint.Address.AbsolutePath.Contains("/firmware"))
                        {
                            return endpoint.Address;
                        }
                    }
                    foreach (BaseAddressElement baseAddress in service.Host.BaseAddresses)
                    {
                        if (baseAddress.BaseAddress.Contains("/firmware"))
                        {
                            return new Uri(baseAddress.BaseAddress);
                        }
                    }
                }
            }
            // The fallback has no explicit port, so Uri reports the http default, 80.
            return new Uri("http://localhost/edaa/firmware/");
        }
    }
}
