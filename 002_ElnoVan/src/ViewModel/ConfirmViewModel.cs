/*
 * Supplies a confirmation view with scheduled report details, fetched from shared report data and
 * a schedule flag.
 */
using System.Collections.ObjectModel;
using Xceed.Wpf.DataGrid;

namespace ElnoVan.ViewModel
{
    class ConfirmViewModel : ElnoVan.Common.ViewModelBase
    {
        private ScheduledReportDetailViewModel ConfirmContents;

        public ObservableCollection<ScheduledReportDetailViewModel> ConfirmContent
        {
            get
            {
                // The detail view model is created lazily once, then reused on later reads.
                if (ConfirmContents == null)
                {
                    ConfirmContents = new ScheduledReportDetailViewModel();
                }
                // The collection is fetched again on every get.
                return ConfirmContents.GetScheduledReportDetail(GenerateReportViewModel.Data,
                    View.GenerateReport.IsCreateSchedule);
            }
        }

    }
}
