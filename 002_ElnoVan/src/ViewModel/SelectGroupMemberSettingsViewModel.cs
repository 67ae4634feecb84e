using ElnoVan.Common;
using ElnoVan.View;
using System.Collections;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// View model of the group member picker (SelectGroupMemberSettings): the devices not in the
    /// group on the left, the group's members on the right. Commit writes the change to the agent.
    /// </summary>
    public class SelectGroupMemberSettingsViewModel : ViewModelBase
    {
        private SelectGroupMemberSettings m_View;

        public SelectGroupMemberSettingsViewModel(DeviceGroup group)
        {
            Group = group;
            SelectDeviceList = new ObservableCollection<DataGridDevice>();
            TargetDeviceList = new ObservableCollection<DataGridDevice>();
            foreach (DataGridDevice device in BindDataManager.Instance.DeviceListRefererDate)
            {
                if (group.GroupMemberList.Contains(device.DeviceID))
                {
                    TargetDeviceList.Add(new SelectGroupMemberDevice(device));
                }
                else
                {
                    SelectDeviceList.Add(new SelectGroupMemberDevice(device));
                }
            }

            // The buttons pass the grid's SelectedItems, as the double-click handlers do.
            AddCommand = new RelayCommand(p => AddSelectedDeviceToTargetDevice((IList)p), p => p is IList && ((IList)p).Count > 0);
            RemoveCommand = new RelayCommand(p => RemoveSelectedDeviceFromTargetDevice((IList)p), p => p is IList && ((IList)p).Count > 0);
        }

        /// <summary>
        /// The group whose members are chosen.
        /// </summary>
        public DeviceGroup Group { get; private set; }

        /// <summary>
        /// Devices that can be added (not members).
        /// </summary>
        public ObservableCollection<DataGridDevice> SelectDeviceList { get; private set; }

        /// <summary>
        /// The members as chosen so far.
        /// </summary>
        public ObservableCollection<DataGridDevice> TargetDeviceList { get; private set; }

        public ICommand AddCommand { get; private set; }

        public ICommand RemoveCommand { get; private set; }

        public void SetView(SelectGroupMemberSettings view)
        {
            m_View = view;
        }

        /// <summary>
        /// Moves the given devices to the members; the left list keeps its selection at the last
        /// moved row's position.
        /// </summary>
        public void AddSelectedDeviceToTargetDevice(IList devices)
        {
            int index = -1;
            foreach (DataGridDevice device in devices.Cast<DataGridDevice>().ToList())
            {
                index = m_View.GetSelectDeviceIndex(device);
                SelectDeviceList.Remove(device);
                TargetDeviceList.Add(device);
            }
            m_View.SetSelectDeviceIndex(index);
        }

        /// <summary>
        /// Moves the given devices back out of the members.
        /// </summary>
        public void RemoveSelectedDeviceFromTargetDevice(IList devices)
        {
            int index = -1;
            foreach (DataGridDevice device in devices.Cast<DataGridDevice>().ToList())
            {
                index = m_View.GetTargetDeviceIndex(device);
                TargetDeviceList.Remove(device);
                SelectDeviceList.Add(device);
            }
            m_View.SetTargetDeviceIndex(index);
        }

        /// <summary>
        /// Saves the chosen members (DeviceGroup.UpdateGroupMemberDBData). False when the agent
        /// refused.
        /// </summary>
        public bool Commit()
        {
            return Group.UpdateGroupMemberDBData(TargetDeviceList.Select(d => d.DeviceID));
        }
    }
}
