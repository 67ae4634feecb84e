/*
 * Job-log report data item adding no members; its constructor passes the report parameter, format
 * container and bLastDayOfMonth unchanged to ReportDataItemBase.
 */
using Mivolix.DeviceAdmin.Agent.Core;
using Mivolix.DeviceAdmin.Agent.Entity;

namespace Mivolix.DeviceAdmin.Agent.Report
{
    public class JobLogReportDataItem : ReportDataItemBase
    {
        public JobLogReportDataItem(ManualReportParameter reportParam, ReportFormatContainer formatContainer, bool bLastDayOfMonth) 
            : base(reportParam, formatContainer, bLastDayOfMonth)
        {
        }
    }
}
