/*
 * Carries the settings of a manually requested report: format, name, subscriber groups, how and
 * where to notify, and the time and date range to cover. It is a serializable property bag with no
 * checks between its fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Mivolix.DeviceAdmin.Agent.Core
{
    [Serializable]
    public class ManualReportParameter
    {
        /// <summary>
        /// Subscrivers starts as an empty list, so callers can add groups without creating one.
        /// </summary>
        public ManualReportParameter()
        {
            Subscrivers = new List<GroupParameter>();
        }

        public long FormatId { get; set; }

        public string ReportName { get; set; }

        public IList<GroupParameter> Subscrivers { get; set; } 

        public NotifyTypes NotifyType { get; set; }

        public string MailAddress { get; set; }

        public string MailSubject { get; set; }


        public ReportPeriodKind ReportPeriod { get; set; }
        
        public bool IsTimeRangeWholeDay { get; set; }

        public DateTime? TimeRangeFrom { get; set; }

        public DateTime? TimeRangeTo { get; set; }

        public int DateRangePrevious { get; set; }

        public CalendarUnits DateRangePreviousUnit { get; set; }

        public bool IsDateRangeFromGenerationDay { get; set; }

        public DateTime? DateRangeFromDay { get; set; }

        /// <summary>
        /// Only the format id, name and notify type are printed; mail address, subject and ranges
        /// are left out.
        /// </summary>
        public override System.String ToString()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("{");
            builder.AppendFormat("id: {0}", this.FormatId);
            builder.AppendFormat(",name: {0}", this.ReportName);
            builder.AppendFormat(",type: {0}", this.NotifyType);
            builder.Append("}");
            return builder.ToString();
        }
    }
}
