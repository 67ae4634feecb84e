/*
 * Keeps the device groups chosen for an alert sorted by their positions in a master array of group
 * IDs, and converts them to a plain ID list.
 */
using ElnoVan.ViewModel;
using System;
using System.Collections.ObjectModel;

namespace ElnoVan.Data
{
    public class AlertGroupList : ObservableCollection<DeviceGroup>
    {
        public AlertGroupList()
        {

        }

        public void Add(string[] AllGroupList, DeviceGroup arg)
        {
            int index = getInsertIndex(AllGroupList, arg.GroupID);

            this.Insert(index, arg);
        }

        private int getInsertIndex(string[] idList, string groupId)
        {

            // With no master array, the new group goes to the front.
            if(idList == null)
            {
                return 0;
            }

            int arrayPos = Array.IndexOf(idList, groupId);
            int index = 0;

            // Stops at the first item placed later in idList than groupId, or ends at Count to
            // append. Example: idList {A,B,C}, items [A,C], adding B at position 1 gives index 1.
            // An unlisted ID has position -1 and goes before the first listed item.
            for (index = 0; index < this.Count; index++)
            {
                if (Array.IndexOf(idList, this[index].GroupID) > arrayPos)
                {
                    break;
                }
            }

            return index;
        }


        public DeviceGroup GetData(string groupID) 
        {
            foreach (DeviceGroup item in this)
            {
                if(item.GroupID == groupID)
                {
                    return item;
                }
            }
            return null;

        }

        public AlertGroupIdList ToGroupIdList()
        {
            AlertGroupIdList groupdIdList = new AlertGroupIdList();
            foreach (DeviceGroup item in this)
            {
                groupdIdList.Add(item.GroupID);
            }

            return groupdIdList;

        }
    }

}
