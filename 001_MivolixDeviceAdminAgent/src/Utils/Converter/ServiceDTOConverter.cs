/*
 * Converts service-layer objects to and from DTOs. Collection state goes out with its enum state
 * as an int. A manual report request comes in with its string ids parsed to long and its dates
 * converted through DTOConverter.
 */
using System;
using System.Linq;
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.DTO;

namespace Mivolix.DeviceAdmin.Agent.Utils.Converter
{
    /// <summary>
    /// To convert DTO and Entity each other.
    /// </summary>
    internal static class ServiceDTOConverter
    {
        /// <summary>
        /// Convert DeviceDataCollectState.
        /// </summary>
        /// <param name="inService">Service.DeviceDataCollectState.</param>
        /// <returns>DTO.DeviceDataCollectState.</returns>
        public static DTO.DeviceDataCollectState ToDeviceDataCollectState(Core.DeviceDataCollectState inService)
        {
            // The enum is sent as its underlying integer, so the DTO side depends on the enum's
            // numbering.
            return new DTO.DeviceDataCollectState()
            {
                DeviceId = inService.DeviceId.ToString(),
                CollectingStatus = (int)inService.State,
                CollectedTime = DTOConverter.FromDateTimeNullable(inService.CollectedTime),
            };
        }

        /// <summary>
        /// Convert from DTO.ManualReportParameter to Core.ManualReportParameter
        /// </summary>
        /// <param name="inDTO">DTO.ManualReportParameter.</param>
        /// <returns>Core.ManualReportParameter.</returns>
        public static Core.ManualReportParameter FromManualReportParameter(DTO.ManualReportParameter inDTO)
        {
            var parameter = new Core.ManualReportParameter();
            // long.Parse throws on a null or malformed FormatId, so the conversion fails instead
            // of defaulting.
            parameter.FormatId = long.Parse(inDTO.FormatId);
            parameter.ReportName = inDTO.ReportName;

            foreach (GroupIdParts groupEntity in inDTO.Subscrivers)
            {
                var groupInstance = new GroupParameter();
                // Each subscriber id is parsed the same way, so one bad GroupId fails the whole
                // conversion. Subscribers are appended in input order, and duplicates are kept.
                groupInstance.GroupId = long.Parse(groupEntity.GroupId);

                parameter.Subscrivers.Add(groupInstance);
            }

            parameter.NotifyType = inDTO.NotifyType;
            parameter.MailAddress = inDTO.MailAddress;
            parameter.MailSubject = inDTO.MailSubject;

            parameter.ReportPeriod = inDTO.ReportPeriod;
            parameter.IsTimeRangeWholeDay = inDTO.IsTimeRangeWholeDay;
            parameter.TimeRangeFrom = DTOConverter.ToDateTimeNullable(inDTO.TimeRangeFrom);
            parameter.TimeRangeTo = DTOConverter.ToDateTimeNullable(inDTO.TimeRangeTo);

            parameter.DateRangePrevious = inDTO.DateRangePrevious;
            // An enum cast does not check that the number is a defined CalendarUnits member; the
            // value is carried through as it is.
            parameter.DateRangePreviousUnit = (CalendarUnits)inDTO.DateRangePreviousUnit;
            parameter.IsDateRangeFromGenerationDay = inDTO.IsDateRangeFromGenerationDay;
            // Unlike the time range fields, this one uses the non-nullable converter.
            parameter.DateRangeFromDay = DTOConverter.ToDateTime(inDTO.DateRangeFromDay);

            return parameter;
        }
    }
}
