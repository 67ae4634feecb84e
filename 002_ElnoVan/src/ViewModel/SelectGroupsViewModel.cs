using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ElnoVan.Common;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// The report wizard's "groups" page: the groups the report covers, out of the wizard's copy
    /// of the group tree (GenerateReportViewModel.GroupList); their ids are kept in
    /// GenerateReportViewModel.Data.Schedule.Groups.
    /// </summary>
    public class SelectGroupsViewModel : ViewModelBase
    {
        public SelectGroupsViewModel()
        {
            UntargetGroups = new ObservableCollection<DeviceGroup>();
            TargetGroups = new ObservableCollection<DeviceGroup>();
            UpdateGroupLists();
        }

        /// <summary>
        /// Groups not covered, in the tree's order.
        /// </summary>
        public ObservableCollection<DeviceGroup> UntargetGroups { get; private set; }

        /// <summary>
        /// Groups covered, in the tree's order.
        /// </summary>
        public ObservableCollection<DeviceGroup> TargetGroups { get; private set; }

        private List<string> Groups
        {
            get { return GenerateReportViewModel.Data.Schedule.Groups; }
        }

        public void AddTargetGroup(DeviceGroup group)
        {
            if (!Groups.Contains(group.GroupID))
            {
                Groups.Add(group.GroupID);
            }
            UpdateGroupLists();
        }

        public void AddTargetGroups(List<DeviceGroup> groups)
        {
            foreach (DeviceGroup group in groups)
            {
                AddTargetGroup(group);
            }
        }

        public void RemoveTargetGroup(DeviceGroup group)
        {
            Groups.Remove(group.GroupID);
            UpdateGroupLists();
        }

        public void RemoveTargetGroups(List<DeviceGroup> groups)
        {
            foreach (DeviceGroup group in groups)
            {
                RemoveTargetGroup(group);
            }
        }

        /// <summary>
        /// Number of devices in the covered groups (a device in two groups counts twice).
        /// </summary>
        public int GetTargetDeviceTotalCount()
        {
            return TargetGroups.Sum(x => x.DeviceCount);
        }

        /// <summary>
        /// Keeps the device count of each covered group for the report's size estimate.
        /// </summary>
        public void SaveDeviceCountInGroups()
        {
            GenerateReportViewModel.Data.Schedule.DeviceCountInGroup = TargetGroups.ToDictionary(x => x.GroupID, x => x.DeviceCount);
        }

        /// <summary>
        /// Refills both lists from the wizard's groups; ids of groups no longer there are dropped.
        /// </summary>
        private void UpdateGroupLists()
        {
            Groups.RemoveAll(x => !GenerateReportViewModel.GroupList.Any(g => g.GroupID == x));
            UntargetGroups.Clear();
            TargetGroups.Clear();
            foreach (DeviceGroup group in GenerateReportViewModel.GroupList)
            {
                if (Groups.Contains(group.GroupID))
                {
                    TargetGroups.Add(group);
                }
                else
                {
                    UntargetGroups.Add(group);
                }
            }
        }
    }
}
