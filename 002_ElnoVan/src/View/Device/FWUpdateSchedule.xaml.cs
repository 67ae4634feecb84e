using System;
using System.Windows;
using System.Windows.Controls;
using ElnoVan.Model;
using ElnoVan.ViewModel;

namespace ElnoVan.View
{
    /// <summary>
    /// Schedule wizard page: the schedule's name and when it runs (now, once, or on weekdays
    /// between two times of day); the wizard's finish button saves it.
    /// </summary>
    public partial class FWUpdateSchedule : Page
    {
        public FWUpdateSchedule()
        {
            InitializeComponent();
            FWUpdateScheduleData data = CreateFWUpScheduleViewModel.Data;
            // a new schedule starts in an hour; a weekly one from today, in a window as long as the shortest allowed
            if (data.ScheduleDateTime == default(DateTime))
            {
                data.ScheduleDateTime = DateTime.Now.AddHours(1);
                data.RecurrentFirstDateTime = DateTime.Today;
                data.RecurrentNextDateTime = data.ScheduleDateTime;
                data.EndScheduleDateTime = data.ScheduleDateTime.AddMinutes(Common.EDAConstants.FWRecurrentUpdateInterval);
            }
            DataContext = data;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            int recurrentDay = CreateFWUpScheduleViewModel.Data.RecurrentDay;
            foreach (CheckBox day in panelDays.Children)
            {
                day.IsChecked = (recurrentDay & (1 << int.Parse((string)day.Tag))) != 0;
            }
            if (CreateFWUpScheduleViewModel.Data.ScheduleMode == (int)FWUpScheduleMode.Recurrent)
            {
                radioRecurrent.IsChecked = true;
            }
            else
            {
                radioOnce.IsChecked = true;
            }
        }

        private void radioMode_Checked(object sender, RoutedEventArgs e)
        {
            CreateFWUpScheduleViewModel.Data.ScheduleMode = (int)(sender == radioRecurrent ? FWUpScheduleMode.Recurrent : FWUpScheduleMode.Once);
        }

        /// <summary>
        /// RecurrentDay: bit n for DayOfWeek n (Sunday = 1).
        /// </summary>
        private void checkBoxDay_Changed(object sender, RoutedEventArgs e)
        {
            int recurrentDay = 0;
            foreach (CheckBox day in panelDays.Children)
            {
                if (day.IsChecked == true)
                {
                    recurrentDay |= 1 << int.Parse((string)day.Tag);
                }
            }
            CreateFWUpScheduleViewModel.Data.RecurrentDay = recurrentDay;
        }
    }
}
