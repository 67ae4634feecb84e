using System.Windows.Controls;

namespace ElnoVan.View
{
    /// <summary>
    /// Menu item of the main window. It has the two members the view models call on the ribbon's
    /// buttons and drop-downs (Fluent.Ribbon, not available here): OnKeyTipPressed runs the item as
    /// a click does, IsDropDownOpen opens or closes its submenu.
    /// </summary>
    public class MenuCommandItem : MenuItem
    {
        public bool IsDropDownOpen
        {
            get { return IsSubmenuOpen; }
            set { IsSubmenuOpen = value; }
        }

        public void OnKeyTipPressed()
        {
            OnClick();
        }
    }
}
