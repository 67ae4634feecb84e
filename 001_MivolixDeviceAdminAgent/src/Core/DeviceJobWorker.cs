/*
 * Carries out device jobs that are handed in as a JobParameter. By its JobType, the job either
 * saves the four user-input columns of each listed device or sets each selected device's delete
 * flag. Both routes first register every device with SetCollectDeviceStatus. They then check for
 * cancellation, call BeginDevice, do one DB write and close the device with EndDevice as Complete
 * or Failure. After a delete-flag update, schedule listeners are notified through EventMediator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;

using Mivolix.DeviceAdmin.Agent.DbAccess;
using Mivolix.DeviceAdmin.Agent.Entity;
using Mivolix.DeviceAdmin.Agent.Utils;

namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// デバイスジョブ(入力項目の保存、削除フラグの更新)のワーカークラスです。
    /// Each device's state is kept in the parameter, where the status routes read it.
    /// </summary>
    public class DeviceJobWorker : IJobWorkable
    {
        private static readonly ILog logger = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public void DoWork(JobParameter inParameter)
        {
            // A null parameter throws, while a parameter of any other type returns below with
            // nothing done.
            ArgumentChecker.ThrowIfNull(inParameter, "inParameter");

            DeviceJobWorkerParameter param = inParameter as DeviceJobWorkerParameter;
            if (param == null)
            {
                return;
            }
            // Any JobType other than these two falls through and does nothing.
            switch (param.JobType)
            {
                case JobTypes.SetDeviceInputColumn:
                    SetDeviceInputColumn(param);
                    break;
                case JobTypes.UpdateDeviceDeleted:
                    UpdateDeviceDeleted(param);
                    // As the direct route does, schedule listeners are told after the change.
                    EventMediator.GetInstance().RaiseFwUpdateScheduleChanged(this);
                    break;
            }
        }

        private void SetDeviceInputColumn(DeviceJobWorkerParameter param)
        {
            // long.Parse throws FormatException on a non-numeric DeviceId.
            var columns = param.InputColumnParameterList.ToList();
            param.SetCollectDeviceStatus(columns.Select(c => new Device() { Id = long.Parse(c.DeviceId) }));
            foreach (var column in columns)
            {
                // On cancellation the remaining devices are never begun or ended.
                if (param.IsCancelRequested)
                {
                    return;
                }
                long deviceId = long.Parse(column.DeviceId);
                param.BeginDevice(deviceId);
                // Zero updated rows, for example for an unknown device id, is recorded as Failure;
                // one or more rows is Complete.
                int count = DBAccessProcedure.UpdateDeviceUserInput(deviceId, column.UserInput1, column.UserInput2, column.UserInput3, column.UserInput4);
                logger.DebugFormat("Set input column {0}: {1} row(s)", column, count);
                param.EndDevice(deviceId, DateTime.Now, count > 0 ? CollectStateKind.Complete : CollectStateKind.Failure);
            }
        }

        private void UpdateDeviceDeleted(DeviceJobWorkerParameter param)
        {
            var devices = param.SelectedDevices.ToList();
            param.SetCollectDeviceStatus(devices.Select(d => new Device() { Id = d.DeviceId }));
            foreach (var device in devices)
            {
                if (param.IsCancelRequested)
                {
                    return;
                }
                param.BeginDevice(device.DeviceId);
                // Only ResultCodeKind.Success counts as Complete; every other result code is
                // recorded as Failure.
                ResultCodeKind result = DBAccessProcedure.DeleteDevice(device.DeviceId, param.DeleteFlag);
                logger.DebugFormat("Update delete flag {0} of {1}: {2}", param.DeleteFlag, device, result);
                param.EndDevice(device.DeviceId, DateTime.Now, result == ResultCodeKind.Success ? CollectStateKind.Complete : CollectStateKind.Failure);
            }
        }
    }
}
