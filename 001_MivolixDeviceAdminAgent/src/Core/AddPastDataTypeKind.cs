namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// Add past data type at Data collecting   
    /// </summary>
    public enum AddPastDataTypeKind
    {
        /// <summary>
        /// Not Add Data
        /// </summary>
        NotAdd = 0,

        /// <summary>
        /// Add Data to BaseData property
        /// </summary>
        ReAddToData = 1,

        /// <summary>
        /// Replace BaseData property to the object collected
        /// </summary>
        ReplaceToData = 2
    }
}
