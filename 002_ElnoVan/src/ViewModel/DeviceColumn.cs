/*
 * Keeps grid column descriptors in a bindable collection ordered by DeviceColumnUtility.IndexOf,
 * and finds columns by field name.
 */
using System.Collections.ObjectModel;

namespace ElnoVan.ViewModel
{
    public class DeviceColumnList : ObservableCollection<DeviceColumn>
    {
        /// <summary>
        /// Inserts before the first column ranked higher; equal ranks go after existing ones, and
        /// with no higher rank the item is appended. Ranks 1,3 plus 2 give 1,2,3.
        /// </summary>
        public void AddWithSort(DeviceColumn item)
        {
            int index = -1;
            foreach (DeviceColumn intDeviceColumn in this)
            {
                if (DeviceColumnUtility.IndexOf(intDeviceColumn) > DeviceColumnUtility.IndexOf(item))
                {
                    index = IndexOf(intDeviceColumn);
                    break;
                }
            }

            if (index != -1)
            {
                Insert(index, item);
            }
            else
            {
                Add(item);
            }
        }

        /// <summary>
        /// Returns the first column with a matching FieldName, or null when none matches.
        /// </summary>
        public DeviceColumn GetByFieldName(string name)
        {
            foreach (DeviceColumn deviceColumn in this)
            {
                if (deviceColumn.FieldName == name)
                {
                    return deviceColumn;
                }
            }
            return null;
        }
    }

    public class DeviceColumn
    {
        public string FieldName { get; set; }

        public string Title { get; set; }

        public DeviceColumnCategory Category { get; set; }

        public DeviceColumn(string fieldName, string title, DeviceColumnCategory category)
        {
            FieldName = fieldName;
            Title = title;
            Category = category;
        }
    }
}
