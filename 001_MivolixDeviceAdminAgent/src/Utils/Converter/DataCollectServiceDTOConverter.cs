/*
 * Converts between the ReportDeviceStatus DTO, which carries ids and times as strings, and the
 * DataCollectDate entity, which holds them as longs and DateTimes. The two methods are mirror
 * images and pass the remaining fields through unchanged. Time conversion is delegated to
 * DTOConverter's nullable helpers.
 */
using Mivolix.DeviceAdmin.Agent.DTO;
using Mivolix.DeviceAdmin.Agent.Entity;
using System;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    static class DataCollectServiceDTOConverter
    {
        public static DataCollectDate FromReportDeviceStatus(ReportDeviceStatus inDTO)
        {
            long deviceId = 0;
            // A missing or non-numeric DeviceId leaves deviceId at 0 instead of throwing.
            long.TryParse(inDTO.DeviceId, out deviceId);

            // Unlike DeviceId, LastCollectedId goes through long.Parse, so a non-numeric value
            // throws here rather than becoming 0.
            return new DataCollectDate()
            {
                DeviceId = deviceId,
                CollectCondition = inDTO.CollectCondition,
                FirstCollectedDatetime = DTOConverter.ToUtcNullable(inDTO.FirstCollectedTime),
                LastCollectedDatetime = DTOConverter.ToUtcNullable(inDTO.LastCollectedTime),
                LastDataCollectId = long.Parse(inDTO.LastCollectedId),
                LastCollectedStatus = inDTO.Status
            };

        }

        public static ReportDeviceStatus ToReportDeviceStatus(DataCollectDate inDBAccess)
        {
            return new ReportDeviceStatus()
            {
                DeviceId = inDBAccess.DeviceId.ToString(),
                CollectCondition = inDBAccess.CollectCondition,
                FirstCollectedTime = DTOConverter.FromDateTimeNullable(inDBAccess.FirstCollectedDatetime),
                LastCollectedTime = DTOConverter.FromDateTimeNullable(inDBAccess.LastCollectedDatetime),
                LastCollectedId = inDBAccess.LastDataCollectId.ToString(),
                Status = inDBAccess.LastCollectedStatus
            };
        }
    }
}
