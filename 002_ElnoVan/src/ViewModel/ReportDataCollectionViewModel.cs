using System.Collections.Generic;
using Mivolix.EDAdmin.ComLib.Dto.DataCollect;
using Mivolix.EDAdmin.ComLib.Dto.Report;
using ElnoVan.Common;
using ElnoVan.Data;
using ElnoVan.Model;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// Collects the data of the selected data-accumulation entries now (the agent's report
    /// collection through DataAccumulationDataModel) and shows the devices' states in the
    /// Reports view's lists while it runs.
    /// </summary>
    public class ReportDataCollectionViewModel : ViewModelBase
    {
        private readonly ReportMainViewModel m_ReportMainViewModel;

        /// <summary>
        /// Report codes whose collection is running.
        /// </summary>
        private readonly List<ReportConditionCode> m_Accumulating = new List<ReportConditionCode>();

        public ReportDataCollectionViewModel(ReportMainViewModel reportMainViewModel)
        {
            m_ReportMainViewModel = reportMainViewModel;
        }

        private ReportDataManager DataManager
        {
            get { return ReportDataManager.Instance; }
        }

        /// <summary>
        /// True while the collection of the report code runs.
        /// </summary>
        public bool AccumulatingNow(ReportConditionCode code)
        {
            return m_Accumulating.Contains(code);
        }

        /// <summary>
        /// Starts one collection per selected entry that is not running yet.
        /// </summary>
        /// <param name="accumulations">selected data-accumulation entries</param>
        /// <param name="deviceIDList">devices whose state is shown</param>
        public void Execute(List<DataAccumulationData> accumulations, List<string> deviceIDList)
        {
            foreach (DataAccumulationData accumulation in accumulations)
            {
                ReportConditionCode code = accumulation.ReportCode;
                if (AccumulatingNow(code))
                {
                    continue;
                }
                m_Accumulating.Add(code);
                DataManager.ExecutingCommand = ReportDataManager.ExcutingCommandType.AccumulateData;
                DataManager.DataAccumulateNow(code);

                // The model raises its events on a worker thread; the lists are changed on the UI thread.
                DataAccumulationDataModel model = new DataAccumulationDataModel();
                model.Collected += (sender, e) => BackgroundBeginInvoke(() => UpdateCollectingStatus(code, e.collectStatus));
                model.Finished += (sender, e) => BackgroundBeginInvoke(() => Finish(code));
                model.Execute(code, deviceIDList);
            }
        }

        private void UpdateCollectingStatus(ReportConditionCode code, List<CollectingStatus> list)
        {
            switch (code)
            {
                case ReportConditionCode.DeviceUsageRate:
                    DataManager.UpdateDeviceUsage(list);
                    break;
                case ReportConditionCode.SupplyUsageRate:
                    DataManager.UpdateSupplyUsage(list);
                    break;
                case ReportConditionCode.InventoryReport:
                    DataManager.UpdateAccessory(list);
                    break;
                case ReportConditionCode.JobLog:
                    DataManager.UpdateJobLog(list);
                    break;
            }
        }

        private void Finish(ReportConditionCode code)
        {
            m_Accumulating.Remove(code);
            if (m_Accumulating.Count == 0)
            {
                DataManager.ExecutingCommand = ReportDataManager.ExcutingCommandType.Idle;
            }
            m_ReportMainViewModel.UpdateDataAccumulationView();
        }
    }
}
