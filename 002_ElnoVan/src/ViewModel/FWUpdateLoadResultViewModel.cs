/*
 * Shows the devices and the confirmation-URL flag from the schedule-creation view model's shared
 * Data, read once when this view model is built.
 */
using ElnoVan.Common;
using ElnoVan.Model;
using System;
using System.Collections.ObjectModel;
using System.Windows.Controls;

namespace ElnoVan.ViewModel
{
    public class FWUpdateLoadResultViewModel : ViewModelBase
    {
        private ObservableCollection<FWUpdateDeviceData> m_targetDeviceList = new ObservableCollection<FWUpdateDeviceData>();

        public FWUpdateLoadResultViewModel()
        {
            // Shares the same collection instance, so changes made through either view model show
            // in both.
            m_targetDeviceList = CreateFWUpScheduleViewModel.Data.ScheduledDeviceList;
            // Copied once, so later changes to Data do not reach this property.
            IsUpdateConfirmationURL = CreateFWUpScheduleViewModel.Data.UpdateConfirmationURL;
        }

        public ObservableCollection<FWUpdateDeviceData> FWLoadedDeviceList 
        { 
            get => m_targetDeviceList;
            set=> m_targetDeviceList = value; 
        }

        public Boolean IsUpdateConfirmationURL { get; set; }

    }
}
