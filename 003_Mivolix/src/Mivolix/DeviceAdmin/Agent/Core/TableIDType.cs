namespace Mivolix.DeviceAdmin.Agent.Core
{
    /// <summary>
    /// TABLEID用Enum
    /// </summary>
    public enum TableIDType : long
    {
        /// <summary>
        /// TableIDを全件とする際の値
        /// </summary>
        All = -1L
    }
}
