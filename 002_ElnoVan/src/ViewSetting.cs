using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ElnoVan
{
    /// <summary>
    /// Default view and view ordering, held as string IDs.
    /// </summary>
    public class ViewSetting
    {
        #region Public Constructors
        public ViewSetting()
        {
            // The stored value is an ID string, not a view name, despite the examples in the
            // summaries.
            DefaultView = "0";// Equipment = 0
            List<string> list = new List<string>();
            // Starts as an empty array so the Add/Delete helpers never copy a null.
            ViewOrder = list.ToArray();
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// デフォルト設定のView
        /// WARNING : both of View file name and VIew.ViewIDXItems members depend on the value
        /// </summary>
        /// <example>EquipmentView,DeviceGroupView</example>
        public string DefaultView
        {
            get;
            set;
        }

        /// <summary>
        /// デフォルト設定の表示順
        /// WARNING : both of View file name and VIew.ViewIDXItems members depend on the values
        /// </summary>
        /// <example>EquipmentView,DeviceGroupView</example>
        public string[] ViewOrder
        {
            get;
            set;
        }
        #endregion

        #region Public Functions
        /// <summary>
        /// Removes only the first match; a duplicate ID stays in the order, and an absent ID
        /// changes nothing.
        /// </summary>
        public void DeleteFromViewOrder(string id)
        {
            List<string> list = new List<string>(ViewOrder);
            list.Remove(id);
            ViewOrder = list.ToArray();
        }
        /// <summary>
        /// Appends without a duplicate check, so calling it twice adds the ID twice.
        /// </summary>
        public void AddToViewOrder(string id)
        {
            List<string> list = new List<string>(ViewOrder);
            list.Add(id);
            ViewOrder = list.ToArray();
        }
        #endregion
    }
}
