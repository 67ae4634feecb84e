namespace ElnoVan.ViewModel
{
    /// <summary>
    /// A row of the group member picker's lists (SelectGroupMemberSettings.xaml): the device's ID
    /// and the fields its columns name, taken from the device grid's row (model name, host name,
    /// status, remark).
    /// </summary>
    public class SelectGroupMemberDevice : DataGridDevice
    {
        public SelectGroupMemberDevice(DataGridDevice device)
        {
            DeviceID = device.DeviceID;
            DispName = device.ModelName;
            Name = device.HostName;
            OnlineCrossTitleValue = device.Status;
            Description = device.Remark;
        }

        public bool Selected { get; set; }

        public string DispName { get; set; }

        public string Name { get; set; }

        public string OnlineCrossTitleValue { get; set; }

        public string Description { get; set; }
    }
}
