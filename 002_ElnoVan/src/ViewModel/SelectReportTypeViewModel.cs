using System.Collections.Generic;
using System.Linq;
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.View;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// The report wizard's "report type" page: the type of the report and whether a schedule is
    /// made for it, kept in GenerateReportViewModel.Data and GenerateReport.IsCreateSchedule.
    /// </summary>
    public class SelectReportTypeViewModel : ViewModelBase
    {
        /// <summary>
        /// The types offered: the reports of the agent's collected data, whose pages the wizard
        /// has and whose type ReportFormatData turns into the agent's report condition (1-4).
        /// Their values are 0-3, so the list index is the type.
        /// </summary>
        private static readonly ReportTypes.ReportTypeCode[] OfferedTypes =
        {
            ReportTypes.ReportTypeCode.DeviceUsage,
            ReportTypes.ReportTypeCode.HourlyPeakUsage,
            ReportTypes.ReportTypeCode.SupplyUsage,
            ReportTypes.ReportTypeCode.AccessaryInvantory,
        };

        /// <summary>
        /// Names of the offered types.
        /// </summary>
        public List<string> ReportTypeList
        {
            get { return OfferedTypes.Select(x => ReportTypes.Types[(int)x]).ToList(); }
        }

        /// <summary>
        /// The chosen type (index of ReportTypeList).
        /// </summary>
        public int SelectedReportType
        {
            get { return GenerateReportViewModel.Data.ReportFormat.ReportType; }
            set
            {
                GenerateReportViewModel.Data.ReportFormat.ReportType = (int)OfferedTypes[value];
                RaisePropertyChanged("SelectedReportType");
            }
        }

        /// <summary>
        /// True: a schedule is made; false: the report is made once now.
        /// </summary>
        public bool IsCreateSchedule
        {
            get { return GenerateReport.IsCreateSchedule; }
            set
            {
                GenerateReport.IsCreateSchedule = value;
                RaisePropertyChanged("IsCreateSchedule");
            }
        }
    }
}
