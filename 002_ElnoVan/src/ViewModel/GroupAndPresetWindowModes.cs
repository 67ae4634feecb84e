namespace ElnoVan.ViewModel
{
    /// <summary>
    /// What GroupCreationWindow is opened for: a new group, the selected group, or choosing the
    /// group whose members are edited.
    /// </summary>
    public enum DeviceGroupCommand
    {
        Add,
        Edit,
        AddRemove
    }
}

namespace ElnoVan.View
{
    /// <summary>
    /// What AddPresetWindow is opened for: saving the shown columns as a view, or renaming a view.
    /// </summary>
    public enum AddPresetWindowMode
    {
        Add,
        Rename
    }
}
