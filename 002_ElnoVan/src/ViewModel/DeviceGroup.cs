using ElnoVan.Common;
using ElnoVan.ViewModel.BindData;
using Mivolix.EDAdmin.ComLib.Dto.Group;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace ElnoVan.ViewModel
{
    /// <summary>
    /// IDs of the groups the client keeps itself; a group of the agent has DefaultGroupID
    /// UserDefinedGroupID.
    /// </summary>
    public static class StandardConfigurationGroup
    {
        public const string StandardRootGroupID = "StandardRoot";
        public const string AllDevicesGroupID = "AllDevices";
        public const string UnGroupedGroupID = "UnGrouped";
        public const string NewGroupID = "New";
        public const string ConfigurationModifiedGroupID = "ConfigurationModified";
        public const string BackLogGroupID = "BackLog";
        public const string UserDefinedGroupID = "UserDefined";
    }

    public enum DeviceGroupMoveMode
    {
        /// <summary>
        /// The group becomes the last child of the target.
        /// </summary>
        Belong
    }

    /// <summary>
    /// A node of the group tree: a standard group of the client or a group of the agent, with its
    /// members' device IDs.
    /// </summary>
    public class DeviceGroup : ViewModelBase
    {
        /// <summary>
        /// GroupID of the root of the user groups; the agent's top-level groups have it as parent.
        /// </summary>
        public const string UserRootGroupID = "0";

        private string m_Name;
        private int m_DeviceCount;
        private bool m_IsExpanded;
        private bool m_IsSelected;
        private bool m_IsFocusable = true;

        /// <summary>
        /// The group selected in the main window's tree.
        /// </summary>
        public static DeviceGroup SelectedItem { get; set; }

        /// <summary>
        /// False while a discovery or import runs: the tree then shows no counts.
        /// </summary>
        public static bool IsDisplayTotalCount { get; set; } = true;

        /// <summary>
        /// True when the selected group is one of the client's standard groups.
        /// </summary>
        public static bool IsStandardGroup
        {
            get { return SelectedItem != null && SelectedItem.DefaultGroupID != StandardConfigurationGroup.UserDefinedGroupID; }
        }

        /// <summary>
        /// Set by the tree's context menu while its command runs on the root of the user groups.
        /// </summary>
        public static bool IsContextMenuExecutingAtUserDefineGroupRoot { get; set; }

        /// <summary>
        /// A group the client keeps itself (StandardConfigurationGroup IDs).
        /// </summary>
        public DeviceGroup(string name, string defaultGroupID)
        {
            m_Name = name;
            DefaultGroupID = defaultGroupID;
            GroupID = defaultGroupID;
            Path = name;
        }

        /// <summary>
        /// A group of the agent, from the fields of its Group record.
        /// </summary>
        public DeviceGroup(string groupID, string name, string parentID, int autoFlag, int deviceCount, string previousGroupID, string nextGroupID)
        {
            GroupID = groupID;
            m_Name = name;
            ParentID = parentID;
            AutoFlag = autoFlag != 0;
            m_DeviceCount = deviceCount;
            PreviousGroupID = previousGroupID;
            NextGroupID = nextGroupID;
            DefaultGroupID = StandardConfigurationGroup.UserDefinedGroupID;
            Path = name;
            if (AutoFlag)
            {
                foreach (AutoSortingGroup condition in OptionSettings.GetInstance().AutoSortingCondition.Where(c => c.GroupID == groupID))
                {
                    AutoSortingList.Add(condition);
                }
            }
        }

        public string GroupID { get; set; }

        public string DefaultGroupID { get; private set; }

        public string ParentID { get; set; }

        public string PreviousGroupID { get; set; }

        public string NextGroupID { get; set; }

        public bool AutoFlag { get; set; }

        public string Name
        {
            get { return m_Name; }
            set
            {
                m_Name = value;
                UpdateLevelAndPath();
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Names from the top-level user group down, joined by "\".
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 0 for a root, 1 for its children, …; user groups go down to level 8.
        /// </summary>
        public int Level { get; set; }

        public DeviceGroup Parent { get; set; }

        public ObservableCollection<DeviceGroup> ChildGroups { get; } = new ObservableCollection<DeviceGroup>();

        public HashSet<string> GroupMemberList { get; } = new HashSet<string>();

        public ObservableCollection<AutoSortingGroup> AutoSortingList { get; set; } = new ObservableCollection<AutoSortingGroup>();

        public int DeviceCount
        {
            get { return m_DeviceCount; }
            set
            {
                m_DeviceCount = value;
                RaisePropertyChanged("DeviceCount");
            }
        }

        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set
            {
                m_IsExpanded = value;
                RaisePropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Bound to the tree item; selecting a group makes it SelectedItem.
        /// </summary>
        public bool IsSelected
        {
            get { return m_IsSelected; }
            set
            {
                m_IsSelected = value;
                if (value)
                {
                    SelectedItem = this;
                }
                RaisePropertyChanged("IsSelected");
            }
        }

        public bool IsFocusable
        {
            get { return m_IsFocusable; }
            set { m_IsFocusable = value; }
        }

        /// <summary>
        /// Every group below this one, depth first.
        /// </summary>
        public ObservableCollection<DeviceGroup> AllChildGroupList
        {
            get
            {
                var list = new ObservableCollection<DeviceGroup>();
                SearchChildGroupList(list);
                return list;
            }
        }

        public new void RaisePropertyChanged(string propertyName)
        {
            base.RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// Adds the groups below this one to list, depth first. A group for which searchValidator
        /// is false is skipped with everything below it; a group is added only when addValidator is
        /// null or true for it.
        /// </summary>
        public void SearchChildGroupList(ObservableCollection<DeviceGroup> list, Func<DeviceGroup, bool> searchValidator = null, Func<DeviceGroup, bool> addValidator = null)
        {
            foreach (DeviceGroup child in ChildGroups)
            {
                if (searchValidator != null && !searchValidator(child))
                {
                    continue;
                }
                if (addValidator == null || addValidator(child))
                {
                    list.Add(child);
                }
                child.SearchChildGroupList(list, searchValidator, addValidator);
            }
        }

        /// <summary>
        /// Moves the group under target (Belong) and queues it for BindDataManager's
        /// ReflectDBQueuingDeviceGroup; a new group (GroupID "0") is saved first.
        /// </summary>
        public void MoveGroup(DeviceGroupMoveMode mode, DeviceGroup target)
        {
            if (Parent != null && Parent != target)
            {
                Parent.ChildGroups.Remove(this);
            }
            if (!target.ChildGroups.Contains(this))
            {
                target.ChildGroups.Add(this);
            }
            Parent = target;
            ParentID = target.GroupID;
            UpdateLevelAndPath();
            // A new group is saved at once: its auto-sorting conditions and members are stored
            // under the ID the agent gives it.
            if (GroupID == "0")
            {
                UpdateGroupDBData(Name, ParentID);
            }
            BindDataManager.Instance.QueueDeviceGroup(this);
        }

        /// <summary>
        /// Files the devices that match AutoSortingList into this group and saves the members.
        /// </summary>
        public void ExecuteNewAutoSorting()
        {
            AutoSortingManager.GetInstance().GetAutoSortingTargetDevices(this, true);
        }

        /// <summary>
        /// Saves the group's name and parent through SetGroup. A new group (GroupID "0") takes the
        /// ID the agent gives it. The local name is left to the caller.
        /// </summary>
        public bool UpdateGroupDBData(string name, string parentID)
        {
            Group saved = EDAComClient.GetInstance().SetGroup(new Group()
            {
                GroupId = GroupID,
                GroupName = name,
                ParentId = parentID,
                AutoFlag = AutoFlag ? 1 : 0,
                DeviceCount = GroupMemberList.Count,
                PreviousGroupId = PreviousGroupID ?? "0",
                NextGroupId = NextGroupID ?? "0"
            });
            if (saved == null)
            {
                return false;
            }
            GroupID = saved.GroupId;
            foreach (DeviceGroup child in ChildGroups)
            {
                child.ParentID = GroupID;
            }
            return true;
        }

        /// <summary>
        /// Makes the given devices the group's members: the added ones through BindDataManager's
        /// DBAddGroupDeviceList, the removed ones through DeleteGroupDeviceList; then the ungrouped
        /// group and the auto-sorting groups that name this group follow. False when the agent
        /// refused.
        /// </summary>
        public bool UpdateGroupMemberDBData(IEnumerable<string> deviceIds)
        {
            var members = new HashSet<string>(deviceIds);
            var added = new HashSet<string>(members.Where(id => !GroupMemberList.Contains(id)));
            var removed = GroupMemberList.Where(id => !members.Contains(id)).ToList();

            BindDataManager manager = BindDataManager.Instance;
            if (added.Count > 0 && !manager.DBAddGroupDeviceList(this, added))
            {
                return false;
            }
            if (removed.Count > 0)
            {
                if (EDAComClient.GetInstance().DeleteGroupDeviceList(GroupID, removed) != EDAComClient.IFProcessingResultCode.RESULT_CODE_NORMAL)
                {
                    return false;
                }
                GroupMemberList.ExceptWith(removed);
                DeviceCount = GroupMemberList.Count;
                manager.UpdateUngroupDeviceMemberList(this);
            }
            manager.UpdateRelativeAutoFilterGroupMember(this);
            return true;
        }

        private void UpdateLevelAndPath()
        {
            Level = Parent.Level + 1;
            Path = Parent.Level == 0 ? Name : Parent.Path + "\\" + Name;
            foreach (DeviceGroup child in ChildGroups)
            {
                child.UpdateLevelAndPath();
            }
        }
    }
}
