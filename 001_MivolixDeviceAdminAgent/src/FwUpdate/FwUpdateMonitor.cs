/*
 * Watches a running firmware update, either through a process on the network side or through the
 * USB agent, and reports whether it still looks alive. Both checks share NoResponseCount, so
 * misses from either path add to the same tally, and neither method resets it. A check returns
 * false once the tally exceeds five or the update has stalled. CheckUSB passes each status reading
 * it gets, stamped with the current time, to the schedule parameter.
 */
using System;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.PCC;
using Mivolix.PCC.USB;

namespace Mivolix.DeviceAdmin.Agent.FwUpdate
{
    public class FwUpdateMonitor
    {
        public const string KEY_FWSTATUSCODE = "FWUPDSTATUS";
        public const string KEY_FWERRORCODE = "FWUPDERRORCODE";
        public const string KEY_FWPROGRESS = "FWUPDPROGRESS";

        /// <summary>
        /// Set to 90 only when a stalled update's process cannot be killed; nothing else in this
        /// class writes it.
        /// </summary>
        public int FwUpdateStatus;
        public int NoResponseCount;
        /// <summary>
        /// Grace multiplier on the progress timeout: with TimeOut 10000 ms, the update counts as
        /// stalled once 15000 ms pass after LastUpdateTime.
        /// </summary>
        readonly double TimeOutBuffer = 1.5;

        public bool CheckNetwork(int processId, FwUpdateProgressParameter parameter)
        {
            // LastUpdateTime.Value is read before TimeOut is tested, so it must hold a value even
            // when TimeOut is 0. A stalled update returns false whether or not the kill succeeds.
            if (parameter.LastUpdateTime.Value.AddMilliseconds(parameter.TimeOut * TimeOutBuffer) < DateTime.Now && parameter.TimeOut != 0)
            {
                try
                {
                    System.Diagnostics.Process p = System.Diagnostics.Process.GetProcessById(processId);
                    p.Kill();
                }
                catch
                {
                    FwUpdateStatus = 90;
                }
                return false;
            }
            // With no timeout set, only the process's existence is checked; GetProcessById throws
            // once it has exited, and the sixth such miss returns false.
            if (parameter.TimeOut == 0)
            {
                try
                {
                    System.Diagnostics.Process p = System.Diagnostics.Process.GetProcessById(processId);
                }
                catch
                {
                    this.NoResponseCount++;
                    if (5 < this.NoResponseCount)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public bool CheckUSB(FwUpdateScheduleParameter parameter, long deviceId, string serial, string ipAddress)
        {
            bool ret = true;
            // Port and wait time are read from the application settings on every call and handed
            // to the USB agent as strings.
            int port = AppSettingAccessor.GetInstance().OptionSettings.UsbSetting.UsbAgentPort;
            int timeout = AppSettingAccessor.GetInstance().OptionSettings.DeviceMenu.WaitTime;

            try
            {
                using (UsbDeviceListItem usbItem = new UsbDeviceListItem(PrinterIDType.FwUpdate, ipAddress))
                {
                    usbItem.SetUSBAgentListeningPort(port.ToString());
                    usbItem.SetUSBAgentListeningTimeout(timeout.ToString());
                    usbItem.SetUSBAgentUseSecureCommunication(DBAccessCore.GetSecureCommunicationConfig());
                    usbItem.SetUSBDeviceSerial(serial);

                    using (IDisposable ret1 = (IDisposable)USBAgentInterface.GetUSBFwUpdateStatus(usbItem))
                    {
                        // A null or unexpected reply counts as a missed response, as in
                        // CheckNetwork; the check fails only after more than five.
                        if (ret1 == null || !(ret1 is USBPrinter))
                        {
                            this.NoResponseCount++;
                            if (5 < this.NoResponseCount)
                            {
                                ret = false;
                            }
                        }
                        else
                        {
                            int forConvert;
                            // A missing or non-numeric value becomes 0. These locals feed only the
                            // progress record; the FwUpdateStatus field is not changed here.
                            int FwUpdateStatus = int.TryParse(((USBPrinter)ret1)[KEY_FWSTATUSCODE], out forConvert) ? forConvert : 0;
                            int FwUpdateErrorCode = int.TryParse(((USBPrinter)ret1)[KEY_FWERRORCODE], out forConvert) ? forConvert : 0;
                            int FwUpdateProgress = int.TryParse(((USBPrinter)ret1)[KEY_FWPROGRESS], out forConvert) ? forConvert : 0;

                            FwUpdateProgressParameter p = new FwUpdateProgressParameter()
                            {
                                FwUpdateDeviceId = deviceId,
                                FwUpdateStatus = FwUpdateStatus,
                                FwUpdateErrorCode = FwUpdateErrorCode,
                                FwUpdateProgress = FwUpdateProgress,
                                LastUpdateTime = DateTime.Now
                            };
                            parameter.UpdateFwUpdateDeviceStatus(p);
                        }
                    }
                }
            }
            catch
            {
                // Any exception, including one from the agent call, fails the check at once
                // without touching NoResponseCount.
                ret = false;
            }
            return ret;
        }
    }
}
